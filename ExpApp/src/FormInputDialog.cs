using System.Drawing;
using System.Windows.Forms;

namespace ExpApp
{
    /// <summary>
    /// Asks for the text of a screen element and its alignment (context menu "修改文字").
    /// </summary>
    public class FormInputDialog : Form
    {
        private readonly TextBox _tbInput = new TextBox { Multiline = true, Dock = DockStyle.Fill };
        private readonly ComboBox _cbAlign = new ComboBox { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };

        public FormInputDialog()
        {
            Text = "修改文字";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(420, 240);
            // Every ContentAlignment value is listed, so SetTextAlign can select whichever value
            // it is given.
            foreach (var align in System.Enum.GetValues(typeof(ContentAlignment)))
            {
                _cbAlign.Items.Add(align);
            }
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = "确定", DialogResult = DialogResult.OK };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            // The fill box is added first so it is docked last and takes only the space left above
            // the combo box and the buttons.
            Controls.Add(_tbInput);
            Controls.Add(_cbAlign);
            Controls.Add(buttons);
        }

        public void SetInput(string text)
        {
            _tbInput.Text = text;
        }

        public string GetInput()
        {
            return _tbInput.Text;
        }

        public void SetTextAlign(ContentAlignment align)
        {
            _cbAlign.SelectedItem = align;
        }

        public ContentAlignment GetTextAlign()
        {
            // With nothing selected, MiddleCenter is returned.
            return _cbAlign.SelectedItem is ContentAlignment ? (ContentAlignment)_cbAlign.SelectedItem : ContentAlignment.MiddleCenter;
        }
    }
}
