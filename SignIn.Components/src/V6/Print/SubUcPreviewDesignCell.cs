/*
 * Shows one selectable preview cell: a thumbnail, a name label with a tooltip, and a check icon
 * visible only while the cell is selected. Clicking the thumbnail sets Selected, which shows the
 * icon, repaints and raises SelectStateChanged. Nothing inside the cell clears the selection, so
 * deselecting is left to the code holding the cell. OnPaint reads Selected on every paint to pick
 * a green or skin-defined border around the thumbnail.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SignIn.Common.Extensions;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;

namespace SignIn.Components.V6.Print
{
    public class SubUcPreviewDesignCell : UserControl
    {
        private System.ComponentModel.IContainer components;
        private PictureBox picThumb;
        private Label lblName;
        private ToolTip toolTip1;
        private PictureBox picOk;

        public SubUcPreviewDesignCell()
        {
            this.InitializeComponent();

            this.BorderStyle = BorderStyle.None;

            // Syncs the icon with _selected, which is still false here, so the check icon stays
            // hidden until the cell is first selected.
            this.picOk.Visible = this._selected;
        }

        public string Title
        {
            get
            {
                // Reads the Tag rather than the label text, so it returns exactly the value last
                // assigned, whatever SafeShowText displayed; before any assignment it is null even
                // though the label shows a default text.
                return this.lblName.Tag as string;
            }
            set
            {
                this.SafeRunMethod(() =>
                    {
                        UIHelper.SafeShowText(
                            this.lblName,
                            value,
                            this.lblName.Width,
                            this.toolTip1,
                            value);

                        this.lblName.Tag = value;
                        this.Invalidate();
                    });
            }
        }

        public Image Thumb
        {
            get
            {
                return this.picThumb.BackgroundImage;
            }
            set
            {
                this.picThumb.BackgroundImage = value;
                this.Invalidate();
            }
        }

        private bool _selected;
        [System.ComponentModel.Browsable(false)]
        public bool Selected
        {
            get
            {
                return this._selected;
            }
            set
            {
                // Only a real change updates the icon, repaints and raises the event, so assigning
                // the same value again fires nothing.
                if (value != this._selected)
                {
                    this._selected = value;

                    this.picOk.Visible = this._selected;

                    this.Invalidate();

                    this.OnSelectStateChanged(new SelectStateChangedEventArgs(this._selected));
                }
            }
        }

        public event EventHandler<SelectStateChangedEventArgs> SelectStateChanged;

        protected virtual void OnSelectStateChanged(SelectStateChangedEventArgs e)
        {
            if (this.SelectStateChanged != null)
            {
                this.SelectStateChanged(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Color normalColor = Color.FromArgb(68, 188, 65);
            Color color = this.Selected
                            ? normalColor
                            : ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor;

            ButtonBorderStyle bs = ButtonBorderStyle.Solid;

            // Grows the thumbnail bounds by 2 pixels on each side: the layout (2, 8, 150x228)
            // gives (0, 6, 154x232), and the 3-pixel border drawn inside it shows as a frame
            // around the opaque picture box.
            var borderRectangle = new Rectangle(
                                        this.picThumb.Bounds.X - 2,
                                        this.picThumb.Bounds.Y - 2,
                                        this.picThumb.Bounds.Width + 4,
                                        this.picThumb.Bounds.Height + 4);

            ControlPaint.DrawBorder(
                e.Graphics,
                borderRectangle,
                color,
                3,
                bs,
                color,
                3,
                bs,
                color,
                3,
                bs,
                color,
                3,
                bs);
        }

        private void picThumb_Click(object sender, EventArgs e)
        {
            // Clicks only select; clicking an already selected cell changes nothing.
            if (!this.Selected)
            {
                this.Selected = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                // The container owns toolTip1, so disposing it also releases the tooltip.
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// picOk is added to Controls before picThumb, so it sits in front and its 25x25 icon at
        /// (135, 0) overlaps the thumbnail's top-right corner.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picThumb = new PictureBox();
            this.lblName = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.picOk = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)this.picThumb).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.picOk).BeginInit();
            this.SuspendLayout();
            // 
            // picThumb
            // 
            this.picThumb.BackColor = Color.White;
            this.picThumb.BackgroundImageLayout = ImageLayout.Zoom;
            this.picThumb.Cursor = Cursors.Default;
            this.picThumb.Location = new Point(2, 8);
            this.picThumb.Margin = new Padding(0);
            this.picThumb.Name = "picThumb";
            this.picThumb.Size = new Size(150, 228);
            this.picThumb.TabIndex = 0;
            this.picThumb.TabStop = false;
            this.picThumb.Click += this.picThumb_Click;
            // 
            // lblName
            // 
            this.lblName.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblName.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblName.Location = new Point(1, 242);
            this.lblName.Margin = new Padding(0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(104, 20);
            this.lblName.TabIndex = 1;
            this.lblName.Text = SR.GetResource("胸卡名称");
            this.lblName.AccessibleName = "胸卡名称";
            this.lblName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // picOk
            // 
            this.picOk.Image = Properties.Resources.icon_ok_25x25;
            this.picOk.Location = new Point(135, 0);
            this.picOk.Margin = new Padding(0);
            this.picOk.Name = "picOk";
            this.picOk.Size = new Size(25, 25);
            this.picOk.TabIndex = 2;
            this.picOk.TabStop = false;
            // 
            // SubUcPreviewDesignCell
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.picOk);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.picThumb);
            this.Margin = new Padding(0);
            this.Name = "SubUcPreviewDesignCell";
            this.Size = new Size(160, 265);
            ((System.ComponentModel.ISupportInitialize)this.picThumb).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.picOk).EndInit();
            this.ResumeLayout(false);
        }
    }
}
