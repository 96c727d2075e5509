/*
 * A user control that edits one chest card design. The design has a front canvas and may have a
 * side canvas, and comes with an optional event and a set of template designs. The constructor
 * stores the design, snapshots its title and print offset for change detection, and gathers the
 * event's fields. OnLoad then builds the font list, the add-field buttons, the canvases and the
 * template list, in that order. Selection changes raised by either canvas make it the active
 * canvas. The background-image handlers and the properties tab then act on that canvas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using SignIn.ChestCardDesigner.EventArgs;
using SignIn.ChestCardDesigner.Layers;
using SignIn.ChestCardDesigner.Properties;
using SignIn.Common;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using static SignIn.Framework.ApplicationFramework;
using static SignIn.Framework.Builtin;
using static SignIn.Framework.ChestCardCoverGenerator;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;
using Application = SignIn.Framework.Builtin.Application;
using Image = System.Drawing.Image;

namespace SignIn.ChestCardDesigner
{
    public partial class UcDesigner : UserControl
    {
        #region Private fields

        /// <summary>
        /// Set only when a canvas raises SelectedLayersChanged, to whichever canvas raised it;
        /// stays null until then, and the background-image handlers do nothing while it is null.
        /// </summary>
        private UcCanvas _activedCanvas;
        /// <summary>
        /// The design being edited; may be null, in which case a blank front canvas is created and
        /// title and offset snapshots default to "" and 0.
        /// </summary>
        private readonly ChestCardDesign _cardDesign;
        private readonly CLEvent _event;
        private UcCanvas _frontCanvas;
        /// <summary>
        /// Filled in the constructor only when an event is given: system fields first, then the
        /// event's current fields. It drives the add-field buttons and the lookup of a layer's
        /// display name by FieldName.
        /// </summary>
        private readonly List<CLEventUserJoinField> _eventFields = new List<CLEventUserJoinField>();
        private UcCanvas _sideCanvas;
        /// <summary>
        /// Folder that uploaded images are copied into: the application temp directory without an
        /// event, otherwise the event's card design folder.
        /// </summary>
        private readonly string _eventDesignImageDirBasePath;
        /// <summary>
        /// Never null after construction; a null argument becomes an empty array.
        /// </summary>
        private readonly ChestCardDesign[] _systemDesigns;
        /// <summary>
        /// Title and offset as they were at construction, compared against the design's current
        /// values in HasChange.
        /// </summary>
        private string _oldDesignTitle;
        private double _oldCorrectPrintOffsetX;
        /// <summary>
        /// Appended to the title label text after the design title.
        /// </summary>
        private const string TitleImageSpace = "     ";
        private UcApplyToMenu _ucApplyToMenu;

        #endregion

        #region Controls

        private Panel panelTop;
        private Panel panelLeft;
        private Label lblGoback;
        private Label lblTitle;
        private Label lblTemplateCount;
        private ToolTip toolTip;
        private MouseEnterStyleExButton btnSave;
        private MouseEnterStyleExButton btnPrintTest;
        private OpenFileDialog openFileDialog;
        private MouseEnterStyleExButton btnApplyTo;
        private Panel panelMain;
        private AutoDrawShadowPanelEx panelContainer;
        private TableLayoutPanel tableLayoutPanelSize;
        private Panel panelSize;
        private Label label17;
        private NumberTextBox tbCanvasHeight;
        private Label label18;
        private Label label16;
        private NumberTextBox tbCanvasWidth;
        private Label label15;
        private Panel panelOpenDuplexPrint;
        private SwitchButton switchButtonOpenDuplexPrint;
        private Label label19;
        private Panel panelChangeCanvas;
        private CanSelectedExButton btnChangeToSideCanvas;
        private CanSelectedExButton btnChangeToFrontCanvas;
        private SpotGroupTabControlEx TabControl;
        private TabPage tabPageField;
        private Label lblFieldTitle;
        private Label lblAdviseSize;
        private AutoDrawBorderPanel panelUploadBackgroundImage;
        private UcImagePreviewEditLayer ucImagePreviewEditLayer;
        private PictureBox picUploadBackgroundImage;
        private Label lblUploadBackgroundImage;
        private Label label1;
        private TabPage tabPageProperties;
        private Panel panelAverage;
        private Label label4;
        private DisabledStyleExButton btnVAverage;
        private DisabledStyleExButton btnHAverage;
        private Panel panelAlign;
        private Label label3;
        private Button btnAlignRight;
        private Button btnAlignVCenter;
        private Button btnAlignLeft;
        private Button btnAlignBottom;
        private Button btnAlignHorizontalCenter;
        private Button btnAlignTop;
        private Panel panelSingleOperateArea;
        private Panel panelFontArea;
        private Panel panelCustomeText;
        private SwitchButton switchButtonFontAutoSize;
        private Label label20;
        private TextBox tbCustomeText;
        private Label label2;
        private CanSelectedExButton btnTextAlignRight;
        private CanSelectedExButton btnTextAlignCenter;
        private CanSelectedExButton btnTextAlignLeft;
        private CanSelectedExButton btnFontUnderLine;
        private CanSelectedExButton btnFontItalic;
        private CanSelectedExButton btnFontBold;
        private NumericUpDown ntbFontSize;
        private ComboBox cbFont;
        private Button btnFontColor;
        private Label label14;
        private Panel panel2;
        private Button btnAntiClockwise90;
        private Button btnClockwise90;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label8;
        private Label label9;
        private NumberTextBox tbHeight;
        private NumberTextBox tbWidth;
        private Label label10;
        private Label label7;
        private Label label6;
        private NumberTextBox tbY;
        private NumberTextBox tbX;
        private Label label5;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanelMain;
        private Panel panelTopScaleOuter;
        private Panel panelTopScaleInner;
        private UcScaleRuler topScaleRuler;
        private Panel panelLeftScaleOuter;
        private Panel panelLeftScaleInner;
        private UcScaleRuler leftScaleRuler;
        private Panel panelSystemDesigns;
        private UcChestCardDesignSmallCell ucChestCardDesignSmallCellEmpty;
        private Label label21;
        private NumberTextBox ntbCorrectPrintOffsetX;
        private MouseEnterStyleExButton btnSaveAs;
        private ContextMenuStrip contextMenuStripApply;
        private ToolStripMenuItem applyToSpotsToolStripMenuItem;
        private ToolStripMenuItem applyToJoinsToolStripMenuItem;

        #endregion

        #region Properties

        [Browsable(false)]
        public bool HasChange
        {
            get
            {
                // Reads _frontCanvas, which is assigned in InitDesigner during OnLoad, so this
                // must not be read before the control has loaded. A null design only counts canvas
                // changes; with a design, a changed title, duplex switch state or print offset
                // also counts.
                return _frontCanvas.HasChange ||
                       (_sideCanvas != null && _sideCanvas.HasChange) ||
                       (_cardDesign != null &&
                        (_oldDesignTitle != _cardDesign.Title ||
                         switchButtonOpenDuplexPrint.Opened != _cardDesign.IsOpenDuplexPrint ||
                         _oldCorrectPrintOffsetX != _cardDesign.CorrectPrintOffsetX));
            }
        }

        [Browsable(false)]
        public bool IsEmpty
        {
            // A missing side canvas counts as empty, so a single-sided design is empty when its
            // front canvas is.
            get { return _frontCanvas.IsEmpty && (_sideCanvas == null || _sideCanvas.IsEmpty); }
        }

        #endregion

        #region Init

        public UcDesigner(ChestCardDesign design, CLEvent e = null, ChestCardDesign[] systemDesigns = null)
        {
            // Controls must exist before the handlers below are attached to them.
            InitializeComponent();
            _cardDesign = design;
            _oldDesignTitle = design == null ? "" : design.Title;
            _oldCorrectPrintOffsetX = design == null ? 0 : design.CorrectPrintOffsetX;
            _event = e;
            if (e != null)
            {
                _eventFields.AddRange(SystemFields);
                // Event fields are appended after the system fields, so a FirstOrDefault lookup by
                // FieldName finds a system field before an event field of the same name.
                _eventFields.AddRange(e.GetCurrentFields(0L, true));
            }
            _systemDesigns = systemDesigns ?? new ChestCardDesign[] { }; 
            ntbFontSize.TextChanged += ntbFontSize_TextChanged;
            // Depends on _event being set just above.
            _eventDesignImageDirBasePath = _event == null ? Application.TempDirectoryPath : EventImageVisitorFactory.GetEventImageVisitor(_event.EventId).CardDesignBasePath;
            tbCanvasWidth.LostFocus += tbCanvasWidth_LostFocus;
            tbCanvasHeight.LostFocus += tbCanvasHeight_LostFocus;
            panelContainer.MouseWheel += panelContainer_MouseWheel;
            // The cover generator is shared through a static import; these subscriptions let this
            // control react to the covers requested in InitSystemDesigns.
            DefaultGenerator.GenerateSuccessed += DefaultGenerator_GenerateSuccessed;
            DefaultGenerator.Generating += DefaultGenerator_Generating;
            DefaultGenerator.GenerateFailed += DefaultGenerator_GenerateFailed;
            contextMenuStripApply.Renderer = new TextMenuRender();

        }

        /// <summary>
        /// Builds a designer with no design, event or templates; the field list stays empty, so no
        /// add-field buttons are created.
        /// </summary>
        public UcDesigner()
            : this(null, null, null)
        {
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Order matters: InitEventFields sizes the upload panel that InitDesigner's later
            // background preview centres within, and InitDesigner creates the canvases that
            // HasChange and IsEmpty read.
            InitSystemFonts();
            InitEventFields();
            InitDesigner();
            InitSystemDesigns();
            // With no design, the offset is shown as zero. The handler is attached only after the
            // text is set, so this first fill does not run it.
            ntbCorrectPrintOffsetX.Text = (_cardDesign == null ? 0 : _cardDesign.CorrectPrintOffsetX).ToString("F2");
            ntbCorrectPrintOffsetX.TextChanged += ntbCorrectPrintOffsetX_TextChanged;
            // Called last, so any Load subscribers see the fully built designer.
            base.OnLoad(e);
            
        }

        private void InitSystemFonts()
        {
            // Only the family names are stored, so cbFont items are plain strings and autocomplete
            // matches against them.
            var fonts = FontHelper.GetSystemFontFamilies();
            cbFont.Items.Clear();
            foreach (var f in fonts)
            {
                cbFont.Items.Add(f.Name);
            }
            cbFont.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cbFont.AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        private void InitEventFields()
        {
            lblTitle.Text = _cardDesign == null ? "" : (_cardDesign.Title + TitleImageSpace);
            // More than five fields narrows the upload panel from 170 to 152 pixels. This must
            // happen before the buttons are created, because CreateAddFieldButton takes its width
            // from this panel.
            panelUploadBackgroundImage.Width = _eventFields.Count > 5 ? 152 : 170;
            if(_eventFields.Any())
            {
                var lastButtonLocation = new Point(15, 260);
                Button lastButton = null;
                // The four fixed fields (event title, custom text, custom image, card image)
                // always get a button. Any other field needs the authorizer's approval. The
                // code-image and barcode-image fields are also shown when the authorizer allows
                // "SignInCode".
                foreach (var field in
                    _eventFields.Where(
                        t =>
                        t.FieldName == CLEventUserJoinField.EventTitleField.FieldName ||
                        t.FieldName == CLEventUserJoinField.CustomTextField.FieldName ||
                        t.FieldName == CLEventUserJoinField.CustomImageField.FieldName ||
                        t.FieldName == CLEventUserJoinField.CardImageField.FieldName ||
                        EventFieldAuthorizer.FieldCanShow(t) ||
                        ((t.FieldName == CLEventUserJoinField.CodeImageField.FieldName 
                        ||t.FieldName == CLEventUserJoinField.BarCodeImageField.FieldName)
                        && EventFieldAuthorizer.FieldCanShow("SignInCode"))))
                {
                    // The first button goes at (15, 260) and each later one 5 pixels below the
                    // previous one's bottom; with 30-pixel buttons the tops are 260, 295, 330 and
                    // so on.
                    Point location = lastButton == null
                                         ? lastButtonLocation
                                         : new Point(lastButton.Left, lastButton.Bottom + 5);
                    lastButton = CreateAddFieldButton(field);
                    lastButton.Location = location;
                    lastButton.Click += btnAddField_Click;
                    tabPageField.Controls.Add(lastButton);
                }
            }
        }

        /// <summary>
        /// Tag carries the field for btnAddField_Click. The leading spaces in the text keep the
        /// label clear of the left-aligned add icon. The width matches the upload panel so buttons
        /// line up with it.
        /// </summary>
        private Button CreateAddFieldButton(CLEventUserJoinField field)
        {
            return new Button
                       {
                           BackColor = Color.White,
                           BackgroundImageLayout = ImageLayout.Center,
                           Cursor = Cursors.Hand,
                           FlatAppearance =
                               {
                                   BorderSize = 1,
                                   BorderColor = Color.DarkGray,
                                   MouseDownBackColor = Color.Gainsboro,
                                   MouseOverBackColor = Color.WhiteSmoke
                               },
                           FlatStyle = FlatStyle.Flat,
                           Font = lblFieldTitle.Font,
                           ForeColor = lblFieldTitle.ForeColor,
                           Tag = field,
                           Text = "       " + field.DisplayName,
                           TextAlign = ContentAlignment.MiddleLeft,
                           Image = Resources.Icon_AddField,
                           ImageAlign = ContentAlignment.MiddleLeft,
                           Size = new Size(panelUploadBackgroundImage.Width, 30)
                       };
        }

        private void InitSystemDesigns()
        {
            // Shows the number of templates in the title label.
            lblTemplateCount.Text = string.Format(SR.GetResource("模板库({0})"), _systemDesigns.Length);
            // Template cells stack below the existing empty-design cell with a 20-pixel gap before
            // each. If the empty cell's bottom is 100 and cells are 80 tall, the first cell sits
            // at 120 and the second at 220.
            int lastYPosition = ucChestCardDesignSmallCellEmpty.Bottom;
            foreach (ChestCardDesign t in _systemDesigns)
            {
                lastYPosition += 20;
                var smallCell = new UcChestCardDesignSmallCell
                {
                    Title = t.Title,
                    Tag = t,
                    TitleForeColor = Color.White,
                    SelectedBorderColor = ucChestCardDesignSmallCellEmpty.SelectedBorderColor,
                    Location =
                        new Point(ucChestCardDesignSmallCellEmpty.Left,
                                  lastYPosition)
                };
                // Every template cell shares the empty cell's select and click handlers, and its
                // Tag holds the template design.
                smallCell.SelectStateChanged += ucChestCardDesignSmallCellEmpty_SelectStateChanged;
                smallCell.Click += ucChestCardDesignSmallCellEmpty_Click;
                panelSystemDesigns.Controls.Add(smallCell);
                lastYPosition += smallCell.Height;

                // Requests a cover image for each template; results arrive through the generator
                // events subscribed in the constructor.
                DefaultGenerator.GenerateCoverImage(t);
            }
            // An empty transparent label placed 20 pixels below the last cell, leaving space after
            // the list.
            var br=new Label()
            {
                BackColor = Color.Transparent,
                Text = "",
                Location = new Point(0, lastYPosition + 20)
            };
            panelSystemDesigns.Controls.Add(br);
            RefreshSystemDesignSelectedState(false);
        }

        private void InitDesigner()
        {
            // Duplex stays off unless the design asks for it and also has a side style.
            bool openDuplex = false;
            if(_cardDesign!=null)
            {
                openDuplex = _cardDesign.IsOpenDuplexPrint;
                if (_cardDesign.FrontStyle != null)
                {
                    // Stored styles are converted to canvases with image paths resolved against
                    // the design image folder.
                    Canvas frontCanvas = CanvasConverter.ConvertFromChestCardStyle(
                        _cardDesign.FrontStyle, _eventDesignImageDirBasePath);
                    _frontCanvas = new UcCanvas(frontCanvas);
                }
                if (_cardDesign.SideStyle != null)
                {
                    Canvas sideCanvas = CanvasConverter.ConvertFromChestCardStyle(
                        _cardDesign.SideStyle, _eventDesignImageDirBasePath);
                    _sideCanvas = new UcCanvas(sideCanvas);
                }
            }
            // Guarantees a front canvas exists whether or not the design had a front style.
            _frontCanvas = _frontCanvas ?? new UcCanvas();
            // Removing before adding keeps the handler attached once even if this method runs
            // again on the same canvas.
            _frontCanvas.SelectedLayersChanged -= ucCanvasFront_SelectedLayersChanged;
            _frontCanvas.SelectedLayersChanged += ucCanvasFront_SelectedLayersChanged;
            // Both canvases start hidden; they are added to the container here but not shown here.
            _frontCanvas.Visible = false;
            _frontCanvas.ExtendUrlProcesser = ExtendUrlProcesser;
            panelContainer.Controls.Add(_frontCanvas);
            if(_sideCanvas!=null)
            {
                _sideCanvas.Visible = false;
                panelContainer.Controls.Add(_sideCanvas);
                _sideCanvas.SelectedLayersChanged -= ucCanvasFront_SelectedLayersChanged;
                _sideCanvas.SelectedLayersChanged += ucCanvasFront_SelectedLayersChanged;
                _sideCanvas.ExtendUrlProcesser = ExtendUrlProcesser;
            }
            InitScrollLocation();
            // The front/side switcher appears only when duplex is on and a side canvas exists, and
            // the front button starts selected.
            panelChangeCanvas.Visible = openDuplex&&_sideCanvas!=null;
            panelChangeCanvas.Location = new Point(375, 20);
            btnChangeToFrontCanvas.Selected = true;
            btnChangeToSideCanvas.Selected = false;
            switchButtonOpenDuplexPrint.Opened = openDuplex && _sideCanvas != null;
            // Disposes any canvas left in the container other than the current front and side
            // ones.
            foreach (Control c in panelContainer.Controls)
            {
                if (c is UcCanvas&&c!=_frontCanvas && c!=_sideCanvas)
                {
                    c.Dispose();
                }
            }
        }

        #endregion

        #region Background Image


        private bool FileIsInEventDesignDirectory(string path)
        {
            // Without an event, only files under the temp directory count. With an event, files in
            // the event's web file directory or under the design image folder count. Both prefix
            // checks ignore case.
            if (_event == null)
            {
                return path.StartsWith(Application.TempDirectoryPath, StringComparison.OrdinalIgnoreCase);
            }
            return _event.IsThisEventWebFileDirectory(path)||path.StartsWith(_eventDesignImageDirBasePath, StringComparison.OrdinalIgnoreCase);
        }

        private string UploadImage()
        {
            // Cancelling the dialog returns "", which callers treat as no change.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string name = Guid.NewGuid() + Path.GetExtension(openFileDialog.SafeFileName);
                // Files already in the design folder are used in place rather than copied again.
                if (FileIsInEventDesignDirectory(openFileDialog.FileName))
                {
                    return openFileDialog.FileName;
                }
                
                // The copy gets a new GUID name with the original extension, so uploads never
                // overwrite each other. A failed copy throws and is not caught here.
                string destFile = Path.Combine(_eventDesignImageDirBasePath, name);
                File.Copy(openFileDialog.FileName, destFile);
                return destFile;
            }
            return "";
        }

        private void picUploadBackgroundImage_Click(object sender, System.EventArgs e)
        {
            if (_activedCanvas != null)
            {
                // UploadImage opens the file dialog; nothing changes if it returns an empty path.
                string imageFile = UploadImage();
                if (!String.IsNullOrEmpty(imageFile))
                {
                    _activedCanvas.BackgroundImagePath = imageFile;
                    // A newly uploaded image is always shown, even if the previous one had been
                    // hidden.
                    ucImagePreviewEditLayer.HideImage = false;
                    RefreshBackgroundImageReview();
                }
            }
        }

        /// <summary>
        /// Requires _activedCanvas to be non-null; every caller shown checks this first.
        /// </summary>
        private void RefreshBackgroundImageReview()
        {
            // With an image, the preview is scaled and centred on a grey, borderless panel, with
            // the edit layer on top reflecting the canvas's show flag. Without one, a 26x26 add
            // icon is centred horizontally at y 34 with a dashed border, and the edit layer is
            // hidden.
            if (_activedCanvas.CanvasBackgroundImage != null)
            {
                lblUploadBackgroundImage.Visible = false;
                Size bgImageSize = GetBackgroundImagePrevieShowSize();
                var bgImageLocation = new Point((panelUploadBackgroundImage.Width - bgImageSize.Width) / 2,
                                                (panelUploadBackgroundImage.Height - bgImageSize.Height) / 2);
                // Clears the add icon so only the stretched background image shows.
                picUploadBackgroundImage.Image = null;
                picUploadBackgroundImage.Size = bgImageSize;
                picUploadBackgroundImage.Location = bgImageLocation;
                picUploadBackgroundImage.BackgroundImage = _activedCanvas.CanvasBackgroundImage;
                picUploadBackgroundImage.BackgroundImageLayout = ImageLayout.Stretch;
                picUploadBackgroundImage.BackColor = Color.White;
                panelUploadBackgroundImage.BackColor = Color.FromArgb(216, 216, 216);
                panelUploadBackgroundImage.AutoDrawBorderStyle = ButtonBorderStyle.None;
                // The edit layer mirrors the canvas's show flag; its toggle writes back through
                // ucImagePreviewEditLayer_ViewImageStateChanged.
                ucImagePreviewEditLayer.HideImage = !_activedCanvas.ShowCanvasBackgroundImage;
                ucImagePreviewEditLayer.BringToFront();
                ucImagePreviewEditLayer.Visible = true;
                ucImagePreviewEditLayer.Refresh();
                
            }
            else
            {
                lblUploadBackgroundImage.Visible = true;
                picUploadBackgroundImage.Size = new Size(26, 26);
                picUploadBackgroundImage.Location = new Point((panelUploadBackgroundImage.Width - picUploadBackgroundImage.Width) / 2, 34);
                picUploadBackgroundImage.Image = Resources.icon_Add26x26;
                picUploadBackgroundImage.BackgroundImage = null;
                picUploadBackgroundImage.Visible = true;
                panelUploadBackgroundImage.BackColor = Color.White;
                panelUploadBackgroundImage.AutoDrawBorderStyle = ButtonBorderStyle.Dashed;
                ucImagePreviewEditLayer.Visible = false;
            }
        }

        /// <summary>
        /// Sizes the preview from the canvas control's size, not the image's. Canvases with either
        /// side of 10 or less, or that fit within the panel minus 10 pixels, keep their own size.
        /// Larger ones are scaled to fit that box while keeping their aspect ratio.
        /// </summary>
        private Size GetBackgroundImagePrevieShowSize()
        {
            if (_activedCanvas.Width <= 10 || _activedCanvas.Height <= 10)
            {
                return _activedCanvas.Size;
            }
            if (_activedCanvas.Width > panelUploadBackgroundImage.Width - 10 ||
                _activedCanvas.Height > panelUploadBackgroundImage.Height - 10)
            {
                int reviewWidth = panelUploadBackgroundImage.Width - 10;
                int reviewHeight = panelUploadBackgroundImage.Height - 10;
                var currWH = (float)_activedCanvas.Width / _activedCanvas.Height;
                // With a 160x110 box, a 400x200 canvas (ratio 2 >= 1.45) fills the width and
                // becomes 160x80. A 200x300 canvas (ratio 0.67) fills the height and becomes
                // 73x110.
                if (currWH >= (float)reviewWidth / (float)reviewHeight)
                {
                    float  newHeight= reviewWidth / currWH;
                    return new Size(reviewWidth,(int) newHeight);
                }
                else
                {
                    return new Size((int)(reviewHeight * currWH), reviewHeight);
                }
            }
            else
            {
                return _activedCanvas.Size;
            }
        }

        private void panelUploadBackgroundImage_SizeChanged(object sender, System.EventArgs e)
        {
            // Re-centres the add icon and its label only in the empty state; in the image state
            // the preview is positioned by RefreshBackgroundImageReview.
            if(panelUploadBackgroundImage.Width>0&&lblUploadBackgroundImage.Visible)
            {
                picUploadBackgroundImage.Location = new Point((panelUploadBackgroundImage.Width - picUploadBackgroundImage.Width) / 2, 34);
                lblUploadBackgroundImage.Location = new Point((panelUploadBackgroundImage.Width - lblUploadBackgroundImage.Width) / 2, 66);
            }
        }

        private void ucImagePreviewEditLayer_ViewImageStateChanged(object sender, System.EventArgs e)
        {
            if (_activedCanvas != null)
            {
                // The edit layer's hide toggle is stored on the canvas, then the preview is
                // redrawn to match.
                _activedCanvas.ShowCanvasBackgroundImage = !ucImagePreviewEditLayer.HideImage;
                RefreshBackgroundImageReview();
            }
        }

        private void ucImagePreviewEditLayer_Deleting(object sender, System.EventArgs e)
        {
            if(_activedCanvas!=null)
            {
                // Asks for confirmation; answering No leaves the image in place.
                if (MessageBox.Show(SR.GetResource("确定要删除背景图吗？"),SR.GetResource("提示"),MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                {
                    // An empty path clears the canvas background, and the refresh then shows the
                    // upload prompt.
                    _activedCanvas.BackgroundImagePath = "";
                    RefreshBackgroundImageReview();
                }
            }
        }

        #endregion

        #region layer selected  / LayerProperties

        private void ucCanvasFront_SelectedLayersChanged(object sender, SelectedLayersChangedEventArgs e)
        {
            // Whichever canvas raised the event becomes the active one, which is how switching
            // between front and side changes the target of the background and property controls.
            _activedCanvas = sender as UcCanvas;
            // Any selection moves to the properties tab, and no selection moves back to the fields
            // tab; the tab is only switched when it is not already shown.
            if(e.SelectedLayers.Any())
            {
                if (TabControl.SelectedTab != tabPageProperties)
                {
                    TabControl.SelectTab(tabPageProperties);
                }
            }
            else if(TabControl.SelectedTab!=tabPageField)
            {
                TabControl.SelectTab(tabPageField);
            }
            RefreshTabProperties(e.SelectedLayers);
        }


        private void RefreshTabProperties(LayerBase[] selectedLayers)
        {
            // No selection disables the whole properties tab.
            if (selectedLayers.Any())
            {
                tabPageProperties.Enabled = true;
                if (selectedLayers.Length == 1)
                {
                    panelAverage.Enabled = false;
                    panelSingleOperateArea.Enabled = true;
                    // The single-layer editing area is filled only for rotation rectangle layers;
                    // other single layers just enable it.
                    if (selectedLayers[0] is RotationRectangleLayer)
                    {
                        RefreshSignleLayerOperateArea(selectedLayers[0] as RotationRectangleLayer);
                    }
                    RefreshSelectSingleLayerButtonTooltip();
                }
                else
                {
                    panelAverage.Enabled = false;
                    panelSingleOperateArea.Enabled = false;
                    // Several selected layers disable the single-layer area, and the align
                    // tooltips name the layer that was selected earliest, found by ordering on
                    // SelectedTime.
                    RefreshSelectMultipleLayersButtonTooltip(selectedLayers.OrderBy(t => t.SelectedTime).First());
                }
            }
            else
            {
                tabPageProperties.Enabled = false;
            }
        }

        /// <summary>
        /// With one layer selected, the tooltips describe aligning to the canvas itself.
        /// </summary>
        private void RefreshSelectSingleLayerButtonTooltip()
        {
            toolTip.SetToolTip(btnAlignTop, SR.GetResource("局画布顶部对齐"));
            toolTip.SetToolTip(btnAlignHorizontalCenter, SR.GetResource("局画水平布居中对齐"));
            toolTip.SetToolTip(btnAlignBottom, SR.GetResource("局画布底部对齐"));
            toolTip.SetToolTip(btnAlignLeft, SR.GetResource("局画布左部对齐"));
            toolTip.SetToolTip(btnAlignVCenter, SR.GetResource("局画布垂直中间对齐"));
            toolTip.SetToolTip(btnAlignRight, SR.GetResource("局画布右部对齐"));
        }

        private void RefreshSelectMultipleLayersButtonTooltip(LayerBase firstLayerBase)
        {
            // A layer is matched to a field by its Name equalling the field's FieldName. With no
            // match, an invalid-field placeholder is shown as the alignment target.
            CLEventUserJoinField currentField =_eventFields.FirstOrDefault(t => t.FieldName == firstLayerBase.Name);
            string fieldString = string.Format(SR.GetResource("[{0}]字段"), currentField == null ? SR.GetResource("<无效>") : currentField.DisplayName);
            toolTip.SetToolTip(btnAlignTop, SR.GetResource("顶部对齐到") + fieldString);
            toolTip.SetToolTip(btnAlignHorizontalCenter, SR.GetResource("水平居中对齐到") + fieldString);
            toolTip.SetToolTip(btnAlignBottom, SR.GetResource("底部对齐到") +fieldString);
            toolTip.SetToolTip(btnAlignLeft, SR.GetResource("左部对齐到") + fieldString);
            toolTip.SetToolTip(btnAlignVCenter, SR.GetResource("垂直中间对齐到") + fieldString);
            toolTip.SetToolTip(btnAlignRight, SR.GetResource("右部对齐到") + fieldString);
        }
        #endregion


    }
}
