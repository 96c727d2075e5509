/*
 * Lets the user turn on two prompts that show after sign-in at a spot and edit their templates: a
 * message for unpaid guests and a custom message. The constructor records the spot's two show
 * flags, and Load fills the checkboxes and one-line previews from the spot. Each edit button opens
 * a detail form; an accepted template and its default flag are written straight onto the spot, and
 * the previews are then redrawn. OK checks that each enabled prompt has a template before closing.
 * Cancel and the close button restore only the two flags, so accepted template edits stay on the
 * spot.
 */
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Components.Properties;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.SpotManage
{
    public partial class FrmConfigSpotSignInMessage : RoundForm
    {
        private readonly CLSpot _currentSpot;
        private readonly IList<CLEventUserJoinField> _fields;
        // The flags as they came in, put back on Cancel.
        private readonly bool _oldShowNotPayMessage, _oldShowUseDefineMessage;

        /// <summary>
        /// The flags are copied here, before any handler can change them on the spot.
        /// </summary>
        public FrmConfigSpotSignInMessage(CLSpot spot, IList<CLEventUserJoinField> fields)
        {
            _currentSpot = spot;
            _fields = fields;
            _oldShowNotPayMessage = spot.ShowNotPayMessage;
            _oldShowUseDefineMessage = spot.ShowUseDefineMessage;
            InitializeComponent();
        }

        private void FrmSpotLoginQrCodeView_Load(object sender, EventArgs e)
        {
            ShowMessageTeplate();
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value changes. So for a flag that is
        /// false, the label keeps its Silver designer color and the edit button stays hidden.
        /// Newline markers are replaced with spaces so a multi-line template fits the single-line
        /// label.
        /// </summary>
        private void ShowMessageTeplate()
        {
            cbShowNotPayMessage.Checked = _currentSpot.ShowNotPayMessage;
            lblNotPayMessage.Text = _currentSpot.GetSpotNotPayMessageTemplateByDisplayText(_fields).Replace(KeyChars.EnterNewLine, " ").Replace(KeyChars.NewLine, " ");
            cbShowUserDefineMessage.Checked = _currentSpot.ShowUseDefineMessage;
            lblUserDefineMessage.Text = _currentSpot.GetSpotUserDefineMessageTemplateByDisplayText(_fields).Replace(KeyChars.EnterNewLine, " ").Replace(KeyChars.NewLine, " ");
        }

        #region 未支付提示

        /// <summary>
        /// Silver text and a hidden edit button show that the prompt is off; the current skin's
        /// color shows that it is on.
        /// </summary>
        private void cbShowNotPayMessage_CheckedChanged(object sender, EventArgs e)
        {
            lblNotPayMessage.ForeColor = cbShowNotPayMessage.Checked ? ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor : Color.Silver;
            btnEditNotPayMessage.Visible = cbShowNotPayMessage.Checked;
            // The spot changes as soon as the box toggles; Cancel puts the old value back.
            _currentSpot.ShowNotPayMessage = cbShowNotPayMessage.Checked;
        }

        private void btnEditNotPayMessage_Click(object sender, EventArgs e)
        {
            // If no field is named RealName, the name is empty, and the suggested default text
            // gets empty braces.
            var fRealName = _fields.FirstOrDefault(t => t.FieldName == "RealName");
            var realName = fRealName == null ? "" : fRealName.DisplayName;
            var frm = new FrmEditSpotSignInMessageDetail(_fields, _currentSpot.GetSpotNotPayMessageTemplateByDisplayText(_fields),
                _currentSpot.SetDefaultNotPayMessage, SR.GetResource("参会来宾 [ {") + realName + SR.GetResource("} ] 未付款！"));
            // Only an OK result copies the template and default flag to the spot. Any other result
            // leaves the spot unchanged.
            if (FrmProgress.ShowAnyForm(this, frm) == DialogResult.OK)
            {
                _currentSpot.NotPayMessageTemplate = frm.Template;
                _currentSpot.SetDefaultNotPayMessage = frm.IsSetDefault;
                ShowMessageTeplate();
            }
        }

        #endregion

        #region 自定义提示

        private void cbShowUserDefineMessage_CheckedChanged(object sender, EventArgs e)
        {
            lblUserDefineMessage.ForeColor = cbShowUserDefineMessage.Checked ? ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor : Color.Silver;
            // The placeholder is filled in only when the box is turned on while the label is
            // empty. Turning the box off leaves the text as it is.
            if (cbShowUserDefineMessage.Checked && string.IsNullOrEmpty(lblUserDefineMessage.Text))
            {
                lblUserDefineMessage.Text = SR.GetResource(EmptyUserDefineMessage);
            }
            btnEditUserDefineMessage.Visible = cbShowUserDefineMessage.Checked;
            _currentSpot.ShowUseDefineMessage = cbShowUserDefineMessage.Checked;
        }

        private void btnEditUserDefineMessage_Click(object sender, EventArgs e)
        {
            // Unlike the unpaid prompt, this passes an empty string as the suggested default.
            var frm = new FrmEditSpotSignInMessageDetail(_fields, _currentSpot.GetSpotUserDefineMessageTemplateByDisplayText(_fields),
                _currentSpot.SetDefaultUserDefineMessage, "");
            if (FrmProgress.ShowAnyForm(this, frm) == DialogResult.OK)
            {
                _currentSpot.UserDefineMessageTemplate = frm.Template;
                _currentSpot.SetDefaultUserDefineMessage = frm.IsSetDefault;
                ShowMessageTeplate();
            }
        }
        #endregion

        #region 确定

        /// <summary>
        /// Checks the templates stored on the spot, not the label text. If the custom-prompt check
        /// fails, the unpaid flag has already been written and the form stays open. Setting
        /// DialogResult closes the modal form with OK.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (cbShowNotPayMessage.Checked && string.IsNullOrEmpty(_currentSpot.NotPayMessageTemplate))
            {
                ShowError(SR.GetResource("请设置参会来宾未支付提示消息模板！"), "错误");
                return;
            }
            _currentSpot.ShowNotPayMessage = cbShowNotPayMessage.Checked;
            if (cbShowUserDefineMessage.Checked && string.IsNullOrEmpty(_currentSpot.UserDefineMessageTemplate))
            {
                ShowError(SR.GetResource("请设置自定义提示消息模板！"), "错误");
                return;
            }

            _currentSpot.ShowUseDefineMessage = cbShowUserDefineMessage.Checked;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private const string EmptyUserDefineMessage = "请设置自定义提示内容";
        private const string EmptyNotPayMessage = "参会来宾未付款！";

        #endregion

        /// <summary>
        /// Wired to both the Cancel button and the close button in the title bar.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            _currentSpot.ShowNotPayMessage = _oldShowNotPayMessage;
            _currentSpot.ShowUseDefineMessage = _oldShowUseDefineMessage;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
