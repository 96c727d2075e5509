/*
 * User control that picks, photographs, crops, previews, opens and clears one user image belonging
 * to the current event. Every action ends by assigning a file name to FilePath. The value lives
 * only in the read-only tbPath text box. Its setter looks the name up through the event image
 * visitor to refresh the preview, and enables or greys out the clear and crop links. The name is
 * resolved inside the event's image catalog rather than used as a full path.
 */
using SignIn.Common.Extensions;
using SignIn.Components.Properties;
using SignIn.Components.UserRegion;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using AForge.Video.DirectShow;
using System.Diagnostics;

namespace SignIn.Components.BaseControls
{
    public partial class ImageUpload : UserControl
    {
        public ImageUpload()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public string FilePath 
        {
            get
            {
                return tbPath.Text;
            }
            // Each source of a new image (upload, camera, crop, clear) goes through this setter,
            // so it is the one place where the preview and link states are kept in step.
            set
            {
                tbPath.Text = value;
                this.SafeRunMethod(() => {
                    bool isEnable = false;
                    // With an empty value the preview is left as it was; only lblClear_Click puts
                    // the placeholder back.
                    if (!string.IsNullOrEmpty(tbPath.Text))
                    {
                        isEnable = true;
                        // If the lookup fails, the picture keeps whatever it showed before while
                        // the links still become enabled.
                        LoadImage();
                    }
                    lblClear.Enabled = isEnable;
                    lblCut.Enabled = isEnable;
                    // This matches the red the designer gives both labels, so enabled links look
                    // as designed.
                    Color enableColor = Color.FromArgb(193,0,0);
                    Color disableColor = Color.LightGray;
                    if (isEnable)
                    {
                        lblClear.ForeColor = enableColor;
                        lblCut.ForeColor = enableColor;
                    }
                    else
                    {
                        lblClear.ForeColor = disableColor;
                        lblCut.ForeColor = disableColor;
                    }
                });
            }
        }

        public bool ShowUpload {
            get { return btnUploadPhoto.Visible; } set { btnUploadPhoto.Visible = value; }
        }

        public bool ShowPhotograph
        {
            get { return btnPhotograph.Visible; } set { btnPhotograph.Visible = value; }
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(285, 100);
            }
        }

        private void btnUploadPhoto_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                var sourceFilePath = openFileDialog.FileName;
                string imageType = Path.GetExtension(sourceFilePath);
                // The copy gets a name of 32 hex digits (Guid "N" format) plus the original
                // extension, so "photo.png" becomes "<32 hex>.png" and every upload gets its own
                // name.
                string myFileName = Guid.NewGuid().ToString("N") + imageType;
                // The file must be saved before FilePath is set, because the setter's LoadImage
                // looks the image up by this name.
                ApplicationFramework.CurrentEvent.SaveFileToImageCatalog(sourceFilePath, myFileName);
                this.FilePath = myFileName;
            }
        }

        private void LoadImage()
        {
            Image image;
            if (EventImageVisitorFactory.GetEventImageVisitor(ApplicationFramework.CurrentEvent.EventId).TryGetImage(EventImageType.User, FilePath, out image))
            {
                pic.BackgroundImage = image;
                // Zoom fits the image into the 95×95 picture box without changing its aspect
                // ratio.
                pic.BackgroundImageLayout = ImageLayout.Zoom;
            }
        }

        private void btnPhotograph_Click(object sender, EventArgs e)
        {
            FilterInfoCollection videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            // Without any DirectShow video input device, only a warning is shown and no camera
            // form opens.
            if (videoDevices.Count <= 0)
            {
                MessageBox.Show(SR.GetResource("没有找到有效的摄像头！"), SR.GetResource("提示"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var frm = new FrmPhotograph();
            var r = FrmProgress.ShowAnyForm(ParentForm, frm,DialogResult.None);
            // Only an OK result replaces FilePath, using the name the form saved.
            if (r == DialogResult.OK)
            {
                this.FilePath = frm.SaveFileName;
            }
        }

        private void pic_Click(object sender, EventArgs e)
        {
            try
            {
                // The stored name is resolved to a full path and opened with the shell's default
                // program. A missing file is skipped, and any exception is swallowed so the
                // control stays as it was.
                var imagePath = EventImageVisitorFactory.GetEventImageVisitor(ApplicationFramework.CurrentEvent.EventId).GetFullPath(EventImageType.User, FilePath);
                if (!string.IsNullOrEmpty(imagePath))
                {
                    if (File.Exists(imagePath))
                        Process.Start(imagePath);
                }
            }
            catch (Exception)
            {
            }
        }

        private void lblClear_Click(object sender, EventArgs e)
        {
            // Setting an empty name first disables and greys the links. The current picture is
            // then disposed and replaced by the placeholder.
            this.FilePath = "";
            if (pic.BackgroundImage != null)
            {
                pic.BackgroundImage.Dispose();
                pic.BackgroundImage = Resources.SignIn_NotPhoto;
            }
        }

        private void lblCut_Click(object sender, EventArgs e)
        {
            Image image;
            // Cropping starts only when the image can be loaded, and an OK result stores the
            // cropped file's name.
            if (EventImageVisitorFactory.GetEventImageVisitor(ApplicationFramework.CurrentEvent.EventId).TryGetImage(EventImageType.User, FilePath, out image))
            {
                var frm = new SignIn.Components.V6.ToolRegion.FrmImageCut(image);
                var r = FrmProgress.ShowAnyForm(ParentForm, frm,DialogResult.None);
                if (r == DialogResult.OK)
                {
                    this.FilePath = frm.SaveFileName;
                }
            }
        }
    }
}
