/*
 * Panel that owns a child Label as its title and exposes the label's visibility, text, docking,
 * location, alignment, margin, size, auto-size, font and color as Title properties. The
 * constructor forwards the label's MouseEnter, MouseLeave and Click to the panel's own On methods.
 * As a result, hover and click handling in subclasses also reacts when the pointer is over the
 * title.
 */
using SignIn.Framework;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 带标题的面板
    /// </summary>
    public class TitlePanel : AutoDrawBorderPanel
    {
        public TitlePanel()
        {
            // A flat, borderless, transparent label lets the panel background show behind the
            // title.
            _titleLabel.BorderStyle = BorderStyle.None;
            _titleLabel.FlatStyle = FlatStyle.Flat;
            _titleLabel.BackColor = System.Drawing.Color.Transparent;

            // Only the event args are forwarded. The panel's own events are raised with the panel
            // as sender, not the label.
            _titleLabel.MouseEnter += new EventHandler((sender, args) =>
            {
                this.OnMouseEnter(args);
            });
            _titleLabel.MouseLeave += new EventHandler((sender, args) =>
            {
                this.OnMouseLeave(args);
            });
            _titleLabel.Click += new EventHandler((sender, args) =>
            {
                this.OnClick(args);
            });
             
            // Field initializers run before the constructor body, so _titleLabel already exists
            // when it is configured and added here.
            this.Controls.Add(_titleLabel);
        }

        private readonly Label _titleLabel = new Label();
        /// <summary>
        /// 是否显示标题
        /// </summary>
        [DefaultValue(true)]
        public bool ShowTitle
        {
            // In WinForms, a control's Visible getter also reads false while any parent is hidden,
            // so ShowTitle reads false while the panel itself is hidden.
            get { return _titleLabel.Visible; }
            set { _titleLabel.Visible = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _titleLabel.Text; }
            set { _titleLabel.Text = value; }
        }

        /// <summary>
        /// 标题停靠
        /// </summary>
        public DockStyle TitleDock
        {
            get { return _titleLabel.Dock; }
            set { _titleLabel.Dock = value; }
        }

        public System.Drawing.Point TitleLocation
        {
            get { return _titleLabel.Location; }
            set { _titleLabel.Location = value;}
        }

        public System.Drawing.ContentAlignment TitleTextAlign
        {
            get { return _titleLabel.TextAlign; }
            set { _titleLabel.TextAlign = value;}
        }

        public System.Windows.Forms.Padding TitleMargin
        {
            get { return _titleLabel.Margin; }
            set { _titleLabel.Margin = value; }
        }

        /// <summary>
        /// 只在_titleLabel的AutoSize为false的情况下起作用
        /// </summary>
        public int TitleWidth
        {
            // TitleWidth, TitleHeight and TitleSize all write the same label size. Whichever is
            // assigned last wins.
            get { return _titleLabel.Width; }
            set { _titleLabel.Width = value;}
        }

        /// <summary>
        /// 只在_titleLabel的AutoSize为false的情况下起作用
        /// </summary>
        public int TitleHeight
        {
            get { return _titleLabel.Height; }
            set { _titleLabel.Height = value;}
        }

        public System.Drawing.Size TitleSize
        {
            get { return _titleLabel.Size; }
            set { _titleLabel.Size = value;}
        }

        public bool TitleAutoSize
        {
            get { return _titleLabel.AutoSize; }
            set { _titleLabel.AutoSize = value;}
        }

        /// <summary>
        /// 标题字体
        /// </summary>
        public virtual System.Drawing.Font TitleFont
        {
            // MouseEnterStyleExPanel overrides this property and TitleForeColor to record their
            // default values.
            get { return _titleLabel.Font; }
            set { _titleLabel.Font = value; }
        }

        /// <summary>
        /// 标题颜色
        /// </summary>
        public virtual System.Drawing.Color TitleForeColor
        {
            get { return _titleLabel.ForeColor; }
            set { _titleLabel.ForeColor = value; }
        }
        
    }
}
