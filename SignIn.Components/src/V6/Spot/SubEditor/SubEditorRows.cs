using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.V6.Spot.SubEditor
{
    /// <summary>
    /// Lays a sub-editor out in its plainest form: a title line, then one label + editor row per value.
    /// </summary>
    internal static class SubEditorRows
    {
        public static TableLayoutPanel Create(UserControl owner, string title)
        {
            owner.AutoSize = true;
            owner.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Not docked: Mono sizes an AutoSize owner from its undocked children only.
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(0, 0, 0, 10) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 480));
            var lblTitle = new Label { Text = title, AutoSize = true, Font = new Font(owner.Font.FontFamily, 12F, FontStyle.Bold), Margin = new Padding(3, 8, 3, 8) };
            table.Controls.Add(lblTitle);
            table.SetColumnSpan(lblTitle, 2);
            owner.Controls.Add(table);
            return table;
        }

        public static T Add<T>(TableLayoutPanel table, string label, T editor) where T : Control
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 8, 3, 3) });
            editor.Width = 460;
            table.Controls.Add(editor);
            return editor;
        }
    }
}
