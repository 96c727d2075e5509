// FrmPhotograph: the photo dialog that ImageUpload and the check-in views open (missing in the first commit), in its
// plainest working form. No camera capture can be had here (the AForge stand-in only lists devices): the user picks a
// picture file, which is copied into the current event's user images under a new name (SaveFileName).
using SignIn.Framework;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;
using System;
using System.IO;
using System.Windows.Forms;

namespace SignIn.Components
{
    public class FrmPhotograph : Form
    {
        public FrmPhotograph()
        {
            Text = SR.GetResource("拍照");
            Size = new System.Drawing.Size(320, 120);
            StartPosition = FormStartPosition.CenterParent;
            var btnSelect = new Button { Text = SR.GetResource("选择照片"), Width = 120, Left = 90, Top = 25 };
            btnSelect.Click += (s, e) => SelectPhoto();
            Controls.Add(btnSelect);
        }

        /// <summary>
        /// 保存到活动用户图片中的文件名
        /// </summary>
        public string SaveFileName { get; private set; }

        public string SaveFileNmae { get { return SaveFileName; } }

        private void SelectPhoto()
        {
            using (var dialog = new OpenFileDialog { Filter = "Image|*.jpg;*.jpeg;*.png;*.bmp" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                SaveFileName = SavePhoto(dialog.FileName);
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 复制照片到当前活动的用户图片目录，返回新文件名
        /// </summary>
        internal static string SavePhoto(string sourceFile)
        {
            var fileName = Guid.NewGuid().ToString("N") + Path.GetExtension(sourceFile);
            var target = EventImageVisitorFactory.GetEventImageVisitor(ApplicationFramework.CurrentEvent.EventId).GetFullPath(EventImageType.User, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(sourceFile, target, true);
            return fileName;
        }
    }
}
