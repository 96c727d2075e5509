/*
 * Edits the spot's basic text fields and sign-in time on OwnerView.EditSpot: SetSpotInfo copies
 * them into the boxes, and GetSpotInfo trims each text and writes it back. The contact box maps to
 * spot.Names and the phone box to spot.Mobile. SignInTime is kept as a string, parsed on load and
 * rewritten with seconds on save.
 */
using System;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.Components.V6.Spot.SubEditor
{
    /// <summary>
    /// 基本信息：名称、登录账号、登录密码、地址、联系人、联系电话、签到时间
    /// </summary>
    public class SUcSpotBaseInfo : BaseSubEditor
    {
        private readonly TextBox _tbTitle, _tbLoginId, _tbPassword, _tbAddress, _tbContact, _tbMobile;
        private readonly DateTimePicker _dtSignInTime;

        public SUcSpotBaseInfo(ISpotEditorView ownerView) : base(ownerView)
        {
            var rows = SubEditorRows.Create(this, EditorName);
            _tbTitle = SubEditorRows.Add(rows, SR.GetResource("名称"), new TextBox());
            _tbLoginId = SubEditorRows.Add(rows, SR.GetResource("登录账号"), new TextBox());
            _tbPassword = SubEditorRows.Add(rows, SR.GetResource("登录密码"), new TextBox());
            _tbAddress = SubEditorRows.Add(rows, SR.GetResource("地址"), new TextBox());
            _tbContact = SubEditorRows.Add(rows, SR.GetResource("联系人"), new TextBox());
            _tbMobile = SubEditorRows.Add(rows, SR.GetResource("联系电话"), new TextBox());
            _dtSignInTime = SubEditorRows.Add(rows, SR.GetResource("签到时间"),
                new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy/MM/dd HH:mm" });
        }

        public override string EditorName { get { return SR.GetResource("基本信息"); } }

        public override void SetSpotInfo()
        {
            var spot = OwnerView.EditSpot;
            _tbTitle.Text = spot.Title;
            _tbLoginId.Text = spot.LoginId;
            _tbPassword.Text = spot.Password;
            _tbAddress.Text = spot.Address;
            _tbContact.Text = spot.Names;
            _tbMobile.Text = spot.Mobile;
            DateTime signInTime;
            // TryParse follows the current culture; a null, empty or unreadable SignInTime loads
            // the current time, which GetSpotInfo then saves.
            _dtSignInTime.Value = DateTime.TryParse(spot.SignInTime, out signInTime) ? signInTime : DateTime.Now;
        }

        public override void GetSpotInfo()
        {
            var spot = OwnerView.EditSpot;
            // Trimming drops spaces typed around every value, including the login and password.
            spot.Title = _tbTitle.Text.Trim();
            spot.LoginId = _tbLoginId.Text.Trim();
            spot.Password = _tbPassword.Text.Trim();
            spot.Address = _tbAddress.Text.Trim();
            spot.Names = _tbContact.Text.Trim();
            spot.Mobile = _tbMobile.Text.Trim();
            // The picker shows minutes only, but Value keeps its seconds: an unparsed time loaded
            // at 14:05:37 is displayed as 14:05 and saved as 14:05:37.
            spot.SignInTime = _dtSignInTime.Value.ToString("yyyy/MM/dd HH:mm:ss");
        }
    }
}
