/*
 * Edits the spot's tip messages: two show flags, each paired with a template, plus the message for
 * a refused sign-in. SetSpotInfo copies the five values into the controls, and GetSpotInfo writes
 * them back as typed, without trimming, so line breaks and spaces in the multiline boxes are kept.
 * A flag and its template are saved separately, so unchecking a flag keeps its text.
 */
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.Components.V6.Spot.SubEditor
{
    /// <summary>
    /// 提示信息：未付款提示、自定义提示、不允许签到提示
    /// </summary>
    public class SUcSpotTips : BaseSubEditor
    {
        private readonly CheckBox _cbShowNotPay, _cbShowUserDefine;
        private readonly TextBox _tbNotPay, _tbUserDefine, _tbNotAllow;

        public SUcSpotTips(ISpotEditorView ownerView) : base(ownerView)
        {
            var rows = SubEditorRows.Create(this, EditorName);
            // The empty label fills the left cell of the two-column table, which puts the check
            // box in the editor column in line with the text boxes.
            _cbShowNotPay = SubEditorRows.Add(rows, "", new CheckBox { Text = SR.GetResource("显示未付款提示") });
            _tbNotPay = SubEditorRows.Add(rows, SR.GetResource("未付款提示"), new TextBox { Multiline = true, Height = 50 });
            _cbShowUserDefine = SubEditorRows.Add(rows, "", new CheckBox { Text = SR.GetResource("显示自定义提示") });
            _tbUserDefine = SubEditorRows.Add(rows, SR.GetResource("自定义提示"), new TextBox { Multiline = true, Height = 50 });
            _tbNotAllow = SubEditorRows.Add(rows, SR.GetResource("不允许签到提示"), new TextBox { Multiline = true, Height = 50 });
        }

        public override string EditorName { get { return SR.GetResource("提示信息"); } }

        public override void SetSpotInfo()
        {
            var spot = OwnerView.EditSpot;
            _cbShowNotPay.Checked = spot.ShowNotPayMessage;
            _tbNotPay.Text = spot.NotPayMessageTemplate;
            _cbShowUserDefine.Checked = spot.ShowUseDefineMessage;
            _tbUserDefine.Text = spot.UserDefineMessageTemplate;
            _tbNotAllow.Text = spot.NotAllowScanMessage;
        }

        public override void GetSpotInfo()
        {
            var spot = OwnerView.EditSpot;
            spot.ShowNotPayMessage = _cbShowNotPay.Checked;
            spot.NotPayMessageTemplate = _tbNotPay.Text;
            spot.ShowUseDefineMessage = _cbShowUserDefine.Checked;
            spot.UserDefineMessageTemplate = _tbUserDefine.Text;
            spot.NotAllowScanMessage = _tbNotAllow.Text;
        }
    }
}
