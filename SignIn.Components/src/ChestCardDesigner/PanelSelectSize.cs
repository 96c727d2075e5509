/*
 * Draws one selectable size option: a dashed rectangle showing PageSize, scaled down to fit inside
 * the panel, with its width centred on the top edge and its height on the right edge. Clicking any
 * part selects this panel and deselects its sibling PanelSelectSize panels. With
 * IsSupportUserDefined set, the labels show the values of two numeric editors, which replace the
 * labels while the panel is selected; editing either one updates UserDefinedSize and raises
 * UserDefinedSizeChanged. Changes to the page size, the mode or the selection go through
 * ResetSizeAndLocation to lay out the children again.
 */
using SignIn.Common.Extensions;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;
using System;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Components.BaseControls;
using SignIn.Common.Enums;

namespace SignIn.Components.ChestCardDesigner
{
    public class PanelSelectSize : RoundPanel
    {
        private AutoDrawBorderPanel _sizePanel;
        /// <summary>
        /// Default preview size, drawn unscaled while it fits within the panel minus a 20-pixel
        /// margin.
        /// </summary>
        private Size _pageSize = new Size(75, 110);
        private Label _widthLabel;
        private Label _heightLabel;
        private bool _isSupportUserDefined;
        private NumericUpDown ntbWidth;
        private NumericUpDown ntbHeight;
        private Size _userDefineSize = new Size(0, 0);
        public PanelSelectSize()
        {
            InitializeComponent();
            ResetSizeAndLocation();
        }

        private void InitializeComponent()
        {
            this.Size = new Size(170, 170);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Curvature = 5;
            this.BorderColor = Color.White;
            this.Margin = new Padding(10, 15, 0, 0);
            this.SelectedBorderColor = Color.FromArgb(255, 63, 63);
            this.Cursor = Cursors.Hand;
            this.Click += UcSelectSizePanel_Click;
            this.ntbWidth = new NumericUpDown()
            {
                Visible = false,
                Maximum = 500,
                Size = new Size(50, 23)
            };
            this.Controls.Add(this.ntbWidth);
            this.ntbWidth.TextChanged += ntbWidth_TextChanged;
            this.ntbHeight = new NumericUpDown()
            {
                Visible = false,
                Maximum = 500,
                Size = new Size(50, 23)
            };
            this.Controls.Add(this.ntbHeight);
            this.ntbHeight.TextChanged += ntbWidth_TextChanged;

            this._sizePanel = new AutoDrawBorderPanel
            {
                BorderType = BorderType.Left | BorderType.Bottom | BorderType.Right | BorderType.Top,
                AutoDrawBorderStyle = ButtonBorderStyle.Dashed,
                BorderColor = Color.FromArgb(75, 96, 107),
                Size = GetShowSize()
            };
            this.Controls.Add(this._sizePanel);
            this._sizePanel.Click += UcSelectSizePanel_Click;

            this._widthLabel = new Label()
            {
                ForeColor = Color.FromArgb(193, 0, 0),
                Font = new Font("微软雅黑", 13, GraphicsUnit.Pixel),
                AutoSize = true,
                Text = _sizePanel.Width.ToString(),
                Margin = new Padding(5, 0, 5, 0)
            };
            this.Controls.Add(this._widthLabel);
            this._widthLabel.Click += UcSelectSizePanel_Click;
            this._heightLabel = new Label()
            {
                ForeColor = Color.FromArgb(193, 0, 0),
                Font = new Font("微软雅黑", 13, GraphicsUnit.Pixel),
                AutoSize = true,
                Text = _sizePanel.Height.ToString(),
                Margin = new Padding(5, 0, 5, 0)
            };
            this.Controls.Add(this._heightLabel);
            this._heightLabel.Click += UcSelectSizePanel_Click;
        }

        void UcSelectSizePanel_Click(object sender, EventArgs e)
        {
            // Clicking a panel that is already selected does nothing; otherwise every
            // PanelSelectSize among the parent's controls, this one included, is cleared first, so
            // only this one ends up selected.
            if (!this.Selected)
            {
                foreach (Control cp in this.Parent.Controls)
                {
                    PanelSelectSize item = cp as PanelSelectSize;
                    if (item != null)
                    {
                        item.Selected = false;
                    }
                }
                this.Selected = true;
            }
        }

