/*
 * Shows the rows that will be imported in a DataGridView, one page at a time, and marks each as a
 * new record or an update. The constructor copies the rows to update into a private list, sets the
 * paging state and links this view with the UcPageMove control. BindView then builds the columns
 * (optional check box, 1-based source row number, import mode, then one column per importable
 * field) and moves to the first page. The PageMoving handler refills the grid with the requested
 * page's slice and labels a row as an update only if it is in the update list. CellFormatting
 * makes data cells read-only and colours the import mode text.
 */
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
    public class UcPagingSuccessDataView : UcSupportPagingBase
    {
        public UcPagingSuccessDataView(DataGridView view, UcPageMove ucPageMove, List<DataRow> dataRows,
            List<ImportFileTitle2JoinFieldRelation> canImportFields, IList<DataRow> updateRows, bool showSelectColumn = false)
        {
            // Each argument except updateRows is checked before any wiring; the string given to
            // ArgumentNullException is the parameter name.
            this.GridView = view ?? throw new ArgumentNullException($"view");
            this.DataRows = dataRows ?? throw new ArgumentNullException($"dataRows");
            if (ucPageMove == null) throw new ArgumentNullException($"ucPageMove");
            this._canImportFields = canImportFields ?? throw new ArgumentNullException($"canImportFields");
            this.ShowSelectColumn = showSelectColumn;
            // The update rows go into a new list, so a null or empty argument means every row is
            // labelled new, and later changes to the caller's list do not change the labels.
            this._updateRows = new List<DataRow>();
            if (updateRows != null && updateRows.Any())
            {
                this._updateRows.AddRange(updateRows);
            }
            this.PageSize = ApplicationFramework.PageSize;
            // A zero or negative page size would make the Skip/Take slicing return no rows, so the
            // built-in default is used instead.
            if (this.PageSize <= 0) this.PageSize = Builtin.DefaultPageSize;
            this.Total = this.DataRows.Count;
            // The current page starts at the built-in start index before BindView moves to the
            // first page.
            this.CurrentPageIndex = Builtin.DefaultPageStartIndex;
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
        private readonly List<DataRow> _updateRows;
        /// <summary>
        /// 绑定视图。
        /// </summary>
        public void BindView()
        {
            this.GridView.Columns.Clear();
            // Unlike the failed-rows view, this check box column is not frozen, so it scrolls with
            // the other columns.
            if (this.ShowSelectColumn) this.GridView.Columns.Add(new DataGridViewCheckBoxColumn()
            {
                Width = 50,
                FlatStyle = FlatStyle.Popup,
            });
            this.GridView.Columns.Add("RowIndex", GetResource("所在行号"));
            this.GridView.Columns.Add("SaveType", GetResource("导入方式"));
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
                    if (view.Columns[e.ColumnIndex].Name == "SaveType")
                    {
                        // A null cell value becomes an empty string so that ToString cannot throw.
                        var v = view[e.ColumnIndex, e.RowIndex].Value ?? "";
                        // The cell text is lower-cased but the resource text is not, so a match
                        // needs the resource text to have no upper-case letters. When it matches
                        // the label written by the page handler, new rows are shown in orange.
                        if (v.ToString().ToLower() == GetResource("新增"))
                        {
                            e.CellStyle.ForeColor = Color.FromArgb(255, 153, 51);
                            e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                        }
                        else if (v.ToString().ToLower() == GetResource("更新"))
                        {
                            // Rows to update are shown in blue; any other text keeps the default
                            // colour.
                            e.CellStyle.ForeColor = Color.FromArgb(21, 139, 239);
                            e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                        }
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
            this.GridView.Rows.Clear();
            // MoveToPageIndex is 1-based: with PageSize 20, page 3 skips 40 rows and shows rows 41
            // to 60; the last page may be shorter, and a page past the end leaves the grid empty.
            var dataRows = this.DataRows.Skip((e.MoveToPageIndex - 1) * this.PageSize).Take(this.PageSize).ToList();
            foreach (var row in dataRows)
            {
                // List.Contains compares DataRow objects by reference, so a row is labelled as an
                // update only if the same DataRow instance was passed in updateRows. The row
                // number is the row's index in its own DataTable plus one.
                var cellValues = new List<object> { row.Table.Rows.IndexOf(row) + 1, this._updateRows.Contains(row) ? GetResource("更新") : GetResource("新增") };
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
            // The paging control is refreshed after the rows are added, so it reflects the page
            // just filled.
            this.PageControl.RefreshPageMove();
        }
    }
}
