/*
 * A WinForms wizard step that configures how check-in codes are generated and previewed. In
 * registered mode, the user picks attendee fields for the file name and for captions above and
 * below the code. The user also sets page layout, margins, logo and an optional scan link, and the
 * Next button copies all of this into the shared style for the container. In anonymous mode, a
 * count box and a second button bar export, print or export barcodes through the container
 * straight from this step. Almost every control change goes through one handler into
 * RefreshDisplayInfo, which repositions the panels, lays out the captions and redraws the preview.
 * Combos are bound in the constructor before any handler is attached, and OnLoad checks the first
 * radio button to trigger the first refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.ViewInterfaces;
using System.IO;
using System.Linq;
using SignIn.Components.Properties;
using SignIn.Components.UserRegion.SpotManage;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.JoinListRegion.ExportOrPrintQrCode
{
    /// <summary>
    /// First wizard step for generating check-in codes. Registered mode names files and captions
    /// after attendee fields. Anonymous mode exports or prints a given count of codes directly from
    /// this step.
    /// </summary>
    public class UcConfigQrCode : UcBaseSubStep
    {
        /// <summary>
        /// One instance is reused for the life of the control and handed to the container each
        /// time. Later GetStyle calls change what the container already holds.
        /// </summary>
        private readonly QrCodeStyle _style = new QrCodeStyle();
        /// <summary>
        /// Event fields as returned at construction. InitFields filters and sorts them into a new
        /// list, so this list itself is never reordered and never receives the sentinel entry.
        /// </summary>
        private readonly IList<CLEventUserJoinField> _fields;

        /// <summary>
        /// Compared against FieldName in DisplayTopAndBottomContent and GetStyle. Any field whose
        /// FieldName equals this value is treated as "no field" as well.
        /// </summary>
        private const string EmptyFieldName = "-1";//表示没有

        /// <summary>
        /// The container must be a UcExportOrPrintQrCodeContainer, because several handlers cast
        /// OwnerStepContainerView to it and would throw InvalidCastException otherwise.
        /// </summary>
        public UcConfigQrCode(IStepContainerView stepContainerView)
        {
            // The null check comes before InitializeComponent, so no child controls are created
            // when it throws.
            if (stepContainerView == null)
            {
                throw new ArgumentNullException(nameof(stepContainerView));
            }

            // Must run before InitFields, which binds data sources to the combos created here.
            InitializeComponent();

            // Stored before any handler can fire; rbRegistered_CheckedChanged uses it during the
            // first OnLoad refresh.
            OwnerStepContainerView = stepContainerView;

            // Fields are read once at construction. Changes to the event's fields made later do
            // not reach these combos.
            _fields = ApplicationFramework.CurrentEvent.GetCurrentFields();

            // Binding happens here rather than in OnLoad, so the combos already hold real fields
            // when the Load-time radio change redraws the preview.
            InitFields();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Load subscribers run before the radio button is set, so they see the control with no
            // mode chosen yet.
            base.OnLoad(e);

            // Neither radio button starts checked, so this assignment raises CheckedChanged and
            // drives the first layout and preview. The designer-wired rbRegistered_CheckedChanged
            // was subscribed first, so it runs before the RefreshDisplayInfo handler added in
            // InitFields.
            rbRegistered.Checked = true;
        }

        /// <summary>
        /// Binds the four field combos and the page-layout combo, then wires the shared refresh
        /// handler. A refresh triggered during binding would read combos that are not yet bound.
        /// </summary>
        private void InitFields()
        {
            // Only fields the authorizer allows are offered, in SortId order.
            var fieldList = _fields.Where(t => ApplicationFramework.EventFieldAuthorizer.FieldCanShow(t)).OrderBy(t => t.SortId).ToList();
            // A sentinel entry sits at index 0 of every field combo, so selecting index 0 means
            // "no field". GetStyle turns it into null, and DisplayTopAndBottomContent hides the
            // caption for it.
            fieldList.Insert(0, new CLEventUserJoinField() { DisplayName = SR.GetResource("无"), FieldName = EmptyFieldName });
            // DisplayMember and ValueMember are set before DataSource, so the combo shows
            // DisplayName as soon as the list is bound.
            cbFileNameField1.DisplayMember = "DisplayName";
            cbFileNameField1.ValueMember = "FieldName";
            // Each combo gets its own copy of the list. Controls that share one list object under
            // the same BindingContext also share a currency position, so picking a field in one
            // combo would move the others.
            cbFileNameField1.DataSource = fieldList.ToList();
            // Index 0 is the sentinel, so every combo starts with no field chosen.
            cbFileNameField1.SelectedIndex = 0;

            cbFileNameField2.DisplayMember = "DisplayName";
            cbFileNameField2.ValueMember = "FieldName";
            cbFileNameField2.DataSource = fieldList.ToList();
            cbFileNameField2.SelectedIndex = 0;

            // The caption combos offer the same fields as the file-name combos, each in its own
            // copy of the list.
            cbFieldTop.DisplayMember = "DisplayName";
            cbFieldTop.ValueMember = "FieldName";
            cbFieldTop.DataSource = fieldList.ToList();
            cbFieldTop.SelectedIndex = 0;

            cbFieldBottom.DisplayMember = "DisplayName";
            cbFieldBottom.ValueMember = "FieldName";
            cbFieldBottom.DataSource = fieldList.ToList();
            cbFieldBottom.SelectedIndex = 0;

            // Value is the row count followed by the column count, matching the titles: 64 means 6
            // rows by 4 columns. GetStyle unboxes it straight to int, so it must stay an int.
            IList<object> layoutTypes = new List<object>()
            {
                new  { Value=63,Title=SR.GetResource("6行3列")},
                new { Value=64,Title= SR.GetResource("6行4列")},
                new { Value=73,Title= SR.GetResource("7行3列")},
            };
            // With ValueMember set to Value, SelectedValue returns the boxed int that GetStyle
            // casts to LayoutType.
            cbPageTableType.ValueMember = "Value";
            cbPageTableType.DisplayMember = "Title";
            cbPageTableType.DataSource = layoutTypes;
            // Starts on the first entry, Value 63, which is 6 rows by 3 columns.
            cbPageTableType.SelectedIndex = 0;

            // Handlers are attached only after every combo has its first selection. That way the
            // setup above does not trigger a refresh before the radio buttons are set.
            cbFileNameField1.SelectedIndexChanged += cbFileNameField1_SelectedIndexChanged;
            // All eight sources share one handler, so any change redraws the whole step.
            cbFileNameField2.SelectedIndexChanged += cbFileNameField1_SelectedIndexChanged;
            cbFieldTop.SelectedIndexChanged += cbFileNameField1_SelectedIndexChanged;
            cbFieldBottom.SelectedIndexChanged += cbFileNameField1_SelectedIndexChanged;
            cbAddLogo.CheckedChanged += cbFileNameField1_SelectedIndexChanged;
            cbOnlySignInUse.CheckedChanged += cbFileNameField1_SelectedIndexChanged;
            // Only rbRegistered is wired. Checking rbNotRegistered unchecks rbRegistered, which
            // raises the same event, so one subscription covers both directions.
            rbRegistered.CheckedChanged += cbFileNameField1_SelectedIndexChanged;
            // The hidden barcode box is still wired, so setting it from code would also redraw the
            // preview.
            cbBarCode.CheckedChanged += cbFileNameField1_SelectedIndexChanged;
        }

        /// <summary>
        /// Sender and arguments are ignored, and a full refresh is done whichever control changed.
        /// </summary>
        private void cbFileNameField1_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshDisplayInfo();
        }

        /// <summary>
        /// Recomputes the layout and preview from the current control values. It reads _style only
        /// for caption fonts and colours and never writes to it.
        /// </summary>
        private void RefreshDisplayInfo()
        {
            if (rbRegistered.Checked)
            {
                // The casts assume the items bound in InitFields. The sentinel gives its display
                // name to the preview like any other field.
                var fileNameFristField = (CLEventUserJoinField)cbFileNameField1.SelectedItem;
                var fileNameSecondField = (CLEventUserJoinField)cbFileNameField2.SelectedItem;
                // Preview of the export file name built from the two chosen fields. Example:
                // "Name" and "Mobile" give "Name_Mobile.png". An unselected combo contributes the
                // sentinel's display name.
                lblFileName.Text = string.Format("{0}_{1}.png", fileNameFristField.DisplayName, fileNameSecondField.DisplayName);
                panelFileName.Visible = true;
                // When the file-name panel is hidden, the panels below move up by about 90 px.
                // Both sets of coordinates must change together if the layout changes.
                panelQrCodeExtend.Location = new System.Drawing.Point(3, 140);
                panelContent.Location = new System.Drawing.Point(3, 213);
                panelPageConfig.Location = new System.Drawing.Point(3, 320);
            }
            else
            {
                // Anonymous layout, with the three panels moved up to Y 45, 120 and 230.
                panelFileName.Visible = false;
                panelQrCodeExtend.Location = new System.Drawing.Point(3, 45);
                panelContent.Location = new System.Drawing.Point(3, 120);
                panelPageConfig.Location = new System.Drawing.Point(3, 230);
            }

            // Runs after the panels have moved. It reads the radio button itself and hides both
            // captions in anonymous mode.
            DisplayTopAndBottomContent();

            // The barcode option stays hidden on this screen, so the barcode preview branch
            // depends on a box the user cannot change here.
            cbBarCode.Visible = false;

            // Runs last because it may switch the logo box on, and the logo state depends on the
            // mode already being laid out.
            DisplayQrCode();
        }

        /// <summary>
        /// The only-sign-in box chooses the preview generator. When checked, the default sign-in
        /// code is drawn as a Code 39 barcode or a QR code. When unchecked, a card code is drawn
        /// with placeholder name and mobile text. The logo state is settled after the image is
        /// drawn.
        /// </summary>
        private void DisplayQrCode()
        {
            if (cbOnlySignInUse.Checked)
            {
                if (cbBarCode.Checked)
                {
                    // The barcode generator takes both dimensions, while the QR generator takes
                    // only the width and yields a square for the 188 by 188 box.
                    picQrCode.Image = BarcodeHelper.Create39Code(DefaultValueConstants.DefaultSignInCode, picQrCode.Width, picQrCode.Height);
                }
                else
                {
                    picQrCode.Image = BarcodeHelper.CreateQRCode(DefaultValueConstants.DefaultSignInCode, picQrCode.Width);
                }

            }
            else
            {
                // Height is passed before width here; with the square preview box both are 188.
                picQrCode.Image = BarcodeHelper.CreateCardCode(new CLEventUserJoin()
                {
                    RealName = SR.GetResource("姓名"),
                    Mobile = SR.GetResource("手机"),
                    SignInCode = DefaultValueConstants.DefaultSignInCode
                }, picQrCode.Height, picQrCode.Width);
            }
            // The check for a stored logo is made on every refresh, not only at load.
            if (ApplicationFramework.CurrentEvent.HasQrCodeLogo() && !cbAddLogo.Checked)
            {
                // Setting Checked raises CheckedChanged, and that handler calls back into this
                // method. Detaching it for the assignment stops the re-entry. While the event has
                // a stored logo, this block re-checks the box on every refresh, so the logo cannot
                // stay unchecked.
                cbAddLogo.CheckedChanged -= cbFileNameField1_SelectedIndexChanged;
                cbAddLogo.Checked = true;
                cbAddLogo.CheckedChanged += cbFileNameField1_SelectedIndexChanged;
            }

            // The logo box, possibly just forced on above, decides whether the overlay and the
            // upload panel are active.
            if (cbAddLogo.Checked)
            {
                // picIcon is shown before loading, so on a failed load it keeps whatever image it
                // held, or none after ClearLogo.
                picIcon.Visible = true;

                // If loading fails, the previous images are left in place.
                if (ApplicationFramework.CurrentEvent.TryLoadQrCodeLogo(out var logo))
                {
                    picIcon.Image = logo;
                    picIconReview.Image = logo;
                }
                // Upload and clear buttons work only while the logo box is checked.
                panelUploadLogo.Enabled = true;
            }
            else
            {
                // Unchecking hides only the overlay; the thumbnail in picIconReview keeps its
                // image.
                picIcon.Visible = false;
                panelUploadLogo.Enabled = false;
            }
        }

        /// <summary>
        /// Shows, sizes and centres the top and bottom caption labels from the caption combos.
        /// Styling is applied only from values already stored in _style.
        /// </summary>
        private void DisplayTopAndBottomContent()
        {
            if (rbRegistered.Checked)
            {
                var fieldTop = (CLEventUserJoinField)cbFieldTop.SelectedItem;
                // Null covers a combo with no selection, and the sentinel covers an explicit
                // "none".
                if (fieldTop == null || fieldTop.FieldName == EmptyFieldName)
                {
                    lblTopDisplay.Visible = false;
                }
                else
                {
                    lblTopDisplay.Visible = true;
                    // AutoSize is switched on briefly to measure the text. Then 16 px is added for
                    // the right-aligned edit icon, and the width is fixed so the label can be
                    // centred. Example: text measuring 60 px gives width 76 and X = (244 - 76) / 2
                    // = 84.
                    lblTopDisplay.AutoSize = true;
                    lblTopDisplay.Text = fieldTop.DisplayName;
                    int newWidth = lblTopDisplay.Width + 16;
                    lblTopDisplay.AutoSize = false;
                    lblTopDisplay.Width = newWidth;
                    lblTopDisplay.Location = new System.Drawing.Point((panelQrCodeBg.Width - newWidth) / 2, lblTopDisplay.Location.Y);
                    if (_style != null)
                    {
                        if (_style.QrCodeTopTitleFont != null)
                        {
                            lblTopDisplay.Font = _style.QrCodeTopTitleFont;
                        }
                        // Color.Empty is the "not chosen" marker, so the label keeps its designer
                        // colour until a colour is stored.
                        if (_style.QrCodeTopTitleForeColor != System.Drawing.Color.Empty)
                        {
                            lblTopDisplay.ForeColor = _style.QrCodeTopTitleForeColor;
                        }
                    }
                }

                // The bottom caption follows the same measure, pad-by-16 and centre steps as the
                // top one.
                var fieldBottom = (CLEventUserJoinField)cbFieldBottom.SelectedItem;
                if (fieldBottom == null || fieldBottom.FieldName == EmptyFieldName)
                {
                    lblBottomDisplay.Visible = false;
                }
                else
                {
                    lblBottomDisplay.Visible = true;
                    lblBottomDisplay.AutoSize = true;
                    lblBottomDisplay.Text = fieldBottom.DisplayName;
                    int newWidth = lblBottomDisplay.Width + 16;
                    lblBottomDisplay.AutoSize = false;
                    lblBottomDisplay.Width = newWidth;
                    // Only X is recomputed; Y keeps the designer position of 260 inside the
                    // 312-high panel.
                    lblBottomDisplay.Location = new System.Drawing.Point((panelQrCodeBg.Width - newWidth) / 2, lblBottomDisplay.Location.Y);
                    if (_style != null)
                    {
                        if (_style.QrCodeBottomTitleFont != null)
                        {
                            lblBottomDisplay.Font = _style.QrCodeBottomTitleFont;
                        }
                        if (_style.QrCodeBottomTitleForeColor != System.Drawing.Color.Empty)
                        {
                            lblBottomDisplay.ForeColor = _style.QrCodeBottomTitleForeColor;
                        }
                    }
                }
            }
            else
            {
                // Anonymous codes carry no captions, so both labels are hidden whatever the combos
                // hold.
                lblTopDisplay.Visible = false;
                lblBottomDisplay.Visible = false;
            }
        }

        /// <summary>
        /// Copies the current control values into the shared _style. It must run before _style is
        /// read or handed on, or the stale values from the previous call are used.
        /// </summary>
        private void GetStyle()
        {
            // The mode is taken from the radio button, so CanToNextStep later branches on the
            // state captured here.
            _style.IsRegistered = rbRegistered.Checked;
            _style.FileNameFristField = (CLEventUserJoinField)cbFileNameField1.SelectedItem;
            // The sentinel is stored as null, so consumers test the field for null instead of
            // comparing against the sentinel.
            if (_style.FileNameFristField.FieldName == EmptyFieldName)
            {
                _style.FileNameFristField = null;
            }

            _style.FileNameSecondField = (CLEventUserJoinField)cbFileNameField2.SelectedItem;
            if (_style.FileNameSecondField.FieldName == EmptyFieldName)
            {
                _style.FileNameSecondField = null;
            }

            // Caption fields follow the same sentinel-to-null rule, and non-empty captions also
            // get default styling.
            _style.QrCodeTopTitleField = (CLEventUserJoinField)cbFieldTop.SelectedItem;
            if (_style.QrCodeTopTitleField.FieldName == EmptyFieldName)
            {
                _style.QrCodeTopTitleField = null;
            }
            else
            {
                // Defaults are written into _style only when a caption is shown, and only if no
                // font or colour was chosen before. Once filled, DisplayTopAndBottomContent
                // applies them on later refreshes.
                _style.QrCodeTopTitleFont = _style.QrCodeTopTitleFont ?? ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont;
                _style.QrCodeTopTitleForeColor = _style.QrCodeTopTitleForeColor == System.Drawing.Color.Empty ? ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor : _style.QrCodeTopTitleForeColor;
            }

            _style.QrCodeBottomTitleField = (CLEventUserJoinField)cbFieldBottom.SelectedItem;
            if (_style.QrCodeBottomTitleField.FieldName == EmptyFieldName)
            {
                _style.QrCodeBottomTitleField = null;
            }
            else
            {
                // Same fill-once rule as the top caption: a stored font or colour is never
                // overwritten here.
                _style.QrCodeBottomTitleFont = _style.QrCodeBottomTitleFont ?? ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont;
                _style.QrCodeBottomTitleForeColor = _style.QrCodeBottomTitleForeColor == System.Drawing.Color.Empty ? ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor : _style.QrCodeBottomTitleForeColor;
            }

            _style.IsOnlyUseSignIn = cbOnlySignInUse.Checked;

            // Can be true without the user checking the box, because DisplayQrCode re-checks it
            // while a stored logo exists.
            _style.HasLogo = cbAddLogo.Checked;

            // The style points to the event's stored logo by a fixed name. The file the user
            // picked reaches the event only through SaveQrCodeLogo.
            _style.QrCodeLogoFileName = EventConstant.EventQrCodeLogoName;

            // Margins are in millimetres, 0 to 20. Defaults are top 8 and the others 5.
            _style.LayoutType = (int)cbPageTableType.SelectedValue;

            // Margins are read top, left, right, bottom, while on screen the boxes are laid out
            // top, bottom, left, right.
            _style.PageTop = ntbTop.Value;

            _style.PageLeft = ntbLeft.Value;

            _style.PageRight = ntbRight.Value;

            _style.PageBottom = ntbBottom.Value;

            _style.EnableQrCodeExtend = cbEnableQrCodeExtend.Checked;

            // The link is copied whether or not the extension is enabled; EnableQrCodeExtend tells
            // consumers whether to use it.
            _style.QrCodeExtendUrl = tbUrl.Text.Trim();

        }

        /// <summary>
        /// Any exception from the dialog, the save or the refresh is caught and shown as an error
        /// message, so the step stays open.
        /// </summary>
        private void btnUploadQrCodeLogo_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The preview images are disposed before the stored logo is replaced. The
                    // refresh afterwards reloads whatever TryLoadQrCodeLogo returns.
                    ClearLogo();

                    // Runs only after the previews are cleared, so no picture box still shows the
                    // image being replaced.
                    ApplicationFramework.CurrentEvent.SaveQrCodeLogo(openFileDialog.FileName);

                    // The refresh re-checks the logo box because a logo now exists, and loads the
                    // new image into both picture boxes.
                    RefreshDisplayInfo();
                }
            }
            catch (Exception exception)
            {
                ShowError(exception.Message,"错误");
            }
        }
        /// <summary>
        /// Clears the preview images first, then the stored logo, then redraws. Errors are reported
        /// the same way as for upload.
        /// </summary>
        private void btnClearQrCodeLogo_Click(object sender, EventArgs e)
        {
            try
            {
                ClearLogo();

                // After the stored logo is cleared, HasQrCodeLogo no longer forces the logo box on
                // during the refresh.
                ApplicationFramework.CurrentEvent.ClearQrCodeLogo();

                // With no stored logo, the refresh leaves the logo box as the user set it.
                RefreshDisplayInfo();
            }
            catch (Exception exception)
            {
                ShowError(exception.Message, "错误");
            }
        }

        /// <summary>
        /// Disposes and detaches both preview images and hides the overlay. It is called on every
        /// mode switch and before any logo change.
        /// </summary>
        private void ClearLogo()
        {
            if (picIcon.Image != null)
            {
                picIcon.Image.Dispose();
                picIcon.Image = null;
            }

            // After a successful load both boxes hold the same Image object, so this branch
            // disposes the image that picIcon's branch already disposed.
            if (picIconReview.Image != null)
            {
                picIconReview.Image.Dispose();
                picIconReview.Image = null;
            }

            // Only the overlay is hidden; the thumbnail box stays visible and is empty.
            picIcon.Visible = false;
        }

        /// <summary>
        /// Style is collected before handing it to the container, because ToNextStep may read it
        /// immediately.
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Copies the controls into _style before it is handed on. Without it, the container
            // would receive values from the last GetStyle call or none at all.
            GetStyle();
            ((UcExportOrPrintQrCodeContainer)OwnerStepContainerView).Style = _style;
            OwnerStepContainerView.ToNextStep();
        }

        /// <summary>
        /// Both button bars use this handler, so cancelling works the same way in either mode.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // When there is no earlier step to return to, the whole container is disposed instead.
            if (!OwnerStepContainerView.ToPrevStep())
            {
                ((UcExportOrPrintQrCodeContainer)OwnerStepContainerView).Dispose();
            }
        }

        /// <summary>
        /// Opens the font dialog for the top caption. The choice is stored in _style, and the next
        /// refresh applies it to the label.
        /// </summary>
        private void lblTopDisplay_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the current choice or the skin default. The refresh runs
            // even when the dialog is cancelled.
            fontDialog.Font = _style.QrCodeTopTitleFont ?? ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont;
            // With no stored colour, the dialog starts from the skin's split-line colour. This
            // differs from the DefaultForeColor that GetStyle fills in.
            fontDialog.Color = _style.QrCodeTopTitleForeColor != System.Drawing.Color.Empty ? _style.QrCodeTopTitleForeColor : ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor;
            if (fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                // OK stores both font and colour, even if the user changed only one of them.
                _style.QrCodeTopTitleFont = fontDialog.Font;
                _style.QrCodeTopTitleForeColor = fontDialog.Color;
            }
            RefreshDisplayInfo();
        }

        /// <summary>
        /// Mirrors lblTopDisplay_Click for the bottom caption fields of _style.
        /// </summary>
        private void lblBottomDisplay_Click(object sender, EventArgs e)
        {
            fontDialog.Font = _style.QrCodeBottomTitleFont ?? ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont;
            fontDialog.Color = _style.QrCodeBottomTitleForeColor != System.Drawing.Color.Empty ? _style.QrCodeBottomTitleForeColor : ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor;
            if (fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                _style.QrCodeBottomTitleFont = fontDialog.Font;
                _style.QrCodeBottomTitleForeColor = fontDialog.Color;
            }
            RefreshDisplayInfo();
        }

        /// <summary>
        /// Collects the style first, so the example window reflects the current controls, including
        /// any default caption fonts GetStyle fills in.
        /// </summary>
        private void lblViewExample_Click(object sender, EventArgs e)
        {
            GetStyle();

            FrmViewQrCode frm = new FrmViewQrCode(_style);
            // The dialog result is ignored; this is a view-only window.
            FrmProgress.ShowAnyForm(this.ParentForm, frm, DialogResult.None);
        }

        /// <summary>
        /// This runs on both check and uncheck, since the two radio buttons form a pair. Row 1
        /// (next/cancel bar) and row 2 (bulk export/print bar) swap between 76 and 0, so only one
        /// button bar is ever visible.
        /// </summary>
        private void rbRegistered_CheckedChanged(object sender, EventArgs e)
        {
            // Registered mode: hides the count and unlocks the only-sign-in option.
            if (rbRegistered.Checked)
            {
                lblNum.Visible = false;
                ntbNum.Visible = false;
                cbOnlySignInUse.Enabled = true;
                tableLayoutPanelAll.RowStyles[1].Height = 76;
                tableLayoutPanelAll.RowStyles[2].Height = 0;
                // Both captions are shown here, and DisplayTopAndBottomContent then hides any
                // whose combo holds the sentinel.
                lblTopDisplay.Visible = true;
                lblBottomDisplay.Visible = true;
                // The preview logo is released on every mode switch. The RefreshDisplayInfo
                // handler that runs after this one reloads it when the logo box is checked.
                ClearLogo();
                ((UcExportOrPrintQrCodeContainer)OwnerStepContainerView).ChangeToRegister(false);
            }
            else
            {
                // Anonymous mode shows the count box that the anonymous buttons read.
                lblNum.Visible = true;
                ntbNum.Visible = true;
                // Anonymous codes always carry only the sign-in code. The option is forced on and
                // locked so the card-code preview and style cannot be chosen.
                cbOnlySignInUse.Checked = true;
                cbOnlySignInUse.Enabled = false;
                tableLayoutPanelAll.RowStyles[1].Height = 0;
                tableLayoutPanelAll.RowStyles[2].Height = 76;
                lblTopDisplay.Visible = false;
                lblBottomDisplay.Visible = false;
                // The logo is released here as well. The refresh that follows reloads it if the
                // box is checked.
                ClearLogo();
                ((UcExportOrPrintQrCodeContainer)OwnerStepContainerView).ChangeToNotRegister(false);
            }
        }

        /// <summary>
        /// Registered codes only need a valid link when the extension is enabled. Anonymous codes
        /// need a positive _style.Count.
        /// </summary>
        public override bool CanToNextStep()
        {
            // Reads _style, not the controls, so the answer reflects the last GetStyle call;
            // btnNextStep_Click makes that call just before ToNextStep.
            if (_style.IsRegistered)
            {
                return IsVaildQrCodeExtendUrl();
            }
            else
            {
                if (!_style.IsRegistered && _style.Count <= 0)
                {
                    // The message is shown here, so callers only need to stop on false.
                    ShowError(SR.GetResource("请输入要生成的不记名二维码数量！"), "错误");
                    return false;
                }

                return true;
            }

        }

        /// <summary>
        /// Validates the link only when the extension is enabled. Empty text fails, and so does
        /// text that Uri.TryCreate cannot parse as absolute, such as a bare host name without a
        /// scheme.
        /// </summary>
        bool IsVaildQrCodeExtendUrl()
        {
            if (cbEnableQrCodeExtend.Checked)
            {
                if (string.IsNullOrEmpty(tbUrl.Text))
                {
                    ShowError(SR.GetResource("请输入有效的链接！"), "错误");
                    // Focus moves to the link box so the user can correct it right away.
                    tbUrl.Focus();
                    return false;
                }
                if (!Uri.TryCreate(tbUrl.Text, UriKind.Absolute, out _))
                {
                    ShowError(SR.GetResource("请输入有效的链接！"), "错误");
                    tbUrl.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Exports anonymous codes to a folder. The count is checked first, then the link, then a
        /// folder is requested.
        /// </summary>
        private void btnExportNotRegister_Click(object sender, EventArgs e)
        {
            // The count must be 1 to 8,999,999, the same upper limit as ntbNum.Maximum, so the
            // cast to int below cannot overflow.
            if (ntbNum.Value <= 0)
            {
                ShowWarning(SR.GetResource("请输入要生成的二维码张数！"), "警告");
                return;
            }
            if (ntbNum.Value > 8999999)
            {
                ShowWarning(SR.GetResource("数量超出最大生成范围！"), "警告");
                return;
            }

            // Runs after the count checks, so count warnings come before link errors.
            if (!IsVaildQrCodeExtendUrl())
            {
                return;
            }

            // The save dialog is used to pick a folder. Only the directory of the chosen name is
            // kept, and the preset file name lets the user confirm without selecting a file.
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                var container = (UcExportOrPrintQrCodeContainer)OwnerStepContainerView;
                // The style is captured only after the user confirms a folder, so cancelling the
                // dialog leaves _style unchanged.
                GetStyle();
                container.Count = (int)ntbNum.Value;
                // The preset file name is discarded, and only its folder is handed to the
                // container.
                container.ExportDirPath = Path.GetDirectoryName(saveFileDialog.FileName);
                container.Style = _style;
                // Count, path and style must all be set on the container before this call, because
                // the export reads them from there.
                container.ExportToDir();
            }
        }

        /// <summary>
        /// Prints anonymous codes, using the same count and link checks as the export.
        /// </summary>
        private void btnPrintNotRegister_Click(object sender, EventArgs e)
        {
            if (ntbNum.Value <= 0)
            {
                ShowWarning(SR.GetResource("请输入要生成的二维码张数！"), "警告");
                return;
            }

            if (ntbNum.Value > 8999999)
            {
                ShowWarning(SR.GetResource("数量超出最大生成范围！"), "警告");
                return;
            }

            if (!IsVaildQrCodeExtendUrl())
            {
                return;
            }

            // The container is filled in the same order as for export, minus the folder.
            var container = (UcExportOrPrintQrCodeContainer)OwnerStepContainerView;
            GetStyle();
            container.Count = (int)ntbNum.Value;
            container.Style = _style;
            // Printing uses the same count and style checks as exporting but asks for no folder.
            container.PrintToPrinter(null);
        }

        /// <summary>
        /// Exports anonymous codes as barcodes. Size and folder come from a dialog instead of from
        /// this step.
        /// </summary>
        private void btnExportBarcodes_Click(object sender, EventArgs e)
        {
            if (ntbNum.Value <= 0)
            {
                ShowWarning(SR.GetResource("请输入要生成的二维码张数！"), "警告");
                return;
            }
            if (ntbNum.Value > 8999999)
            {
                ShowWarning(SR.GetResource("数量超出最大生成范围！"), "警告");
                return;
            }

            // Barcodes cannot carry the link. The default button, Yes, continues the export and No
            // aborts it.
            if (cbEnableQrCodeExtend.Checked && !string.IsNullOrEmpty(tbUrl.Text))
            {
                // The prompt appears only when the extension is on and a link has been typed; an
                // enabled extension with an empty box passes silently.
                if (ShowQuestion(SR.GetResource("条码不支持使用二维码扩展！\r\n点击【是】继续导出普通二维码，点击【否】终止操作！"), "提示",
                    MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }
            }

            // FrmExportBarcode takes the style in its constructor, so the style must be current
            // before the dialog opens.
            GetStyle();

            FrmExportBarcode frm = new FrmExportBarcode(_style);
            // Only OK continues, and cancelling the barcode dialog exports nothing.
            if (FrmProgress.ShowAnyForm(this.ParentForm, frm, DialogResult.None) == DialogResult.OK)
            {
                var container = (UcExportOrPrintQrCodeContainer)OwnerStepContainerView;
                container.Style = _style;
                // The count is read again from ntbNum, so it is the same value that was checked
                // above.
                container.Count = (int)ntbNum.Value;
                container.ExportDirPath = frm.ExportPath;
                // Width and height come from the dialog, not from the preview box.
                container.ExportBarcodeToDir(frm.BarcodeWidth,frm.BarcodeHeight);
            }
        }

        /// <summary>
        /// The link box and site picker start disabled and follow this checkbox.
        /// </summary>
        private void cbEnableQrCodeExtend_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling clears nothing: the typed link stays and is still copied by GetStyle.
            tbUrl.Enabled = cbEnableQrCodeExtend.Checked;
            lblSelectMicroStation.Enabled = cbEnableQrCodeExtend.Checked;
        }

        /// <summary>
        /// Lets the user pick a site whose URL fills the link box.
        /// </summary>
        private void lblSelectMicroStation_Click(object sender, EventArgs e)
        {
            // A new picker is built on each click, so no earlier selection carries over.
            FrmSelectMicroStation frm = new FrmSelectMicroStation();
            if (FrmProgress.ShowAnyForm(this.ParentForm, frm, DialogResult.None) == DialogResult.OK)
            {
                // The picked site's URL replaces whatever was typed.
                tbUrl.Text = frm.SelectMicroStation.SiteUrl;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // base.Dispose is called after the container's own disposal and also disposes the
            // child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Lives in the row 1 bar that rbRegistered_CheckedChanged shows in registered mode.
        /// </summary>
        private MouseEnterStyleExButton btnNextStep;
        private MouseEnterStyleExButton btnCancel;
        private AutoDrawBorderTableLayoutPanel tableLayoutPanelBottom;
        /// <summary>
        /// Row 0 fills the space, and rows 1 and 2 hold the two button bars; their heights are
        /// switched in code.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelAll;
        private AutoDrawBorderPanel panelMain;
        private RadioButton rbNotRegistered;
        private RadioButton rbRegistered;
        private Label label2;
        private Label label7;
        private CheckBox cbOnlySignInUse;
        private CheckBox cbAddLogo;
        private Panel panelUploadLogo;
        private Label lblViewDetail;
        private MouseEnterStyleExButton btnUploadQrCodeLogo;
        private Label lblViewExample;
        private MouseEnterStyleExButton btnClearQrCodeLogo;
        /// <summary>
        /// Upload-panel thumbnail of the stored logo. ClearLogo empties it but does not hide it.
        /// </summary>
        private PictureBox picIconReview;
        /// <summary>
        /// Its 244 px width is the reference for centring both caption labels.
        /// </summary>
        private Panel panelQrCodeBg;
        private Label lblBottomDisplay;
        private Label lblTopDisplay;
        /// <summary>
        /// Its 188 by 188 size is passed to every preview generator.
        /// </summary>
        private PictureBox picQrCode;
        /// <summary>
        /// The 36 px overlay at (104, 138) is centred on the code: the centre of 104 + 18 = 122 and
        /// 138 + 18 = 156 matches picQrCode at (28, 62), where 28 + 94 = 122 and 62 + 94 = 156.
        /// </summary>
        private PictureBox picIcon;
        private Panel panelFileName;
        private Label label6;
        private ComboBoxEx cbFieldBottom;
        private Label label5;
        private ComboBoxEx cbFieldTop;
        private Label label4;
        /// <summary>
        /// Shows the file-name preview built in RefreshDisplayInfo.
        /// </summary>
        private Label lblFileName;
        private Label label3;
        private ComboBoxEx cbFileNameField2;
        private ComboBoxEx cbFileNameField1;
        private Label label1;
        private Panel panelContent;
        private Panel panelPageConfig;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label14;
        private Label label16;
        private ComboBoxEx cbPageTableType;
        private Label label15;
        /// <summary>
        /// The four margin boxes each range from 0 to 20.
        /// </summary>
        private NumericUpDown ntbTop;
        private NumericUpDown ntbRight;
        private NumericUpDown ntbLeft;
        private NumericUpDown ntbBottom;
        /// <summary>
        /// Ranges from 0 to 200. GetStyle does not read it.
        /// </summary>
        private NumericUpDown ntbImageSize;
        /// <summary>
        /// Limits logo uploads to jpg and png files.
        /// </summary>
        private OpenFileDialog openFileDialog;
        /// <summary>
        /// ShowColor is on, so the caption dialogs also return a colour.
        /// </summary>
        private FontDialog fontDialog;
        /// <summary>
        /// The maximum of 8999999 matches the upper bound checked by each anonymous button, and the
        /// box is hidden until anonymous mode.
        /// </summary>
        private NumericUpDown ntbNum;
        private Label lblNum;
        private AutoDrawBorderTableLayoutPanel tableLayoutPanelBottomNotRegister;
        private MouseEnterStyleExButton btnCancelNotRegister;
        private MouseEnterStyleExButton btnPrintNotRegister;
        private MouseEnterStyleExButton btnExportNotRegister;
        /// <summary>
        /// AddExtension is off, so the preset name comes back unchanged and only its folder is
        /// used.
        /// </summary>
        private SaveFileDialog saveFileDialog;
        private Label label17;
        /// <summary>
        /// Hidden in the designer, and RefreshDisplayInfo hides it again on every refresh.
        /// </summary>
        private CheckBox cbBarCode;
        private MouseEnterStyleExButton btnExportBarcodes;
        private Panel panelQrCodeExtend;
        private Label label18;
        private CheckBox cbEnableQrCodeExtend;
        private Label label19;
        private Label lblSelectMicroStation;
        /// <summary>
        /// Disabled until the extension box is checked.
        /// </summary>
        private TipTextBox tbUrl;
        private Label label20;

        /// <summary>
        /// The combos get placeholder items here; InitFields replaces them by binding a DataSource.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelBottom = new AutoDrawBorderTableLayoutPanel();
            this.btnNextStep = new MouseEnterStyleExButton();
            this.btnCancel = new MouseEnterStyleExButton();
            this.tableLayoutPanelAll = new TableLayoutPanel();
            this.tableLayoutPanelBottomNotRegister = new AutoDrawBorderTableLayoutPanel();
            this.btnCancelNotRegister = new MouseEnterStyleExButton();
            this.btnPrintNotRegister = new MouseEnterStyleExButton();
            this.btnExportNotRegister = new MouseEnterStyleExButton();
            this.btnExportBarcodes = new MouseEnterStyleExButton();
            this.panelMain = new AutoDrawBorderPanel();
            this.panelQrCodeExtend = new Panel();
            this.lblSelectMicroStation = new Label();
            this.tbUrl = new TipTextBox();
            this.label20 = new Label();
            this.label19 = new Label();
            this.label18 = new Label();
            this.cbEnableQrCodeExtend = new CheckBox();
            this.panelPageConfig = new Panel();
            this.label17 = new Label();
            this.ntbNum = new NumericUpDown();
            this.lblNum = new Label();
            this.ntbImageSize = new NumericUpDown();
            this.ntbRight = new NumericUpDown();
            this.ntbLeft = new NumericUpDown();
            this.ntbBottom = new NumericUpDown();
            this.ntbTop = new NumericUpDown();
            this.label16 = new Label();
            this.cbPageTableType = new ComboBoxEx();
            this.label15 = new Label();
            this.label14 = new Label();
            this.label13 = new Label();
            this.label12 = new Label();
            this.label11 = new Label();
            this.label10 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.panelContent = new Panel();
            this.cbBarCode = new CheckBox();
            this.label7 = new Label();
            this.cbOnlySignInUse = new CheckBox();
            this.cbAddLogo = new CheckBox();
            this.lblViewExample = new Label();
            this.panelUploadLogo = new Panel();
            this.picIconReview = new PictureBox();
            this.btnClearQrCodeLogo = new MouseEnterStyleExButton();
            this.btnUploadQrCodeLogo = new MouseEnterStyleExButton();
            this.lblViewDetail = new Label();
            this.panelFileName = new Panel();
            this.label6 = new Label();
            this.cbFieldBottom = new ComboBoxEx();
            this.label5 = new Label();
            this.cbFieldTop = new ComboBoxEx();
            this.label4 = new Label();
            this.lblFileName = new Label();
            this.label3 = new Label();
            this.cbFileNameField2 = new ComboBoxEx();
            this.cbFileNameField1 = new ComboBoxEx();
            this.label1 = new Label();
            this.panelQrCodeBg = new Panel();
            this.picIcon = new PictureBox();
            this.picQrCode = new PictureBox();
            this.lblBottomDisplay = new Label();
            this.lblTopDisplay = new Label();
            this.rbNotRegistered = new RadioButton();
            this.rbRegistered = new RadioButton();
            this.label2 = new Label();
            this.openFileDialog = new OpenFileDialog();
            this.fontDialog = new FontDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanelBottomNotRegister.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelQrCodeExtend.SuspendLayout();
            this.panelPageConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbImageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbTop)).BeginInit();
            this.panelContent.SuspendLayout();
            this.panelUploadLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIconReview)).BeginInit();
            this.panelFileName.SuspendLayout();
            this.panelQrCodeBg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picQrCode)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.BackColor = Color.FromArgb(252, 252, 252);
            this.tableLayoutPanelBottom.BorderType = BorderType.Top;
            this.tableLayoutPanelBottom.ColumnCount = 5;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Controls.Add(this.btnNextStep, 1, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.btnCancel, 3, 1);
            this.tableLayoutPanelBottom.Dock = DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new Point(0, 502);
            this.tableLayoutPanelBottom.Margin = new Padding(0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 3;
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Size = new Size(1024, 1);
            this.tableLayoutPanelBottom.TabIndex = 2;
            // 
            // btnNextStep
            // 
            this.btnNextStep.ActionDescription = null;
            this.btnNextStep.ActionName = null;
            this.btnNextStep.BackgroundImage = Resources.bg_btn2;
            this.btnNextStep.BackgroundImageLayout = ImageLayout.Center;
            this.btnNextStep.Cursor = Cursors.Hand;
            this.btnNextStep.FlatAppearance.BorderSize = 0;
            this.btnNextStep.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnNextStep.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnNextStep.FlatStyle = FlatStyle.Flat;
            this.btnNextStep.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnNextStep.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnNextStep.Location = new Point(372, -13);
            this.btnNextStep.Margin = new Padding(0);
            this.btnNextStep.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnNextStep.MouseEnterFont = null;
            this.btnNextStep.MouseEnterForeColor = Color.White;
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.NotSupportBackgroundImage = null;
            this.btnNextStep.NotSupportFont = null;
            this.btnNextStep.NotSupportForeColor = Color.Empty;
            this.btnNextStep.NotSupportLanClientModel = false;
            this.btnNextStep.NotSupportOfflineModel = false;
            this.btnNextStep.NotSupportPartialClientModel = false;
            this.btnNextStep.Selectable = false;
            this.btnNextStep.Size = new Size(130, 28);
            this.btnNextStep.TabIndex = 1;
            this.btnNextStep.Text = SR.GetResource("下一步");
            this.btnNextStep.AccessibleName = "下一步";
            this.btnNextStep.ToolTipText = null;
            this.btnNextStep.UseVisualStyleBackColor = true;
            this.btnNextStep.Click += new EventHandler(this.btnNextStep_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ActionDescription = null;
            this.btnCancel.ActionName = null;
            this.btnCancel.BackgroundImage = Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Center;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new Point(522, -13);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotSupportBackgroundImage = null;
            this.btnCancel.NotSupportFont = null;
            this.btnCancel.NotSupportForeColor = Color.Empty;
            this.btnCancel.NotSupportLanClientModel = false;
            this.btnCancel.NotSupportOfflineModel = false;
            this.btnCancel.NotSupportPartialClientModel = false;
            this.btnCancel.Selectable = false;
            this.btnCancel.Size = new Size(130, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = SR.GetResource("取消");
            this.btnCancel.AccessibleName = "取消";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelBottomNotRegister, 0, 2);
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelBottom, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelMain, 0, 0);
            this.tableLayoutPanelAll.Dock = DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new Point(0, 0);
            this.tableLayoutPanelAll.Margin = new Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            this.tableLayoutPanelAll.Size = new Size(1024, 502);
            this.tableLayoutPanelAll.TabIndex = 1;
            // 
            // tableLayoutPanelBottomNotRegister
            // 
            this.tableLayoutPanelBottomNotRegister.BackColor = Color.FromArgb(252, 252, 252);
            this.tableLayoutPanelBottomNotRegister.BorderType = BorderType.Top;
            this.tableLayoutPanelBottomNotRegister.ColumnCount = 9;
            this.tableLayoutPanelBottomNotRegister.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottomNotRegister.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottomNotRegister.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottomNotRegister.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottomNotRegister.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottomNotRegister.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottomNotRegister.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottomNotRegister.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottomNotRegister.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottomNotRegister.Controls.Add(this.btnCancelNotRegister, 7, 1);
            this.tableLayoutPanelBottomNotRegister.Controls.Add(this.btnPrintNotRegister, 5, 1);
            this.tableLayoutPanelBottomNotRegister.Controls.Add(this.btnExportNotRegister, 1, 1);
            this.tableLayoutPanelBottomNotRegister.Controls.Add(this.btnExportBarcodes, 3, 1);
            this.tableLayoutPanelBottomNotRegister.Dock = DockStyle.Fill;
            this.tableLayoutPanelBottomNotRegister.Location = new Point(0, 502);
            this.tableLayoutPanelBottomNotRegister.Margin = new Padding(0);
            this.tableLayoutPanelBottomNotRegister.Name = "tableLayoutPanelBottomNotRegister";
            this.tableLayoutPanelBottomNotRegister.RowCount = 3;
            this.tableLayoutPanelBottomNotRegister.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottomNotRegister.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelBottomNotRegister.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottomNotRegister.Size = new Size(1024, 1);
            this.tableLayoutPanelBottomNotRegister.TabIndex = 4;
            // 
            // btnCancelNotRegister
            // 
            this.btnCancelNotRegister.ActionDescription = null;
            this.btnCancelNotRegister.ActionName = null;
            this.btnCancelNotRegister.BackgroundImage = Resources.bg_btn2;
            this.btnCancelNotRegister.BackgroundImageLayout = ImageLayout.Center;
            this.btnCancelNotRegister.Cursor = Cursors.Hand;
            this.btnCancelNotRegister.FlatAppearance.BorderSize = 0;
            this.btnCancelNotRegister.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancelNotRegister.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancelNotRegister.FlatStyle = FlatStyle.Flat;
            this.btnCancelNotRegister.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancelNotRegister.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnCancelNotRegister.Location = new Point(672, -13);
            this.btnCancelNotRegister.Margin = new Padding(0);
            this.btnCancelNotRegister.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnCancelNotRegister.MouseEnterFont = null;
            this.btnCancelNotRegister.MouseEnterForeColor = Color.White;
            this.btnCancelNotRegister.Name = "btnCancelNotRegister";
            this.btnCancelNotRegister.NotSupportBackgroundImage = null;
            this.btnCancelNotRegister.NotSupportFont = null;
            this.btnCancelNotRegister.NotSupportForeColor = Color.Empty;
            this.btnCancelNotRegister.NotSupportLanClientModel = false;
            this.btnCancelNotRegister.NotSupportOfflineModel = false;
            this.btnCancelNotRegister.NotSupportPartialClientModel = false;
            this.btnCancelNotRegister.Selectable = false;
            this.btnCancelNotRegister.Size = new Size(130, 28);
            this.btnCancelNotRegister.TabIndex = 2;
            this.btnCancelNotRegister.Text = SR.GetResource("取消");
            this.btnCancelNotRegister.AccessibleName = "取消";
            this.btnCancelNotRegister.ToolTipText = null;
            this.btnCancelNotRegister.UseVisualStyleBackColor = true;
            this.btnCancelNotRegister.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnPrintNotRegister
            // 
            this.btnPrintNotRegister.ActionDescription = SR.GetResource("打印");
            this.btnPrintNotRegister.ActionName = "Print";
            this.btnPrintNotRegister.BackgroundImage = Resources.bg_btn2;
            this.btnPrintNotRegister.BackgroundImageLayout = ImageLayout.Center;
            this.btnPrintNotRegister.Cursor = Cursors.Hand;
            this.btnPrintNotRegister.FlatAppearance.BorderSize = 0;
            this.btnPrintNotRegister.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnPrintNotRegister.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnPrintNotRegister.FlatStyle = FlatStyle.Flat;
            this.btnPrintNotRegister.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnPrintNotRegister.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnPrintNotRegister.Location = new Point(522, -13);
            this.btnPrintNotRegister.Margin = new Padding(0);
            this.btnPrintNotRegister.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnPrintNotRegister.MouseEnterFont = null;
            this.btnPrintNotRegister.MouseEnterForeColor = Color.White;
            this.btnPrintNotRegister.Name = "btnPrintNotRegister";
            this.btnPrintNotRegister.NotSupportBackgroundImage = null;
            this.btnPrintNotRegister.NotSupportFont = null;
            this.btnPrintNotRegister.NotSupportForeColor = Color.Empty;
            this.btnPrintNotRegister.NotSupportLanClientModel = false;
            this.btnPrintNotRegister.NotSupportOfflineModel = false;
            this.btnPrintNotRegister.NotSupportPartialClientModel = false;
            this.btnPrintNotRegister.Selectable = false;
            this.btnPrintNotRegister.Size = new Size(130, 28);
            this.btnPrintNotRegister.TabIndex = 52;
            this.btnPrintNotRegister.Text = SR.GetResource("打印二维码");
            this.btnPrintNotRegister.AccessibleName = "打印二维码";
            this.btnPrintNotRegister.ToolTipText = null;
            this.btnPrintNotRegister.UseVisualStyleBackColor = true;
            this.btnPrintNotRegister.Click += new EventHandler(this.btnPrintNotRegister_Click);
            // 
            // btnExportNotRegister
            // 
            this.btnExportNotRegister.ActionDescription = SR.GetResource("导出参会者");
            this.btnExportNotRegister.ActionName = "JoinExport";
            this.btnExportNotRegister.BackgroundImage = Resources.bg_btn2;
            this.btnExportNotRegister.BackgroundImageLayout = ImageLayout.Center;
            this.btnExportNotRegister.Cursor = Cursors.Hand;
            this.btnExportNotRegister.FlatAppearance.BorderSize = 0;
            this.btnExportNotRegister.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnExportNotRegister.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnExportNotRegister.FlatStyle = FlatStyle.Flat;
            this.btnExportNotRegister.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnExportNotRegister.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnExportNotRegister.Location = new Point(222, -13);
            this.btnExportNotRegister.Margin = new Padding(0);
            this.btnExportNotRegister.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnExportNotRegister.MouseEnterFont = null;
            this.btnExportNotRegister.MouseEnterForeColor = Color.White;
            this.btnExportNotRegister.Name = "btnExportNotRegister";
            this.btnExportNotRegister.NotSupportBackgroundImage = null;
            this.btnExportNotRegister.NotSupportFont = null;
            this.btnExportNotRegister.NotSupportForeColor = Color.Empty;
            this.btnExportNotRegister.NotSupportLanClientModel = false;
            this.btnExportNotRegister.NotSupportOfflineModel = false;
            this.btnExportNotRegister.NotSupportPartialClientModel = false;
            this.btnExportNotRegister.Selectable = false;
            this.btnExportNotRegister.Size = new Size(130, 28);
            this.btnExportNotRegister.TabIndex = 53;
            this.btnExportNotRegister.Text = SR.GetResource("导出二维码");
            this.btnExportNotRegister.AccessibleName = "导出二维码";
            this.btnExportNotRegister.ToolTipText = null;
            this.btnExportNotRegister.UseVisualStyleBackColor = true;
            this.btnExportNotRegister.Click += new EventHandler(this.btnExportNotRegister_Click);
            // 
            // btnExportBarcodes
            // 
            this.btnExportBarcodes.ActionDescription = SR.GetResource("导出参会者");
            this.btnExportBarcodes.ActionName = "JoinExport";
            this.btnExportBarcodes.BackgroundImage = Resources.bg_btn2;
            this.btnExportBarcodes.BackgroundImageLayout = ImageLayout.Center;
            this.btnExportBarcodes.Cursor = Cursors.Hand;
            this.btnExportBarcodes.FlatAppearance.BorderSize = 0;
            this.btnExportBarcodes.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnExportBarcodes.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnExportBarcodes.FlatStyle = FlatStyle.Flat;
            this.btnExportBarcodes.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnExportBarcodes.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnExportBarcodes.Location = new Point(372, -13);
            this.btnExportBarcodes.Margin = new Padding(0);
            this.btnExportBarcodes.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnExportBarcodes.MouseEnterFont = null;
            this.btnExportBarcodes.MouseEnterForeColor = Color.White;
            this.btnExportBarcodes.Name = "btnExportBarcodes";
            this.btnExportBarcodes.NotSupportBackgroundImage = null;
            this.btnExportBarcodes.NotSupportFont = null;
            this.btnExportBarcodes.NotSupportForeColor = Color.Empty;
            this.btnExportBarcodes.NotSupportLanClientModel = false;
            this.btnExportBarcodes.NotSupportOfflineModel = false;
            this.btnExportBarcodes.NotSupportPartialClientModel = false;
            this.btnExportBarcodes.Selectable = false;
            this.btnExportBarcodes.Size = new Size(130, 28);
            this.btnExportBarcodes.TabIndex = 54;
            this.btnExportBarcodes.Text = SR.GetResource("导出条形码");
            this.btnExportBarcodes.AccessibleName = "导出条形码";
            this.btnExportBarcodes.ToolTipText = null;
            this.btnExportBarcodes.UseVisualStyleBackColor = true;
            this.btnExportBarcodes.Click += new EventHandler(this.btnExportBarcodes_Click);
            // 
            // panelMain
            // 
            this.panelMain.AutoDrawBorderStyle = ButtonBorderStyle.Solid;
            this.panelMain.BorderColor = Color.FromArgb(227, 227, 227);
            this.panelMain.BorderType = BorderType.Top;
            this.panelMain.Controls.Add(this.panelQrCodeExtend);
            this.panelMain.Controls.Add(this.panelPageConfig);
            this.panelMain.Controls.Add(this.panelContent);
            this.panelMain.Controls.Add(this.panelFileName);
            this.panelMain.Controls.Add(this.panelQrCodeBg);
            this.panelMain.Controls.Add(this.rbNotRegistered);
            this.panelMain.Controls.Add(this.rbRegistered);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Margin = new Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(1024, 502);
            this.panelMain.TabIndex = 3;
            this.panelMain.ViewImage = null;
            this.panelMain.ViewImageRectangle = new Rectangle(0, 0, 0, 0);
            // 
            // panelQrCodeExtend
            // 
            this.panelQrCodeExtend.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.panelQrCodeExtend.Controls.Add(this.lblSelectMicroStation);
            this.panelQrCodeExtend.Controls.Add(this.tbUrl);
            this.panelQrCodeExtend.Controls.Add(this.label20);
            this.panelQrCodeExtend.Controls.Add(this.label19);
            this.panelQrCodeExtend.Controls.Add(this.label18);
            this.panelQrCodeExtend.Controls.Add(this.cbEnableQrCodeExtend);
            this.panelQrCodeExtend.Location = new Point(3, 138);
            this.panelQrCodeExtend.Margin = new Padding(0);
            this.panelQrCodeExtend.Name = "panelQrCodeExtend";
            this.panelQrCodeExtend.Size = new Size(709, 73);
            this.panelQrCodeExtend.TabIndex = 48;
            // 
            // lblSelectMicroStation
            // 
            this.lblSelectMicroStation.Anchor = AnchorStyles.Left;
            this.lblSelectMicroStation.AutoSize = true;
            this.lblSelectMicroStation.Cursor = Cursors.Hand;
            this.lblSelectMicroStation.Enabled = false;
            this.lblSelectMicroStation.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblSelectMicroStation.ForeColor = Color.FromArgb(193, 0, 0);
            this.lblSelectMicroStation.Location = new Point(184, 52);
            this.lblSelectMicroStation.Margin = new Padding(0);
            this.lblSelectMicroStation.Name = "lblSelectMicroStation";
            this.lblSelectMicroStation.Size = new Size(56, 17);
            this.lblSelectMicroStation.TabIndex = 44;
            this.lblSelectMicroStation.Text = SR.GetResource("选择微站");
            this.lblSelectMicroStation.AccessibleName = "选择微站";
            this.lblSelectMicroStation.TextAlign = ContentAlignment.MiddleCenter;
            this.lblSelectMicroStation.Click += new EventHandler(this.lblSelectMicroStation_Click);
            // 
            // tbUrl
            // 
            this.tbUrl.BorderStyle = BorderStyle.FixedSingle;
            this.tbUrl.Enabled = false;
            this.tbUrl.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbUrl.ForeColor = Color.FromArgb(75, 96, 107);
            this.tbUrl.Location = new Point(185, 23);
            this.tbUrl.Margin = new Padding(0);
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.ShowBorder = true;
            this.tbUrl.Size = new Size(291, 26);
            this.tbUrl.TabIndex = 43;
            this.tbUrl.TipColor = Color.FromArgb(157, 172, 180);
            this.tbUrl.TipFont = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbUrl.TipText = SR.GetResource("请输入或选择链接");
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label20.ForeColor = Color.FromArgb(75, 96, 107);
            this.label20.Location = new Point(137, 26);
            this.label20.Margin = new Padding(0);
            this.label20.Name = "label20";
            this.label20.Size = new Size(48, 19);
            this.label20.TabIndex = 42;
            this.label20.Text = SR.GetResource("链接：");
            this.label20.AccessibleName = "链接：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label19.ForeColor = Color.FromArgb(157, 172, 180);
            this.label19.Location = new Point(300, 2);
            this.label19.Margin = new Padding(0);
            this.label19.Name = "label19";
            this.label19.Size = new Size(304, 17);
            this.label19.TabIndex = 41;
            this.label19.Text = SR.GetResource("(启用后，来宾用微信扫描二维码，可进入指定链接页面)");
            this.label19.AccessibleName = "(启用后，来宾用微信扫描二维码，可进入指定链接页面)";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label18.ForeColor = Color.FromArgb(75, 96, 107);
            this.label18.Location = new Point(15, 0);
            this.label18.Name = "label18";
            this.label18.Size = new Size(92, 17);
            this.label18.TabIndex = 38;
            this.label18.Text = SR.GetResource("二维码扩展用途");
            this.label18.AccessibleName = "二维码扩展用途";
            // 
            // cbEnableQrCodeExtend
            // 
            this.cbEnableQrCodeExtend.AutoSize = true;
            this.cbEnableQrCodeExtend.Cursor = Cursors.Hand;
            this.cbEnableQrCodeExtend.FlatAppearance.BorderSize = 0;
            this.cbEnableQrCodeExtend.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.cbEnableQrCodeExtend.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.cbEnableQrCodeExtend.FlatStyle = FlatStyle.Flat;
            this.cbEnableQrCodeExtend.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbEnableQrCodeExtend.ForeColor = Color.FromArgb(75, 96, 107);
            this.cbEnableQrCodeExtend.Location = new Point(132, 0);
            this.cbEnableQrCodeExtend.Margin = new Padding(0);
            this.cbEnableQrCodeExtend.Name = "cbEnableQrCodeExtend";
            this.cbEnableQrCodeExtend.Size = new Size(161, 21);
            this.cbEnableQrCodeExtend.TabIndex = 40;
            this.cbEnableQrCodeExtend.Text = SR.GetResource("微信扫码后进入微站/链接");
            this.cbEnableQrCodeExtend.AccessibleName = "微信扫码后进入微站/链接";
            this.cbEnableQrCodeExtend.UseVisualStyleBackColor = true;
            this.cbEnableQrCodeExtend.CheckedChanged += new EventHandler(this.cbEnableQrCodeExtend_CheckedChanged);
            // 
            // panelPageConfig
            // 
            this.panelPageConfig.Controls.Add(this.label17);
            this.panelPageConfig.Controls.Add(this.ntbNum);
            this.panelPageConfig.Controls.Add(this.lblNum);
            this.panelPageConfig.Controls.Add(this.ntbImageSize);
            this.panelPageConfig.Controls.Add(this.ntbRight);
            this.panelPageConfig.Controls.Add(this.ntbLeft);
            this.panelPageConfig.Controls.Add(this.ntbBottom);
            this.panelPageConfig.Controls.Add(this.ntbTop);
            this.panelPageConfig.Controls.Add(this.label16);
            this.panelPageConfig.Controls.Add(this.cbPageTableType);
            this.panelPageConfig.Controls.Add(this.label15);
            this.panelPageConfig.Controls.Add(this.label14);
            this.panelPageConfig.Controls.Add(this.label13);
            this.panelPageConfig.Controls.Add(this.label12);
            this.panelPageConfig.Controls.Add(this.label11);
            this.panelPageConfig.Controls.Add(this.label10);
            this.panelPageConfig.Controls.Add(this.label9);
            this.panelPageConfig.Controls.Add(this.label8);
            this.panelPageConfig.Location = new Point(3, 313);
            this.panelPageConfig.Name = "panelPageConfig";
            this.panelPageConfig.Size = new Size(709, 121);
            this.panelPageConfig.TabIndex = 47;
            // 
            // label17
            // 
            this.label17.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label17.AutoSize = true;
            this.label17.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label17.ForeColor = Color.FromArgb(75, 96, 107);
            this.label17.Location = new Point(346, 70);
            this.label17.Name = "label17";
            this.label17.Size = new Size(40, 17);
            this.label17.TabIndex = 169;
            this.label17.Text = SR.GetResource("(毫米)");
            this.label17.AccessibleName = "(毫米)";
            // 
            // ntbNum
            // 
            this.ntbNum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ntbNum.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ntbNum.ForeColor = Color.FromArgb(75, 96, 107);
            this.ntbNum.Location = new Point(210, 96);
            this.ntbNum.Maximum = new decimal(new int[] { 8999999, 0, 0, 0 });
            this.ntbNum.Name = "ntbNum";
            this.ntbNum.Size = new Size(130, 23);
            this.ntbNum.TabIndex = 168;
            this.ntbNum.Visible = false;
            // 
            // lblNum
            // 
            this.lblNum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblNum.AutoSize = true;
            this.lblNum.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblNum.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblNum.Location = new Point(129, 99);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new Size(56, 17);
            this.lblNum.TabIndex = 167;
            this.lblNum.Text = SR.GetResource("打印数量");
            this.lblNum.AccessibleName = "打印数量";
            this.lblNum.Visible = false;
            // 
            // ntbImageSize
            // 
            this.ntbImageSize.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ntbImageSize.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ntbImageSize.ForeColor = Color.FromArgb(75, 96, 107);
            this.ntbImageSize.Location = new Point(210, 67);
            this.ntbImageSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.ntbImageSize.Name = "ntbImageSize";
            this.ntbImageSize.Size = new Size(130, 23);
            this.ntbImageSize.TabIndex = 166;
            // 
            // ntbRight
            // 
            this.ntbRight.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ntbRight.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ntbRight.ForeColor = Color.FromArgb(75, 96, 107);
            this.ntbRight.Location = new Point(457, 7);
            this.ntbRight.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.ntbRight.Name = "ntbRight";
            this.ntbRight.Size = new Size(50, 23);
            this.ntbRight.TabIndex = 165;
            this.ntbRight.TextAlign = HorizontalAlignment.Center;
            this.ntbRight.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // ntbLeft
            // 
            this.ntbLeft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ntbLeft.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ntbLeft.ForeColor = Color.FromArgb(75, 96, 107);
            this.ntbLeft.Location = new Point(381, 7);
            this.ntbLeft.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.ntbLeft.Name = "ntbLeft";
            this.ntbLeft.Size = new Size(50, 23);
            this.ntbLeft.TabIndex = 164;
            this.ntbLeft.TextAlign = HorizontalAlignment.Center;
            this.ntbLeft.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // ntbBottom
            // 
            this.ntbBottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ntbBottom.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ntbBottom.ForeColor = Color.FromArgb(75, 96, 107);
            this.ntbBottom.Location = new Point(302, 7);
            this.ntbBottom.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.ntbBottom.Name = "ntbBottom";
            this.ntbBottom.Size = new Size(50, 23);
            this.ntbBottom.TabIndex = 163;
            this.ntbBottom.TextAlign = HorizontalAlignment.Center;
            this.ntbBottom.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // ntbTop
            // 
            this.ntbTop.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ntbTop.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ntbTop.ForeColor = Color.FromArgb(75, 96, 107);
            this.ntbTop.Location = new Point(227, 7);
            this.ntbTop.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.ntbTop.Name = "ntbTop";
            this.ntbTop.Size = new Size(50, 23);
            this.ntbTop.TabIndex = 162;
            this.ntbTop.TextAlign = HorizontalAlignment.Center;
            this.ntbTop.Value = new decimal(new int[] { 8, 0, 0, 0 });
            // 
            // label16
            // 
            this.label16.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label16.AutoSize = true;
            this.label16.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label16.ForeColor = Color.FromArgb(75, 96, 107);
            this.label16.Location = new Point(117, 70);
            this.label16.Name = "label16";
            this.label16.Size = new Size(68, 17);
            this.label16.TabIndex = 52;
            this.label16.Text = SR.GetResource("二维码尺寸");
            this.label16.AccessibleName = "二维码尺寸";
            // 
            // cbPageTableType
            // 
            this.cbPageTableType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cbPageTableType.DownButtonColor = Color.FromArgb(160, 160, 160);
            this.cbPageTableType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbPageTableType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPageTableType.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbPageTableType.ForeColor = Color.FromArgb(75, 96, 107);
            this.cbPageTableType.FormattingEnabled = true;
            this.cbPageTableType.ItemHeight = 17;
            this.cbPageTableType.Items.AddRange(new object[] { SR.GetResource("通道1"), SR.GetResource("通道2") });
            this.cbPageTableType.Location = new Point(209, 38);
            this.cbPageTableType.Margin = new Padding(0);
            this.cbPageTableType.Name = "cbPageTableType";
            this.cbPageTableType.Size = new Size(130, 23);
            this.cbPageTableType.TabIndex = 51;
            // 
            // label15
            // 
            this.label15.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label15.AutoSize = true;
            this.label15.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label15.ForeColor = Color.FromArgb(75, 96, 107);
            this.label15.Location = new Point(129, 41);
            this.label15.Name = "label15";
            this.label15.Size = new Size(56, 17);
            this.label15.TabIndex = 50;
            this.label15.Text = SR.GetResource("纸张布局");
            this.label15.AccessibleName = "纸张布局";
            // 
            // label14
            // 
            this.label14.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label14.ForeColor = Color.FromArgb(75, 96, 107);
            this.label14.Location = new Point(513, 10);
            this.label14.Name = "label14";
            this.label14.Size = new Size(40, 17);
            this.label14.TabIndex = 49;
            this.label14.Text = SR.GetResource("(毫米)");
            this.label14.AccessibleName = "(毫米)";
            // 
            // label13
            // 
            this.label13.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label13.ForeColor = Color.FromArgb(75, 96, 107);
            this.label13.Location = new Point(434, 10);
            this.label13.Name = "label13";
            this.label13.Size = new Size(20, 17);
            this.label13.TabIndex = 47;
            this.label13.Text = SR.GetResource("右");
            this.label13.AccessibleName = "右";
            // 
            // label12
            // 
            this.label12.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label12.AutoSize = true;
            this.label12.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label12.ForeColor = Color.FromArgb(75, 96, 107);
            this.label12.Location = new Point(358, 10);
            this.label12.Name = "label12";
            this.label12.Size = new Size(20, 17);
            this.label12.TabIndex = 45;
            this.label12.Text = SR.GetResource("左");
            this.label12.AccessibleName = "左";
            // 
            // label11
            // 
            this.label11.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label11.ForeColor = Color.FromArgb(75, 96, 107);
            this.label11.Location = new Point(282, 10);
            this.label11.Name = "label11";
            this.label11.Size = new Size(20, 17);
            this.label11.TabIndex = 43;
            this.label11.Text = SR.GetResource("下");
            this.label11.AccessibleName = "下";
            // 
            // label10
            // 
            this.label10.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label10.ForeColor = Color.FromArgb(75, 96, 107);
            this.label10.Location = new Point(206, 10);
            this.label10.Name = "label10";
            this.label10.Size = new Size(20, 17);
            this.label10.TabIndex = 41;
            this.label10.Text = SR.GetResource("上");
            this.label10.AccessibleName = "上";
            // 
            // label9
            // 
            this.label9.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label9.ForeColor = Color.FromArgb(75, 96, 107);
            this.label9.Location = new Point(129, 10);
            this.label9.Name = "label9";
            this.label9.Size = new Size(56, 17);
            this.label9.TabIndex = 40;
            this.label9.Text = SR.GetResource("页面边距");
            this.label9.AccessibleName = "页面边距";
            // 
            // label8
            // 
            this.label8.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label8.ForeColor = Color.FromArgb(75, 96, 107);
            this.label8.Location = new Point(51, 10);
            this.label8.Name = "label8";
            this.label8.Size = new Size(56, 17);
            this.label8.TabIndex = 39;
            this.label8.Text = SR.GetResource("打印设置");
            this.label8.AccessibleName = "打印设置";
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.cbBarCode);
            this.panelContent.Controls.Add(this.label7);
            this.panelContent.Controls.Add(this.cbOnlySignInUse);
            this.panelContent.Controls.Add(this.cbAddLogo);
            this.panelContent.Controls.Add(this.lblViewExample);
            this.panelContent.Controls.Add(this.panelUploadLogo);
            this.panelContent.Controls.Add(this.lblViewDetail);
            this.panelContent.Location = new Point(3, 204);
            this.panelContent.Margin = new Padding(0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new Size(709, 110);
            this.panelContent.TabIndex = 46;
            // 
            // cbBarCode
            // 
            this.cbBarCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cbBarCode.AutoSize = true;
            this.cbBarCode.Cursor = Cursors.Hand;
            this.cbBarCode.FlatAppearance.BorderSize = 0;
            this.cbBarCode.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.cbBarCode.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.cbBarCode.FlatStyle = FlatStyle.Flat;
            this.cbBarCode.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbBarCode.ForeColor = Color.FromArgb(75, 96, 107);
            this.cbBarCode.Location = new Point(601, 81);
            this.cbBarCode.Margin = new Padding(0);
            this.cbBarCode.Name = "cbBarCode";
            this.cbBarCode.Size = new Size(72, 21);
            this.cbBarCode.TabIndex = 44;
            this.cbBarCode.Text = SR.GetResource("普通条码");
            this.cbBarCode.AccessibleName = "普通条码";
            this.cbBarCode.UseVisualStyleBackColor = true;
            this.cbBarCode.Visible = false;
            // 
            // label7
            // 
            this.label7.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label7.ForeColor = Color.FromArgb(75, 96, 107);
            this.label7.Location = new Point(51, 7);
            this.label7.Name = "label7";
            this.label7.Size = new Size(56, 17);
            this.label7.TabIndex = 38;
            this.label7.Text = SR.GetResource("文件内容");
            this.label7.AccessibleName = "文件内容";
            // 
            // cbOnlySignInUse
            // 
            this.cbOnlySignInUse.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cbOnlySignInUse.AutoSize = true;
            this.cbOnlySignInUse.Checked = true;
            this.cbOnlySignInUse.CheckState = CheckState.Checked;
            this.cbOnlySignInUse.Cursor = Cursors.Hand;
            this.cbOnlySignInUse.FlatAppearance.BorderSize = 0;
            this.cbOnlySignInUse.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.cbOnlySignInUse.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.cbOnlySignInUse.FlatStyle = FlatStyle.Flat;
            this.cbOnlySignInUse.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbOnlySignInUse.ForeColor = Color.FromArgb(75, 96, 107);
            this.cbOnlySignInUse.Location = new Point(390, 81);
            this.cbOnlySignInUse.Margin = new Padding(0);
            this.cbOnlySignInUse.Name = "cbOnlySignInUse";
            this.cbOnlySignInUse.Size = new Size(204, 21);
            this.cbOnlySignInUse.TabIndex = 39;
            this.cbOnlySignInUse.Text = SR.GetResource("仅用于签到，不需要名片交换功能");
            this.cbOnlySignInUse.AccessibleName = "仅用于签到，不需要名片交换功能";
            this.cbOnlySignInUse.UseVisualStyleBackColor = true;
            this.cbOnlySignInUse.Visible = false;
            // 
            // cbAddLogo
            // 
            this.cbAddLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cbAddLogo.AutoSize = true;
            this.cbAddLogo.Cursor = Cursors.Hand;
            this.cbAddLogo.FlatAppearance.BorderSize = 0;
            this.cbAddLogo.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.cbAddLogo.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.cbAddLogo.FlatStyle = FlatStyle.Flat;
            this.cbAddLogo.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbAddLogo.ForeColor = Color.FromArgb(75, 96, 107);
            this.cbAddLogo.Location = new Point(131, 7);
            this.cbAddLogo.Margin = new Padding(0);
            this.cbAddLogo.Name = "cbAddLogo";
            this.cbAddLogo.Size = new Size(135, 21);
            this.cbAddLogo.TabIndex = 40;
            this.cbAddLogo.Text = SR.GetResource("二维码中央添加logo");
            this.cbAddLogo.AccessibleName = "二维码中央添加logo";
            this.cbAddLogo.UseVisualStyleBackColor = true;
            // 
            // lblViewExample
            // 
            this.lblViewExample.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblViewExample.AutoSize = true;
            this.lblViewExample.BackColor = Color.Transparent;
            this.lblViewExample.Cursor = Cursors.Hand;
            this.lblViewExample.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblViewExample.ForeColor = Color.FromArgb(193, 0, 0);
            this.lblViewExample.Image = Resources.JoinList_ConfigQrCode_btnViewExample;
            this.lblViewExample.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblViewExample.Location = new Point(269, 7);
            this.lblViewExample.Name = "lblViewExample";
            this.lblViewExample.Size = new Size(72, 17);
            this.lblViewExample.TabIndex = 43;
            this.lblViewExample.Text = SR.GetResource("    查看样例");
            this.lblViewExample.AccessibleName = "    查看样例";
            this.lblViewExample.TextAlign = ContentAlignment.MiddleRight;
            this.lblViewExample.Click += new EventHandler(this.lblViewExample_Click);
            // 
            // panelUploadLogo
            // 
            this.panelUploadLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.panelUploadLogo.Controls.Add(this.picIconReview);
            this.panelUploadLogo.Controls.Add(this.btnClearQrCodeLogo);
            this.panelUploadLogo.Controls.Add(this.btnUploadQrCodeLogo);
            this.panelUploadLogo.Location = new Point(131, 34);
            this.panelUploadLogo.Margin = new Padding(0);
            this.panelUploadLogo.Name = "panelUploadLogo";
            this.panelUploadLogo.Size = new Size(200, 68);
            this.panelUploadLogo.TabIndex = 41;
            // 
            // picIconReview
            // 
            this.picIconReview.BorderStyle = BorderStyle.FixedSingle;
            this.picIconReview.Location = new Point(91, 5);
            this.picIconReview.Margin = new Padding(0);
            this.picIconReview.Name = "picIconReview";
            this.picIconReview.Size = new Size(58, 58);
            this.picIconReview.SizeMode = PictureBoxSizeMode.Zoom;
            this.picIconReview.TabIndex = 4;
            this.picIconReview.TabStop = false;
            // 
            // btnClearQrCodeLogo
            // 
            this.btnClearQrCodeLogo.ActionDescription = null;
            this.btnClearQrCodeLogo.ActionName = null;
            this.btnClearQrCodeLogo.BackgroundImage = Resources.JoinList_ConfigQrCode_btnUpload;
            this.btnClearQrCodeLogo.BackgroundImageLayout = ImageLayout.Center;
            this.btnClearQrCodeLogo.Cursor = Cursors.Hand;
            this.btnClearQrCodeLogo.FlatAppearance.BorderSize = 0;
            this.btnClearQrCodeLogo.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnClearQrCodeLogo.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnClearQrCodeLogo.FlatStyle = FlatStyle.Flat;
            this.btnClearQrCodeLogo.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnClearQrCodeLogo.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnClearQrCodeLogo.Location = new Point(0, 39);
            this.btnClearQrCodeLogo.Margin = new Padding(0);
            this.btnClearQrCodeLogo.MouseEnterBackgroundImage = Resources.JoinList_ConfigQrCode_btnUpload_over;
            this.btnClearQrCodeLogo.MouseEnterFont = null;
            this.btnClearQrCodeLogo.MouseEnterForeColor = Color.White;
            this.btnClearQrCodeLogo.Name = "btnClearQrCodeLogo";
            this.btnClearQrCodeLogo.NotSupportBackgroundImage = null;
            this.btnClearQrCodeLogo.NotSupportFont = null;
            this.btnClearQrCodeLogo.NotSupportForeColor = Color.Empty;
            this.btnClearQrCodeLogo.NotSupportLanClientModel = false;
            this.btnClearQrCodeLogo.NotSupportOfflineModel = false;
            this.btnClearQrCodeLogo.NotSupportPartialClientModel = false;
            this.btnClearQrCodeLogo.Selectable = false;
            this.btnClearQrCodeLogo.Size = new Size(76, 25);
            this.btnClearQrCodeLogo.TabIndex = 3;
            this.btnClearQrCodeLogo.Text = SR.GetResource("清除图片");
            this.btnClearQrCodeLogo.AccessibleName = "清除图片";
            this.btnClearQrCodeLogo.ToolTipText = null;
            this.btnClearQrCodeLogo.UseVisualStyleBackColor = true;
            this.btnClearQrCodeLogo.Click += new EventHandler(this.btnClearQrCodeLogo_Click);
            // 
            // btnUploadQrCodeLogo
            // 
            this.btnUploadQrCodeLogo.ActionDescription = null;
            this.btnUploadQrCodeLogo.ActionName = null;
            this.btnUploadQrCodeLogo.BackgroundImage = Resources.JoinList_ConfigQrCode_btnUpload;
            this.btnUploadQrCodeLogo.BackgroundImageLayout = ImageLayout.Center;
            this.btnUploadQrCodeLogo.Cursor = Cursors.Hand;
            this.btnUploadQrCodeLogo.FlatAppearance.BorderSize = 0;
            this.btnUploadQrCodeLogo.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnUploadQrCodeLogo.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnUploadQrCodeLogo.FlatStyle = FlatStyle.Flat;
            this.btnUploadQrCodeLogo.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnUploadQrCodeLogo.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnUploadQrCodeLogo.Location = new Point(0, 4);
            this.btnUploadQrCodeLogo.Margin = new Padding(0);
            this.btnUploadQrCodeLogo.MouseEnterBackgroundImage = Resources.JoinList_ConfigQrCode_btnUpload_over;
            this.btnUploadQrCodeLogo.MouseEnterFont = null;
            this.btnUploadQrCodeLogo.MouseEnterForeColor = Color.White;
            this.btnUploadQrCodeLogo.Name = "btnUploadQrCodeLogo";
            this.btnUploadQrCodeLogo.NotSupportBackgroundImage = null;
            this.btnUploadQrCodeLogo.NotSupportFont = null;
            this.btnUploadQrCodeLogo.NotSupportForeColor = Color.Empty;
            this.btnUploadQrCodeLogo.NotSupportLanClientModel = false;
            this.btnUploadQrCodeLogo.NotSupportOfflineModel = false;
            this.btnUploadQrCodeLogo.NotSupportPartialClientModel = false;
            this.btnUploadQrCodeLogo.Selectable = false;
            this.btnUploadQrCodeLogo.Size = new Size(76, 25);
            this.btnUploadQrCodeLogo.TabIndex = 2;
            this.btnUploadQrCodeLogo.Text = SR.GetResource("上传图片");
            this.btnUploadQrCodeLogo.AccessibleName = "上传图片";
            this.btnUploadQrCodeLogo.ToolTipText = null;
            this.btnUploadQrCodeLogo.UseVisualStyleBackColor = true;
            this.btnUploadQrCodeLogo.Click += new EventHandler(this.btnUploadQrCodeLogo_Click);
            // 
            // lblViewDetail
            // 
            this.lblViewDetail.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblViewDetail.BackColor = Color.Transparent;
            this.lblViewDetail.Cursor = Cursors.Hand;
            this.lblViewDetail.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblViewDetail.ForeColor = Color.FromArgb(193, 0, 0);
            this.lblViewDetail.Image = Resources.SignIn_ViewJoinDetail;
            this.lblViewDetail.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblViewDetail.Location = new Point(344, 81);
            this.lblViewDetail.Name = "lblViewDetail";
            this.lblViewDetail.Size = new Size(43, 21);
            this.lblViewDetail.TabIndex = 42;
            this.lblViewDetail.Text = SR.GetResource("详情");
            this.lblViewDetail.AccessibleName = "详情";
            this.lblViewDetail.TextAlign = ContentAlignment.MiddleRight;
            this.lblViewDetail.Visible = false;
            // 
            // panelFileName
            // 
            this.panelFileName.Controls.Add(this.label6);
            this.panelFileName.Controls.Add(this.cbFieldBottom);
            this.panelFileName.Controls.Add(this.label5);
            this.panelFileName.Controls.Add(this.cbFieldTop);
            this.panelFileName.Controls.Add(this.label4);
            this.panelFileName.Controls.Add(this.lblFileName);
            this.panelFileName.Controls.Add(this.label3);
            this.panelFileName.Controls.Add(this.cbFileNameField2);
            this.panelFileName.Controls.Add(this.cbFileNameField1);
            this.panelFileName.Controls.Add(this.label1);
            this.panelFileName.Location = new Point(3, 42);
            this.panelFileName.Margin = new Padding(0);
            this.panelFileName.Name = "panelFileName";
            this.panelFileName.Size = new Size(709, 91);
            this.panelFileName.TabIndex = 45;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label6.ForeColor = Color.FromArgb(75, 96, 107);
            this.label6.Location = new Point(271, 66);
            this.label6.Name = "label6";
            this.label6.Size = new Size(56, 17);
            this.label6.TabIndex = 47;
            this.label6.Text = SR.GetResource("下方显示");
            this.label6.AccessibleName = "下方显示";
            // 
            // cbFieldBottom
            // 
            this.cbFieldBottom.DownButtonColor = Color.FromArgb(160, 160, 160);
            this.cbFieldBottom.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFieldBottom.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFieldBottom.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbFieldBottom.ForeColor = Color.FromArgb(75, 96, 107);
            this.cbFieldBottom.FormattingEnabled = true;
            this.cbFieldBottom.ItemHeight = 17;
            this.cbFieldBottom.Items.AddRange(new object[] { SR.GetResource("通道1"), SR.GetResource("通道2") });
            this.cbFieldBottom.Location = new Point(131, 63);
            this.cbFieldBottom.Margin = new Padding(0);
            this.cbFieldBottom.Name = "cbFieldBottom";
            this.cbFieldBottom.Size = new Size(130, 23);
            this.cbFieldBottom.TabIndex = 46;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label5.ForeColor = Color.FromArgb(75, 96, 107);
            this.label5.Location = new Point(271, 36);
            this.label5.Name = "label5";
            this.label5.Size = new Size(56, 17);
            this.label5.TabIndex = 45;
            this.label5.Text = SR.GetResource("上方显示");
            this.label5.AccessibleName = "上方显示";
            // 
            // cbFieldTop
            // 
            this.cbFieldTop.DownButtonColor = Color.FromArgb(160, 160, 160);
            this.cbFieldTop.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFieldTop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFieldTop.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbFieldTop.ForeColor = Color.FromArgb(75, 96, 107);
            this.cbFieldTop.FormattingEnabled = true;
            this.cbFieldTop.ItemHeight = 17;
            this.cbFieldTop.Items.AddRange(new object[] { SR.GetResource("通道1"), SR.GetResource("通道2") });
            this.cbFieldTop.Location = new Point(131, 33);
            this.cbFieldTop.Margin = new Padding(0);
            this.cbFieldTop.Name = "cbFieldTop";
            this.cbFieldTop.Size = new Size(130, 23);
            this.cbFieldTop.TabIndex = 44;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label4.ForeColor = Color.FromArgb(75, 96, 107);
            this.label4.Location = new Point(62, 36);
            this.label4.Name = "label4";
            this.label4.Size = new Size(44, 17);
            this.label4.TabIndex = 43;
            this.label4.Text = SR.GetResource("二维码");
            this.label4.AccessibleName = "二维码";
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFileName.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblFileName.Location = new Point(494, 7);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new Size(119, 17);
            this.lblFileName.TabIndex = 42;
            this.lblFileName.Text = SR.GetResource("张三_12345678.png");
            this.lblFileName.AccessibleName = "张三_12345678.png";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label3.ForeColor = Color.FromArgb(75, 96, 107);
            this.label3.Location = new Point(416, 7);
            this.label3.Name = "label3";
            this.label3.Size = new Size(80, 17);
            this.label3.TabIndex = 41;
            this.label3.Text = SR.GetResource("文件名效果：");
            this.label3.AccessibleName = "文件名效果：";
            // 
            // cbFileNameField2
            // 
            this.cbFileNameField2.DownButtonColor = Color.FromArgb(160, 160, 160);
            this.cbFileNameField2.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFileNameField2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFileNameField2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbFileNameField2.ForeColor = Color.FromArgb(75, 96, 107);
            this.cbFileNameField2.FormattingEnabled = true;
            this.cbFileNameField2.ItemHeight = 17;
            this.cbFileNameField2.Items.AddRange(new object[] { SR.GetResource("通道1"), SR.GetResource("通道2") });
            this.cbFileNameField2.Location = new Point(274, 4);
            this.cbFileNameField2.Margin = new Padding(0);
            this.cbFileNameField2.Name = "cbFileNameField2";
            this.cbFileNameField2.Size = new Size(130, 23);
            this.cbFileNameField2.TabIndex = 40;
            // 
            // cbFileNameField1
            // 
            this.cbFileNameField1.DownButtonColor = Color.FromArgb(160, 160, 160);
            this.cbFileNameField1.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFileNameField1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFileNameField1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbFileNameField1.ForeColor = Color.FromArgb(75, 96, 107);
            this.cbFileNameField1.FormattingEnabled = true;
            this.cbFileNameField1.ItemHeight = 17;
            this.cbFileNameField1.Items.AddRange(new object[] { SR.GetResource("通道1"), SR.GetResource("通道2") });
            this.cbFileNameField1.Location = new Point(131, 4);
            this.cbFileNameField1.Margin = new Padding(0);
            this.cbFileNameField1.Name = "cbFileNameField1";
            this.cbFileNameField1.Size = new Size(130, 23);
            this.cbFileNameField1.TabIndex = 39;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label1.ForeColor = Color.FromArgb(75, 96, 107);
            this.label1.Location = new Point(50, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(56, 17);
            this.label1.TabIndex = 38;
            this.label1.Text = SR.GetResource("文件名称");
            this.label1.AccessibleName = "文件名称";
            // 
            // panelQrCodeBg
            // 
            this.panelQrCodeBg.BorderStyle = BorderStyle.FixedSingle;
            this.panelQrCodeBg.Controls.Add(this.picIcon);
            this.panelQrCodeBg.Controls.Add(this.picQrCode);
            this.panelQrCodeBg.Controls.Add(this.lblBottomDisplay);
            this.panelQrCodeBg.Controls.Add(this.lblTopDisplay);
            this.panelQrCodeBg.Location = new Point(712, 60);
            this.panelQrCodeBg.Margin = new Padding(0);
            this.panelQrCodeBg.Name = "panelQrCodeBg";
            this.panelQrCodeBg.Size = new Size(244, 312);
            this.panelQrCodeBg.TabIndex = 44;
            // 
            // picIcon
            // 
            this.picIcon.Location = new Point(104, 138);
            this.picIcon.Margin = new Padding(0);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(36, 36);
            this.picIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.picIcon.TabIndex = 46;
            this.picIcon.TabStop = false;
            this.picIcon.Visible = false;
            // 
            // picQrCode
            // 
            this.picQrCode.BorderStyle = BorderStyle.FixedSingle;
            this.picQrCode.Location = new Point(28, 62);
            this.picQrCode.Margin = new Padding(0);
            this.picQrCode.Name = "picQrCode";
            this.picQrCode.Size = new Size(188, 188);
            this.picQrCode.TabIndex = 45;
            this.picQrCode.TabStop = false;
            // 
            // lblBottomDisplay
            // 
            this.lblBottomDisplay.BackColor = Color.Transparent;
            this.lblBottomDisplay.Cursor = Cursors.Hand;
            this.lblBottomDisplay.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblBottomDisplay.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblBottomDisplay.Image = Resources.SignIn_SpotList_EditSpot;
            this.lblBottomDisplay.ImageAlign = ContentAlignment.MiddleRight;
            this.lblBottomDisplay.Location = new Point(72, 260);
            this.lblBottomDisplay.Name = "lblBottomDisplay";
            this.lblBottomDisplay.Size = new Size(101, 21);
            this.lblBottomDisplay.TabIndex = 44;
            this.lblBottomDisplay.Text = "13811112222";
            this.lblBottomDisplay.TextAlign = ContentAlignment.MiddleLeft;
            this.lblBottomDisplay.Click += new EventHandler(this.lblBottomDisplay_Click);
            // 
            // lblTopDisplay
            // 
            this.lblTopDisplay.BackColor = Color.Transparent;
            this.lblTopDisplay.Cursor = Cursors.Hand;
            this.lblTopDisplay.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblTopDisplay.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblTopDisplay.Image = Resources.SignIn_SpotList_EditSpot;
            this.lblTopDisplay.ImageAlign = ContentAlignment.MiddleRight;
            this.lblTopDisplay.Location = new Point(93, 27);
            this.lblTopDisplay.Name = "lblTopDisplay";
            this.lblTopDisplay.Size = new Size(49, 21);
            this.lblTopDisplay.TabIndex = 43;
            this.lblTopDisplay.Text = SR.GetResource("张三");
            this.lblTopDisplay.AccessibleName = "张三";
            this.lblTopDisplay.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTopDisplay.Click += new EventHandler(this.lblTopDisplay_Click);
            // 
            // rbNotRegistered
            // 
            this.rbNotRegistered.AutoSize = true;
            this.rbNotRegistered.Cursor = Cursors.Hand;
            this.rbNotRegistered.FlatStyle = FlatStyle.Flat;
            this.rbNotRegistered.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.rbNotRegistered.ForeColor = Color.FromArgb(75, 96, 107);
            this.rbNotRegistered.Location = new Point(223, 11);
            this.rbNotRegistered.Name = "rbNotRegistered";
            this.rbNotRegistered.Size = new Size(97, 21);
            this.rbNotRegistered.TabIndex = 27;
            this.rbNotRegistered.Text = SR.GetResource("不记名二维码");
            this.rbNotRegistered.AccessibleName = "不记名二维码";
            this.rbNotRegistered.UseVisualStyleBackColor = true;
            // 
            // rbRegistered
            // 
            this.rbRegistered.AutoSize = true;
            this.rbRegistered.Cursor = Cursors.Hand;
            this.rbRegistered.FlatStyle = FlatStyle.Flat;
            this.rbRegistered.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.rbRegistered.ForeColor = Color.FromArgb(75, 96, 107);
            this.rbRegistered.Location = new Point(132, 11);
            this.rbRegistered.Name = "rbRegistered";
            this.rbRegistered.Size = new Size(85, 21);
            this.rbRegistered.TabIndex = 26;
            this.rbRegistered.Text = SR.GetResource("记名二维码");
            this.rbRegistered.AccessibleName = "记名二维码";
            this.rbRegistered.UseVisualStyleBackColor = true;
            this.rbRegistered.CheckedChanged += new EventHandler(this.rbRegistered_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label2.ForeColor = Color.FromArgb(75, 96, 107);
            this.label2.Location = new Point(40, 13);
            this.label2.Name = "label2";
            this.label2.Size = new Size(68, 17);
            this.label2.TabIndex = 25;
            this.label2.Text = SR.GetResource("二维码类型");
            this.label2.AccessibleName = "二维码类型";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = SR.GetResource("图片文件|*.jpg;*.png");
            // 
            // fontDialog
            // 
            this.fontDialog.ShowColor = true;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.AddExtension = false;
            this.saveFileDialog.FileName = SR.GetResource("无需选中文件");
            this.saveFileDialog.Filter = SR.GetResource("选择要保存的目录|*.*");
            this.saveFileDialog.Title = SR.GetResource("选择要保存的目录");
            // 
            // UcConfigQrCode
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new Padding(0);
            this.Name = "UcConfigQrCode";
            this.Size = new Size(1024, 502);
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanelBottomNotRegister.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelQrCodeExtend.ResumeLayout(false);
            this.panelQrCodeExtend.PerformLayout();
            this.panelPageConfig.ResumeLayout(false);
            this.panelPageConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbImageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbTop)).EndInit();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panelUploadLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIconReview)).EndInit();
            this.panelFileName.ResumeLayout(false);
            this.panelFileName.PerformLayout();
            this.panelQrCodeBg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picQrCode)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
