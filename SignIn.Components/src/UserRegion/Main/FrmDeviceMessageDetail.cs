/*
 * Shows one device message in a fixed modal dialog and marks it read once the dialog loads. The
 * header names the sender for a received message or the recipients for a sent one, followed by the
 * send time. Under it is a read-only content box. The message is also handed to the base form as
 * its current entity. Callers read DialogResult: OK means the user asked to see more, Cancel means
 * the dialog was closed.
 */
using SignIn.Entity;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.Main
{
    /// <summary>
    /// 设备消息详情：发送设备、时间与内容；打开时设为已读；“查看更多”返回 OK（打开消息列表），“关闭”返回 Cancel
    /// </summary>
    public class FrmDeviceMessageDetail : FrmAddOrUpdateBase<DeviceMessage>, IAddOrUpdateDeviceMessageView
    {
        /// <param name="message">消息</param>
        /// <param name="isRecived">是收到的消息（显示发送方），否则显示接收方</param>
        /// <param name="canViewMore">显示“查看更多”</param>
        public FrmDeviceMessageDetail(DeviceMessage message, bool isRecived, bool canViewMore)
        {
            Message = message;
            Text = SR.GetResource("消息详情");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 240);
            var lblFrom = new Label
            {
                Dock = DockStyle.Top, Height = 40, Padding = new Padding(12, 0, 12, 0), TextAlign = ContentAlignment.MiddleLeft,
                Text = string.Format("{0}{1}    {2:yyyy-MM-dd HH:mm:ss}", isRecived ? SR.GetResource("来自：") : SR.GetResource("发送到："),
                    isRecived ? message.SendEventDeviceName : message.AllReciveDeviceName, message.SendTime),
            };
            var tbContent = new TextBox { Dock = DockStyle.Top, Height = 140, Multiline = true, ReadOnly = true, Text = message.MessageContent, ScrollBars = ScrollBars.Vertical };
            var btnMore = new Button { Text = SR.GetResource("查看更多"), DialogResult = DialogResult.OK, Size = new Size(100, 30), Location = new Point(200, 198), Visible = canViewMore };
            var btnClose = new Button { Text = SR.GetResource("关闭"), DialogResult = DialogResult.Cancel, Size = new Size(100, 30), Location = new Point(308, 198) };
            // Docked controls are laid out from the last one added, so adding the label last puts
            // it on top with the content box under it (40 + 140 = 180 pixels), above the buttons
            // fixed at y = 198.
            Controls.Add(btnClose);
            Controls.Add(btnMore);
            Controls.Add(tbContent);
            Controls.Add(lblFrom);
            CancelButton = btnClose;
            CurrentEntity = message;
            // Marking as read waits for Load, so it happens only when the dialog is actually
            // shown, not when it is merely constructed.
            Load += (s, e) => new AddOrUpdateDeviceMessagePresenter(this).SetReaded(message);
        }

        public DeviceMessage Message { get; private set; }
    }
}
