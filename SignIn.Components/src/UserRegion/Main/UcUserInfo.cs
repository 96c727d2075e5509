/*
 * A pop-up user menu with three clickable labels for user info, device info and logout. Clicking a
 * label stores that item's name in SelectMenuItemName and then disposes the control. When the
 * application is offline, the logout label is disabled.
 */
using System;
using System.Windows.Forms;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Components.BaseControls;

namespace SignIn.Components.UserRegion.Main
{
    public partial class UcUserInfo : UcTransparentBase
    {
        /// <summary>
        /// These values are what SelectMenuItemName can hold after a click.
        /// </summary>
        public const string LogoutMenuItem = "LogoutMenuItem";
        public const string UserInfoMenuItem = "UserInfoMenuItem";
        public const string DeviceInfoMenuItem = "DeviceInfoMenuItem";
        public UcUserInfo()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only logout is disabled while offline; the two info labels stay clickable.
            if (ApplicationFramework.CurrentParameter.IsOffline)
            {
                this.lblLogout.Enabled = false;
            }
        }

        private void lblLogout_Click(object sender, EventArgs e)
        {
            // The name is set before Dispose, so it already holds the choice when disposal runs.
            SelectMenuItemName = LogoutMenuItem;
            Dispose();
        }

        private void lblDeviceInfo_Click(object sender, EventArgs e)
        {
            SelectMenuItemName = DeviceInfoMenuItem;
            Dispose();
        }

        private void lblUserInfo_Click(object sender, EventArgs e)
        {
            SelectMenuItemName = UserInfoMenuItem;
            Dispose();
        }

        /// <summary>
        /// Stays null until one of the three labels is clicked.
        /// </summary>
        public string SelectMenuItemName { get; private set; }

    }
}
