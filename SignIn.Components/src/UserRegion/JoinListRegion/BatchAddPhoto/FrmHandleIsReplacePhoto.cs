// FrmHandleIsReplacePhoto: the question UcSelectPhotoPath asks when joins already have photos (missing in the first
// commit), in its plainest form: OK replaces the existing photos, Cancel keeps them.
using SignIn.Framework.Resource;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion.BatchAddPhoto
{
    public class FrmHandleIsReplacePhoto : Form
    {
        public FrmHandleIsReplacePhoto()
        {
            Text = SR.GetResource("提示");
            ClientSize = new Size(360, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            Controls.Add(new Label { Text = SR.GetResource("部分参会人员已有头像，是否替换已有的头像？"), Location = new Point(20, 20), Size = new Size(320, 40) });
            var btnReplace = new Button { Text = SR.GetResource("替换"), DialogResult = DialogResult.OK, Location = new Point(150, 80), AccessibleName = "替换" };
            var btnKeep = new Button { Text = SR.GetResource("不替换"), DialogResult = DialogResult.Cancel, Location = new Point(250, 80), AccessibleName = "不替换" };
            Controls.Add(btnReplace);
            Controls.Add(btnKeep);
            AcceptButton = btnReplace;
            CancelButton = btnKeep;
        }
    }
}
