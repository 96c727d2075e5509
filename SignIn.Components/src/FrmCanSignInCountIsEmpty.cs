/*
 * A fixed-size modal dialog shown when the meeting's check-in quota is used up. "去购买" closes it
 * with OK and "取消" closes it with Cancel, and Enter and Escape map to those two buttons.
 * FrmMain.ShowCanSignInCountIsEmpty opens the purchase page on OK. The two 100-wide buttons span
 * 80–180 and 200–300 in the 380-wide client, so both side margins are 80.
 */
using SignIn.Framework.Resource;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components
{
    /// <summary>
    /// 可签到人数已用完的提示框：“去购买”返回 OK，“取消”返回 Cancel
    /// </summary>
    public class FrmCanSignInCountIsEmpty : Form
    {
        public FrmCanSignInCountIsEmpty()
        {
            Text = SR.GetResource("提示");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 150);
            var lblMessage = new Label
            {
                Text = SR.GetResource("当前会议的可签到人数已用完，请购买后继续签到。"),
                Dock = DockStyle.Top, Height = 95, TextAlign = ContentAlignment.MiddleCenter
            };
            var btnBuy = new Button { Text = SR.GetResource("去购买"), DialogResult = DialogResult.OK, Size = new Size(100, 32), Location = new Point(80, 104) };
            var btnCancel = new Button { Text = SR.GetResource("取消"), DialogResult = DialogResult.Cancel, Size = new Size(100, 32), Location = new Point(200, 104) };
            Controls.Add(btnCancel);
            Controls.Add(btnBuy);
            Controls.Add(lblMessage);
            AcceptButton = btnBuy;
            CancelButton = btnCancel;
        }
    }
}
