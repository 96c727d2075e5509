/*
 * Builds a fixed-size dialog in code with two label-and-input rows and OK and Cancel buttons. A
 * subclass passes its title, label keys and input controls to InitializeComponent. OK calls the
 * subclass's Save, and only a true result sets DialogResult to OK, which closes the form. Save can
 * call Refuse to show a localized error and hand back false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager
{
    /// <summary>
    /// 配置对话框：两行（标签和输入控件）加“确定/取消”。确定时由 Save 校验并取值，通过后以 OK 关闭。
    /// </summary>
    public abstract class FrmConfigTwoFields : Form
    {
        /// <summary>
        /// 校验输入并取值；返回 false 时对话框不关闭
        /// </summary>
        protected abstract bool Save();

        /// <summary>
        /// 提示输入有误并把焦点放到该输入控件上（返回 false，供 Save 返回）
        /// </summary>
        protected bool Refuse(string message, Control field)
        {
            MessageBox.Show(this, SR.GetResource(message), SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // Focus goes back to the rejected input so the user can correct it straight away,
            // while the dialog stays open.
            field.Focus();
            return false;
        }

        /// <summary>
        /// Tab order runs 1 and 2 for the two inputs and 3 and 4 for OK and Cancel. Layout is in
        /// fixed pixels because auto scaling is turned off.
        /// </summary>
        protected void InitializeComponent(string title, string label1, Control field1, string label2, Control field2)
        {
            SuspendLayout();
            AddRow(label1, field1, 20, 1);
            AddRow(label2, field2, 56, 2);
            AddButton("确定", 100, 3, () => { if (Save()) DialogResult = DialogResult.OK; });
            AddButton("取消", 205, 4, () => DialogResult = DialogResult.Cancel);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(310, 145);
            ControlBox = false;
            Name = GetType().Name;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = SR.GetResource(title);
            ResumeLayout(false);
            PerformLayout();
        }

        private void AddRow(string label, Control field, int top, int tabIndex)
        {
            Controls.Add(new Label { AutoSize = true, Location = new Point(24, top + 4), Text = SR.GetResource(label) });
            field.Location = new Point(100, top);
            field.Size = new Size(180, 21);
            field.TabIndex = tabIndex;
            Controls.Add(field);
        }

        private void AddButton(string text, int left, int tabIndex, Action click)
        {
            var button = new Button { Location = new Point(left, 100), Size = new Size(75, 23), TabIndex = tabIndex, Text = SR.GetResource(text) };
            button.Click += (s, e) => click();
            Controls.Add(button);
        }
    }
}
