// UcAddOrUpdateChestCardDesign: the host screen of the badge designer (SignIn.ChestCardDesigner UcDesigner), missing in the first commit,
// in its plainest working form on AddOrUpdateChestCardDesignPresenter: save, save as, rename, apply to spots or to joins
// (the join filter screen 筛选来宾 sets ApplyJoinCondition), print test (the unsaved design for the sample join), back.
using SignIn.ChestCardDesigner;
using SignIn.ChestCardDesigner.EventArgs;
using SignIn.Components.UserRegion;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Components.SubUserRegion;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System.Windows.Forms;

namespace SignIn.Components.ChestCardDesigner
{
    public class UcAddOrUpdateChestCardDesign : UcAddOrUpdateBase<ChestCardDesign>, IAddOrUpdateChestCardDesignView
    {
        /// <param name="design">要编辑的胸卡；DesignId &lt;= 0 为新胸卡</param>
        public UcAddOrUpdateChestCardDesign(ChestCardDesign design)
        {
            // A null design becomes a new one for the current event, so CurrentEvent must be set
            // before this screen is built.
            CurrentEntity = design ?? new ChestCardDesign { EventId = ApplicationFramework.CurrentEvent.EventId };
            Presenter = new AddOrUpdateChestCardDesignPresenter(this);
            var designer = new UcDesigner(CurrentEntity, ApplicationFramework.CurrentEvent) { Dock = DockStyle.Fill };
            // Handled reports whether the save went through; it is false when the user cancels the
            // title prompt.
            designer.Saving += (s, e) => e.Handled = Save(e, CurrentEntity.Title, false);
            designer.SaveAsing += (s, e) =>
            {
                using (var frm = new FrmEditDesignTitle(this, true))
                {
                    if (frm.ShowDialog(this) != DialogResult.OK) return;
                    // Save as swaps in a fresh entity, built only after OK, so the edited design
                    // is kept as it was and the copy takes the new title. The old
                    // ApplyJoinCondition is not carried over.
                    CurrentEntity = new ChestCardDesign { EventId = ApplicationFramework.CurrentEvent.EventId, Title = frm.Title };
                    e.Handled = Save(e, frm.Title, true);
                }
            };
            designer.TitleChanging += (s, e) =>
            {
                using (var frm = new FrmEditDesignTitle(this))
                {
                    // Renaming only changes the title in memory; it is stored on the next save.
                    if (frm.ShowDialog(this) == DialogResult.OK) CurrentEntity.Title = frm.Title;
                }
            };
            designer.ApplyingToSpots += (s, e) =>
            {
                using (var frm = new FrmSelectApplySpots(Presenter.GetEventAllSpots()))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK) Presenter.ApplyToSpots(frm.SelectedSpots);
                }
            };
            designer.ApplyingToJoins += (s, e) =>
            {
                var builder = new UcSearchConditionBuilder(ApplicationFramework.CurrentEvent.GetCurrentFields(0L, true), CurrentEntity.ApplyJoinCondition);
                builder.SearchConditionChanged += (o, c) =>
                {
                    CurrentEntity.ApplyJoinCondition = c.NewCondition;
                    // Each condition change from the filter screen saves the whole design
                    // immediately, using the designer state carried by this event's args.
                    Save(e, CurrentEntity.Title, false);
                };
                OwnerContainer.Show(builder);
            };
            // The print test fills a throwaway design, so unsaved designer state never reaches
            // CurrentEntity.
            designer.PrintTesting += (s, e) => Presenter.PrintTest(Builtin.DefaultValueConstants.EventJoinExample,
                Fill(new ChestCardDesign { EventId = CurrentEntity.EventId }, e));
            designer.Closing += (s, e) => Dispose();
            Controls.Add(designer);
        }

        public AddOrUpdateChestCardDesignPresenter Presenter { get; private set; }

        private bool Save(DesignerEventArgs e, string title, bool isSaveAs)
        {
            // An untitled design (a new one) asks for a title first; cancelling returns false and
            // nothing is stored.
            if (string.IsNullOrEmpty(title))
            {
                using (var frm = new FrmEditDesignTitle(this, isSaveAs))
                {
                    if (frm.ShowDialog(this) != DialogResult.OK) return false;
                    title = frm.Title;
                }
            }
            CurrentEntity.Title = title;
            // The designer's styles must be copied in before Presenter.Save, or the stored design
            // would lack the edits.
            Fill(CurrentEntity, e);
            Presenter.Save();
            return true;
        }

        private static ChestCardDesign Fill(ChestCardDesign design, DesignerEventArgs e)
        {
            design.FrontStyle = e.FrontStyle;
            design.SideStyle = e.SideStyle;
            design.IsOpenDuplexPrint = e.IsOpenDuplexPrint;
            design.CorrectPrintOffsetX = e.CorrectPrintOffsetX;
            return design;
        }

        /// <summary>
        /// 胸卡名称是否已被本活动的其它胸卡使用（另存为时任何同名都算）
        /// </summary>
        public bool CheckDesignTitleIsExisted(string title, bool isFromSaveAs)
        {
            var existed = Presenter.GetDesignByTitle(title);
            // Outside save-as, finding the same design by DesignId is not a clash. Example:
            // renaming design 5 to its own title gives false, while save-as with that title gives
            // true.
            return existed != null && (isFromSaveAs || existed.DesignId != CurrentEntity.DesignId);
        }
    }
}
