using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 通知栏的状态
    /// </summary>
    public enum StatusType
    {
        Info,
        Warn,
        Error
    }

    /// <summary>
    /// 状态通知栏：按 StatusType 着色显示 Text；点击文字调用 NotifyCallback，点击“×”关闭（释放）通知栏。
    /// </summary>
    public class StatusNotifyBar : UserControl
    {
        private readonly Label _lblText = new Label();
        private readonly Label _lblClose = new Label();
        private StatusType _statusType;

        public StatusNotifyBar()
        {
            Height = 32;
            _lblClose.Text = "×";
            _lblClose.Dock = DockStyle.Right;
            _lblClose.Width = 32;
            _lblClose.TextAlign = ContentAlignment.MiddleCenter;
            _lblClose.Cursor = Cursors.Hand;
            _lblClose.Click += (sender, e) => Dispose();
            _lblText.Dock = DockStyle.Fill;
            _lblText.TextAlign = ContentAlignment.MiddleLeft;
            _lblText.Cursor = Cursors.Hand;
            _lblText.Click += (sender, e) => OnClick(e);
            Controls.Add(_lblText);
            Controls.Add(_lblClose);
            StatusType = StatusType.Info;
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _lblText.Text; }
            set { _lblText.Text = value; }
        }

        public StatusType StatusType
        {
            get { return _statusType; }
            set
            {
                _statusType = value;
                BackColor = value == StatusType.Error ? Color.FromArgb(255, 236, 236)
                    : value == StatusType.Warn ? Color.FromArgb(255, 246, 225) : Color.FromArgb(232, 246, 240);
                ForeColor = value == StatusType.Error ? Color.FromArgb(255, 63, 63)
                    : value == StatusType.Warn ? Color.FromArgb(230, 140, 0) : Color.FromArgb(55, 150, 120);
            }
        }

        /// <summary>
        /// 点击通知时执行的操作
        /// </summary>
        public Action NotifyCallback { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (NotifyCallback != null)
            {
                NotifyCallback();
            }
        }
    }
}
