/*
 * Kiosk dialogs share one base form that stacks content in a top-down Body panel above an
 * OK/Cancel bar and closes with OK only when the subclass's OnOk returns true. Subclasses add
 * controls to Body, seed their result properties from constructor arguments and copy control
 * values into them in OnOk. Callers therefore read the properties after ShowDialog returns OK.
 * FrmProgress shows any form modally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.SelfService.Core.Components
{
    /// <summary>
    /// 自助机对话框的公共外观：内容面板 + 确定/取消按钮。
    /// </summary>
    public class KioskDialogBase : Form
    {
        protected readonly FlowLayoutPanel Body = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };

        public KioskDialogBase(string title)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 200);
            // OK carries DialogResult.None so a click alone does not close the form; the handler
            // closes it only when OnOk agrees, and otherwise the dialog stays open.
            var ok = new Button { Text = SR.GetResource("确定"), DialogResult = DialogResult.None };
            var cancel = new Button { Text = SR.GetResource("取消"), DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => { if (OnOk()) { DialogResult = DialogResult.OK; Close(); } };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // Right-to-left flow puts Cancel, which is added first, at the right, with OK to its
            // left.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // Body is added before the bottom bar so WinForms docks the bar first and Body fills
            // only what remains; in the reverse order Body would extend under the buttons.
            Controls.Add(Body);
            Controls.Add(buttons);
            // Enter runs OK's handler and so OnOk; Esc closes with Cancel without calling OnOk.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>返回 false 时不关闭窗口</summary>
        protected virtual bool OnOk() => true;
    }

    /// <summary>
    /// 设置轮播间隔（秒）
    /// </summary>
    public class FrmSetTimerInterval : KioskDialogBase
    {
        private readonly NumericUpDown _num = new NumericUpDown { Minimum = 0, Maximum = 3600, Width = 120 };

        public FrmSetTimerInterval(int intervalSeconds) : base(SR.GetResource("设置轮播间隔"))
        {
            // The raw argument stays the result on cancel, while the control shows it clamped to
            // 0–3600 because NumericUpDown throws outside its range: 5000 shows as 3600.
            IntervalSeconds = intervalSeconds;
            _num.Value = Math.Max(0, Math.Min(3600, intervalSeconds));
            Body.Controls.Add(new Label { Text = SR.GetResource("间隔(秒)："), AutoSize = true });
            Body.Controls.Add(_num);
        }

        public int IntervalSeconds { get; private set; }

        protected override bool OnOk()
        {
            IntervalSeconds = (int)_num.Value;
            return true;
        }
    }

    /// <summary>
    /// 保存模板时输入模板名称
    /// </summary>
    public class FrmUploadStyle : KioskDialogBase
    {
        private readonly TextBox _name = new TextBox { Width = 320 };

        public FrmUploadStyle() : base(SR.GetResource("保存模板"))
        {
            Body.Controls.Add(new Label { Text = SR.GetResource("模板名称："), AutoSize = true });
            Body.Controls.Add(_name);
        }

        public string TemplateName { get; private set; }

        protected override bool OnOk()
        {
            // A blank name shows a message and returns false, which keeps the dialog open; a name
            // that passes is stored trimmed.
            if (string.IsNullOrWhiteSpace(_name.Text))
            {
                MessageBox.Show(this, SR.GetResource("模板名称不能为空！"), Text);
                return false;
            }
            TemplateName = _name.Text.Trim();
            return true;
        }
    }

    /// <summary>
    /// 设置文字内容与对齐方式。取消时 Content/Alignment 保持传入的值。
    /// </summary>
    public class FrmContentStyle : KioskDialogBase
    {
        private readonly TextBox _content = new TextBox { Width = 320, Multiline = true, Height = 60 };
        private readonly ComboBox _align = new ComboBox { Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };

        public FrmContentStyle(string srcText, ContentAlignment srcAlignment) : base(SR.GetResource("文字样式"))
        {
            // Results start as the inputs, so a cancel hands them back unchanged.
            Content = srcText;
            Alignment = srcAlignment;
            _content.Text = srcText;
            foreach (ContentAlignment a in Enum.GetValues(typeof(ContentAlignment))) _align.Items.Add(a);
            _align.SelectedItem = srcAlignment;
            Body.Controls.Add(_content);
            Body.Controls.Add(_align);
        }

        public ContentAlignment Alignment { get; private set; }

        public string Content { get; private set; }

        protected override bool OnOk()
        {
            Content = _content.Text;
            // Alignment changes only when an item is selected; the text is copied untrimmed.
            if (_align.SelectedItem != null) Alignment = (ContentAlignment)_align.SelectedItem;
            return true;
        }
    }

    /// <summary>
    /// 签到成功后补拍照片。此机器上没有摄像头驱动可用，照片从图片文件选取，复制到 Temp 目录后由 SaveFileName 给出。
    /// </summary>
    public class FrmPhotograph : KioskDialogBase
    {
        private readonly PictureBox _picture = new PictureBox { Width = 320, Height = 110, SizeMode = PictureBoxSizeMode.Zoom };

        public FrmPhotograph() : base(SR.GetResource("拍照"))
        {
            var choose = new Button { Text = SR.GetResource("选择照片"), AutoSize = true };
            // Each pick copies the file into Temp under the application base directory with a new
            // GUID name plus the original extension and previews the copy. For example, x.png
            // becomes Temp\<32 hex digits>.png.
            choose.Click += (s, e) =>
            {
                using (var dlg = new OpenFileDialog { Filter = "Image|*.jpg;*.jpeg;*.png;*.bmp" })
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK) return;
                    var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp");
                    Directory.CreateDirectory(dir);
                    SaveFileName = Path.Combine(dir, Guid.NewGuid().ToString("N") + Path.GetExtension(dlg.FileName));
                    File.Copy(dlg.FileName, SaveFileName);
                    _picture.ImageLocation = SaveFileName;
                }
            };
            Body.Controls.Add(choose);
            Body.Controls.Add(_picture);
        }

        public string SaveFileName { get; private set; }

        /// <summary>
        /// OK keeps the dialog open until a photo has been copied; after a cancel SaveFileName
        /// still holds any copy already made.
        /// </summary>
        protected override bool OnOk() => !string.IsNullOrEmpty(SaveFileName);
    }

    /// <summary>
    /// 以模态方式显示对话框（所属窗体为 ownerForm），返回对话框结果。
    /// </summary>
    public static class FrmProgress
    {
        /// <summary>
        /// Uses ownerForm as the owner only when it is non-null, and returns the form's
        /// DialogResult.
        /// </summary>
        public static DialogResult ShowAnyForm(Form ownerForm, Form form, DialogResult notShowOwnerFormResult = DialogResult.None)
        {
            return ownerForm == null ? form.ShowDialog() : form.ShowDialog(ownerForm);
        }
    }
}
