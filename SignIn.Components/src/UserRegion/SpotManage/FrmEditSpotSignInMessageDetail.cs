/*
 * Edits a spot's check-in message, in which field references are written as {display name}. A
 * drop-down of the given fields inserts such a reference. A check box, shown only when a default
 * text exists, swaps in that default and locks the box. On OK the caller reads IsSetDefault and
 * Template, which converts display names back to field names.
 */
using SignIn.Entity;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.SpotManage
{
    /// <summary>
    /// 编辑签到提示内容：以字段显示名编辑，可插入 {字段}；确定后 Template 为以字段名保存的模板
    /// </summary>
    public class FrmEditSpotSignInMessageDetail : Form
    {
        private readonly IList<CLEventUserJoinField> _fields;
        private readonly TextBox tbContent;
        private readonly CheckBox cbSetDefault;

        /// <param name="fields">可插入的字段</param>
        /// <param name="displayText">以显示名表示的当前内容</param>
        /// <param name="isSetDefault">当前是否使用默认内容</param>
        /// <param name="defaultText">默认内容（以显示名表示，空则没有默认内容）</param>
        public FrmEditSpotSignInMessageDetail(IList<CLEventUserJoinField> fields, string displayText, bool isSetDefault, string defaultText)
        {
            _fields = fields ?? new List<CLEventUserJoinField>();
            Text = SR.GetResource("编辑提示内容");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(480, 300);
            tbContent = new TextBox { Location = new Point(12, 12), Size = new Size(456, 150), Multiline = true, ScrollBars = ScrollBars.Vertical, Text = displayText ?? "" };
            var cbFields = new ComboBox { Location = new Point(12, 172), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            cbFields.Items.AddRange(_fields.Select(f => (object)f.DisplayName).ToArray());
            var btnInsert = new Button { Text = SR.GetResource("插入字段"), Location = new Point(220, 170), Size = new Size(90, 26) };
            btnInsert.Click += (s, e) =>
            {
                // Replaces the selected text, or inserts at the caret, with the braced display
                // name.
                if (cbFields.SelectedItem != null) tbContent.SelectedText = "{" + cbFields.SelectedItem + "}";
            };
            cbSetDefault = new CheckBox { Text = SR.GetResource("使用默认内容"), Location = new Point(12, 210), AutoSize = true, Checked = isSetDefault, Visible = !string.IsNullOrEmpty(defaultText) };
            cbSetDefault.CheckedChanged += (s, e) =>
            {
                tbContent.ReadOnly = cbSetDefault.Checked;
                // Unchecking leaves the default text in place but editable, rather than restoring
                // what was typed before.
                if (cbSetDefault.Checked) tbContent.Text = defaultText;
            };
            // The box starts locked only when the default option is both offered and chosen.
            tbContent.ReadOnly = cbSetDefault.Visible && isSetDefault;
            var btnOk = new Button { Text = SR.GetResource("确定"), DialogResult = DialogResult.OK, Location = new Point(270, 258), Size = new Size(95, 30) };
            var btnCancel = new Button { Text = SR.GetResource("取消"), DialogResult = DialogResult.Cancel, Location = new Point(373, 258), Size = new Size(95, 30) };
            Controls.AddRange(new Control[] { tbContent, cbFields, btnInsert, cbSetDefault, btnOk, btnCancel });
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 以字段名保存的模板
        /// </summary>
        public string Template
        {
            // Converted with the same field list offered in the drop-down.
            get { return SpotExt.ReplaceDisplayTextToFieldName(tbContent.Text, _fields); }
        }

        public bool IsSetDefault
        {
            // False whenever there is no default text, even if isSetDefault was passed true.
            get { return cbSetDefault.Visible && cbSetDefault.Checked; }
        }
    }
}
