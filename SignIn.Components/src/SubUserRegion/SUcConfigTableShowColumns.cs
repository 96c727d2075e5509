/*
 * Lets the user choose which join fields appear as table columns and in what order, using a
 * hidden-fields grid on the left and a shown-fields grid on the right. The constructor builds the
 * ordered list of shown columns; OnLoad and every button handler then rebuild both grids from that
 * list through BindTableFields. The hidden list is never stored: it is worked out on each rebind
 * as every field whose FieldName is not shown. ShowTableColumns hands back the final order, with
 * SortId set to each column's position.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Entity.JoinListView;
using SignIn.Framework.Resource;

namespace SignIn.Components.SubUserRegion
{
    public partial class SUcConfigTableShowColumns : UserRegion.UcBase
    {
        public SUcConfigTableShowColumns(
            IList<CLEventUserJoinField> allFields,
            IList<TableColumn> showFields,
            int? maxColumnCount = null
            )
        {
            // An empty field list is rejected as well as a null one, both with
            // ArgumentNullException.
            if (null == allFields || allFields.Count <= 0)
            {
                throw new ArgumentNullException("allFields");
            }
            this._allFields = new List<CLEventUserJoinField>(allFields);
            this._maxColumnCount = maxColumnCount;

            // With saved columns, only those marked IsShow start as shown, in the order given;
            // without any, every field starts shown in allFields order.
            if (null != showFields && showFields.Any())
            {
                foreach (var item in showFields)
                {
                    var newItem = new TableColumn(item);
                    this._oldShowFields.Add(newItem);
                }

                this._realShowFields.AddRange(
                    this._oldShowFields.Where(t => t.IsShow)
                    );
            }
            else
            {
                foreach (var item in allFields)
                {
                    var tableColumn = ConvertToTableField(item);
                    this._realShowFields.Add(tableColumn);
                }
            }
            // The grids are filled later, in OnLoad, so the constructor only has to prepare the
            // lists.
            InitializeComponent();
        }

        private readonly List<CLEventUserJoinField> _allFields;
        /// <summary>
        /// Holds new TableColumn objects built from the showFields argument; the shown list takes
        /// its starting entries from here.
        /// </summary>
        private readonly List<TableColumn> _oldShowFields = new List<TableColumn>();
        /// <summary>
        /// The one source of truth for which columns are shown and in what order; each grid rebuild
        /// reads from it.
        /// </summary>
        private readonly List<TableColumn> _realShowFields = new List<TableColumn>();
        /// <summary>
        /// Null means there is no limit on the number of shown columns.
        /// </summary>
        private readonly int? _maxColumnCount = null;

        #region Event Handler

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BindTableFields();
        }

        /// <summary>
        /// Each row's Tag holds its backing object: a TableColumn in the shown grid and a
        /// CLEventUserJoinField in the hidden grid. The click handlers cast Tag to these types, and
        /// hide-selected removes the TableColumn by reference.
        /// </summary>
        private void BindTableFields()
        {
            this.tableShowFields.Rows.Clear();
            foreach (var item in this._realShowFields)
            {
                var values = new object[] {
                    item.DisplayName
                };
                this.tableShowFields.Rows.Add(values);
                this.tableShowFields.Rows[tableShowFields.Rows.Count - 1].Tag = item;
            }

            var showFieldNames = this._realShowFields.Select(t => t.FieldName).ToList();
            // Fields are matched by FieldName, not by object, because shown entries are
            // TableColumn copies rather than the field objects.
            var hideFields = this._allFields.Where(t => !showFieldNames.Contains(t.FieldName)).ToList();

            this.tableHideFields.Rows.Clear();
            foreach (var item in hideFields)
            {
                var values = new object[] {
                    item.DisplayName
                };
                this.tableHideFields.Rows.Add(values);
                this.tableHideFields.Rows[tableHideFields.Rows.Count - 1].Tag = item;
            }

            // Called directly, with null arguments, so the button states match the freshly filled
            // grids.
            this.tableShowFields_SelectionChanged(null, null);
        }

        /// <summary>
        /// Both grids raise this handler, so each button's enabled state is recomputed from both
        /// selections whichever grid changed.
        /// </summary>
        private void tableShowFields_SelectionChanged(object sender, EventArgs e)
        {
            this.btnDown.Enabled = this.CanMoveDown();
            this.btnUp.Enabled = this.CanMoveUp();

            var selectRows = this.tableShowFields.SelectedRows;
            this.btnHideSelected.Enabled = selectRows.Count > 0;

            this.btnHideAll.Enabled = this.tableShowFields.Rows.Count > 0;
            this.btnShowAll.Enabled = this.tableHideFields.Rows.Count > 0;

            this.btnShowSelected.Enabled = this.tableHideFields.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Returns true only when the selected rows form one unbroken run. For example, indexes
        /// {4,2,3} sort to 2,3,4 and pass, while {1,3} fails; one row passes and no rows fail.
        /// </summary>
        private bool IsContinueSelectRows(DataGridViewSelectedRowCollection showRows)
        {
            if (showRows.Count > 1)
            {
                var selectedIndexes = new List<int>();
                foreach (DataGridViewRow item in showRows)
                {
                    selectedIndexes.Add(item.Index);
                }

                selectedIndexes = selectedIndexes.OrderBy(t => t).ToList();

                var firstIndex = selectedIndexes[0];
                var isOk = true;
                for (int i = 1; i < selectedIndexes.Count; i++)
                {
                    if (firstIndex + i != selectedIndexes[i])
                    {
                        isOk = false;
                        break;
                    }
                }
                return isOk;
            }
            else if (showRows.Count == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns -1 when nothing is selected.
        /// </summary>
        private int GetMinSelectedRowIndex(DataGridViewSelectedRowCollection showRows)
        {
            if (showRows.Count > 0)
            {
                int index = int.MaxValue;
                foreach (DataGridViewRow item in showRows)
                {
                    if (index > item.Index)
                    {
                        index = item.Index;
                    }
                }
                return index;
            }
            return -1;
        }

        private int GetMaxSelectedRowIndex(DataGridViewSelectedRowCollection showRows)
        {
            if (showRows.Count > 0)
            {
                int index = -1;
                foreach (DataGridViewRow item in showRows)
                {
                    if (index < item.Index)
                    {
                        index = item.Index;
                    }
                }
                return index;
            }
            return -1;
        }

        /// <summary>
        /// Moving up needs one contiguous block that does not already start at row 0.
        /// </summary>
        private bool CanMoveUp()
        {
            return IsContinueSelectRows(tableShowFields.SelectedRows)
                && GetMinSelectedRowIndex(tableShowFields.SelectedRows) > 0;
        }

        /// <summary>
        /// Moving down needs one contiguous block whose last row is above the final row.
        /// </summary>
        private bool CanMoveDown()
        {
            return IsContinueSelectRows(tableShowFields.SelectedRows)
                && GetMaxSelectedRowIndex(tableShowFields.SelectedRows) < tableShowFields.Rows.Count - 1;
        }

        private TableColumn ConvertToTableField(CLEventUserJoinField field)
        {
            return new TableColumn()
            {
                DisplayName = field.DisplayName,
                FieldName = field.FieldName,
                IsShow = true
            };
        }

        /// <summary>
        /// addAll
        /// </summary>
        private void btnShowAll_Click(object sender, EventArgs e)
        {
            // Compares the limit with the total number of fields, not with how many are still
            // hidden, so showing all is refused whenever all fields together would exceed the
            // limit.
            if (null != this._maxColumnCount && this._allFields.Count > this._maxColumnCount)
            {
                ShowError(string.Format(
                    SR.GetResource("最多只能显示[{0}]列！"), this._maxColumnCount.Value),
                    "错误");
                return;
            }

            // Columns already shown keep their order; missing fields are appended in allFields
            // order.
            foreach (var field in this._allFields)
            {
                var isExist = this._realShowFields.Exists(t => t.FieldName == field.FieldName);
                if (!isExist)
                {
                    var tableColumn = ConvertToTableField(field);
                    this._realShowFields.Add(tableColumn);
                }
            }

            this.BindTableFields();
        }

        private void btnShowSelected_Click(object sender, EventArgs e)
        {
            var selectedRows = this.tableHideFields.SelectedRows;
            var addShowFields = new List<TableColumn>();

            foreach (DataGridViewRow item in selectedRows)
            {
                var field = item.Tag as CLEventUserJoinField;
                if (null != field)
                {
                    var isExist = this._realShowFields.Exists(t => t.FieldName == field.FieldName);
                    // The second check also skips duplicates within the same selection, so each
                    // FieldName is added once.
                    var isExistInAdd = addShowFields.Exists(t => t.FieldName == field.FieldName);
                    if (!isExist && !isExistInAdd)
                    {
                        var tableColumn = ConvertToTableField(field);
                        addShowFields.Add(tableColumn);
                    }
                }
            }

            // The limit is checked against the combined count before anything is added, so the
            // selection is added in full or not at all.
            if (null != this._maxColumnCount && (addShowFields.Count + this._realShowFields.Count) > this._maxColumnCount)
            {
                ShowError(string.Format(
                    SR.GetResource("最多只能显示[{0}]列！"), this._maxColumnCount.Value),
                    "错误");
                return;
            }

            this._realShowFields.AddRange(
                addShowFields
                );

            this.BindTableFields();
        }

        private void btnHideSelected_Click(object sender, EventArgs e)
        {
            var selectedRows = this.tableShowFields.SelectedRows;
            foreach (DataGridViewRow item in selectedRows)
            {
                var field = item.Tag as TableColumn;
                if (null != field)
                {
                    this._realShowFields.Remove(field);
                }
            }
            this.BindTableFields();
        }

        private void btnHideAll_Click(object sender, EventArgs e)
        {
            this._realShowFields.Clear();
            this.BindTableFields();
        }

        /// <summary>
        /// moveUp
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (CanMoveUp())
            {
                // The selection is copied into an array because BindTableFields clears and
                // rebuilds the rows, and the live SelectedRows collection would then change during
                // the move.
                var selectRows = new DataGridViewRow[this.tableShowFields.SelectedRows.Count];
                this.tableShowFields.SelectedRows.CopyTo(selectRows, 0);
                this.MoveSelectedRows(selectRows);
            }
        }

        /// <summary>
        /// moveDown
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (CanMoveDown())
            {
                var selectRows = new DataGridViewRow[this.tableShowFields.SelectedRows.Count];
                this.tableShowFields.SelectedRows.CopyTo(selectRows, 0);
                this.MoveSelectedRows(selectRows, false);
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Removes the selected columns from the shown list, then reinserts them as one block a
        /// single position earlier or later. Example with five rows and rows 2 and 3 selected: both
        /// are removed, leaving three; moving up inserts at 1, so the block lands at 1 and 2;
        /// moving down inserts at 3, so it lands at 3 and 4. The CanMove checks keep toIndex
        /// between 0 and the shortened list's count.
        /// </summary>
        private void MoveSelectedRows(DataGridViewRow[] rows, bool toUp = true)
        {
            var selectedFields = new List<TableColumn>();
            int minIndex = int.MaxValue;
            // Rows are taken in index order so the block keeps its internal order when reinserted.
            foreach (DataGridViewRow item in rows.OrderBy(t => t.Index))
            {
                var field = item.Tag as TableColumn;
                if (null != field)
                {
                    selectedFields.Add(field);
                    this._realShowFields.Remove(field);
                }

                if (minIndex > item.Index)
                {
                    minIndex = item.Index;
                }
            }

            var toIndex = toUp ? (minIndex - 1) : (minIndex + 1);
            this._realShowFields.InsertRange(toIndex, selectedFields);
            this.BindTableFields();
            // Reselects the moved rows at their new positions so the user can press the button
            // again.
            for (int i = 0; i < selectedFields.Count; i++)
            {
                this.tableShowFields.Rows[i + toIndex].Selected = true;
            }
            // Unless the block now starts at row 0, row 0 is deselected so it is not left selected
            // together with the moved rows.
            if (0 != toIndex)
            {
                this.tableShowFields.Rows[0].Selected = false;
            }
        }

        #endregion

        #region DragDrop

        private int _dragDropRowIndex;

        private void tableShowFields_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void tableShowFields_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void tableShowFields_DragDrop(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Scans the hidden-fields grid for the row whose on-screen rectangle contains the given
        /// screen point, and returns -1 when none does.
        /// </summary>
        private int GetRowFromPoint(int x, int y)
        {
            for (int i = 0; i < this.tableHideFields.RowCount; i++)
            {
                System.Drawing.Rectangle rec = this.tableHideFields.GetRowDisplayRectangle(i, false);
                if (this.tableHideFields.RectangleToScreen(rec).Contains(x, y))
                {
                    return i;
                }
            }
            return -1;
        }

        private void tableShowFields_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        #endregion

        private void tableShowFields_DragOver(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Each read renumbers SortId on the shown columns to match their current positions. The
        /// result is a read-only wrapper over the live list, so later edits in this control also
        /// show through it.
        /// </summary>
        public IList<TableColumn> ShowTableColumns
        {
            get
            {
                for (int i = 0; i < this._realShowFields.Count; i++)
                {
                    this._realShowFields[i].SortId = i;
                }
                return new ReadOnlyCollection<TableColumn>(this._realShowFields);
            }
        }
    }
}
