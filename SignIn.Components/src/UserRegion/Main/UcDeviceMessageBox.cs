using SignIn.Common;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using System;
using System.Linq;
using System.Windows.Forms;
using SignIn.Components.UserRegion.DeviceCenter;

namespace SignIn.Components.UserRegion.Main
{
    public partial class UcDeviceMessageBox : UcTransparentBase
    {
        public UcDeviceMessageBox()
        {
            InitializeComponent();
        }

        public PagerDto<DeviceMessage> ActivedMessagePager { get; private set; }
        /// <summary>
        /// Shows the unread count and a quoted preview of the first message; a null pager clears
        /// both labels.
        /// </summary>
        public void ShowMessageDetails(PagerDto<DeviceMessage> pager)
        {
            ActivedMessagePager = pager;
            if (pager != null)
            {
                lblTotal.Text = string.Format(SR.GetResource("您收到{0}条新消息"), pager.Total);
                // Only a count above one invites the user to click for the full list.
                if (pager.Total>1)
                    toolTip1.SetToolTip(this, SR.GetResource("点击查看更多"));
                else
                    toolTip1.SetToolTip(this, "");
                if (pager.Data != null && pager.Data.Any())
                {
                    var tooltip = string.Format("\"{0}\"", pager.Data[0].MessageContent);
                    UIHelper.SafeShowText(lblContent, tooltip, lblContent.Width - 8, toolTip1, SR.GetResource("消息内容：") + tooltip);
                }
                else
                {
                    lblContent.Text = "";
                    toolTip1.SetToolTip(lblContent, "");
                }
                return;
            }
            lblTotal.Text = "";
            lblContent.Text = "";
            toolTip1.SetToolTip(lblContent,"");
        }

        public bool IsViewMore { get; private set; }
        private void UcDeviceMessageBox_Click(object sender, EventArgs e)
        {
            if (ActivedMessagePager != null)
            {
                bool isViewMore = false;
                if (ActivedMessagePager.Total == 1)
                {
                    // A total of exactly one is taken to mean Data[0] exists.
                    FrmDeviceMessageDetail frm = new FrmDeviceMessageDetail(ActivedMessagePager.Data[0], true, true);
                    // OK from the details form means the user asked to see the full list.
                    if (BaseControls.FrmProgress.ShowAnyForm(ParentForm, frm, DialogResult.None) == DialogResult.OK)
                    {
                        isViewMore = true;
                    }
                }else if(ActivedMessagePager.Total>1)
                    isViewMore = true;

                IsViewMore = isViewMore;
            }

            // The box disposes itself after every click, so IsViewMore is set first. It stays
            // false for a null pager or a total of zero.
            Dispose();
        }
    }
}
