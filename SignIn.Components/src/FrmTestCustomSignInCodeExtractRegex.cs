/*
 * Lets a user try a sign-in code extraction rule before keeping it. The constructor loads the rule
 * and group index into the controls, and the test button runs Extract on the sample scan text and
 * shows the outcome in the result label. The OK and Cancel buttons close the dialog through their
 * DialogResult. Afterwards the caller reads CustomRegex and CustomRegexValueIndex, which read the
 * controls live, so they return whatever was last typed, whether or not it was tested.
 */
using SignIn.Framework.Resource;
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SignIn.Components
{
    /// <summary>
    /// 测试自定义签到码提取规则：对一段扫码内容执行正则，显示所取分组的结果；确定后返回规则与分组序号
    /// </summary>
    public class FrmTestCustomSignInCodeExtractRegex : Form
    {
        private readonly TextBox tbRegex = new TextBox { Location = new Point(110, 15), Width = 330 };
        /// <summary>
        /// With the default Minimum of 0, the group index is limited to 0 through 99.
        /// </summary>
        private readonly NumericUpDown ntbIndex = new NumericUpDown { Location = new Point(110, 48), Width = 80, Maximum = 99 };
        private readonly TextBox tbInput = new TextBox { Location = new Point(110, 81), Width = 330 };
        private readonly Label lblResult = new Label { Location = new Point(110, 148), Size = new Size(330, 40) };

        public FrmTestCustomSignInCodeExtractRegex(string customRegex, int customRegexValueIndex)
        {
            Text = SR.GetResource("测试签到码提取规则");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 240);
            tbRegex.Text = customRegex ?? "";
            // NumericUpDown.Value throws when set outside Minimum..Maximum, so the incoming index
            // is clamped first: -1 becomes 0 and 150 becomes 99.
            ntbIndex.Value = Math.Max(0, Math.Min(ntbIndex.Maximum, customRegexValueIndex));
            var btnTest = new Button { Text = SR.GetResource("测试"), Location = new Point(110, 112), Size = new Size(80, 28) };
            btnTest.Click += (s, e) => lblResult.Text = Extract(tbInput.Text);
            var btnOk = new Button { Text = SR.GetResource("确定"), DialogResult = DialogResult.OK, Location = new Point(250, 198), Size = new Size(90, 30) };
            var btnCancel = new Button { Text = SR.GetResource("取消"), DialogResult = DialogResult.Cancel, Location = new Point(350, 198), Size = new Size(90, 30) };
            Controls.AddRange(new Control[]
            {
                new Label { Text = SR.GetResource("提取规则："), Location = new Point(15, 18), AutoSize = true }, tbRegex,
                new Label { Text = SR.GetResource("结果序号："), Location = new Point(15, 51), AutoSize = true }, ntbIndex,
                new Label { Text = SR.GetResource("扫码内容："), Location = new Point(15, 84), AutoSize = true }, tbInput,
                btnTest, new Label { Text = SR.GetResource("提取结果："), Location = new Point(15, 148), AutoSize = true }, lblResult,
                btnOk, btnCancel
            });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public string CustomRegex { get { return tbRegex.Text; } }

        public int CustomRegexValueIndex { get { return (int)ntbIndex.Value; } }

        /// <summary>
        /// 与签到时相同的取法：匹配成功且序号在分组范围内时取该分组的值
        /// </summary>
        private string Extract(string input)
        {
            try
            {
                // A null input is matched as an empty string. An invalid pattern makes Regex.Match
                // throw ArgumentException, which the catch below turns into a message.
                var match = Regex.Match(input ?? "", CustomRegex);
                if (!match.Success) return SR.GetResource("没有匹配");
                // Groups.Count includes group 0, the whole match, so "(\d+)-(\d+)" gives a Count
                // of 3 and valid indexes 0 to 2.
                if (CustomRegexValueIndex >= match.Groups.Count) return SR.GetResource("结果序号超出分组数");
                return match.Groups[CustomRegexValueIndex].Value.Trim();
            }
            catch (ArgumentException ex)
            {
                // Shows the parser's message for a malformed pattern, such as an unclosed
                // parenthesis, instead of letting the exception escape the click handler.
                return SR.GetResource("规则有误：") + ex.Message;
            }
        }
    }
}
