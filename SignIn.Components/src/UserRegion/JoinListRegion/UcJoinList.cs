// UcJoinList: the attendee list of an event (missing in the first commit; the import result and the add-join menu
// return to it), in its plainest working form on JoinListPresenter: a paged grid of the event's joins with
// add / import / edit (double-click) / delete / export, search (UcSearchConditionBuilder), column settings
// (SUcConfigTableShowColumns), batch photos and QR codes (their wizards), and badges: a template chosen
// (SubUcPreviewDesigns) prints the selected joins, or is made / edited in the badge designer (UcAddOrUpdateChestCardDesign).
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Entity.JoinListView;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion
{
    public class UcJoinList : UcSupportPagingBase<CLEventUserJoin>, IJoinListView
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label _lblPage = new Label { AutoSize = true, Padding = new Padding(0, 8, 0, 0) };
        /// <summary>
        /// Kept apart from CurrentCondition because a search replaces that condition, and the event
        /// filter must be added back to the new one.
        /// </summary>
        private readonly long _eventId;

        public UcJoinList(long eventId)
        {
            _eventId = eventId;
            // The first query lists every join of the event; Search later swaps this for the built
            // condition.
            CurrentCondition = FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal);
            Presenter = new JoinListPresenter(this);
            // 列设置保存后，列表按新的列重绘
            Presenter.UserEventJoinListCustomeTableColumnChanged += (s, e) => { ApplicationFramework.CurrentEvent.ViewConfig = e.CustomeTableColumns; RefreshCurrentPage(); };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            // Add passes an empty id, where edit passes the selected join's uuid.
            bar.Controls.Add(MakeButton("添加", () => OwnerContainer.Show(new UcAddOrUpdateEventJoin(""))));
            bar.Controls.Add(MakeButton("导入", () => OwnerContainer.Show(new ImportJoinRegion.v1.UcEventJoinImporter { FromControl = this })));
            bar.Controls.Add(MakeButton("编辑", EditSelected));
            bar.Controls.Add(MakeButton("删除", DeleteSelected));
            bar.Controls.Add(MakeButton("导出", ExportAll));
            bar.Controls.Add(MakeButton("搜索", Search));
            bar.Controls.Add(MakeButton("列设置", ChooseColumns));
            bar.Controls.Add(MakeButton("胸卡", ChooseDesign));
            bar.Controls.Add(MakeButton("批量添加头像", () => OwnerContainer.Show(new V6.JoinPhoto.UcImportJoinPhotoContainer())));
            // The QR wizard gets the current condition, so after a search it covers the filtered
            // joins, not the whole event.
            bar.Controls.Add(MakeButton("导出二维码", () => OwnerContainer.Show(new ExportOrPrintQrCode.UcExportOrPrintQrCodeContainer(CurrentCondition))));
            bar.Controls.Add(MakeButton("上一页", PageMoveToPrev));
            bar.Controls.Add(MakeButton("下一页", PageMoveToNext));
            bar.Controls.Add(_lblPage);
            // Header double-clicks give RowIndex -1 and are ignored; a cell double-click edits the
            // first selected join.
            _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) EditSelected(); };
            Controls.Add(_grid);
            Controls.Add(bar);
            // Skipped in the designer, so the presenter does not query at design time.
            Load += (s, e) => { if (!DesignMode) Presenter.InitView(); };
            // 参会人员新增、编辑、导入后（UcAddOrUpdateEventJoin、导入等发出的通知，在线程池上）重绘当前页
            EventHandler changed = (s, e) => { if (IsHandleCreated && !IsDisposed) BeginInvoke(new Action(RefreshCurrentPage)); };
            // All three notifications share one handler. BeginInvoke moves the refresh onto the UI
            // thread, and it is skipped when there is no handle or the control is disposed, where
            // BeginInvoke would throw.
            ApplicationFramework.RegisteHandler(this, "SingleEventJoinChanged", changed);
            ApplicationFramework.RegisteHandler(this, "EventJoinNumChanged", changed);
            ApplicationFramework.RegisteHandler(this, "ImportJoinCompleted", changed);
        }

        public JoinListPresenter Presenter { get; private set; }

        /// <summary>
        /// The caption is the resource text for the Chinese key; wrapping the action lets method
        /// groups and lambdas be passed alike.
        /// </summary>
        private static Button MakeButton(string text, Action click)
        {
            var button = new Button { Text = SR.GetResource(text), AutoSize = true };
            button.Click += (s, e) => click();
            return button;
        }

        protected override void DoBindEntites(IList<CLEventUserJoin> entites)
        {
            new EventJoinDataGridViewDataBinder(_grid, entites, GetCurrentFields()).Bind();
            // The label reads page/page count (total); for example the second of five pages with
            // 93 joins shows 2/5  (93).
            _lblPage.Text = string.Format("{0}/{1}  ({2})", CurrentPageIndex, PageCount, Total);
            base.DoBindEntites(entites);
        }

        private void EditSelected()
        {
            // Only the first selected join is edited; with no selection nothing opens.
            var join = SelectedJoins.FirstOrDefault();
            if (join != null) OwnerContainer.Show(new UcAddOrUpdateEventJoin(join.uuid));
        }

        private void DeleteSelected()
        {
            var joins = SelectedJoins;
            // An empty selection returns before the confirmation, so no prompt for zero joins
            // appears.
            if (joins.Count == 0) return;
            if (MessageBox.Show(this, string.Format(SR.GetResource("确定删除选中的 {0} 位参会人员？"), joins.Count), SR.GetResource("提示"), MessageBoxButtons.OKCancel) != DialogResult.OK) return;
            Presenter.Delete(joins);
            // The page is queried again after the delete so that removed rows disappear.
            RefreshCurrentPage();
        }

        private void ExportAll()
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel文件|*.xls", FileName = "joins.xls" })
            {
                // Cancelling the save dialog exports nothing; otherwise the chosen path goes to
                // Export.
                if (dialog.ShowDialog(this) == DialogResult.OK) Export(dialog.FileName);
            }
        }

        /// <summary>
        /// 搜索：筛选来宾（UcSearchConditionBuilder）的条件限于本活动，列表回到第一页重新查询
        /// </summary>
        private void Search()
        {
            var builder = new SubUserRegion.UcSearchConditionBuilder(ApplicationFramework.CurrentEvent.GetCurrentFields(0, true), CurrentCondition);
            builder.SearchConditionChanged += (s, e) =>
            {
                // EventId is AND-ed in as a sub-condition, so results stay inside this event
                // whatever condition the builder produced.
                e.NewCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("EventId", _eventId, FilterCompareType.Equal, FilterLogicType.AndAlso));
                CurrentCondition = e.NewCondition;
            };
            OwnerContainer.Show(builder);
        }

        /// <summary>
        /// 列设置：选择并排序显示的列，保存（云端与本地）后列表与导出按这些列
        /// </summary>
        private void ChooseColumns()
        {
            var evt = ApplicationFramework.CurrentEvent;
            // Saved column settings, when present, preselect the columns; with no ViewConfig the
            // control receives null.
            var columns = new SubUserRegion.SUcConfigTableShowColumns(evt.GetCurrentFields(0, true), evt.ViewConfig == null ? null : evt.ViewConfig.TableFields) { Dock = DockStyle.Fill };
            FlowLayoutPanel bar;
            var page = NewPage(columns, out bar);
            bar.Controls.Add(MakeButton("保存", () =>
            {
                // The new config copies the current ViewConfig, then sets the event, user,
                // business type and chosen columns. The list redraws through the column-changed
                // handler wired in the constructor, not here.
                Presenter.SaveJoinListCustomeTableColumnsConfig(new EventJoinListCustomeTableColumns(evt.ViewConfig) { BusinessId = evt.EventId, UserId = ApplicationFramework.CurrentUser.UserId, SearchBusinessType = SearchBusinessType.Join, TableFields = columns.ShowTableColumns.ToList() });
                page.Dispose();
            }));
            OwnerContainer.Show(page);
        }

        /// <summary>
        /// 主区域中的一页：内容与顶部的按钮条（“返回”关闭此页）
        /// </summary>
        private static UserControl NewPage(Control body, out FlowLayoutPanel bar)
        {
            var page = new UserControl();
            bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            // Return disposes the page itself, and the bar and body are disposed with it as its
            // children.
            bar.Controls.Add(MakeButton("返回", page.Dispose));
            page.Controls.Add(body);
            page.Controls.Add(bar);
            return page;
        }

        /// <summary>
        /// 胸卡：在主区域列出本活动的胸卡模板（SubUcPreviewDesigns 需要主界面作宿主），选中的模板打印选中的参会人员（未选时为全部），或新建、编辑模板；模板优先级、签到胸牌打印次数与微信签到打印也从这里打开
        /// </summary>
        private void ChooseDesign()
        {
            // Captured once and used by every action below, including those that dispose the page
            // first.
            var container = OwnerContainer;
            var designs = new V6.Print.SubUcPreviewDesigns { Dock = DockStyle.Fill };
            FlowLayoutPanel bar;
            var page = NewPage(designs, out bar);
            // Opening the designer first closes the template page; null opens it for a new
            // template.
            Action<ChestCardDesign> open = design => { page.Dispose(); container.Show(new ChestCardDesigner.UcAddOrUpdateChestCardDesign(design)); };
            designs.CreatingDesign += (s, e) => open(null);
            bar.Controls.Add(MakeButton("新建", () => open(null)));
            bar.Controls.Add(MakeButton("编辑", () => { if (designs.SelectedDesign != null) open(designs.SelectedDesign); }));
            // Printing needs a chosen template; the page closes only after QuickPrintCard has been
            // called.
            bar.Controls.Add(MakeButton("打印", () => { if (designs.SelectedDesign != null) { Presenter.QuickPrintCard(designs.SelectedDesign, SelectedJoins); page.Dispose(); } }));
            // Priority settings are laid over the same page instead of replacing it, so Return
            // closes both.
            bar.Controls.Add(MakeButton("模板优先级", () => { var priority = new V6.Print.SubUcSettingDesignPriority { Dock = DockStyle.Fill }; page.Controls.Add(priority); priority.BringToFront(); }));
            bar.Controls.Add(MakeButton("打印次数", () => { page.Dispose(); container.Show(new PrintChestCard.UcConfigPrintCardCount()); }));
            bar.Controls.Add(MakeButton("微信签到打印", () => { page.Dispose(); container.StartWxSignInPrintManange(); }));
            container.Show(page);
        }

        #region IJoinListView
        public void Export(string filePath)
        {
            Presenter.DoExport(filePath);
        }

        public void ExportSuccessed()
        {
            ShowMessage(SR.GetResource("导出成功！"), "提示");
        }

        /// <summary>
        /// 显示的列：已保存列设置时为其中显示的列（按其顺序），否则为活动的全部字段
        /// </summary>
        public IList<CLEventUserJoinField> GetCurrentFields()
        {
            var fields = ApplicationFramework.CurrentEvent.GetCurrentFields(0, true);
            var columns = ApplicationFramework.CurrentEvent.ViewConfig == null ? null : ApplicationFramework.CurrentEvent.ViewConfig.TableFields;
            if (columns == null || !columns.Any(c => c.IsShow)) return fields;
            // Example: saved columns Name (sort 2, shown), Mobile (sort 1, shown) and Email
            // (hidden) give Mobile then Name. A shown column whose field no longer exists in the
            // event is dropped.
            return columns.Where(c => c.IsShow).OrderBy(c => c.SortId).Select(c => fields.FirstOrDefault(f => f.FieldName == c.FieldName)).Where(f => f != null).ToList();
        }

        public IList<CLEventUserJoin> SelectedJoins
        {
            get
            {
                // Rows are mapped back to Entites by index, so a row beyond the bound list is
                // skipped; the result follows the grid's SelectedRows order.
                var joins = Entites ?? new List<CLEventUserJoin>();
                return _grid.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index < joins.Count).Select(r => joins[r.Index]).ToList();
            }
        }

        public void ShowIdCardNoErrorJoins(IList<CLEventUserJoin> errJoins)
        {
            // The names of the failing joins are joined with 、 into one warning.
            ShowWarning(SR.GetResource("身份证号有误：") + string.Join("、", errJoins.Select(j => j.RealName)), "警告");
        }

        public bool ApplyJoinDesignsVisiable { get; set; }

        public void ShowVerifyFaceResult(List<FaceUploadTask> tasks)
        {
            // A null task list is reported as 0.
            ShowMessage(string.Format(SR.GetResource("人脸照片验证完成：{0} 个"), tasks == null ? 0 : tasks.Count), "提示");
        }

        public void StartMatchJoinsCard(IList<CLEventUserJoin> joins)
        {
            ShowMessage(string.Format(SR.GetResource("待绑定卡号的参会人员：{0} 位"), joins == null ? 0 : joins.Count), "提示");
        }
        #endregion
    }
}
