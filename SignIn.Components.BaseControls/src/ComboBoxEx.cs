/*
 * Drop-down list combo box that draws its items and its closed face itself. Items are owner-drawn
 * in ComboBoxEx_DrawItem. The closed face is redrawn in WndProc after the base handles paint
 * messages: WriteDropDownButton paints over the window DC with the selected text, a coloured
 * button area, a triangle arrow and a border. Both the items and the face get their display text
 * by reflection on DisplayMember when a DataSource is set, and otherwise through ToString.
 * OnDropDown widens the list to fit the widest item, and AllowMouseWheel can block wheel messages.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using SignIn.Framework.Win32;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 下拉列表
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// Width in pixels of the button area at the right edge, used by both painting paths.
        /// </summary>
        private const int DropDownButtonWidth = 17;

        // 下拉按钮背景颜色
        private Color _dropDownButtonBackColor = Color.White;
        // 下拉按钮前景色
        private Color _dropDownButtonIconColor = Color.Black;
        // 边框色
        private Color _borderColor = Color.FromArgb(216, 216, 216);
        private bool _allowMouseWheel = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ComboBoxEx()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Owner-drawn, fixed-height items, so ComboBoxEx_DrawItem draws every list entry.
            this.DrawMode = DrawMode.OwnerDrawFixed;

            // List-only style: the text cannot be typed, only picked from the items.
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            // Applies the style set by SetStyle above.
            this.UpdateStyles();

            this.DrawItem += ComboBoxEx_DrawItem;

            this.Cursor = Cursors.Hand;
        }


        /// <summary>
        /// 是否可用（重写基类Enabled属性-不表现为灰色）
        /// </summary>
        public new bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                // Hand cursor only while enabled; Invalidate repaints so WriteDropDownButton
                // switches to the grey-blue text colour used when disabled.
                Cursor = Enabled ? Cursors.Hand : Cursors.Default;
                Invalidate();
            }
        }


        /// <summary>
        /// ComboBoxEx绘制
        /// </summary>
        /// <param name="g">Graphics</param>
        private void PaintComboBox(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            // 背景
            var brushBackColor = new SolidBrush(this.BackColor);
            var brushForeColor = new SolidBrush(this.ForeColor);
            int dropDownButtonWidth = 0;

            //绘制下拉按钮
            if (Enabled)
            {
                dropDownButtonWidth = this.Width - 20;
            }




            g.FillRectangle(brushBackColor, dropDownButtonWidth, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);

            if (!Enabled)
            {
                g.DrawString(Text, Font, brushForeColor, 2,
                    this.ClientSize.Height / 2, new StringFormat { LineAlignment = StringAlignment.Center });
            }



            //绘制边框          
            ControlPaint.DrawBorder(g, new Rectangle(0, 0, Width, Height), _borderColor, ButtonBorderStyle.Solid);

            //绘制下拉箭头
            Rectangle dropDownRect = new Rectangle(ClientRectangle.Width - DropDownButtonWidth, 0, DropDownButtonWidth, Height);
            ComboBoxRenderer.DrawDropDownButton(g, dropDownRect, Enabled ? ComboBoxState.Normal : ComboBoxState.Disabled);

            //释放内存
            g.Dispose();
            brushBackColor.Dispose();
            brushForeColor.Dispose();
        }

        /// <summary>
        /// 下拉按钮背景颜色
        /// </summary>
        public Color DropDownButtonBackColor
        {
            get => _dropDownButtonBackColor;
            set
            {
                _dropDownButtonBackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 下拉按钮前景色
        /// </summary>
        public Color DownButtonColor
        {
            get => _dropDownButtonIconColor;
            set
            {
                _dropDownButtonIconColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 边框色
        /// </summary>
        public Color BorderColor
        {
            get => _borderColor;
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        private void ComboBoxEx_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, for example an empty list; then nothing
            // is drawn, not even the background.
            if (e.Index >= 0)
            {
                e.DrawBackground();
                var sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;

                if (Items[e.Index] != null)
                {
                    // Bound case: the item's DisplayMember property is read by reflection; if the
                    // property is missing or its value is null, only the background and focus
                    // rectangle are drawn.
                    if (DataSource != null && !string.IsNullOrEmpty(DisplayMember))
                    {
                        var p = Items[e.Index].GetType().GetProperty(DisplayMember);
                        if (p != null)
                        {
                            var value = p.GetValue(Items[e.Index], null);
                            if (value != null)
                            {
                                // The text is trimmed and drawn 2 pixels in from the left edge,
                                // vertically centred.
                                e.Graphics.DrawString(value.ToString().Trim(), e.Font,
                                    new SolidBrush(e.ForeColor), new RectangleF(e.Bounds.X + 2, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), sf);
                            }
                        }
                    }
                    else
                    {
                        // Unbound, or no DisplayMember: the item's trimmed ToString is shown.
                        e.Graphics.DrawString(Items[e.Index].ToString().Trim(), e.Font,
                            new SolidBrush(e.ForeColor), new RectangleF(e.Bounds.X + 2, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), sf);
                    }

                }
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// 指示是否允许通过鼠标滚轮切换选项
        /// </summary>
        public bool AllowMouseWheel
        {
            get => _allowMouseWheel;
            set => _allowMouseWheel = value;
        }

        protected override void WndProc(ref Message m)
        {
            // Messages addressed to another window handle get no base processing.
            if (m.HWnd != Handle)
                return;

            // 0x20a is the mouse-wheel message; swallowing it when AllowMouseWheel is false stops
            // the wheel from changing the selection.
            if (m.Msg == 0x20a && !AllowMouseWheel)
                return;

            base.WndProc(ref m);
            // After the base handles WM_PAINT (15) or message 0x133, the custom face is drawn over
            // what the base painted.
            if (m.Msg == 15 || m.Msg == 0x133)
            {
                var hDC = Win32Methods.GetWindowDC(m.HWnd);

                // A zero handle means no DC was obtained, so drawing is skipped.
                if (hDC.ToInt32() == 0)
                {

                    return;
                }
                // The Graphics is disposed when the using block ends, before ReleaseDC hands the
                // window DC back.
                using (var g = Graphics.FromHdc(hDC))
                {
                    WriteDropDownButton(g);
                }
                Win32Methods.ReleaseDC(m.HWnd, hDC);
            }
        }


        /// <summary>
        /// 下拉时设置DropDownWidth属性为最大值
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (Items.Count > 0)
            {
                // Starts from the current DropDownWidth, so the list can only grow. Example:
                // DropDownWidth 120 with items measuring 90 and 150 pixels gives 150.
                int maxWidth = DropDownWidth;
                for (int i = 0; i < Items.Count; i++)
                {
                    if (DataSource != null && !string.IsNullOrEmpty(this.DisplayMember))
                    {
                        // Same display-text rule as the drawn items; a bound item whose type lacks
                        // the property is not measured.
                        var p = Items[i].GetType().GetProperty(DisplayMember);
                        if (p != null)
                        {
                            var tempWidth = TextRenderer.MeasureText($"{p.GetValue(Items[i], null)}", Font).Width;
                            maxWidth = tempWidth > maxWidth ? tempWidth : maxWidth;
                        }
                    }
                    else
                    {
                        var tempWidth = TextRenderer.MeasureText($"{Items[i]}", Font).Width;
                        maxWidth = tempWidth > maxWidth ? tempWidth : maxWidth;
                    }


                }
                if (maxWidth > DropDownWidth)
                {
                    DropDownWidth = maxWidth;
                }
            }
        }

        /// <summary>
        /// 绘制下拉按钮
        /// </summary>
        /// <param name="g"></param>
        protected virtual void WriteDropDownButton(Graphics g)
        {
            // Fills the whole client area first, covering whatever the base painted.
            g.FillRectangle(new SolidBrush(this.BackColor), ClientRectangle);
            string value = Text;

            // With a data source, a DisplayMember and a selection, the text comes from the
            // selected item's property; otherwise Text is used.
            if (DataSource != null && !string.IsNullOrEmpty(DisplayMember) && SelectedIndex > -1)
            {
                var displayProperty = Items[SelectedIndex].GetType().GetProperty(DisplayMember);
                if (displayProperty != null)
                {
                    var displayValue = displayProperty.GetValue(Items[SelectedIndex], null);
                    if (displayValue != null)
                    {
                        value = $"{displayValue}";

                    }
                }

            }

            // Drawn 2 pixels from the left and centred on the vertical midpoint; a disabled
            // control uses a fixed grey-blue instead of ForeColor.
            g.DrawString(value, Font, new SolidBrush(Enabled ? ForeColor : Color.FromArgb(157, 172, 180)), 2,
                       this.ClientSize.Height / 2, new StringFormat { LineAlignment = StringAlignment.Center });


            Rectangle dropDownRect = new Rectangle(Width - DropDownButtonWidth, 0, DropDownButtonWidth, Height);
            if (Enabled)
            {
                //绘制下拉背景
                var itemBackColor = DropDownButtonBackColor;
                // An empty or transparent button colour falls back to LightGray; the area is
                // filled only while enabled.
                if (itemBackColor == Color.Empty || itemBackColor == Color.Transparent)
                {
                    itemBackColor = Color.LightGray;
                }
                g.FillRectangle(new SolidBrush(itemBackColor), dropDownRect);
            }

            //绘制下拉箭头
            var iconColor = DownButtonColor;
            if (iconColor == Color.Empty || iconColor == Color.Transparent)
            {
                iconColor = Color.Black;
            }
            // Example: with Height 21 the rectangle starts at x = Width-17, so by integer division
            // the centre is (Width-9, 10) and the triangle spans (cx-3, 9), (cx+4, 9), (cx, 13): 7
            // pixels wide, 4 tall, pointing down.
            var center = new Point(dropDownRect.Left + dropDownRect.Width / 2, dropDownRect.Top + dropDownRect.Height / 2);
            g.FillPolygon(new SolidBrush(iconColor), new Point[]
            {
                new Point(center.X - 3, center.Y - 1),
                new Point(center.X + 4, center.Y - 1),
                new Point(center.X, center.Y + 3)
            });

            //绘制边框
            ControlPaint.DrawBorder(g, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);
        }
    }
}
