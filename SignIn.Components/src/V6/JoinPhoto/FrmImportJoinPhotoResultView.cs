// FrmImportJoinPhotoResultView: the window UcImportJoinPhotoResultStatusBar opens over the photo import logs (missing in
// the first commit), in its plainest form: the result view SubUcImportJoinPhotoResultView in a dialog.
using SignIn.Entity;
using SignIn.Framework.Resource;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.V6.JoinPhoto
{
    public class FrmImportJoinPhotoResultView : Form
    {
        public FrmImportJoinPhotoResultView(List<BatchMatchJoinPhotoLog> logs)
        {
            Text = SR.GetResource("头像上传结果");
            ClientSize = new Size(800, 520);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Controls.Add(new SubUcImportJoinPhotoResultView(logs) { Dock = DockStyle.Fill });
        }
    }
}
