using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Entity.JoinListView;
using SignIn.Framework.Extensions;

namespace SignIn.Components
{
    /// <summary>
    /// Fills a DataGridView with one row per join, in the order of the joins: first the special columns that the caller
    /// adds by index (AddSpecColumn; the caller writes their cells), then one column per join field with the field's
    /// value. Image fields (isBindPictureFile) are shown as link columns with the file name.
    /// </summary>
    public class EventJoinDataGridViewDataBinder
    {
        /// <summary>A caller's own column and the value its cells start with.</summary>
        public class SpecColumn
        {
            public DataGridViewColumn Column { get; set; }
            public object DefaultValue { get; set; }
        }

        private readonly bool _isBindPictureFile;

        public EventJoinDataGridViewDataBinder(DataGridView displayView, IList<CLEventUserJoin> joins,
            IList<CLEventUserJoinField> fields, bool isBindPictureFile = false, bool isBindVoteTools = false)
        {
            DisplayView = displayView;
            Joins = joins ?? new List<CLEventUserJoin>();
            Fields = fields ?? new List<CLEventUserJoinField>();
            _isBindPictureFile = isBindPictureFile;
            SpecColumns = new SortedDictionary<int, SpecColumn>();
        }

        public DataGridView DisplayView { get; private set; }

        public IList<CLEventUserJoin> Joins { get; private set; }

        public IList<CLEventUserJoinField> Fields { get; private set; }

        /// <summary>The callers' columns by their index in the grid.</summary>
        public IDictionary<int, SpecColumn> SpecColumns { get; private set; }

        private readonly List<CLEventUserJoinField> _boundFields = new List<CLEventUserJoinField>();

        public void AddSpecColumn(int index, DataGridViewColumn column, object defaultValue)
        {
            SpecColumns[index] = new SpecColumn { Column = column, DefaultValue = defaultValue };
        }

        /// <summary>
        /// Builds the columns (when rebuildColumns, or when the grid has none) and one row per join.
        /// </summary>
        public void Bind(bool rebuildColumns = true, bool autoSizeColumns = true)
        {
            DisplayView.AutoGenerateColumns = false;
            DisplayView.Rows.Clear();
            if (rebuildColumns || DisplayView.Columns.Count == 0)
            {
                DisplayView.Columns.Clear();
                _boundFields.Clear();
                foreach (var spec in SpecColumns)
                    DisplayView.Columns.Insert(System.Math.Min(spec.Key, DisplayView.Columns.Count), spec.Value.Column);
                DisplayTableColumns();
                if (autoSizeColumns)
                    DisplayView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            }
            foreach (var join in Joins)
            {
                var values = new object[DisplayView.Columns.Count];
                foreach (var spec in SpecColumns)
                    if (spec.Key < values.Length) values[spec.Key] = spec.Value.DefaultValue;
                for (int i = 0; i < _boundFields.Count; i++)
                {
                    var value = join.GetEventJoinFieldValue(_boundFields[i]);
                    values[SpecColumns.Count + i] = value == null ? "" : value.ToString();
                }
                var row = DisplayView.Rows[DisplayView.Rows.Add(values)];
                row.Tag = join;
            }
        }

        /// <summary>Adds the field columns after the special columns.</summary>
        protected virtual void DisplayTableColumns()
        {
            DisplayEventTableColumns(Fields);
        }

        protected void DisplayEventTableColumns(IList<CLEventUserJoinField> fields)
        {
            foreach (var field in fields)
                AddFieldColumn(field, field.DisplayName);
        }

        /// <summary>The columns a user chose for the list (IsShow), in their order, for the fields the event has.</summary>
        protected void DisplayCustomeTableColumns(IEnumerable<TableColumn> tableColumns)
        {
            foreach (var column in tableColumns.Where(t => t.IsShow).OrderBy(t => t.SortId))
            {
                var field = Fields.FirstOrDefault(f => f.FieldName == column.FieldName);
                if (field != null)
                    AddFieldColumn(field, string.IsNullOrEmpty(column.DisplayName) ? field.DisplayName : column.DisplayName);
            }
        }

        private void AddFieldColumn(CLEventUserJoinField field, string header)
        {
            DataGridViewColumn column;
            if (_isBindPictureFile && field.FieldType == HYEnum.EventCustomFieldType.ImageUploader)
            {
                var link = new DataGridViewLinkColumn();
                ApplyLinkColumnStyle(link);
                column = link;
            }
            else
            {
                column = new DataGridViewTextBoxColumn { ReadOnly = true };
            }
            column.Name = "field_" + field.FieldName;
            column.HeaderText = header;
            column.Tag = field;
            ApplyColumnStyle(column);
            DisplayView.Columns.Add(column);
            _boundFields.Add(field);
        }

        protected virtual void ApplyLinkColumnStyle(DataGridViewLinkColumn linkColumn)
        {
            linkColumn.ReadOnly = true;
        }

        protected virtual void ApplyColumnStyle(DataGridViewColumn column)
        {
            column.SortMode = DataGridViewColumnSortMode.Automatic;
        }
    }
}
