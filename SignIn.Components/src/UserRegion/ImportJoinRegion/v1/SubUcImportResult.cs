/*
 * Shows the outcome of an attendee import and lets the user export the rows that failed. On Load
 * it reads the import container's current entity and counts successes, treating an entry with a
 * non-null value as an update and a null value as an addition. It filters the failed rows by save
 * type, fills and centres the summary labels, and then either pages the failures into the grid or
 * collapses that area. Paging runs through the base class: Total and PageSize are set,
 * PageMoveToFirst is called, and the PageMoving handler slices _importFailJoins into DataSource.
 * DoBindData builds the column list for the binder.
 */
using SignIn.Common;
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.ImportJoinRegion.v1
{
    public partial class SubUcImportResult : UcSupportPagingBase, ISubStepView
    {
        /// <summary>
        /// 报错信息列索引
        /// </summary>
        private const int ErrorMessageColIndex = 1;

        /// <summary>
        /// 导入失败的参会人员列表
        /// </summary>
        public List<CLEventUserJoin> _importFailJoins;

        public SubUcImportResult(UcEventJoinImporter importContainer)
        {
            if (importContainer == null)
            {
                throw new ArgumentNullException("importContainer");
            }

            InitializeComponent();

            // The designer's columns are dropped so the grid holds only the column list that
            // DoBindData hands to the binder.
            tableJoinList.Columns.Clear();

            ImportContainer = importContainer;

            tableJoinList.CellFormatting += tableJoinList_CellFormatting;

            PageMoving += SubUcImportResult_OnPageMoving;
        }

        /// <summary>
        /// Page indexes start at 1, so page 2 with PageSize 1000 skips 1000 rows and takes the next
        /// 1000; a null failure list yields an empty page.
        /// </summary>
        private void SubUcImportResult_OnPageMoving(object sender, PageMovingEventArgs e)
        {
            List<CLEventUserJoin> joins = _importFailJoins ?? new List<CLEventUserJoin>();

            DataSource = joins.Skip((e.MoveToPageIndex - 1) * this.PageSize).Take(PageSize).ToList();
        }

        /// <summary>
        /// A null, non-list or empty argument binds nothing. The columns are the imported, matched
        /// fields other than FieldName "-3", ordered by SortId, with the line number inserted at 0
        /// and the error message at 1, which is why ErrorMessageColIndex is 1.
        /// </summary>
        protected override void DoBindData(object entites)
        {
            List<CLEventUserJoin> joins = entites as List<CLEventUserJoin>;

            if (joins != null && joins.Any())
            {
                //初始化表格
                List<CLEventUserJoinField> displayCols = (from t in ImportContainer.CurrentEntity.FieldMatchInfos
                                                          where t.IsImport && t.MatchedField != null && t.MatchedField.FieldName != "-3"
                                                          select t.MatchedField).OrderBy(t => t.SortId).ToList();

                displayCols.Insert(0, new CLEventUserJoinField { FieldName = "ImportedLine", DisplayName = SR.GetResource("所在行号") });
                displayCols.Insert(1, new CLEventUserJoinField { FieldName = "ImportErrorMsg", DisplayName = SR.GetResource("失败原因") });

                //参会人员
                EventJoinDataGridViewDataBinder dataBinder = new EventJoinDataGridViewDataBinder(
                    tableJoinList,
                    joins,
                    displayCols,
                    false,
                    false);

                dataBinder.Bind(true, false);
            }
        }

        private void tableJoinList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells report index -1 and are skipped.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                //除行号列外，单元格设置成不能编辑
                if (e.ColumnIndex != 0)
                {
                    // Column 0 is left as it is, while every other cell is made read-only as it is
                    // formatted.
                    tableJoinList.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;

                    if (e.ColumnIndex == ErrorMessageColIndex)
                    {
                        // The error message column uses the skin's link colour both normally and
                        // when selected.
                        e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultLinkForeColor;
                    }
                }

                // Sorting is turned off column by column as cells are formatted, so paged slices
                // are never reordered in place.
                tableJoinList.Columns[e.ColumnIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        //取消按钮
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The caller's control is shown if one was recorded, otherwise a fresh attendee list
            // for the current event; showing comes before the container is disposed.
            if (ImportContainer.FromControl != null)
            {
                OwnerContainer.Show(ImportContainer.FromControl);
            }
            else
            {
                //参会人信息窗体
                var frm = new JoinListRegion.UcJoinList(ApplicationFramework.CurrentEvent.EventId);
                OwnerContainer.Show(frm);
            }

            ImportContainer.Dispose();
        }

        private void btnExportFailedData_Click(object sender, EventArgs e)
        {
            // The export takes the whole filtered failure list, not just the current page, with
            // the same column list the grid uses.
            List<CLEventUserJoin> joins = _importFailJoins ?? new List<CLEventUserJoin>();

            if (joins.Any())
            {
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    List<CLEventUserJoinField> displayCols = (from t in ImportContainer.CurrentEntity.FieldMatchInfos
                                                              where t.IsImport && t.MatchedField != null && t.MatchedField.FieldName != "-3"
                                                              select t.MatchedField).OrderBy(t => t.SortId).ToList();

                    displayCols.Insert(0, new CLEventUserJoinField { FieldName = "ImportedLine", DisplayName = SR.GetResource("所在行号") });
                    displayCols.Insert(1, new CLEventUserJoinField { FieldName = "ImportErrorMsg", DisplayName = SR.GetResource("失败原因") });

                    ExportHelper.ExportJoinsToFile(saveFileDialog.FileName, joins, displayCols, false, true);

                    // Reached only when the dialog returns OK; cancelling the dialog shows
                    // nothing.
                    ShowMessage(SR.GetResource("导出完成！"), "提示");
                }
            }
            else
            {
                ShowWarning(SR.GetResource("没有需要导出的数据！"), "警告");
            }
        }

        /// <summary>
        /// 步骤容器
        /// </summary>
        public IStepContainerView OwnerStepContainerView
        {
            get { return ImportContainer; }
        }

        /// <summary>
        /// 导入参会人员容器
        /// </summary>
        public UcEventJoinImporter ImportContainer { get; private set; }

        /// <summary>
        /// The result step is terminal, so neither forward nor backward navigation is allowed.
        /// </summary>
        public bool CanToNextStep()
        {
            return false;
        }

        public bool CanToPrevStep()
        {
            return false;
        }

        private void SubUcImportResult_Load(object sender, EventArgs e)
        {
            //全部参会人
            //     key:导入数据源中对应的参会人
            //     value:对应数据库表中的参会人
            Dictionary<CLEventUserJoin, CLEventUserJoin> joinInfos = ImportContainer.CurrentEntity.CanImportJoins ?? new Dictionary<CLEventUserJoin, CLEventUserJoin>();

            _importFailJoins = ImportContainer.CurrentEntity.FailedJoins ?? new List<CLEventUserJoin>();

            //当前数据库已存在的参会人对应的UUID列表
            List<string> existJoinUUIds = ImportContainer.CurrentEntity.ExistImportJoinUUIds ?? new List<string>();

            int successCount = 0;
            int updateCount = 0;
            int addCount = 0;

            string successMsg = string.Empty;
            string failedCountStartMsg = string.Empty;
            string failedCountEndMsg = string.Empty;

            // Save type 1 keeps only failures whose uuid already exists and counts entries with a
            // value as updates. Save type 2 keeps failures that do not exist yet and counts
            // null-valued entries as additions. Any other type counts everything, so 20 entries
            // with 8 values gives "20 imported, 8 updated, 12 added".
            if (ImportContainer.CurrentEntity.ImportSaveType == 1)
            {
                _importFailJoins = _importFailJoins.Where(t => existJoinUUIds.Contains(t.uuid)).ToList();

                successCount = updateCount = joinInfos.Count(t => t.Value != null);

                successMsg = string.Format(SR.GetResource("成功导入 {0} 条更新的数据"), successCount);
                failedCountStartMsg = SR.GetResource("导入失败");
                failedCountEndMsg = SR.GetResource("条更新的数据");
            }
            else if (ImportContainer.CurrentEntity.ImportSaveType == 2)
            {
                _importFailJoins = _importFailJoins.Where(t => !existJoinUUIds.Contains(t.uuid)).ToList();

                successCount = addCount = joinInfos.Count(t => t.Value == null);

                successMsg = string.Format(SR.GetResource("成功导入 {0} 条新增的数据"), successCount);
                failedCountStartMsg = SR.GetResource("导入失败");
                failedCountEndMsg = SR.GetResource("条新增的数据");
            }
            else
            {
                successCount = joinInfos.Count;
                updateCount = joinInfos.Count(t => t.Value != null);
                addCount = joinInfos.Count(t => t.Value == null);

                successMsg = string.Format(SR.GetResource("成功导入 {0} 条数据，其中更新 {1} 条数据，新增 {2} 条数据"), successCount, updateCount, addCount);
                // In the combined case, the first failure label states the file's total row count
                // rather than a count of updated or added rows.
                failedCountStartMsg = string.Format(SR.GetResource("文件中共有 {0} 条数据，导入失败"), ImportContainer.CurrentEntity.ImportAllJoins.Count);
                failedCountEndMsg = SR.GetResource("条数据");
            }

            //记录总数
            Total = _importFailJoins.Count;

            //设置每页大小 
            PageSize = 1000;

            // Total comes from the filtered failure list, so the count label, grid title and
            // paging all agree with the chosen save type.
            lblSuccessMessage.Text = successMsg;
            // Above 1000 failures the title notes that only the first 1000 are shown, matching the
            // page size; for example, 1500 adds that note next to the count.
            lblTableTitle.Text = string.Format("失败记录({0}{1})", Total, Total > 1000 ? "条,当前显示前1000条" : "");
            lblFailedCountStartMessage.Text = failedCountStartMsg;
            lblFailedCountEndMessage.Text = failedCountEndMsg;
            lblFailedCount.Text = Total.ToString();

            // Centres the success line horizontally in the message panel while keeping its
            // designer Y position.
            lblSuccessMessage.Location = new System.Drawing.Point((panelMessage.Width - lblSuccessMessage.Width) / 2, lblSuccessMessage.Location.Y);

            // The three failure labels are laid out as one run and centred together. Each label
            // starts 3 pixels left of the previous label's right edge to close the gaps between
            // them. With widths 186, 15 and 44 in a 1024-pixel panel, the run starts at 389, the
            // count at 572 and the tail text at 584.
            int totalWidth = lblFailedCountStartMessage.Width + lblFailedCount.Width + lblFailedCountEndMessage.Width;

            int startPoint = (panelMessage.Width - totalWidth) / 2;

            lblFailedCountStartMessage.Location = new System.Drawing.Point(startPoint, lblFailedCountStartMessage.Location.Y);
            lblFailedCount.Location = new System.Drawing.Point(lblFailedCountStartMessage.Right - 3, lblFailedCount.Location.Y);
            lblFailedCountEndMessage.Location = new System.Drawing.Point(lblFailedCount.Right - 3, lblFailedCountEndMessage.Location.Y);

            // When there are failures, the designer sizes are restored and the first page is
            // loaded, which fires PageMoving.
            if (_importFailJoins.Any())
            {
                tableJoinList.Visible = true;
                lblTableTitle.Visible = true;
                tableLayoutPanelButton.ColumnStyles[1].Width = 130;
                tableLayoutPanelButton.ColumnStyles[2].Width = 20;
                btnExportFailedData.Visible = true;
                tableLayoutPanelUserRegion.RowStyles[0].Height = 238;
                tableLayoutPanelUserRegion.RowStyles[1].Height = 205;

                PageMoveToFirst();
            }
            else
            {
                tableJoinList.Visible = false;
                lblTableTitle.Visible = false;
                // With no failures, the export button's columns shrink to zero so the back button
                // sits alone in the centre, and the message row takes the grid's 205 pixels as
                // well (238 + 205 = 443).
                tableLayoutPanelButton.ColumnStyles[1].Width = 0;
                tableLayoutPanelButton.ColumnStyles[2].Width = 0;
                btnExportFailedData.Visible = false;
                tableLayoutPanelUserRegion.RowStyles[0].Height = 443;
                tableLayoutPanelUserRegion.RowStyles[1].Height = 0;
            }
        }
    }
}
