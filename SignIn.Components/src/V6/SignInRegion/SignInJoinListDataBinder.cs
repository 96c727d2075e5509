/*
 * Binds event join records to a WinForms grid, choosing between caller-supplied table column
 * definitions and the event's own fields, then stretching the visible field columns to fill the
 * grid. The constructor keeps the table columns only when there are any and subscribes to the
 * grid's SizeChanged event. DisplayTableColumns, invoked through the base binder, builds the
 * columns and then runs the same resize logic directly. Link columns get a fixed red style, and
 * every column styled here is made non-sortable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using SignIn.Entity;
using SignIn.Entity.JoinListView;
using SignIn.Components.UserRegion;
using System.Drawing;

namespace SignIn.Components.V6.SignInRegion {
    public class SignInJoinListDataBinder :EventJoinDataGridViewDataBinder{
         private readonly ReadOnlyCollection<TableColumn> _tableColumns;

         public SignInJoinListDataBinder(DataGridView displayView,
            IList<CLEventUserJoin> joins,
            IList<CLEventUserJoinField> fields,
            IList<TableColumn> tableColumns)
             : base(displayView, joins, fields, true, true) {
             // A null or empty list leaves _tableColumns null, which sends DisplayTableColumns to
             // the event-field layout.
             if (tableColumns != null && tableColumns.Any()) {
                 _tableColumns = new ReadOnlyCollection<TableColumn>(tableColumns);
             }
             displayView.SizeChanged += new EventHandler(DisplayView_SizeChanged);
         }
      

       

        private bool HasHScroll() {
            return DisplayView.DisplayedRowCount(false) == DisplayView.Rows.Count ? false : true;
        }

        private bool HasVScroll() {
            // Estimates overflow as row count times the template row height, compared against the
            // grid height.
            return (DisplayView.Rows.Count * DisplayView.RowTemplate.Height) > DisplayView.Height;
        }

        void DisplayView_SizeChanged(object sender, EventArgs e) {
            int speColumnsWidth = 0;
            foreach (var speColumn in SpecColumns.Values) {
                speColumnsWidth += speColumn.Column.Width;
            }
            if (HasVScroll()) {
                speColumnsWidth += SystemInformation.VerticalScrollBarWidth;
            }
            int averageWidth = DisplayView.Width - speColumnsWidth;
            var fieldsColumns = new Dictionary<int, DataGridViewColumn>();
            for (int i = 0; i < DisplayView.Columns.Count; i++) {
                var clmn = DisplayView.Columns[i];
                if (clmn.Visible) {
                    if (!SpecColumns.ContainsKey(i)) {
                        fieldsColumns.Add(i, clmn);
                    }
                }
            }
            if (averageWidth > 0 && fieldsColumns.Count > 0) {
                // && binds before ||: widths are redistributed whenever custom table columns
                // exist, otherwise only when the field columns together are narrower than the free
                // space.
                if (_tableColumns != null && _tableColumns.Any() || fieldsColumns.Sum(t => t.Value.Width) < averageWidth) {
                    // E.g. grid width 800, special columns 100 and 100, a 17-pixel scroll bar:
                    // free space 583, so three field columns get 194 each, and the leftover pixel
                    // goes unassigned.
                    var avgWidth = averageWidth / fieldsColumns.Count;
                    foreach (var field in fieldsColumns) {
                        field.Value.Width = avgWidth;
                    }
                }
            }

        }

        protected override void DisplayTableColumns() {
            if (_tableColumns != null) {
                // Custom columns are used only if at least one is marked shown; otherwise layout
                // falls back to the event fields.
                if (_tableColumns.Any(t => t.IsShow)) {
                    DisplayCustomeTableColumns(_tableColumns);
                    DisplayView_SizeChanged(this, new EventArgs());
                    return;
                }
            }
            DisplayEventTableColumns(Fields);
            DisplayView_SizeChanged(this, new EventArgs());
        }  

        protected override void ApplyLinkColumnStyle(DataGridViewLinkColumn linkColumn) {
            linkColumn.ReadOnly = true;
            linkColumn.LinkBehavior = LinkBehavior.NeverUnderline;
            Color clr = Color.FromArgb(228, 45, 45);
            linkColumn.LinkColor = clr;
            linkColumn.ActiveLinkColor = clr;
            linkColumn.VisitedLinkColor = clr;
            linkColumn.DefaultCellStyle.ForeColor = clr;
            linkColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        }

        protected override void ApplyColumnStyle(DataGridViewColumn column) {
            base.ApplyColumnStyle(column);
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }
    }
}
