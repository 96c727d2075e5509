/*
 * Shows the rows that failed to import in a DataGridView, one page at a time. The constructor
 * checks its arguments and sets PageSize and Total. It also links this view and the UcPageMove
 * control both ways, so it must run before BindView. BindView builds the columns (optional check
 * box, 1-based source row number, failure reason, then one column per importable field) and moves
 * to the first page. The PageMoving handler refills the grid with that page's slice of DataRows
 * and refreshes the paging control, while CellFormatting makes data cells read-only, paints the
 * failure reason red and turns off header sorting.
 */
using SignIn.Common.Extensions;
using SignIn.Components.BaseControls;
using SignIn.Components.UserRegion;
using SignIn.Entity.Import;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static SignIn.Framework.Resource.SR;

namespace SignIn.Components.V6.Import
{
    public class UcPagingFailDataView : UcSupportPagingBase
    {
        public UcPagingFailDataView(DataGridView view, UcPageMove ucPageMove, List<DataRow> dataRows,
            List<ImportFileTitle2JoinFieldRelation> canImportFields, bool showSelectColumn = false)
        {
            // Each argument is checked before any wiring; the string given to
            // ArgumentNullException is the parameter name.
            this.GridView = view ?? throw new ArgumentNullException($"view");
            this.DataRows = dataRows ?? throw new ArgumentNullException($"dataRows");
            if (ucPageMove == null) throw new ArgumentNullException($"ucPageMove");
            this._canImportFields = canImportFields ?? throw new ArgumentNullException($"canImportFields");
            this.ShowSelectColumn = showSelectColumn;
            this.PageSize = ApplicationFramework.PageSize;
            // A zero or negative page size would make the Skip/Take slicing return no rows, so the
            // built-in default is used instead.
            if (this.PageSize <= 0) this.PageSize = Builtin.DefaultPageSize;
            // Total is taken once here from the row count.
            this.Total = this.DataRows.Count;
            ucPageMove.CurrentView = this;
            this.PageControl = ucPageMove;
            this.PageMoving += this.PagingImportDataView_PageMoving;
            this.GridView.CellFormatting += GridView_CellFormatting;
        }

        /// <summary>
        /// 将要分页的窗体。
        /// </summary>
        public DataGridView GridView { get; private set; }
        /// <summary>
        /// 数据行。
        /// </summary>
        public List<DataRow> DataRows { get; private set; }
        /// <summary>
        /// 是否显示选择的列。
        /// </summary>
        public bool ShowSelectColumn { get; private set; }
        /// <summary>
        /// 可以导入的字段。
        /// </summary>
        private readonly List<ImportFileTitle2JoinFieldRelation> _canImportFields;

        /// <summary>
        /// 绑定视图。
        /// </summary>
        public void BindView()
        {
            this.GridView.Columns.Clear();
            // The check box column is frozen so it stays visible while the field columns scroll
            // sideways.
            if (this.ShowSelectColumn) this.GridView.Columns.Add(new DataGridViewCheckBoxColumn()
            {
                Width = 50,
                Frozen = true,
                FlatStyle = FlatStyle.Popup,
            });
            this.GridView.Columns.Add("RowIndex", GetResource("所在行号"));
            this.GridView.Columns.Add("FailedMessage", GetResource("失败原因"));

            // Field columns are named by ColTitle, and the page handler reads each DataRow by the
            // same title, so the source table must have a column for every ColTitle.
            foreach (var field in this._canImportFields)
                this.GridView.Columns.Add(field.ColTitle, field.ColTitle);
            this.PageMoveToFirst();
        }

        /// <summary>
        /// 单元格格式化。
        /// </summary>
        private void GridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var view = (DataGridView)sender;
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // Column 0 is skipped, so when ShowSelectColumn is set the check box stays
                // clickable while every other cell is read-only.
                if (e.ColumnIndex != 0)
                {
                    view.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                    if (view.Columns[e.ColumnIndex].Name == "FailedMessage")
                    {
                        e.CellStyle.ForeColor = Color.FromArgb(255, 63, 63);
                        // Setting the selection colour as well keeps the text red when the row is
                        // selected.
                        e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                    }
                }
                // Sorting is switched off on each column as its cells are formatted, so a header
                // click cannot reorder the page.
                view.Columns[e.ColumnIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 分页控件移动页切换。
        /// </summary>
        private void PagingImportDataView_PageMoving(object sender, PageMovingEventArgs e)
        {
            // Clearing first makes each page replace the previous one instead of appending to it.
            this.GridView.Rows.Clear();
            // MoveToPageIndex is 1-based: with PageSize 20, page 3 skips 40 rows and shows rows 41
            // to 60; the last page may be shorter, and a page past the end leaves the grid empty.
            var dataRows = this.DataRows.Skip((e.MoveToPageIndex - 1) * this.PageSize).Take(this.PageSize).ToList();
            foreach (var row in dataRows)
            {
                // The row number is the row's position in its own DataTable plus one, not its
                // position in DataRows.
                var cellValues = new List<object>
                {
                    row.Table.Rows.IndexOf(row) + 1,
                    row.GetDataRowAllErrors(),
                };
                // Inserting false at the front keeps the values in the same order as the columns
                // built in BindView.
                if (this.ShowSelectColumn) cellValues.Insert(0, false);
                foreach (var field in this._canImportFields)
                {
                    // The DataRow indexer throws if the table has no column with this title.
                    var val = row[field.ColTitle];
                    cellValues.Add(val);
                }
                this.GridView.Rows.Add(cellValues.ToArray());
            }
            this.PageControl.RefreshPageMove();
        }
    }
}
