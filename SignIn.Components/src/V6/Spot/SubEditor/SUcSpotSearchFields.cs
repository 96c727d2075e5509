/*
 * Shows the spot's SignInDisplayTableColumns as a checklist ordered by SortId, with each box
 * reflecting IsShow. GetSpotInfo writes the check states back through each item's column and never
 * adds, removes or reorders columns.
 */
using System.Linq;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.Components.V6.Spot.SubEditor
{
    /// <summary>
    /// 查询字段：签到点参会者列表中显示并可查询的列（CLSpot.SignInDisplayTableColumns 的 IsShow）
    /// </summary>
    public class SUcSpotSearchFields : BaseSubEditor
    {
        private readonly CheckedListBox _clbColumns;

        public SUcSpotSearchFields(ISpotEditorView ownerView) : base(ownerView)
        {
            var rows = SubEditorRows.Create(this, EditorName);
            _clbColumns = SubEditorRows.Add(rows, SR.GetResource("列表字段"), new CheckedListBox { Height = 160, CheckOnClick = true });
        }

        public override string EditorName { get { return SR.GetResource("查询字段"); } }

        public override void SetSpotInfo()
        {
            // Clearing first keeps repeated SetSpotInfo calls from stacking items; with null
            // columns the list stays empty and GetSpotInfo changes nothing.
            _clbColumns.Items.Clear();
            var columns = OwnerView.EditSpot.SignInDisplayTableColumns;
            if (columns == null) return;
            foreach (var column in columns.OrderBy(t => t.SortId))
                _clbColumns.Items.Add(new ColumnItem { Column = column }, column.IsShow);
        }

        public override void GetSpotInfo()
        {
            // Item i and GetItemChecked(i) refer to the same entry, so each column gets its own
            // check state.
            for (int i = 0; i < _clbColumns.Items.Count; i++)
                ((ColumnItem)_clbColumns.Items[i]).Column.IsShow = _clbColumns.GetItemChecked(i);
        }

        private class ColumnItem
        {
            public Entity.JoinListView.TableColumn Column;

            /// <summary>
            /// Supplies the checklist text: a null or empty DisplayName falls back to FieldName.
            /// </summary>
            public override string ToString()
            {
                return string.IsNullOrEmpty(Column.DisplayName) ? Column.FieldName : Column.DisplayName;
            }
        }
    }
}
