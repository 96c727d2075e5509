/*
 * Chest card designer logic for the canvas toolbar, the system template panel, saving and the
 * rulers around the canvas. Toolbar handlers edit the active canvas (_activedCanvas) in place.
 * Template cells reflect cover-generation progress and overlay a chosen template's front style
 * onto the current design (_cardDesign). The save, save-as, print-test and apply-to-joins actions
 * all pack both canvases into one DesignerEventArgs through GetDesignerEventArgs and raise an
 * event; saving ones then reset the designer only when a handler sets Handled. Scroll and resize
 * handlers keep the ruler panels, the size editor and the floating TabControl aligned with the
 * scrolled canvas container.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.ChestCardDesigner.EventArgs;
using SignIn.ChestCardDesigner.Layers;
using static SignIn.Common.Extensions.CLRExtension;
using SignIn.Components.BaseControls;
using SignIn.Entity.ChestCardDesign;
using NumberTextBox = SignIn.Components.BaseControls.NumberTextBox;
using SignIn.Framework;
using static SignIn.Framework.ChestCardCoverGenerator;
using SignIn.Framework.Resource;

namespace SignIn.ChestCardDesigner {
    public partial class UcDesigner : UserControl {

        #region  designer

        /// <summary>
        /// Aligns the right edges of the selected layers. Each selected layer is cast to
        /// RectangleLayer so its rectangle width can be read, and only X changes while Y is kept.
        /// </summary>
        private void btnAlignRight_Click(object sender, System.EventArgs e) {
            if (IsSelectAnyLayer()) {
                LayerBase[] layers = _activedCanvas.SelectedLayers;
                // A single selected layer is pushed against the canvas's right edge. For example,
                // with a canvas 400 wide and a layer 120 wide, the new X is 280.
                if (layers.Length == 1) {
                    _activedCanvas.ChangeLayerLocation(layers[0],
                                                       new Point(_activedCanvas.Width -
                                                                 ((RectangleLayer)layers[0]).Rectangle.Width,
                                                                 layers[0].Location.Y));
                    return;
                }
                // With several layers the first one in the selection array is the anchor and stays
                // put. If it sits at X 50 and is 100 wide, right is 150, and a 40-wide layer moves
                // to X 110.
                RectangleLayer firstLayer = (RectangleLayer)layers[0];
                int right = firstLayer.Location.X + firstLayer.Rectangle.Width;
                for (int i = 1; i < layers.Length; i++) {
                    _activedCanvas.ChangeLayerLocation(layers[i],
                                                       new Point(right - ((RectangleLayer)layers[i]).Rectangle.Width,
                                                                 layers[i].Location.Y));
                }
            }
        }

        /// <summary>
        /// Arrow keys nudge every selected layer by one pixel. keyData is compared exactly, so an
        /// arrow pressed with a modifier such as Shift leaves both distances at zero and nothing
        /// moves.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (IsSelectAnyLayer()) {
                int horizontalDistance = 0;
                int verticalDistance = 0;
                if (keyData == Keys.Left) {
                    horizontalDistance = -1;
                    verticalDistance = 0;
                } else if (keyData == Keys.Right) {
                    horizontalDistance = 1;
                    verticalDistance = 0;
                } else if (keyData == Keys.Up) {
                    horizontalDistance = 0;
                    verticalDistance = -1;
                } else if (keyData == Keys.Down) {
                    horizontalDistance = 0;
                    verticalDistance = 1;
                }
                if (horizontalDistance != 0 || verticalDistance != 0) {
                    _activedCanvas.MoveSelectedLayers(horizontalDistance, verticalDistance);
                }
            }
            // The key is always passed on to the base handler, even after a nudge, so the usual
            // key processing still happens.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Location of the canvas size editor, offset by panelContainer's own position, which gives
        /// it in the coordinates of panelContainer's parent.
        /// </summary>
        public Point CavansSizeEditorClientLocation {
            get {
                return new Point(tableLayoutPanelSize.Location.X + panelContainer.Left,
                                 tableLayoutPanelSize.Location.Y + panelContainer.Top);
            }
        }

        /// <summary>
        /// Resizes the active canvas width while the user types. Text that is blank, not an
        /// integer, or zero or negative is ignored, and the canvas keeps its width.
        /// </summary>
        private void tbCanvasWidth_TextChanged(object sender, System.EventArgs e) {
            if (_activedCanvas != null && !string.IsNullOrEmpty(tbCanvasWidth.Text.Trim())) {
                int width;

                if (int.TryParse(tbCanvasWidth.Text, out width)) {
                    if (width <= 0) {
                        return;
                    }
                    // Scroll positions go back to the origin before the size changes, so the
                    // rulers and the container start from the same offset when the canvas is
                    // refreshed.
                    InitScrollLocation();
                    if (panelContainer.HorizontalScroll.Visible) {
                        panelContainer.HorizontalScroll.Value = 0;
                    }
                    // Only the width changes. Typing "300" on a 200x150 canvas gives 300x150.
                    _activedCanvas.CanvasSize = new Size(width, _activedCanvas.CanvasSize.Height);
                    RefreshCanvas(_activedCanvas);
                }
            }
        }

        /// <summary>
        /// Same steps as the width handler, applied to the height and the vertical scroll bar.
        /// </summary>
        private void tbCanvasHeight_TextChanged(object sender, System.EventArgs e) {
            if (_activedCanvas != null && !string.IsNullOrEmpty(tbCanvasHeight.Text.Trim())) {

                int height;
                if (int.TryParse(tbCanvasHeight.Text, out height)) {
                    if (height <= 0) {
                        return;
                    }
                    InitScrollLocation();
                    if (panelContainer.VerticalScroll.Visible) {
                        panelContainer.VerticalScroll.Value = 0;
                    }
                    _activedCanvas.CanvasSize = new Size(_activedCanvas.CanvasSize.Width, height);
                    RefreshCanvas(_activedCanvas);
                }
            }
        }

        /// <summary>
        /// On leaving the box, text that is blank, not numeric or not positive is replaced with the
        /// canvas's current width, so the box shows a usable value again.
        /// </summary>
        private void tbCanvasWidth_LostFocus(object sender, System.EventArgs e) {
            double width;
            if (string.IsNullOrEmpty(tbCanvasWidth.Text.Trim()) || !double.TryParse(tbCanvasWidth.Text.Trim(), out width) || width <= 0) {
                tbCanvasWidth.Text = _activedCanvas.CanvasSize.Width.ToString();
            }
        }

        /// <summary>
        /// Restores the canvas's current height in the box when its text is blank, not numeric or
        /// not positive.
        /// </summary>
        private void tbCanvasHeight_LostFocus(object sender, System.EventArgs e) {
            double height;
            if (string.IsNullOrEmpty(tbCanvasHeight.Text.Trim()) || !double.TryParse(tbCanvasHeight.Text.Trim(), out height) || height <= 0) {
                tbCanvasHeight.Text = _activedCanvas.CanvasSize.Height.ToString();
            }
        }

        private void btnHAverage_Click(object sender, System.EventArgs e) {

        }

        private void btnVAverage_Click(object sender, System.EventArgs e) {

        }

        /// <summary>
        /// 在当前界面上，如果鼠标滚动时，正好鼠标不焦点在设计面板上， 
        /// 那么就让设计面板获取焦点
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e) {
            // The base handler runs first, and the focus check comes after it.
            base.OnMouseWheel(e);
            Rectangle rect = RectangleToScreen(panelSystemDesigns.ClientRectangle);
            Point mouseLocation = PointToScreen(e.Location);
            if (rect.Contains(mouseLocation) && !panelSystemDesigns.Focused) {
                panelSystemDesigns.Focus();
            }
        }

        private void panelSystemDesigns_Click(object sender, System.EventArgs e) {
            panelSystemDesigns.Focus();
        }

        #endregion

        #region  页面系统模板

        /// <summary>
        /// Cover generation failed: the matching cell shows the default image and the design's
        /// title. Cells are matched by reference equality between their Tag and e.Design, and the
        /// loop stops at the first match.
        /// </summary>
        private void DefaultGenerator_GenerateFailed(object sender, GenerateCoverImageFailedEventArgs e) {
            this.SafeRunMethod(() => {
                foreach (Control ctrl in panelSystemDesigns.Controls) {
                    if (ctrl is UcChestCardDesignSmallCell && ctrl.Tag == e.Design) {
                        UcChestCardDesignSmallCell cell = (UcChestCardDesignSmallCell)ctrl;
                        cell.Thumb = Properties.Resources.Icon_DefaultIamge;
                        cell.Title = e.Design.Title;
                        break;
                    }
                }
            });
        }

        /// <summary>
        /// Progress report from cover generation: the matching cell shows the loading image and a
        /// localized percentage built from e.Progress.
        /// </summary>
        private void DefaultGenerator_Generating(object sender, GeneratingCoverImageEventArgs e) {
            this.SafeRunMethod(() => {
                foreach (Control ctrl in panelSystemDesigns.Controls) {
                    if (ctrl is UcChestCardDesignSmallCell && ctrl.Tag == e.Design) {
                        UcChestCardDesignSmallCell cell = (UcChestCardDesignSmallCell)ctrl;
                        cell.Thumb = Properties.Resources.loading;
                        cell.Title = string.Format(SR.GetResource("正在生成...{0}%"), e.Progress);
                        break;
                    }
                }
            });
        }

        /// <summary>
        /// Generation finished: the matching cell gets the generated cover image and the design's
        /// title back in place of the progress text.
        /// </summary>
        private void DefaultGenerator_GenerateSuccessed(object sender, GenerateCoverImageSuccessedEventArgs e) {
            this.SafeRunMethod(() => {
                foreach (Control ctrl in panelSystemDesigns.Controls) {
                    if (ctrl is UcChestCardDesignSmallCell && ctrl.Tag == e.Design) {
                        UcChestCardDesignSmallCell cell = (UcChestCardDesignSmallCell)ctrl;
                        cell.Thumb = e.CoverImage;
                        cell.Title = e.Design.Title;
                        break;
                    }
                }
            });
        }

        /// <summary>
        /// Selects the template cell that the current design came from, matching the cell Tag's
        /// DesignId against FromSystemDesignId. With no origin, or no matching cell, the empty cell
        /// is selected.
        /// </summary>
        private void RefreshSystemDesignSelectedState(bool mustRefresh = false) {
            UcChestCardDesignSmallCell selectCell = null;
            if (_cardDesign != null && _cardDesign.FromSystemDesignId > 0) {
                foreach (Control ctrl in panelSystemDesigns.Controls) {
                    if (ctrl is UcChestCardDesignSmallCell && ctrl != ucChestCardDesignSmallCellEmpty) {
                        var design = ctrl.Tag as ChestCardDesign;
                        if (design != null && design.DesignId == _cardDesign.FromSystemDesignId) {
                            selectCell = ctrl as UcChestCardDesignSmallCell;
                            break;
                        }
                    }
                }
            }
            selectCell = selectCell ?? ucChestCardDesignSmallCellEmpty;
            selectCell.Selected = true;
            // The template is applied with Full level only when asked to, or when the design is
            // unsaved (DesignId zero or below). For example, a new design with DesignId 0 and
            // FromSystemDesignId 5 gets template 5's front style overlaid, while a saved design
            // only shows the selection.
            if (_cardDesign != null && (mustRefresh || _cardDesign.DesignId <= 0)) {
                ApplySystemDesign(selectCell, OverlayStyleLevel.Full);
            }
        }

        /// <summary>
        /// Keeps only one template cell selected at a time. When a cell becomes selected, every
        /// other cell in the panel is set to unselected, and deselection events themselves do
        /// nothing here because e.Selected is false.
        /// </summary>
        private void ucChestCardDesignSmallCellEmpty_SelectStateChanged(object sender, Framework.EventArgs.SelectStateChangedEventArgs e) {
            if (e.Selected) {
                UcChestCardDesignSmallCell senderCell = (UcChestCardDesignSmallCell)sender;
                foreach (Control ctrl in panelSystemDesigns.Controls) {
                    if (ctrl != senderCell && ctrl is UcChestCardDesignSmallCell) {
                        UcChestCardDesignSmallCell cell = (UcChestCardDesignSmallCell)ctrl;
                        senderCell.SelectStateChanged -= ucChestCardDesignSmallCellEmpty_SelectStateChanged;
                        cell.Selected = false;
                        senderCell.SelectStateChanged += ucChestCardDesignSmallCellEmpty_SelectStateChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Callback that decides how strongly a clicked template overrides the current design. When
        /// it is not set, clicks apply nothing.
        /// </summary>
        public OverlayStyleNoticer OverlayStyleNoticer {
            get;
            set;
        }

        /// <summary>
        /// Returns the callback's level, or None when no callback is set.
        /// </summary>
        private OverlayStyleLevel GetOverlayStyleLevel() {
            if (OverlayStyleNoticer != null) {
                return OverlayStyleNoticer.Invoke();
            }
            return OverlayStyleLevel.None;
        }

        /// <summary>
        /// A None level means the clicked cell is not applied. Selection returns to the template
        /// this design came from, and the current design is left as it is.
        /// </summary>
        private void ucChestCardDesignSmallCellEmpty_Click(object sender, System.EventArgs e) {
            UcChestCardDesignSmallCell cell = sender as UcChestCardDesignSmallCell;
            if (cell != null) {
                OverlayStyleLevel level = GetOverlayStyleLevel();
                if (level != OverlayStyleLevel.None) {
                    ApplySystemDesign(cell, level);
                } else {
                    // Finds the cell for the design's origin template. The predicate fails for
                    // every cell when FromSystemDesignId is zero or below, and then the empty cell
                    // is reselected.
                    UcChestCardDesignSmallCell fromCell = panelSystemDesigns.Controls.OfType<UcChestCardDesignSmallCell>().FirstOrDefault(c => _cardDesign.FromSystemDesignId > 0 && c != ucChestCardDesignSmallCellEmpty && c.Tag is ChestCardDesign && ((ChestCardDesign)c.Tag).DesignId == _cardDesign.FromSystemDesignId);
                    (fromCell ?? ucChestCardDesignSmallCellEmpty).Selected = true;
                }
            }
            // Focus returns to the template panel whether or not anything was applied, which also
            // matters for the mouse wheel handling above.
            panelSystemDesigns.Focus();
        }

        /// <summary>
        /// The empty cell's Tag is not a ChestCardDesign, so design becomes null and OverlayStyle
        /// receives no template.
        /// </summary>
        private void ApplySystemDesign(UcChestCardDesignSmallCell cell, OverlayStyleLevel level) {
            if (cell != null) {
                ChestCardDesign design = cell.Tag as ChestCardDesign;
                OverlayStyle(design, level);
                // The front canvas toggle is selected because template overlays are applied to the
                // front canvas.
                btnChangeToSideCanvas.Selected = false;
                btnChangeToFrontCanvas.Selected = true;
                panelSystemDesigns.ScrollControlIntoView(cell);
            }
        }

        #endregion

        /// <summary>
        /// Overlays a template's front style onto the front canvas at the given level, and records
        /// the template as the design's origin. With level None nothing changes. A null design
        /// passes a null canvas, resets the origin id to 0 and sets the title to an empty string.
        /// </summary>
        private void OverlayStyle(ChestCardDesign design, OverlayStyleLevel level) {
            if (level != OverlayStyleLevel.None) {
                Canvas canvas = design == null ? null : CanvasConverter.ConvertFromChestCardStyle(design.FrontStyle, _eventDesignImageDirBasePath);
                _frontCanvas.OverlayStyle(canvas, level);
                if (_sideCanvas != null) {
                    // The side canvas, when present, is overlaid with no canvas at Full level
                    // whatever level was requested for the front.
                    _sideCanvas.OverlayStyle(null, OverlayStyleLevel.Full);
                }
                // The origin fields on _cardDesign are written here, so _cardDesign has to be set
                // before any template is applied.
                _cardDesign.FromSystemDesignId = design != null ? design.DesignId : 0L;
                _cardDesign.FromSystemDesign = design;
                _cardDesign.FromSystemDesignTitle = design != null ? design.Title : "";
            }
        }

        #region 关闭设计器相关事件

        public event System.EventHandler Closing;

        /// <summary>
        /// Raises Closing so the host can close the designer, with empty event args.
        /// </summary>
        private void lblGoback_Click(object sender, System.EventArgs e) {
            if (Closing != null) {
                Closing(this, new System.EventArgs());
            }
        }
        #endregion

        #region 标题编辑相关事件

        public event EventHandler TitleChanging;

        /// <summary>
        /// Handlers of TitleChanging run synchronously first, so a title they change on _cardDesign
        /// is shown by the label refresh that follows. With no design the label becomes an empty
        /// string.
        /// </summary>
        private void lblTitle_Click(object sender, System.EventArgs e) {
            OnTitleChanging(new System.EventArgs());
            lblTitle.Text = _cardDesign != null ? _cardDesign.Title + TitleImageSpace : "";
        }

        protected virtual void OnTitleChanging(System.EventArgs e) {
            if (TitleChanging != null) {
                TitleChanging(this, e);
            }
        }

        #endregion

        #region 保存等

        /// <summary>
        /// Builds the save payload. Both canvases are converted to ChestCardCanvas, and the side
        /// one only when a side canvas exists.
        /// </summary>
        private DesignerEventArgs GetDesignerEventArgs() {
            Canvas frontCanvas = _frontCanvas.GetCanvas();
            var frontChestCardCanvas = CanvasConverter.ConvertToChestCardStyle(frontCanvas);
            ChestCardCanvas sideChestCardCanvas = null;
            if (_sideCanvas != null) {
                sideChestCardCanvas = CanvasConverter.ConvertToChestCardStyle(_sideCanvas.GetCanvas());
            }
            bool openDuplexPrint = switchButtonOpenDuplexPrint.Opened;
            // With duplex printing on but no side canvas, an empty side canvas is created with the
            // front canvas's size. For example, a 300x200 front gives a blank 300x200 back.
            if (openDuplexPrint && sideChestCardCanvas == null) {
                sideChestCardCanvas = new ChestCardCanvas() {
                    Height = (decimal)frontCanvas.Size.Height,
                    Width = (decimal)frontCanvas.Size.Width
                };
            }

            // Both canvases are stamped with the current event's id when an event is set.
            if (_event != null) {
                frontChestCardCanvas.EventId = _event.EventId;
                if (sideChestCardCanvas != null) {
                    sideChestCardCanvas.EventId = _event.EventId;
                }
            }

            // An empty print offset box is sent as an offset of 0.
            return new DesignerEventArgs(frontChestCardCanvas, openDuplexPrint, sideChestCardCanvas, ntbCorrectPrintOffsetX.Value != null ? ntbCorrectPrintOffsetX.Value.Value : 0);
        }

        public event EventHandler<DesignerEventArgs> Saving;

        /// <summary>
        /// Asks for confirmation before saving an empty style. Handlers of Saving do the actual
        /// save and report success through Handled, and only then is the designer reset.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e) {
            if(IsEmpty && MessageBox.Show(SR.GetResource("当前胸卡样式为空，是否继续保存？"), 
                SR.GetResource("提示"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
                return;
            }
            DesignerEventArgs args = GetDesignerEventArgs();
            OnSaving(args);
            if (args.Handled) {
                SaveSuccess();
            }
        }

        protected virtual void OnSaving(DesignerEventArgs e) {
            if (Saving != null) {
                Saving(this, e);
            }
        }

        /// <summary>
        /// Reinitializes the designer, then records the saved title and print offset as the new
        /// baseline. This has to run after the save handler has updated _cardDesign.
        /// </summary>
        private void SaveSuccess() {
            InitDesigner();
            _oldDesignTitle = _cardDesign.Title;
            _oldCorrectPrintOffsetX = _cardDesign.CorrectPrintOffsetX;
        }

        public event EventHandler<DesignerEventArgs> SaveAsing;

        /// <summary>
        /// Same flow as Save, raising SaveAsing instead. On success the title label shows the title
        /// recorded by SaveSuccess.
        /// </summary>
        private void btnSaveAs_Click(object sender, System.EventArgs e) {
            if(IsEmpty && MessageBox.Show(SR.GetResource("当前胸卡样式为空，是否继续保存？"),
                SR.GetResource("提示"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
                return;
            }
            DesignerEventArgs args = GetDesignerEventArgs();
            OnSaveAsing(args);
            if (args.Handled) {
                SaveSuccess();
                lblTitle.Text = _oldDesignTitle + TitleImageSpace;
            }
        }

        protected virtual void OnSaveAsing(DesignerEventArgs e) {
            if (SaveAsing != null) {
                SaveAsing(this, e);
            }
        }
        #endregion

        #region 打印测试
        public event EventHandler<DesignerEventArgs> PrintTesting;

        /// <summary>
        /// Print test sends the same payload as a save, but ignores Handled and changes no designer
        /// state.
        /// </summary>
        private void btnPrintTest_Click(object sender, System.EventArgs e) {
            DesignerEventArgs args = GetDesignerEventArgs();
            OnPrintTesting(args);
        }

        protected virtual void OnPrintTesting(DesignerEventArgs e) {
            if (PrintTesting != null) {
                PrintTesting(this, e);
            }
        }
        #endregion

        #region 将此胸卡样式应用到临时胸卡或者绑定胸卡

        /// <summary>
        /// Each click replaces the apply-to menu. The previous instance is disposed first, so only
        /// one menu is hosted at a time. The new one is added to this control and shown 5 pixels
        /// below the button.
        /// </summary>
        private void btnApplyTo_Click(object sender, System.EventArgs e) {
            if (_ucApplyToMenu != null) {
                _ucApplyToMenu.Dispose();
            }
            _ucApplyToMenu = new UcApplyToMenu();
            _ucApplyToMenu.ApplyToSpots += applyToSpotsToolStripMenuItem_Click;
            _ucApplyToMenu.ApplyToJoins += applyToJoinsToolStripMenuItem_Click;
            Controls.Add(_ucApplyToMenu);
            _ucApplyToMenu.BringToFront();
            _ucApplyToMenu.Location = new Point(btnApplyTo.Location.X, btnApplyTo.Bottom + 5);
        }
        protected override void WndProc(ref Message m) {
            base.WndProc(ref m);
        }

        private void btnApplyTo_MouseClick(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// Apply-to-spots passes the menu's own event args on and carries no design payload.
        /// </summary>
        private void applyToSpotsToolStripMenuItem_Click(object sender, System.EventArgs e) {
            OnApplyingToSpots(e);
        }

        public event EventHandler ApplyingToSpots;

        protected virtual void OnApplyingToSpots(System.EventArgs e) {
            if (ApplyingToSpots != null) {
                ApplyingToSpots(this, e);
            }
        }

        /// <summary>
        /// Apply-to-joins sends the full design payload and, like Save, resets the designer when a
        /// handler sets Handled.
        /// </summary>
        private void applyToJoinsToolStripMenuItem_Click(object sender, System.EventArgs e) {
            DesignerEventArgs args = GetDesignerEventArgs();
            OnApplyingToJoins(args);
            if (args.Handled) {
                SaveSuccess();
            }
        }

        public event EventHandler<DesignerEventArgs> ApplyingToJoins;

        protected virtual void OnApplyingToJoins(DesignerEventArgs e) {
            if (ApplyingToJoins != null) {
                ApplyingToJoins(this, e);
            }
        }
        #endregion

        #region 界面更新
        /// <summary>
        /// Resets the container's scroll position together with the matching ruler panels, so the
        /// rulers stay lined up with the canvas.
        /// </summary>
        private void InitScrollLocation() {
            if (panelContainer.HorizontalScroll.Visible) {
                panelContainer.HorizontalScroll.Value = 0;
                panelTopScaleInner.HorizontalScroll.Value = 0;
            }
            if (panelContainer.VerticalScroll.Visible) {
                panelContainer.VerticalScroll.Value = 0;
                panelLeftScaleInner.VerticalScroll.Value = 0;
            }
        }
        /// <summary>
        /// Places the size editor 10 pixels below the active canvas. Canvases narrower than 350
        /// shift it left by half the difference, to center the editor under the canvas. For
        /// example, a canvas at Left 100 that is 250 wide puts the editor at X 50.
        /// </summary>
        private void RefreshDesignerContianerSize() {
            if (_activedCanvas != null) {
                if (_activedCanvas.Width < 350) {
                    tableLayoutPanelSize.Location = new Point(_activedCanvas.Left - (350 - _activedCanvas.Width) / 2,
                                                              _activedCanvas.Bottom + 10);
                } else {
                    tableLayoutPanelSize.Location = new Point(_activedCanvas.Left, _activedCanvas.Bottom + 10);
                }
            }
            tableLayoutPanelSize.BringToFront();

            // The rulers stretch to the far right and bottom edges of the container's children,
            // but never get shorter than the visible container. Children reaching X 900 in an
            // 800-wide container give a 900-wide top ruler.
            int right = 0;
            int bottom = 0;
            foreach (Control ctrl in panelContainer.Controls) {
                right = ctrl.Right > right ? ctrl.Right : right;
                bottom = ctrl.Bottom > bottom ? ctrl.Bottom : bottom;
            }
            leftScaleRuler.Height = bottom < panelContainer.Height ? panelContainer.Height : bottom;
            topScaleRuler.Width = right < panelContainer.Width ? panelContainer.Width : right;

            ResetTabControlLocation();
        }

        private void panelContainer_SizeChanged(object sender, System.EventArgs e) {
            RefreshDesignerContianerSize();
        }

        private void panelMain_SizeChanged(object sender, System.EventArgs e) {
            RefreshDesignerContianerSize();
        }

        /// <summary>
        /// Clicking the container takes focus and closes the apply-to menu, unless the cursor is
        /// inside the menu's screen rectangle.
        /// </summary>
        private void panelContainer_Click(object sender, System.EventArgs e) {
            panelContainer.Focus();
            if (_ucApplyToMenu != null && !_ucApplyToMenu.IsDisposed) {
                if (!_ucApplyToMenu.RectangleToScreen(_ucApplyToMenu.ClientRectangle).Contains(Control.MousePosition)) {
                    _ucApplyToMenu.Dispose();
                }
            }
        }

        /// <summary>
        /// Mirrors the container's scroll offsets onto the ruler panels after the wheel scrolls,
        /// limited to each ruler's Maximum so the assigned value stays in range.
        /// </summary>
        private void panelContainer_MouseWheel(object sender, MouseEventArgs e) {

            if (panelContainer.HorizontalScroll.Visible) {
                int newLocation = (panelTopScaleInner.HorizontalScroll.Maximum > panelContainer.HorizontalScroll.Value ?
                                          panelContainer.HorizontalScroll.Value : panelTopScaleInner.HorizontalScroll.Maximum);
                panelTopScaleInner.HorizontalScroll.Value = newLocation;
            }
            if (panelContainer.VerticalScroll.Visible) {
                int newLocation = (panelContainer.VerticalScroll.Value > panelLeftScaleInner.VerticalScroll.Maximum ?
                                          panelLeftScaleInner.VerticalScroll.Maximum : panelContainer.VerticalScroll.Value);
                panelLeftScaleInner.VerticalScroll.Value = newLocation;
            }

            ResetTabControlLocation();

        }

        /// <summary>
        /// Same synchronization for scroll bar drags, using the new value from the event. Any
        /// orientation other than horizontal is treated as vertical.
        /// </summary>
        private void panelContainer_Scroll(object sender, ScrollEventArgs e) {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll) {
                int newLocation = e.NewValue > panelTopScaleInner.HorizontalScroll.Maximum ?
                                          panelTopScaleInner.HorizontalScroll.Maximum : e.NewValue;
                panelTopScaleInner.HorizontalScroll.Value = newLocation;
            } else {
                int newLocation = (e.NewValue > panelLeftScaleInner.VerticalScroll.Maximum ?
                                          panelLeftScaleInner.VerticalScroll.Maximum : e.NewValue);
                panelLeftScaleInner.VerticalScroll.Value = newLocation;
            }

            ResetTabControlLocation();
        }

        /// <summary>
        /// Keeps the floating TabControl 20 pixels from the top and right of the visible container
        /// area, and clear of the vertical scroll bar when one is shown. For example, an 800-wide
        /// container, a 200-wide TabControl and a 17-pixel scroll bar give X 563.
        /// </summary>
        private void ResetTabControlLocation() {
            int x = panelContainer.Width - TabControl.Width - 20 - (panelContainer.VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0);
            int y = 20;
            if (panelContainer.HorizontalScroll.Visible) {
                x += panelContainer.HorizontalScroll.Value / panelContainer.HorizontalScroll.Maximum * panelContainer.Width;
            }
            if (panelContainer.VerticalScroll.Visible) {
                y += panelContainer.VerticalScroll.Value / panelContainer.VerticalScroll.Maximum * panelContainer.Height;
            }
            TabControl.Location = new Point(x, y);
            // Brought to the front so the canvas and the size editor do not cover it.
            TabControl.BringToFront();
        }
        #endregion
        /// <summary>
        /// Writes the print offset into _cardDesign on every edit. An empty box stores 0, and this
        /// is the value SaveSuccess later records as the baseline.
        /// </summary>
        private void ntbCorrectPrintOffsetX_TextChanged(object sender, System.EventArgs e) {
            _cardDesign.CorrectPrintOffsetX = ntbCorrectPrintOffsetX.Value != null ? ntbCorrectPrintOffsetX.Value.Value : 0;
        }
    }
}
