/*
 * Wires the chest card designer's property panel, toolbar buttons and field buttons to the active
 * canvas, which is either the front canvas or a side canvas created on demand. When the selection
 * changes, RefreshSignleLayerOperateArea copies one layer's position, size and font state into the
 * controls. It detaches the control handlers first, so those writes do not flow back into the
 * layer. User edits then travel the other way: each handler checks the selection, builds a new
 * value (point, size, font, colour, alignment, text or angle) and hands it to a Change… method on
 * _activedCanvas. RefreshCanvas swaps which canvas is shown, resets the rulers, canvas size fields
 * and suggested size, and replays the selection so the property panel matches the newly shown
 * canvas.
 */
using SignIn.ChestCardDesigner.EventArgs;
using SignIn.ChestCardDesigner.Layers;
using SignIn.ChestCardDesigner.Properties;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.ChestCardDesigner
{
    /// <summary>表示胸卡的设计器。</summary>
    public partial class UcDesigner : UserControl
    {
        #region 属性

        /// <summary>
        /// Copied onto the side canvas when that canvas is first created, so a value set after that
        /// point does not reach an existing side canvas.
        /// </summary>
        public QrCodeExtendUrlProcesser ExtendUrlProcesser { get; set; }

        #endregion

        #region 事件处理

        /// <summary>
        /// Must be paired with ReleaseEventHandler, because calling it twice without a release in
        /// between subscribes every handler twice, and each edit would then be applied twice.
        /// </summary>
        private void BindEventHandler()
        {
            tbX.TextChanged += new EventHandler(tbX_TextChanged);
            tbY.TextChanged += new EventHandler(tbY_TextChanged);
            tbWidth.TextChanged += new EventHandler(tbWidth_TextChanged);
            tbHeight.TextChanged += new EventHandler(tbHeight_TextChanged);
            tbCustomeText.TextChanged += new EventHandler(tbCustomeText_TextChanged);
            cbFont.SelectedIndexChanged += new EventHandler(cbFont_SelectedIndexChanged);
            ntbFontSize.TextChanged += new EventHandler(ntbFontSize_TextChanged);
            switchButtonFontAutoSize.SwitchStateChanged += new EventHandler(switchButtonFontAutoSize_SwitchStateChanged);
        }

        /// <summary>
        /// Removing a freshly constructed delegate works because delegates compare equal by target
        /// and method. This lets the property controls be filled in code without their TextChanged
        /// or state-changed handlers writing the values back to the layer.
        /// </summary>
        private void ReleaseEventHandler()
        {
            tbX.TextChanged -= new EventHandler(tbX_TextChanged);
            tbY.TextChanged -= new EventHandler(tbY_TextChanged);
            tbWidth.TextChanged -= new EventHandler(tbWidth_TextChanged);
            tbHeight.TextChanged -= new EventHandler(tbHeight_TextChanged);
            tbCustomeText.TextChanged -= new EventHandler(tbCustomeText_TextChanged);
            cbFont.SelectedIndexChanged -= new EventHandler(cbFont_SelectedIndexChanged);
            ntbFontSize.TextChanged -= new EventHandler(ntbFontSize_TextChanged);
            switchButtonFontAutoSize.SwitchStateChanged -= new EventHandler(switchButtonFontAutoSize_SwitchStateChanged);
        }

        /// <summary>
        /// Fills the position, size and font controls from one layer, with all edit handlers
        /// detached for the duration. The finally block reattaches them even if reading the layer
        /// throws, so the panel never stays disconnected.
        /// </summary>
        private void RefreshSignleLayerOperateArea(RotationRectangleLayer layer)
        {
            ReleaseEventHandler();
            try
            {
                //大小
                tbX.Text = UIHelper.PixelToMillimeters(layer.Rectangle.X).ToString("F0");
                tbY.Text = UIHelper.PixelToMillimeters(layer.Rectangle.Y).ToString("F0");
                tbWidth.Text = UIHelper.PixelToMillimeters(layer.Rectangle.Width).ToString("F0");
                tbHeight.Text = UIHelper.PixelToMillimeters(layer.Rectangle.Height).ToString("F0");
                //文本
                panelCustomeText.Visible = false;
                //文本
                if (layer is TextLayer)
                {
                    // Font controls are only usable for text layers; for any other
                    // RotationRectangleLayer the whole font area is disabled below.
                    panelFontArea.Enabled = true;
                    TextLayer textLayer = (TextLayer)layer;

                    cbFont.SelectedItem = textLayer.Font.Name;
                    btnFontColor.BackColor = textLayer.ForeColor;
                    ntbFontSize.Value = (decimal)textLayer.Font.Size;

                    btnFontBold.Selected = textLayer.Font.Bold;
                    btnFontItalic.Selected = textLayer.Font.Italic;
                    btnFontUnderLine.Selected = textLayer.Font.Underline;

                    // Only MiddleLeft and MiddleRight get their own button; every other alignment
                    // value, including all top and bottom variants, is shown as centred.
                    if (textLayer.Alignment == ContentAlignment.MiddleLeft)
                    {
                        btnTextAlignLeft.Selected = true;
                    }
                    else if (textLayer.Alignment == ContentAlignment.MiddleRight)
                    {
                        btnTextAlignRight.Selected = true;
                    }
                    else
                    {
                        btnTextAlignCenter.Selected = true;
                    }

                    // Field-bound text layers take their text from the field, so only free text
                    // layers show the editable custom text box.
                    if (!(layer is FieldTextLayer))
                    {
                        panelCustomeText.Visible = true;
                        tbCustomeText.Text = textLayer.Text;
                    }

                    switchButtonFontAutoSize.Opened = textLayer.IsAutoFontSize;
                }
                else
                {
                    panelFontArea.Enabled = false;
                }
            }
            finally
            {
                BindEventHandler();
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// Cancels the switch to the properties tab while the active canvas is missing or has
        /// nothing selected, so the property handlers always have a layer to work on when that tab
        /// is visible.
        /// </summary>
        private void TabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == tabPageProperties)
            {
                if (_activedCanvas == null || _activedCanvas.SelectedLayers.Length == 0)
                {
                    e.Cancel = true;
                    MessageBox.Show(SR.GetResource("请先选择一个字段或图片！"), SR.GetResource("提示"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Turning duplex printing on or off shows or hides the front/side switcher and resets its
        /// buttons to the front side.
        /// </summary>
        private void switchButtonOpenDuplexPrint_SwitchStateChanged(object sender, System.EventArgs e)
        {
            panelChangeCanvas.Visible = switchButtonOpenDuplexPrint.Opened;
            btnChangeToFrontCanvas.Selected = true;
            btnChangeToSideCanvas.Selected = false;
        }

        /// <summary>
        /// Swaps the switcher icon to match the selected side, creates the side canvas on first
        /// use, and then shows whichever canvas is now chosen.
        /// </summary>
        private void btnChangeToFrontCanvas_SelectStateChanged(object sender, SignIn.Framework.EventArgs.SelectStateChangedEventArgs e)
        {
            panelChangeCanvas.BackgroundImage = btnChangeToFrontCanvas.Selected ?
                Resources.Icon_ChanageCanvas_Front : Resources.Icon_ChanageCanvas_Side;
            if (btnChangeToSideCanvas.Selected && _sideCanvas == null)
            {
                // The side canvas takes the front canvas's current size at creation time and does
                // not follow later front size changes.
                _sideCanvas = new UcCanvas(_frontCanvas.CanvasSize);
                // Unsubscribing before subscribing guarantees a single subscription, so selection
                // changes on the side canvas refresh the property panel once.
                _sideCanvas.SelectedLayersChanged -= new EventHandler<EventArgs.SelectedLayersChangedEventArgs>(ucCanvasFront_SelectedLayersChanged);
                _sideCanvas.SelectedLayersChanged += new EventHandler<EventArgs.SelectedLayersChangedEventArgs>(ucCanvasFront_SelectedLayersChanged);
                _sideCanvas.ExtendUrlProcesser = ExtendUrlProcesser;
            }
            // If the side button is selected but creation was skipped, _sideCanvas can still be
            // null here, in which case RefreshCanvas does nothing.
            RefreshCanvas(btnChangeToFrontCanvas.Selected ? _frontCanvas : _sideCanvas);
        }

        /// <summary>
        /// Makes the given canvas the active one and rebuilds everything that depends on it. A null
        /// canvas is ignored.
        /// </summary>
        private void RefreshCanvas(UcCanvas canvas)
        {
            if (canvas != null)
            {
                // The canvas size handlers are detached while the width and height boxes are
                // filled from the canvas, so filling them does not trigger a resize. The finally
                // block reattaches them.
                tbCanvasWidth.TextChanged -= new EventHandler(tbCanvasWidth_TextChanged);
                tbCanvasHeight.TextChanged -= new EventHandler(tbCanvasHeight_TextChanged);
                try
                {
                    _activedCanvas = canvas;
                    panelContainer.Controls.Add(_activedCanvas);
                    _activedCanvas.Visible = true;
                    _activedCanvas.BringToFront();
                    // Positions the canvas before the rulers' work areas are set, because
                    // ResetActiveCanvasLocation also changes the top ruler's start value.
                    ResetActiveCanvasLocation();
                    leftScaleRuler.WorkAreaStartScaleValue = 0;
                    leftScaleRuler.WorkAreaEndScaleValue = _activedCanvas.CanvasSize.Height;
                    topScaleRuler.WorkAreaStartScaleValue = 0;
                    topScaleRuler.WorkAreaEndScaleValue = _activedCanvas.CanvasSize.Width;
                    tbCanvasWidth.Text = _activedCanvas.CanvasSize.Width.ToString();
                    tbCanvasHeight.Text = _activedCanvas.CanvasSize.Height.ToString();
                    // Keeps the current vertical position of the front/side switcher and centres
                    // it horizontally over the canvas control.
                    panelChangeCanvas.Location = new Point(_activedCanvas.Left + (_activedCanvas.Width - panelChangeCanvas.Width) / 2, panelChangeCanvas.Top);
                    lblAdviseSize.Text = string.Format(SR.GetResource("建议尺寸：{0}x{1}px"),
                        _activedCanvas.Width, _activedCanvas.Height);
                    RefreshBackgroundImageReview();
                    ValidateLayerFieldIsExist();
                    // Replays the new canvas's current selection through the normal selection
                    // handler, so the properties tab shows this canvas's layer rather than one
                    // from the previously shown canvas.
                    ucCanvasFront_SelectedLayersChanged(_activedCanvas, new EventArgs.SelectedLayersChangedEventArgs(_activedCanvas.SelectedLayers));
                    RefreshDesignerContianerSize();
                }
                finally
                {
                    tbCanvasWidth.TextChanged += new EventHandler(tbCanvasWidth_TextChanged);
                    tbCanvasHeight.TextChanged += new EventHandler(tbCanvasHeight_TextChanged);
                }

                // The canvas that is not active is pushed behind the active one and hidden, not
                // removed, so its layers stay intact for a later switch back.
                UcCanvas recylyCanvas = _activedCanvas == _frontCanvas ? _sideCanvas : _frontCanvas;
                if (recylyCanvas != null)
                {
                    recylyCanvas.SendToBack();
                    recylyCanvas.Visible = false;
                    panelContainer.Invalidate();
                }
            }
        }

        /// <summary>
        /// Field validation runs only when event fields are loaded; with an empty field list the
        /// canvas is left untouched.
        /// </summary>
        private void ValidateLayerFieldIsExist()
        {
            if (_eventFields.Any())
            {
                _activedCanvas.ValidateLayerFieldIsExist(_eventFields);
            }
        }


        /// <summary>
        /// Chooses how far left the top ruler starts. A canvas wider than the container minus the
        /// tab control and a 100-pixel margin gets a -10 start; otherwise the start is -80. The
        /// canvas is then placed that many millimetres (converted to pixels) from the left, and
        /// vertically at the left ruler's start position.
        /// </summary>
        private void ResetActiveCanvasLocation()
        {
            if (_activedCanvas != null)
            {
                if (_activedCanvas.Width > panelContainer.Width - TabControl.Width - 100)
                {
                    topScaleRuler.StartScaleValue = -10;
                }
                else
                {
                    topScaleRuler.StartScaleValue = -80;
                }
                int x = UIHelper.MillimetersToPixel(Math.Abs(topScaleRuler.StartScaleValue));
                int y = leftScaleRuler.StartPosition;
                _activedCanvas.Location = new Point(x, y);
            }
        }

        /// <summary>
        /// Adds a layer for the field stored in the clicked control's Tag; a sender whose Tag is
        /// not a join field is ignored.
        /// </summary>
        private void btnAddField_Click(object sender, System.EventArgs e)
        {
            if (_activedCanvas != null && sender != null)
            {
                CLEventUserJoinField eventUserJoinField = ((Control)sender).Tag as CLEventUserJoinField;
                if (eventUserJoinField != null)
                {
                    ChestCardLayer chestCardLayer = CanvasConverter.ConvertFromJoinField(eventUserJoinField);
                    // For the custom image field the user must pick a file first; if the upload
                    // returns no path, no layer is added.
                    if (eventUserJoinField.FieldName == CLEventUserJoinField.CustomImageField.FieldName) //自定义图片
                    {
                        string filePath = UploadImage();
                        if (string.IsNullOrEmpty(filePath))
                        {
                            return;
                        }
                        chestCardLayer.ImagePath = filePath;
                    }
                    // Image-like fields get a square half the canvas width, centred horizontally.
                    // For example, a canvas 400 wide gives Left 100, Width 200, Height 200.
                    if (eventUserJoinField.FieldName == CLEventUserJoinField.CodeImageField.FieldName ||
                        eventUserJoinField.FieldName == CLEventUserJoinField.CardImageField.FieldName ||
                        eventUserJoinField.FieldName == CLEventUserJoinField.CustomImageField.FieldName ||
                        eventUserJoinField.FieldName == "EventUserJoinImage")
                    {
                        chestCardLayer.Left = _activedCanvas.CanvasSize.Width / 4d;
                        chestCardLayer.Width = _activedCanvas.CanvasSize.Width / 2d;
                        chestCardLayer.Height = _activedCanvas.CanvasSize.Width / 2d;
                    }
                    else if (eventUserJoinField.FieldName == CLEventUserJoinField.SignImagePathField.FieldName)
                    {
                        chestCardLayer.Left = 10;
                        chestCardLayer.Width = _activedCanvas.CanvasSize.Width - 20;
                        chestCardLayer.Height = chestCardLayer.Width / 2.1;
                    }
                    else
                    {
                        // Plain text fields get the same margins as the signature field but a
                        // fixed height of 20.
                        chestCardLayer.Left = 10;
                        chestCardLayer.Width = _activedCanvas.CanvasSize.Width - 20;
                        chestCardLayer.Height = 20;
                    }
                    // Every new layer starts 10 from the top, so successive additions stack at the
                    // same spot until moved.
                    chestCardLayer.Top = 10;
                    LayerBase layer = LayerFactory.CreateLayer(chestCardLayer, "");
                    _activedCanvas.AddLayer(layer);
                }
            }
        }
        #endregion

        #region 旋转和对齐

        /// <summary>
        /// True only for exactly one selected layer that is a RotationRectangleLayer but not a
        /// QrCodeLayer, so QR code layers can never be rotated from these buttons.
        /// </summary>
        private bool IsSelectedSingleRotateLayer()
        {
            return _activedCanvas != null && _activedCanvas.SelectedLayers.Length == 1
                && _activedCanvas.SelectedLayers[0] is RotationRectangleLayer &&
                !(_activedCanvas.SelectedLayers[0] is QrCodeLayer);
        }

        private void btnClockwise90_Click(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleRotateLayer())
            {
                RotationRectangleLayer layer = (RotationRectangleLayer)_activedCanvas.SelectedLayers[0];
                // The angle enum is treated as a number of degrees and wrapped with modulo, so 270
                // plus 90 becomes 0 rather than 360.
                int angle = ((int)layer.RotationAngle + 90) % 360;
                _activedCanvas.ChangeRotateLayerAngle(layer, (RotationAngleType)angle);
            }
        }

        private void btnAntiClockwise90_Click(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleRotateLayer())
            {
                RotationRectangleLayer layer = (RotationRectangleLayer)_activedCanvas.SelectedLayers[0];
                int angle = (int)layer.RotationAngle;
                // Mapping 0 to 360 first avoids a negative result: 0 becomes 360, then 270, while
                // 90 simply becomes 0.
                angle = angle == 0 ? 360 : angle;
                var newAngle = angle - 90;
                _activedCanvas.ChangeRotateLayerAngle(layer, (RotationAngleType)newAngle);
            }
        }

        #endregion

        #region 字体相关

        /// <summary>
        /// Font, colour, alignment and text edits apply only when exactly one TextLayer is
        /// selected; with several layers selected these controls change nothing.
        /// </summary>
        private bool IsSelectedSingleTextLayer()
        {
            return _activedCanvas != null && _activedCanvas.SelectedLayers.Length == 1
                && _activedCanvas.SelectedLayers[0] is TextLayer;
        }



        /// <summary>
        /// A new font family keeps the current size, unit and style when the family supports that
        /// style; otherwise it falls back to the first style FontHelper reports for the family.
        /// </summary>
        private void cbFont_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleTextLayer() && cbFont.SelectedItem != null)
            {
                TextLayer textLayer = (TextLayer)_activedCanvas.SelectedLayers[0];
                string fontName = cbFont.SelectedItem.ToString();
                var list = FontHelper.GetSupportStyles(fontName);
                Font newFont;
                if (list.Contains(textLayer.Font.Style))
                {
                    newFont = new Font(fontName, textLayer.Font.Size, textLayer.Font.Style, textLayer.Font.Unit);
                }
                else
                {
                    newFont = new Font(fontName, textLayer.Font.Size, list[0], textLayer.Font.Unit);
                }
                _activedCanvas.ChangeTextLayerFont(textLayer, newFont);
            }
        }

        /// <summary>
        /// A size of zero or less is ignored. The new font is always built in pixel units, even if
        /// the old font used another unit.
        /// </summary>
        private void ntbFontSize_TextChanged(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleTextLayer() && ntbFontSize.Value > 0m)
            {
                TextLayer textLayer = (TextLayer)_activedCanvas.SelectedLayers[0];
                Font newFont = new Font(textLayer.Font.FontFamily, (float)ntbFontSize.Value, textLayer.Font.Style, GraphicsUnit.Pixel);
                _activedCanvas.ChangeTextLayerFont(textLayer, newFont);
            }
        }

        /// <summary>
        /// The dialog opens with the layer's current colour, and the layer changes only when the
        /// dialog is confirmed with OK.
        /// </summary>
        private void btnFontColor_Click(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleTextLayer())
            {
                TextLayer textLayer = (TextLayer)_activedCanvas.SelectedLayers[0];
                ColorDialog colorDialog = new ColorDialog { AllowFullOpen = true, Color = textLayer.ForeColor };
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    _activedCanvas.ChangeTextLayerForeColor(textLayer, colorDialog.Color);
                }
            }
        }

        /// <summary>
        /// If the family lacks a bold face, the button is turned back off and the font is left
        /// unchanged. Otherwise the style is rebuilt from Regular, or from the first supported
        /// style when Regular is missing, then the button state and the current italic and
        /// underline flags are added. If that first supported style already includes Bold, the
        /// result stays bold even with the button off.
        /// </summary>
        private void btnFontBold_Click(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleTextLayer())
            {
                TextLayer textLayer = (TextLayer)_activedCanvas.SelectedLayers[0];
                Font oldFont = textLayer.Font;
                if (!oldFont.FontFamily.IsStyleAvailable(FontStyle.Bold))
                {
                    MessageBox.Show("当前字体不支持【加粗】！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnFontBold.Selected = false;
                    return;
                }
                var style = FontStyle.Regular;
                if (!oldFont.FontFamily.IsStyleAvailable(style))
                {
                    style = FontHelper.GetSupportStyles(oldFont.FontFamily)[0];
                }
                if (btnFontBold.Selected) style |= FontStyle.Bold;
                if (oldFont.Italic) style |= FontStyle.Italic;
                if (oldFont.Underline) style |= FontStyle.Underline;
                Font newFont = new Font(oldFont.FontFamily, oldFont.Size, style, GraphicsUnit.Pixel);
                _activedCanvas.ChangeTextLayerFont(textLayer, newFont);
            }
        }

        /// <summary>
        /// Same rebuild as for bold, except the italic bit comes from the button and bold and
        /// underline come from the existing font.
        /// </summary>
        private void btnFontItalic_Click(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleTextLayer())
            {
                TextLayer textLayer = (TextLayer)_activedCanvas.SelectedLayers[0];
                Font oldFont = textLayer.Font;
                if (!oldFont.FontFamily.IsStyleAvailable(FontStyle.Italic))
                {
                    MessageBox.Show("当前字体不支持【斜体】！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnFontItalic.Selected = false;
                    return;
                }
                var style = FontStyle.Regular;
                if (!oldFont.FontFamily.IsStyleAvailable(style))
                {
                    style = FontHelper.GetSupportStyles(oldFont.FontFamily)[0];
                }
                if (oldFont.Bold) style |= FontStyle.Bold;
                if (btnFontItalic.Selected) style |= FontStyle.Italic;
                if (oldFont.Underline) style |= FontStyle.Underline;
                Font newFont = new Font(oldFont.FontFamily, oldFont.Size, style, GraphicsUnit.Pixel);
                _activedCanvas.ChangeTextLayerFont(textLayer, newFont);
            }
        }

        /// <summary>
        /// Same rebuild as for bold, except the underline bit comes from the button and bold and
        /// italic come from the existing font.
        /// </summary>
        private void btnFontUnderLine_Click(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleTextLayer())
            {
                TextLayer textLayer = (TextLayer)_activedCanvas.SelectedLayers[0];
                Font oldFont = textLayer.Font;
                if (!oldFont.FontFamily.IsStyleAvailable(FontStyle.Underline))
                {
                    MessageBox.Show("当前字体不支持【下划线】！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnFontUnderLine.Selected = false;
                    return;
                }
                var style = FontStyle.Regular;
                if (!oldFont.FontFamily.IsStyleAvailable(style))
                {
                    style = FontHelper.GetSupportStyles(oldFont.FontFamily)[0];
                }
                if (oldFont.Bold) style |= FontStyle.Bold;
                if (oldFont.Italic) style |= FontStyle.Italic;
                if (btnFontUnderLine.Selected) style |= FontStyle.Underline;
                Font newFont = new Font(oldFont.FontFamily, oldFont.Size, style, GraphicsUnit.Pixel);
                _activedCanvas.ChangeTextLayerFont(textLayer, newFont);
            }
        }

        /// <summary>
        /// Passes the switch state straight through; RefreshSignleLayerOperateArea sets this switch
        /// with its handler detached, so only user toggles reach here.
        /// </summary>
        private void switchButtonFontAutoSize_SwitchStateChanged(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleTextLayer())
            {
                TextLayer textLayer = (TextLayer)_activedCanvas.SelectedLayers[0];
                _activedCanvas.ChangeTextLayerFontAutoSize(textLayer, switchButtonFontAutoSize.Opened);
            }
        }

        /// <summary>
        /// The three alignment buttons map to the middle row only: MiddleLeft, MiddleCenter and
        /// MiddleRight.
        /// </summary>
        private void btnTextAlignLeft_Click(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleTextLayer())
            {
                TextLayer textLayer = (TextLayer)_activedCanvas.SelectedLayers[0];
                _activedCanvas.ChangeTextLayerAlignment(textLayer, ContentAlignment.MiddleLeft);
            }
        }

        private void btnTextAlignCenter_Click(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleTextLayer())
            {
                TextLayer textLayer = (TextLayer)_activedCanvas.SelectedLayers[0];
                _activedCanvas.ChangeTextLayerAlignment(textLayer, ContentAlignment.MiddleCenter);
            }
        }

        private void btnTextAlignRight_Click(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleTextLayer())
            {
                TextLayer textLayer = (TextLayer)_activedCanvas.SelectedLayers[0];
                _activedCanvas.ChangeTextLayerAlignment(textLayer, ContentAlignment.MiddleRight);
            }
        }

        /// <summary>
        /// Every keystroke pushes the full text box contents to the layer; the box is only visible
        /// for non-field text layers.
        /// </summary>
        private void tbCustomeText_TextChanged(object sender, System.EventArgs e)
        {
            if (IsSelectedSingleTextLayer())
            {
                TextLayer textLayer = (TextLayer)_activedCanvas.SelectedLayers[0];
                _activedCanvas.ChangeTextLayerText(textLayer, tbCustomeText.Text);
            }
        }

        #endregion

        #region 位置大小

        /// <summary>
        /// Position and size edits need exactly one selected layer. The layer must also be a
        /// RectangleLayer, otherwise the handlers do nothing.
        /// </summary>
        private bool IsSelectSingleLayer()
        {
            return _activedCanvas != null && _activedCanvas.SelectedLayers.Length == 1;
        }

        private void tbX_TextChanged(object sender, System.EventArgs e)
        {
            // Blank or unparsable input is ignored, so a half-typed value leaves the layer where
            // it was. The number is read as millimetres and converted to pixels, and the current Y
            // is kept.
            if (IsSelectSingleLayer() && !string.IsNullOrEmpty(tbX.Text.Trim()) && double.TryParse(tbX.Text, out double x))
            {
                RectangleLayer rectangleLayer = _activedCanvas.SelectedLayers[0] as RectangleLayer;
                if (rectangleLayer != null)
                {
                    Point newPoint = new Point(UIHelper.MillimetersToPixel(x), rectangleLayer.Location.Y);
                    _activedCanvas.ChangeLayerLocation(rectangleLayer, newPoint);
                }
            }
        }


        private void tbY_TextChanged(object sender, System.EventArgs e)
        {
            // The mirror of the X handler: the typed millimetre value becomes the pixel Y
            // coordinate, and the current X is kept.
            if (IsSelectSingleLayer() && !string.IsNullOrEmpty(tbY.Text.Trim()) && double.TryParse(tbY.Text, out double y))
            {
                RectangleLayer rectangleLayer = _activedCanvas.SelectedLayers[0] as RectangleLayer;
                if (rectangleLayer != null)
                {
                    
                    Point newPoint = new Point(rectangleLayer.Location.X, UIHelper.MillimetersToPixel(y));
                    _activedCanvas.ChangeLayerLocation(rectangleLayer, newPoint);
                }
            }
        }


        private void tbWidth_TextChanged(object sender, System.EventArgs e)
        {
            // Zero and negative widths are rejected. The parsed number is handed to
            // ChangeLayerSize as it stands, and the current height is kept.
            if (IsSelectSingleLayer() && !string.IsNullOrEmpty(tbWidth.Text.Trim()) && double.TryParse(tbWidth.Text, out double width) && width > 0)
            {
                RectangleLayer rectangleLayer = _activedCanvas.SelectedLayers[0] as RectangleLayer;
                if (rectangleLayer != null)
                {
                    SizeF newSize = new SizeF((float)width, rectangleLayer.Size.Height);
                    _activedCanvas.ChangeLayerSize(rectangleLayer, newSize);
                }
            }
        }

        private void tbHeight_TextChanged(object sender, System.EventArgs e)
        {
            // Zero and negative heights are rejected. The parsed number is handed to
            // ChangeLayerSize as it stands, and the current width is kept.
            if (IsSelectSingleLayer() && !string.IsNullOrEmpty(tbHeight.Text.Trim()) && double.TryParse(tbHeight.Text, out double height) && height > 0)
            {
                RectangleLayer rectangleLayer = _activedCanvas.SelectedLayers[0] as RectangleLayer;
                if (rectangleLayer != null)
                {
                    SizeF newSize = new SizeF(rectangleLayer.Size.Width, (float)height);
                    _activedCanvas.ChangeLayerSize(rectangleLayer, newSize);
                }
            }
        }

        #endregion

        #region 布局模式（水平及垂直）

        /// <summary>
        /// The alignment buttons accept any non-empty selection and choose between canvas-relative
        /// and first-layer-relative alignment by how many layers are selected.
        /// </summary>
        private bool IsSelectAnyLayer()
        {
            return _activedCanvas != null && _activedCanvas.HasLayerSelected;
        }

        /// <summary>
        /// One layer moves to the top edge of the canvas. With several, every other layer takes the
        /// first selected layer's Y, and the first layer itself does not move.
        /// </summary>
        private void btnAlignTop_Click(object sender, System.EventArgs e)
        {
            if (IsSelectAnyLayer())
            {
                LayerBase[] selectedLayers = _activedCanvas.SelectedLayers;
                if (selectedLayers.Length == 1)
                {
                    _activedCanvas.ChangeLayerLocation(selectedLayers[0], new Point(selectedLayers[0].Location.X, 0));
                }
                else
                {
                    LayerBase baseLayer = selectedLayers[0];  //以第一个选中的图层为基准，上对齐
                    for (int i = 1; i < selectedLayers.Length; i++)
                    {
                        _activedCanvas.ChangeLayerLocation(selectedLayers[i], new Point(selectedLayers[i].Location.X, baseLayer.Location.Y));
                    }
                }
            }
        }

        /// <summary>
        /// Several of the alignment branches cast selected layers to RectangleLayer, so they assume
        /// every selected layer is one, and the cast throws otherwise. Integer division truncates:
        /// a canvas 300 high and a layer 50 high give Y 125.
        /// </summary>
        private void btnAlignHorizontalCenter_Click(object sender, System.EventArgs e)
        {
            if (IsSelectAnyLayer())
            {
                LayerBase[] selectedLayers = _activedCanvas.SelectedLayers;
                if (selectedLayers.Length == 1)
                {
                    _activedCanvas.ChangeLayerLocation(selectedLayers[0], new Point(selectedLayers[0].Location.X, (_activedCanvas.Height - ((RectangleLayer)selectedLayers[0]).Rectangle.Height) / 2));
                }
                else
                {
                    RectangleLayer rectangleLayer = (RectangleLayer)selectedLayers[0];  //以第一个选中的图层为基准，中对齐
                    // The vertical centre line of the first layer is the reference; for example,
                    // Top 40 and Height 60 give 70, so a layer 20 high moves to Y 60.
                    int y = rectangleLayer.Rectangle.Top + rectangleLayer.Rectangle.Height / 2;
                    for (int i = 1; i < selectedLayers.Length; i++)
                    {
                        _activedCanvas.ChangeLayerLocation(selectedLayers[i],
                            new Point(selectedLayers[i].Location.X, y - ((RectangleLayer)selectedLayers[i]).Rectangle.Height / 2));
                    }
                }
            }
        }

        /// <summary>
        /// One layer sits flush with the canvas bottom (canvas height minus layer height). With
        /// several, each other layer's bottom is set to the first layer's Rectangle.Bottom.
        /// </summary>
        private void btnAlignBottom_Click(object sender, System.EventArgs e)
        {
            if (IsSelectAnyLayer())
            {
                LayerBase[] selectedLayers = _activedCanvas.SelectedLayers;
                if (selectedLayers.Length == 1)
                {
                    _activedCanvas.ChangeLayerLocation(selectedLayers[0],
                        new Point(selectedLayers[0].Location.X, _activedCanvas.Height - ((RectangleLayer)selectedLayers[0]).Rectangle.Height));
                }
                else
                {
                    //以第一个选中的图层为基准，下对齐
                    RectangleLayer rectangleLayer = (RectangleLayer)selectedLayers[0];
                    int y = rectangleLayer.Rectangle.Bottom;
                    for (int i = 1; i < selectedLayers.Length; i++)
                    {
                        _activedCanvas.ChangeLayerLocation(selectedLayers[i], new Point(selectedLayers[i].Location.X, y - ((RectangleLayer)selectedLayers[i]).Rectangle.Height));
                    }
                }
            }
        }

        /// <summary>
        /// One layer moves to X 0. With several, every other layer takes the first selected layer's
        /// X, and their Y values are kept.
        /// </summary>
        private void btnAlignLeft_Click(object sender, System.EventArgs e)
        {
            if (IsSelectAnyLayer())
            {
                LayerBase[] selectedLayers = _activedCanvas.SelectedLayers;
                if (selectedLayers.Length == 1)
                {
                    _activedCanvas.ChangeLayerLocation(selectedLayers[0], new Point(0, selectedLayers[0].Location.Y));
                }
                else
                {
                    //以第一个选中的图层为基准，左对齐
                    LayerBase baseLayer = selectedLayers[0];
                    for (int i = 1; i < selectedLayers.Length; i++)
                    {
                        _activedCanvas.ChangeLayerLocation(selectedLayers[i], new Point(baseLayer.Location.X, selectedLayers[i].Location.Y));
                    }
                }
            }
        }

        /// <summary>
        /// One layer is centred horizontally on the canvas control's width. With several, each
        /// other layer is centred on the first layer's middle, found from its Location.X plus half
        /// its width.
        /// </summary>
        private void btnAlignVCenter_Click(object sender, System.EventArgs e)
        {
            if (IsSelectAnyLayer())
            {
                LayerBase[] selectedLayers = _activedCanvas.SelectedLayers;
                if (selectedLayers.Length == 1)
                {
                    _activedCanvas.ChangeLayerLocation(selectedLayers[0],
                        new Point((_activedCanvas.Width - ((RectangleLayer)selectedLayers[0]).Rectangle.Width) / 2, selectedLayers[0].Location.Y));
                }
                else
                {
                    //以第一个选中的图层为基准，中对齐
                    RectangleLayer rectangleLayer = (RectangleLayer)selectedLayers[0];
                    // For example, a first layer at X 100 and 80 wide gives a centre of 140, so a
                    // layer 30 wide moves to X 125 (30 / 2 truncates to 15).
                    int x = rectangleLayer.Location.X + rectangleLayer.Rectangle.Width / 2;
                    for (int i = 1; i < selectedLayers.Length; i++)
                    {
                        _activedCanvas.ChangeLayerLocation(selectedLayers[i], new Point(
                            x - ((RectangleLayer)selectedLayers[i]).Rectangle.Width / 2, selectedLayers[i].Location.Y));
                    }
                }
            }
        }

        #endregion
    }
}