        private void ResetSizeAndLocation()
        {
            this._sizePanel.Size = this.GetShowSize();
            // Centres the preview rectangle in the panel; the labels and editors below are placed
            // relative to its edges, so this step must come first.
            this._sizePanel.Location = new Point((this.Size.Width - this._sizePanel.Width) / 2, (this.Size.Height - this._sizePanel.Height) / 2);

            // In user-defined mode the label shows the editor's value, or a localized placeholder
            // string when that value is zero, in grey-blue; otherwise it shows the scaled preview
            // width in red.
            this._widthLabel.Text = this.IsSupportUserDefined ? (this.ntbWidth.Value > 0 ? this.ntbWidth.Value.ToString("N0") : SR.GetResource("自定义")) : _sizePanel.Width.ToString();
            this._widthLabel.ForeColor = this.IsSupportUserDefined ? Color.FromArgb(75, 96, 107) : Color.FromArgb(193, 0, 0);
            this._widthLabel.Location = new Point(_sizePanel.Left + _sizePanel.Width / 2 - _widthLabel.Width / 2, _sizePanel.Top - _widthLabel.Height / 2);
            this._widthLabel.BringToFront();
            this.ntbWidth.Location = new Point(_sizePanel.Left + _sizePanel.Width / 2 - ntbWidth.Width / 2, _sizePanel.Top - ntbWidth.Height / 2);
            this._heightLabel.Text = this.IsSupportUserDefined ? (this.ntbHeight.Value > 0 ? this.ntbHeight.Value.ToString("N0") : SR.GetResource("自定义")) : _sizePanel.Height.ToString();
            this._heightLabel.ForeColor = this.IsSupportUserDefined ? Color.FromArgb(75, 96, 107) : Color.FromArgb(193, 0, 0);
            this._heightLabel.Location = new Point(_sizePanel.Right - _heightLabel.Width / 2, _sizePanel.Top + _sizePanel.Height / 2 - _heightLabel.Height / 2);
            this._heightLabel.BringToFront();
            this.ntbHeight.Location = new Point(_sizePanel.Right - ntbHeight.Width / 2, _sizePanel.Top + _sizePanel.Height / 2 - ntbHeight.Height / 2);
        }

        private Size GetShowSize()
        {
            // A panel this small leaves no room to scale, so the page size is returned unchanged.
            if (this.Width <= 20 || this.Height <= 20)
            {
                return this._pageSize;
            }
            else if (this._pageSize.Width > this.Width - 20 || this._pageSize.Height > this.Height - 20)
            {
                var maxWidth = Width - 20;
                var maxHeight = Height - 20;

                // Fits the limiting side and keeps the aspect ratio: in a 170×170 panel the limit
                // is 150×150, so 300×200 (ratio 1.5 ≥ 1) becomes 150×100 and 200×300 becomes
                // 100×150.
                var ratio = (float)_pageSize.Width / _pageSize.Height;

                if (ratio >= (float)maxWidth / maxHeight)
                {
                    var height = maxWidth / ratio;
                    return new Size(maxWidth, (int)height);
                }
                return new Size((int)(maxHeight * ratio), maxHeight);
            }

            return this._pageSize;
        }

        public Size PageSize
        {
            get { return _pageSize; }
            set
            {
                _pageSize = value;
                this.SafeRunMethod(ResetSizeAndLocation);
            }
        }
        protected override void OnSelectStateChanged(SelectStateChangedEventArgs e)
        {
            base.OnSelectStateChanged(e);
            this.SafeRunMethod(() =>
            {
                // Deselecting refreshes the labels from the current editor values before they are
                // shown again.
                if (!this.Selected)
                {
                    ResetSizeAndLocation();
                }
                if (e.Selected && this.IsSupportUserDefined)
                {
                    this._widthLabel.Visible = false;
                    this.ntbWidth.Visible = true;
                    ntbWidth.BringToFront();
                    this._heightLabel.Visible = false;
                    this.ntbHeight.Visible = true;
                    ntbHeight.BringToFront();
                }
                else
                {
                    this.ntbWidth.Visible = false;
                    this.ntbHeight.Visible = false;
                    this._widthLabel.Visible = true;
                    this._widthLabel.BringToFront();
                    this._heightLabel.Visible = true;
                    _heightLabel.BringToFront();
                }
            });
        }

        public bool IsSupportUserDefined
        {
            get { return _isSupportUserDefined; }
            set
            {
                this._isSupportUserDefined = value;
                this.SafeRunMethod(ResetSizeAndLocation);
            }
        }
        [System.ComponentModel.Browsable(false)]
        public Size UserDefinedSize
        {
            get { return _userDefineSize; }
            set
            {
                this._userDefineSize = value;
                this.SafeRunMethod(() =>
                {
                    // Detaching first keeps the two Value assignments from raising the change
                    // event with a half-updated size, such as the new width paired with the old
                    // height; the manual call at the end raises it once with both values. Values
                    // outside 0 to 500 make NumericUpDown throw.
                    this.ntbWidth.TextChanged -= ntbWidth_TextChanged;
                    this.ntbHeight.TextChanged -= ntbWidth_TextChanged;
                    this.ntbWidth.Value = this._userDefineSize.Width;
                    this.ntbHeight.Value = this._userDefineSize.Height;
                    ResetSizeAndLocation();
                    this.ntbWidth.TextChanged += ntbWidth_TextChanged;
                    this.ntbHeight.TextChanged += ntbWidth_TextChanged;
                    ntbWidth_TextChanged(null, null);
                });
            }
        }

        public event EventHandler UserDefinedSizeChanged;
        private void ntbWidth_TextChanged(object sender, EventArgs e)
        {
            // Serves both editors, so the size is rebuilt from both values whichever one changed.
            _userDefineSize = new Size((int)ntbWidth.Value, (int)ntbHeight.Value);
            if (UserDefinedSizeChanged != null)
            {
                UserDefinedSizeChanged(this, new EventArgs());
            }
        }
    }
}
