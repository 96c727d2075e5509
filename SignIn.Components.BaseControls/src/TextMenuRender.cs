using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 纯文字菜单的绘制器：白底、无边框，鼠标所在项以浅灰底、主题绿色文字显示。
    /// </summary>
    public class TextMenuRender : ToolStripProfessionalRenderer
    {
        private static readonly Color HighlightForeColor = Color.FromArgb(55, 189, 156);

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.White, e.AffectedBounds);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, e.AffectedBounds, Color.Gainsboro, ButtonBorderStyle.Solid);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            var rect = new Rectangle(Point.Empty, e.Item.Size);
            e.Graphics.FillRectangle(e.Item.Selected ? Brushes.WhiteSmoke : Brushes.White, rect);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            e.TextColor = e.Item.Selected ? HighlightForeColor : e.Item.ForeColor;
            base.OnRenderItemText(e);
        }
    }
}
