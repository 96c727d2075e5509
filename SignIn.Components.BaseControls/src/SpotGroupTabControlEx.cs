/*
 * Tab control that paints its own tab headers at a fixed 125 by 35 size. The selected tab gets a
 * filled background, a colored strip across its top and text in the highlight color; other tabs
 * get a plain background. ForeColor and BackColor are kept in private fields instead of the base
 * properties. OnPaint reads those fields for the fill and for the text of unselected tabs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 自定义Tab标签样式1
    /// </summary>
    public class SpotGroupTabControlEx : TabControl
    {
        private Color _foreColor = SystemColors.ControlText;
        private Color _backColor = Color.White;

        /// <summary>
        /// TabControl构造函数
        /// </summary>
        public SpotGroupTabControlEx()
        {
            // With UserPaint also set, OnPaint below draws the control surface, including every
            // tab header.
            DrawMode = TabDrawMode.OwnerDrawFixed;
            SizeMode = TabSizeMode.Fixed;
            ItemSize = new Size(125, 35);
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
            // UpdateStyles applies the style bits set above to the control's existing window.
            UpdateStyles();

            SelectedItemForeColor = Color.FromArgb(255, 63, 63);
            SelectedItemBackColor = Color.FromArgb(249, 249, 249);
            InactiveItemBackColor = Color.White;
            // These lines write the base properties, not the overrides, so the private fields keep
            // ControlText and White. Unselected tab text is therefore painted in
            // SystemColors.ControlText until ForeColor is assigned.
            base.ForeColor = Color.FromArgb(75, 96, 107);
            base.BackColor = Color.White;
            // This value also shifts the tab text down by the same number of pixels in OnPaint.
            SelectedItemTopHighlightHeight = 3;
        }

        /// <summary>
        /// 设置选中标签的颜色
        /// </summary>
        public Color SelectedItemForeColor { get; set; }


        /// <summary>
        /// 设置选中标签的背景色
        /// </summary>
        public Color SelectedItemBackColor { get; set; }

        /// <summary>
        /// 设置未选中标签的背景色
        /// </summary>
        public Color InactiveItemBackColor { get; set; }
        
        /// <summary>
        /// 设置选中标签的顶部线条厚度
        /// </summary>
        public int SelectedItemTopHighlightHeight { get; set; }

        /// <summary>
        /// Sets the foreground color of the control
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public override Color ForeColor
        {
            // The setter does not call base.ForeColor, so ForeColorChanged is not raised and no
            // repaint is requested. A new color appears on the next paint.
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        /// <summary>
        /// Changes the background color of the control.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public override Color BackColor
        {
            // As with ForeColor, assigning this only changes the field that OnPaint uses to fill
            // the background.
            get { return _backColor; }
            set { _backColor = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the clip rectangle is filled with BackColor before the headers are drawn over
            // it.
            e.Graphics.FillRectangle(new SolidBrush(BackColor), e.ClipRectangle);

            for (int i = 0; i < TabCount; i++)
            {
                Rectangle tabRect = GetTabRect(i);

                // MeasureText returns a Size, which is converted to SizeF for the centering
                // arithmetic.
                SizeF strSize = TextRenderer.MeasureText(TabPages[i].Text, Font);

                // Example: a 125 by 35 tab, text measuring 60 by 15 and Padding.Y of 3 give X =
                // tab X + 32.5 and Y = (35 - 15 - 3) / 2 + 3 = 11.5. Y is not offset by tabRect.Y,
                // so it assumes one row of headers along the top.
                PointF textPoint = new PointF()
                {
                    X = tabRect.X + (tabRect.Width - strSize.Width) / 2,
                    Y = (tabRect.Height - strSize.Height - Padding.Y) / 2 + SelectedItemTopHighlightHeight
                };

                if (i == SelectedIndex)
                {
                    // The selected tab is filled 2 pixels higher, 2 wider and 4 taller than its
                    // rectangle. The highlight strip, SelectedItemTopHighlightHeight pixels thick,
                    // runs along the top of that enlarged area.
                    e.Graphics.FillRectangle(new SolidBrush(SelectedItemBackColor), tabRect.X, tabRect.Y - 2, tabRect.Width +2, tabRect.Height + 4);
                    e.Graphics.FillRectangle(new SolidBrush(SelectedItemForeColor), tabRect.X, tabRect.Y - 2, tabRect.Width + 2, SelectedItemTopHighlightHeight);
                    e.Graphics.DrawString(TabPages[i].Text, Font, new SolidBrush(SelectedItemForeColor), textPoint);
                }
                else
                {
                    // Unselected tabs are filled 2 pixels further left and higher, 4 wider and 2
                    // taller than their rectangle, covering the default tab border.
                    e.Graphics.FillRectangle(new SolidBrush(InactiveItemBackColor), tabRect.X -2, tabRect.Y - 2, tabRect.Width + 4, tabRect.Height + 2);
                    e.Graphics.DrawString(TabPages[i].Text, Font, new SolidBrush(ForeColor), textPoint);
                }
            }
        }
    }
}
