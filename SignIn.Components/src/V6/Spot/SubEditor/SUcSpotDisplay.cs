/*
 * Edits the text shown after a successful sign-in, with a read-only label that lists the event's
 * fields as tokens to copy into it.
 */
using System.Linq;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.Components.V6.Spot.SubEditor
{
    /// <summary>
    /// 显示设置：签到成功后显示的内容（CLSpot.SignInDisplay，字段以 {字段名} 引用）
    /// </summary>
    public class SUcSpotDisplay : BaseSubEditor
    {
        private readonly TextBox _tbDisplay;

        public SUcSpotDisplay(ISpotEditorView ownerView) : base(ownerView)
        {
            var rows = SubEditorRows.Create(this, EditorName);
            _tbDisplay = SubEditorRows.Add(rows, SR.GetResource("显示内容"), new TextBox { Multiline = true, Height = 80 });
            // Fields are read once at construction and joined by spaces, so fields Name and Mobile
            // give "{Name} {Mobile}"; the label wraps at 460 pixels, and height 0 leaves its
            // height unlimited.
            var fields = string.Join(" ", OwnerView.SpotPresenter.GetEventFields().Select(f => "{" + f.DisplayName + "}"));
            SubEditorRows.Add(rows, SR.GetResource("可用字段"), new Label { Text = fields, AutoSize = true, MaximumSize = new System.Drawing.Size(460, 0) });
        }

        public override string EditorName { get { return SR.GetResource("显示设置"); } }

        public override void SetSpotInfo()
        {
            _tbDisplay.Text = OwnerView.EditSpot.SignInDisplay;
        }

        public override void GetSpotInfo()
        {
            var spot = OwnerView.EditSpot;
            // Unchanged text leaves SignInDisplayFieldName alone; a null SignInDisplay loads as an
            // empty box, so the first save writes "" and clears the field name.
            if (spot.SignInDisplay != _tbDisplay.Text)
            {
                spot.SignInDisplay = _tbDisplay.Text;
                // Rebuilt from SignInDisplay when the check-in screen shows a result.
                spot.SignInDisplayFieldName = "";
            }
        }
    }
}
