// FrmImageCut: the crop dialog that ImageUpload opens (missing in the first commit), in its plainest working form:
// drag a rectangle over the picture; OK saves that part into the current event's user images (SaveFileName).
using SignIn.Framework;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace SignIn.Components.V6.ToolRegion
{
    /// <summary>
    /// SaveFileName stays null and DialogResult unset unless Save writes a file; setting
    /// DialogResult to OK then closes a modal dialog.
    /// </summary>
    public class FrmImageCut : Form
    {
        private readonly Image _image;
        private readonly PictureBox _pic;
        private Point _start;
        /// <summary>
        /// In PictureBox display coordinates, not image pixels; Empty until a left-button drag
        /// moves.
        /// </summary>
        private Rectangle _selection;

        public FrmImageCut(Image image)
        {
            _image = image;
            Text = SR.GetResource("裁剪照片");
            ClientSize = new Size(520, 480);
            StartPosition = FormStartPosition.CenterParent;
            _pic = new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(10, 10, 500, 420) };
            // A new press drops the old selection, so a click without dragging leaves it empty and
            // Save keeps the whole picture.
            _pic.MouseDown += (s, e) => { _start = e.Location; _selection = Rectangle.Empty; };
            _pic.MouseMove += (s, e) =>
            {
                if (e.Button != MouseButtons.Left) return;
                // Normalised so any drag direction gives a positive size: from (200,150) back to
                // (120,90) yields X 120, Y 90, width 80, height 60.
                _selection = Rectangle.FromLTRB(Math.Min(_start.X, e.X), Math.Min(_start.Y, e.Y), Math.Max(_start.X, e.X), Math.Max(_start.Y, e.Y));
                _pic.Invalidate();
            };
            _pic.Paint += (s, e) => { if (!_selection.IsEmpty) e.Graphics.DrawRectangle(Pens.Red, _selection); };
            var btnOk = new Button { Text = SR.GetResource("确定"), Bounds = new Rectangle(430, 440, 80, 28) };
            btnOk.Click += (s, e) => Save();
            Controls.Add(_pic);
            Controls.Add(btnOk);
        }

        public string SaveFileName { get; private set; }

        private void Save()
        {
            // 选框从显示坐标换算到原图坐标（Zoom 等比居中）
            var scale = Math.Min((float)_pic.Width / _image.Width, (float)_pic.Height / _image.Height);
            // Zoom fits the whole image at the smaller ratio and centres it: a 1000x500 image in
            // the 500x420 box gets scale 0.5, offsetX 0 and offsetY 85, so a selection at
            // (100,135) sized 50x40 maps to (200,100) sized 100x80.
            var offsetX = (_pic.Width - _image.Width * scale) / 2;
            var offsetY = (_pic.Height - _image.Height * scale) / 2;
            // Intersect clips any part of the selection lying in the empty margins; a selection
            // wholly outside the picture gives an empty rectangle.
            var crop = _selection.IsEmpty ? new Rectangle(Point.Empty, _image.Size) : Rectangle.Intersect(new Rectangle(Point.Empty, _image.Size),
                new Rectangle((int)((_selection.X - offsetX) / scale), (int)((_selection.Y - offsetY) / scale), (int)(_selection.Width / scale), (int)(_selection.Height / scale)));
            // Nothing is saved and the dialog stays open.
            if (crop.Width <= 0 || crop.Height <= 0) return;
            // A fresh 32-hex-digit GUID name keeps one crop from overwriting another.
            SaveFileName = Guid.NewGuid().ToString("N") + ".jpg";
            var target = EventImageVisitorFactory.GetEventImageVisitor(ApplicationFramework.CurrentEvent.EventId).GetFullPath(EventImageType.User, SaveFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (var bmp = new Bitmap(crop.Width, crop.Height))
            {
                using (var g = Graphics.FromImage(bmp))
                    g.DrawImage(_image, new Rectangle(0, 0, crop.Width, crop.Height), crop, GraphicsUnit.Pixel);
                bmp.Save(target, ImageFormat.Jpeg);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
