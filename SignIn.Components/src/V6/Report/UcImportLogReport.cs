/*
 * Lists the import logs of one event in a paged grid, with file-name search, per-row and
 * whole-result selection, a drill-down into one log, and export to an Excel file. The constructor
 * builds an event filter and a presenter, and OnLoad has the presenter fill the first page. Every
 * later query goes through GetSearchFilterCondition, which wraps that event filter and is assigned
 * to CurrentCondition. The checkbox handlers keep the row checkboxes, the two select-all boxes and
 * IsSelectedAllPage in step by detaching each other's handlers while they write. Export either
 * rebuilds SelectedLogs from the checked rows or keeps it as it is when all pages are selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components.BaseControls;
using SignIn.Entity.Import;
using SignIn.Framework.Constants;
using SignIn.Framework.Resource;
using SignIn.Presenters.ImportV6;
using SignIn.ViewInterfaces;
using SignIn.Framework.Exceptions;

namespace SignIn.Components.V6.Report
{
    /// <summary>
    /// 导入日志用户控件
    /// </summary>
    public partial class UcImportLogReport : TempUcImportLogReport
    {
        /// <summary>
        /// Event whose logs are listed; it is checked to be positive before it is stored.
        /// </summary>
        private readonly long _currentEventId;
        /// <summary>
        /// 当前查询条件
        /// </summary>
        private readonly FilterCondition _currentCondition;

        /// <summary>
        /// 予拌器
        /// </summary>
        private readonly ImportLogListPersenter _persenter;

        /// <summary>
        /// 带处理参数的构造函数
        /// </summary>
        /// <param name="eventId"></param>
        public UcImportLogReport(long eventId)
        {
            // Zero or negative ids throw before any child control is created.
            if (eventId<=0)
            {
                throw new InvalidEventException(eventId, null);
            }
            _currentEventId = eventId;
            // Equality filter on EventId, sorted newest first; it is reused as the first
            // sub-condition of every search condition.
            _currentCondition = FilterCondition.CreateFilterCondition("EventId", eventId,
            FilterCompareType.Equal, FilterLogicType.And) ;
            _currentCondition.OrderBy = new OrderByCondition
            {
                OrderKeyName = "SubmitTime",
                OrderBy = OrderByType.Desc
            };

            // Must run before ucPageMove is used on the last line, since the pager is created
            // here.
            InitializeComponent();
            CurrentCondition = _currentCondition;
            // The presenter receives this control through its list-view interface.
            _persenter = new ImportLogListPersenter((IImportJoinLogListView) this);
            ucPageMove.CurrentView = this;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The condition set in the constructor came before the presenter: the first page is queried here.
            _persenter.InitView();
            RefreshSelectedInfo();
        }
        /// <summary>
        /// Index of the colSelecte checkbox column; every selection loop reads this cell as a bool.
        /// </summary>
        private const int SelectColIndex = 0;
 
        #region protected

        /// <summary>
        /// 真正的绑定数据实现方法
        /// </summary>
        protected override void DoBindEntites(IList<ImportJoinLog> entites)
        {
            // Runs on every bind, so an empty or null result still updates the pager and leaves
            // the grid with no rows.
            ucPageMove.RefreshPageMove();
            tableJoinList.Rows.Clear();
            if (entites != null && entites.Any())
            {
                foreach (ImportJoinLog log in entites)
                {
                    //记录个数
                    int count = log.CanImportRowCount;
                    // Rows not written in this import; it stays 0 when SaveChangeType is NoAction,
                    // so failed = AllRowCount - CanImportRowCount.
                    int notDoCount = 0;
                    if (log.SaveChangeType!=ImportSaveChangeType.NoAction)
                    {
                        //分别计算本次导入新增的数据记录条数、本次导入的原有的数据记录个数
                        DataView dataView = log.ImportData.DefaultView;
                        // Valid rows are split by JoinId: 0 goes to canImportNew, above 0 goes to
                        // canImportReplace; the same view is refiltered between the two copies.
                        dataView.RowFilter = @"ErrorMessage = '' AND JoinId = 0";
                        DataTable canImportNew = dataView.ToTable();
                        dataView.RowFilter = @"ErrorMessage = '' AND JoinId > 0";
                        DataTable canImportReplace = dataView.ToTable();
                        // Example: 10 rows, 4 valid new and 3 valid existing; AllCannotImport
                        // gives success 4, not run 3, failed 10-4-3=3, while AllCanImport gives
                        // success 3, not run 4, failed 3.
                        if (log.SaveChangeType == ImportSaveChangeType.AllCannotImport)
                        {
                            count = canImportNew.Rows.Count;
                            notDoCount = canImportReplace.Rows.Count;
                        }
                        else if (log.SaveChangeType == ImportSaveChangeType.AllCanImport)
                        {
                            count = canImportReplace.Rows.Count;
                            notDoCount = canImportNew.Rows.Count;
                        }
                    }
                    // Values follow the grid's column order; the first keeps new rows checked
                    // while the page or all-pages selection is on.
                    object[] rowData = new object[]
                    {
                        IsSelectedAllPage||cbSelectPage.Checked, 
                        SR.GetResource("查看"),
                        Path.GetFileName(log.SourceFileName),
                        log.SubmitTime.ToString(@"yyyy-MM-dd HH:mm"),
                        _persenter.GetFormatedFileSize(log.FileSize),
                        log.AllRowCount+SR.GetResource("条"),
                        count+SR.GetResource("条"),
                        log.AllRowCount - count - notDoCount + SR.GetResource("条"),
                        notDoCount + SR.GetResource("条"),
                        log.UserAccount,
                        SR.GetResource(_persenter.GetImportStateDesc(log.State))
                    };

                    tableJoinList.Rows.Add(rowData);
                    // The log rides in the row Tag, which the double-click view and export read
                    // back.
                    tableJoinList.Rows[tableJoinList.Rows.Count - 1].Tag = log;
                }
            }
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 根据指定的搜索条件，重新查询
        /// </summary>
        private void RefreshPage()
        {
            // Assigning CurrentCondition is the only step this method takes to query again.
            CurrentCondition = GetSearchFilterCondition();
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        private FilterCondition GetSearchFilterCondition()
        {
            var rootFilter = new FilterCondition();
            // Keeps the event filter, so searching never leaves the current event.
            rootFilter.SubFilterConditions.Add(_currentCondition);
            string searchItem = tbSearchInput.Text.Trim();
            // Blank or whitespace-only input adds no name filter and so lists every log of the
            // event.
            if (!string.IsNullOrEmpty(searchItem))
            {
                var condition = FilterCondition.CreateFilterCondition("SourceFileName",
                    searchItem, FilterCompareType.Contains, FilterLogicType.And);
                rootFilter.SubFilterConditions.Add(condition);
            }
            rootFilter.OrderBy = new OrderByCondition
            {
                OrderKeyName = "SubmitTime",
                OrderBy = OrderByType.Desc
            };
            return rootFilter;
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblSearch_Click(object sender, EventArgs e)
        {
            RefreshPage();
            // The show-all link appears only while a search term is active.
            lblQueryAll.Visible = !string.IsNullOrWhiteSpace(tbSearchInput.Text.Trim());
        }

        /// <summary>
        /// 回车触发搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbSearchInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter starts the same search as the search link.
            if (e.KeyChar == KeyChars.Enter)
            {
                lblSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblQueryAll_Click(object sender, EventArgs e)
        {
            tbSearchInput.Text = @"";
            // The search handler does not read its arguments, so null is passed.
            lblSearch_Click(null, null);
        }

        /// <summary>
        /// 刷新导入日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRefresh_Click(object sender, EventArgs e)
        {
            _persenter.RefreshImportLogs();
        }

        /// <summary>
        /// 管理区域按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tableJoinList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Only column 1, the link column, acts here; checkbox clicks go through the
                // value-changed path.
                switch (e.ColumnIndex)
                {
                    case 1://查看
                        tableJoinList_CellDoubleClick(sender, e);
                        break;
                }
            }
        }

        /// <summary>
        /// 查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tableJoinList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report row -1 and are ignored.
            if (e.RowIndex > -1)//双击一行
            {
                var log = tableJoinList.Rows[e.RowIndex].Tag as ImportJoinLog;
                if (log != null)
                {
                    UcImportLogDetailsReport ucDetails = new UcImportLogDetailsReport(log.LogId);
                    ucDetails.Disposed += Uc_Disposed;
                    // The details control is added to this control's Parent and docked over it, so
                    // a Parent must exist; its Disposed event brings the user back here.
                    Parent.Controls.Add(ucDetails);
                    ucDetails.BringToFront();
                    ucDetails.Dock = DockStyle.Fill;
                }
            }
        }

        /// <summary>
        /// 返回记录日志事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Uc_Disposed(object sender, EventArgs e)
        {
            UcImportLogDetailsReport uc = (UcImportLogDetailsReport)sender;
            // Re-queries with the current search only when the details view reports that it
            // refreshed logs.
            if (uc.HasRefreshImportLogs)
            {
                RefreshPage();
            }
        }

        /// <summary>
        /// 单元格内容改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tableJoinList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the checkbox column matters; its cells always hold bools because rows are
            // filled with one.
            if (e.RowIndex > -1 && e.ColumnIndex == SelectColIndex)
            {
                var select = (bool) tableJoinList[SelectColIndex, e.RowIndex].Value;
                // When a row is checked, the page box is checked once every row on the page is
                // checked; its handler is detached so it does not rewrite every row.
                if (select && !cbSelectPage.Checked)//单行被选中的情况
                {
                    bool allSelected = true;
                    for (int i = 0; i < tableJoinList.Rows.Count; i++)
                    {
                        if (!(bool) tableJoinList[SelectColIndex, i].Value)
                        {
                            allSelected = false;
                            break;
                        }
                    }
                    if (allSelected)
                    {
                        cbSelectPage.CheckedChanged -= cbSelectPage_CheckedChanged;
                        cbSelectPage.Checked = true;
                        cbSelectPage.CheckedChanged += cbSelectPage_CheckedChanged;
                    }
                }
                else if (!select)//单行取消选中的情况
                {
                    // Unchecking any row clears both select-all boxes and IsSelectedAllPage
                    // without running their handlers.
                    if (cbSelectPage.Checked || cbSelectAll.Checked)
                    {
                        cbSelectPage.CheckedChanged -= cbSelectPage_CheckedChanged;
                        cbSelectPage.Checked = false;
                        cbSelectPage.CheckedChanged += cbSelectPage_CheckedChanged;
                        cbSelectAll.CheckedChanged -= cbSelectAll_CheckedChanged;
                        cbSelectAll.Checked = false;
                        IsSelectedAllPage = false; 
                        cbSelectAll.CheckedChanged += cbSelectAll_CheckedChanged;
                    }
                }
                RefreshSelectedInfo();
            }
        }

        /// <summary>
        /// 刷新已选择的数量信息
        /// </summary>
        private void RefreshSelectedInfo()
        {
            //如果选择了所有页则直接读数
            if (IsSelectedAllPage)
            {
                // The format text shows argument {1} first and {0} second.
                lblSelectInfo.Text = string.Format(SR.GetResource("(共{1}条/已选{0}条)"), Total, Total - SelectedLogs.Count);
                return;
            }
            //计算每页已选择的数量====
            int count = 0;
            // Counts checked rows on the current page only.
            for (int i = 0; i < tableJoinList.Rows.Count; i++)
            {
                if ((bool)tableJoinList[SelectColIndex, i].Value)
                {
                    count++;
                }
            }

            //设置每页全选按钮是否选择
            if (tableJoinList.Rows.Count > 0)
            {
                // With at least one row, the page box mirrors whether every row is checked; with
                // no rows both boxes stay as they are.
                cbSelectPage.CheckedChanged -= cbSelectPage_CheckedChanged;
                cbSelectPage.Checked =  count == tableJoinList.Rows.Count;
                cbSelectPage.CheckedChanged += cbSelectPage_CheckedChanged;

                cbSelectAll.CheckedChanged -= cbSelectAll_CheckedChanged;
                cbSelectAll.Checked = false;
                cbSelectAll.CheckedChanged += cbSelectAll_CheckedChanged;
            }
            
            //设置已选择信息
            lblSelectInfo.Text = string.Format(SR.GetResource("(共{1}条/已选{0}条)"), count, Total);
        }

        /// <summary>
        /// 全选页改变事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbSelectPage_CheckedChanged(object sender, EventArgs e)
        {
            // Detached so the loop does not run the per-row logic once for each cell it writes.
            tableJoinList.CellValueChanged -= tableJoinList_CellValueChanged;
            for (int i = 0; i < tableJoinList.Rows.Count; i++)
            {
                // While all pages are selected every row is forced to true, whatever the page box
                // says.
                tableJoinList[SelectColIndex, i].Value = IsSelectedAllPage ? IsSelectedAllPage : cbSelectPage.Checked;
            }
            tableJoinList.CellValueChanged += tableJoinList_CellValueChanged;
            RefreshSelectedInfo();
        }

        /// <summary>
        /// 全选事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is set first, because the page handler below reads it.
            IsSelectedAllPage = cbSelectAll.Checked;
            if (cbSelectPage.Checked != cbSelectAll.Checked)
            {
                // Setting the page box raises its handler, which fills the rows; the return stops
                // it from running twice.
                cbSelectPage.Checked = cbSelectAll.Checked;
                return;
            }
            // Both boxes already agree, so no event fires and the rows are filled directly.
            cbSelectPage_CheckedChanged(null, null);
        }

        /// <summary>
        /// 导出导入日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Nothing to export when the query returned no logs at all.
            if (Total == 0)
            {
                ShowWarning(SR.GetResource("没有需要导出的数据！"), "警告");
                return;
            }
            //获取已选择的记录
            if (!IsSelectedAllPage)
            {
                // When all pages are not selected, SelectedLogs is rebuilt from the checked rows
                // of the current page only.
                SelectedLogs.Clear();
                for (int i = 0; i < tableJoinList.Rows.Count; i++)
                {
                    DataGridViewRow row = tableJoinList.Rows[i];
                    if ((bool)row.Cells[SelectColIndex].Value)
                    {
                        SelectedLogs.Add(row.Tag as ImportJoinLog);
                    }
                }
                if (SelectedLogs.Count <= 0)
                {
                    ShowWarning(SR.GetResource("请选择需要导出的数据！"), "警告");
                    return;
                }
            }
            // Cancelling the dialog exports nothing.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                _persenter.ExportToExcelFile(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// A checkbox edit normally stays pending until the cell loses focus; committing here makes
        /// CellValueChanged fire right after each click.
        /// </summary>
        private void tableJoinList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //提交单元格编辑状态
            tableJoinList.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        #endregion

    }
}
