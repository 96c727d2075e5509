using System;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components.V6.Spot;
using SignIn.Components.V6.Spot.SubEditor;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// The spot editor opens a stored check-in spot with the sub-editors its type needs, showing the spot's values.
    /// </summary>
    public class SpotEditorTests : OfflineEventTest
    {
        private const long EventId = 9123, SpotId = 91231;

        public SpotEditorTests() : base(EventId) { }

        [Fact]
        public void CheckInSpotOpensWithItsSixSubEditors()
        {
            new SpotModel().AddOrUpdate(new CLSpot { EventId = EventId, SpotId = SpotId, Title = "Hall C", SpotType = HYEnum.ScanSpotType.SignIn });
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId, Title = "Test event" });
            if (ApplicationFramework.App == null) ApplicationFramework.App = new AppConfig();

            using (var form = new Form())
            using (var editor = new UcAddOrUpdateSpot(SpotId))
            {
                form.Controls.Add(editor);
                form.Show();
                Application.DoEvents();
                Assert.Equal("Hall C", editor.EditSpot.Title);
                Assert.Equal(6, editor.MenuListBox.Items.Count);
                var baseInfo = editor.EditorContainerPanel.Controls.OfType<SUcSpotBaseInfo>().Single();
                Assert.Contains(AllControls(baseInfo).OfType<TextBox>(), t => t.Text == "Hall C");
                Assert.Single(editor.EditorContainerPanel.Controls.OfType<SUcSpotTips>());
            }
        }
    }
}
