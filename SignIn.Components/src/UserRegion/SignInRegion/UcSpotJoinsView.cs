// UcSpotJoinsView: the checked-in / not checked-in / expected joins of one spot, opened from the scan-log report
// (missing in the first commit), in its plainest working form: a title, the joins in a grid, back to the report.
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.SignInRegion
{
    public class UcSpotJoinsView : UcBase
    {
        public UcSpotJoinsView(CLSpot spot, IList<CLEventUserJoin> joins, string title)
        {
            var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            var btnBack = new Button { Text = SR.GetResource("返回"), AutoSize = true };
            btnBack.Click += (s, e) => OwnerContainer.Show(new V6.Report.UcScanLogReport(spot.EventId));
            bar.Controls.Add(btnBack);
            bar.Controls.Add(new Label { AutoSize = true, Padding = new Padding(0, 8, 0, 0), Text = string.Format("{0} - {1} ({2})", spot.Title, title, joins == null ? 0 : joins.Count) });
            Controls.Add(grid);
            Controls.Add(bar);
            Load += (s, e) =>
            {
                if (DesignMode) return;
                new EventJoinDataGridViewDataBinder(grid, joins, ApplicationFramework.CurrentEvent.GetCurrentFields(0, true)).Bind(true);
            };
        }
    }
}
