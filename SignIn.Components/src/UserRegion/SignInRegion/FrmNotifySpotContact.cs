/*
 * Shows a borderless modal dialog where the user edits a prefilled text message and sends it to
 * one fixed mobile number. The constructor checks and stores the message and number, and OnLoad
 * copies them into the two text boxes. The Send button hands the edited text and the bare number
 * to a NoticeMessageDetailListPresenter built around the form. The dialog returns OK when the
 * presenter raises its completion event, or Cancel from the close or Cancel buttons. The
 * notice-list members it implements hold values but take no part in sending.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SignIn.Components.BaseControls;
using SignIn.Components.Properties;
using SignIn.Entity;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.SignInRegion
{
    /// <summary>
    /// Modal SMS dialog. It implements the notice-list view interface only so it can be handed to
    /// NoticeMessageDetailListPresenter.
    /// </summary>
    public class FrmNotifySpotContact : RoundForm, INoticeMessageDetailListView
    {

        #region [Filed]

        /// <summary>
        /// Initial message text: OnLoad copies it into the message box, and the form does not read
        /// it again.
        /// </summary>
        private readonly string _message;

        /// <summary>
        /// Recipient number, passed unchanged to the presenter; the user cannot change it because
        /// its box is read-only.
        /// </summary>
        private readonly string _mobile;

        #endregion

        #region [Ctor]

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmNotifySpotContact"/> class.
        /// </summary>
        public FrmNotifySpotContact(string message,string mobile)
        {
            // Empty strings are rejected as well as null, so both fields always hold text once
            // construction succeeds.
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentNullException("message");
            }
            if (string.IsNullOrEmpty(mobile))
            {
                throw new ArgumentNullException("mobile");
            }
            _message = message;
            _mobile = mobile;
            InitializeComponent();
        }

        #endregion

        #region [Events]
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The fields are copied in after base.OnLoad, so Load subscribers still see empty text
            // boxes.
            tbMessage.Text = _message;
            // The "To：" prefix is for display only. The send call uses the bare _mobile value.
            tbMoblie.Text = "To：" + _mobile;
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult closes the modal dialog without sending. Both the close
            // button and Cancel are wired to this handler.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Each click builds its own presenter, so a second click sends again with whatever text
        /// the box holds then.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // The form passes itself to the presenter as its INoticeMessageDetailListView.
            var presenter = new NoticeMessageDetailListPresenter(this);
            // The body comes from the text box, not from _message, so edits made in the dialog are
            // what gets sent.
            presenter.SendMessage(_mobile,tbMessage.Text);
            presenter.SendMessageCompleted += presenter_SendMessageCompleted;
        }

        void presenter_SendMessageCompleted(object sender, EventArgs e)
        {
            // Assigning DialogResult on a form shown with ShowDialog closes it, so the dialog
            // closes with OK only once the presenter reports completion.
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region INoticeMessageDetailListView members

        /// <summary>
        /// 获取或设置List实体对象
        /// </summary>
        public IList<NoticeMessageDetail> Entites
        {
            // Exists only to satisfy the view interface; the form's own code neither reads nor
            // writes it.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置查询实体对象的条件
        /// </summary>
        public FilterCondition CurrentCondition
        {
            // Like Entites, this is kept for the interface and is not used when sending.
            get;
            set;
        }


        /// <summary>
        /// 如果查询条件发生变化，那么触发此方法
        /// </summary>
        public event EventHandler<Framework.EventArgs.SearchConditionChangedEventArgs> SearchConditionChanged;

        /// <summary>
        /// 重置查询条件
        /// </summary>
        public void ResetQuery()
        {

        }

        // IViewBase: RoundForm's members; exceptions go to the program's handler.
        public override void HandleException(Exception ex)
        {
            // Hands the exception to the shared handler along with this form.
            ExceptionHandler.HandleException(this, ex);
        }
        #endregion

        #region [Code]

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">Set to <c>true</c> to release both managed and unmanaged resources; 
        /// Set to <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose also disposes the child controls that InitializeComponent added to the
            // form.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelAll = new TableLayoutPanel();
            panelTop = new Panel();
            lblTitle = new Label();
            btnClose = new NoFoucsButton();
            panelBottom = new Panel();
            tableLayoutPanelBottom = new TableLayoutPanel();
            btnSend = new MouseEnterStyleExButton();
            btnCancel = new MouseEnterStyleExButton();
            panelMain = new AutoDrawBorderPanel();
            panelMobile = new AutoDrawBorderPanel();
            tbMoblie = new TextBox();
            gbMessage = new GroupBox();
            tbMessage = new TextBox();
            tableLayoutPanelAll.SuspendLayout();
            panelTop.SuspendLayout();
            panelBottom.SuspendLayout();
            tableLayoutPanelBottom.SuspendLayout();
            panelMain.SuspendLayout();
            panelMobile.SuspendLayout();
            gbMessage.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            tableLayoutPanelAll.ColumnCount = 1;
            tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanelAll.Controls.Add(panelTop, 0, 0);
            tableLayoutPanelAll.Controls.Add(panelBottom, 0, 2);
            tableLayoutPanelAll.Controls.Add(panelMain, 0, 1);
            tableLayoutPanelAll.Dock = DockStyle.Fill;
            tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelAll.Margin = new Padding(0);
            tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            tableLayoutPanelAll.RowCount = 3;
            tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 68F));
            tableLayoutPanelAll.Size = new System.Drawing.Size(464, 392);
            tableLayoutPanelAll.TabIndex = 3;
            // 
            // panelTop
            // 
            panelTop.BackgroundImage = Resources.Spot_Display_Topbg;
            panelTop.BackgroundImageLayout = ImageLayout.Center;
            panelTop.Controls.Add(lblTitle);
            panelTop.Controls.Add(btnClose);
            panelTop.Dock = DockStyle.Fill;
            panelTop.Location = new System.Drawing.Point(0, 0);
            panelTop.Margin = new Padding(0);
            panelTop.Name = "panelTop";
            panelTop.Size = new System.Drawing.Size(464, 36);
            panelTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.BackColor = System.Drawing.Color.Transparent;
            lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            lblTitle.Location = new System.Drawing.Point(12, 9);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(39, 19);
            lblTitle.TabIndex = 10002;
            lblTitle.Text = SR.GetResource("短信");
            lblTitle.AccessibleName = "短信";
            // 
            // btnClose
            // 
            btnClose.BackColor = System.Drawing.Color.Transparent;
            btnClose.BackgroundImage = Resources.btnClose;
            btnClose.BackgroundImageLayout = ImageLayout.Center;
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Location = new System.Drawing.Point(429, 7);
            btnClose.Name = "btnClose";
            btnClose.NotSupportBackgroundImage = null;
            btnClose.NotSupportFont = null;
            btnClose.NotSupportForeColor = System.Drawing.Color.Empty;
            btnClose.NotSupportLanClientModel = false;
            btnClose.NotSupportOfflineModel = false;
            btnClose.NotSupportPartialClientModel = false;
            btnClose.Selectable = false;
            btnClose.Size = new System.Drawing.Size(22, 22);
            btnClose.TabIndex = 10001;
            btnClose.TabStop = false;
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // panelBottom
            // 
            panelBottom.BackgroundImage = Resources.Spot_Display_BottomBg;
            panelBottom.BackgroundImageLayout = ImageLayout.Center;
            panelBottom.Controls.Add(tableLayoutPanelBottom);
            panelBottom.Dock = DockStyle.Fill;
            panelBottom.Location = new System.Drawing.Point(0, 324);
            panelBottom.Margin = new Padding(0);
            panelBottom.Name = "panelBottom";
            panelBottom.Size = new System.Drawing.Size(464, 68);
            panelBottom.TabIndex = 2;
            // 
            // tableLayoutPanelBottom
            // 
            tableLayoutPanelBottom.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanelBottom.ColumnCount = 5;
            tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanelBottom.Controls.Add(btnSend, 1, 1);
            tableLayoutPanelBottom.Controls.Add(btnCancel, 3, 1);
            tableLayoutPanelBottom.Dock = DockStyle.Fill;
            tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            tableLayoutPanelBottom.RowCount = 3;
            tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelBottom.Size = new System.Drawing.Size(464, 68);
            tableLayoutPanelBottom.TabIndex = 3;
            // 
            // btnSend
            // 
            btnSend.BackgroundImage = Resources.bg_btn2;
            btnSend.BackgroundImageLayout = ImageLayout.Center;
            btnSend.Cursor = Cursors.Hand;
            btnSend.FlatAppearance.BorderSize = 0;
            btnSend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnSend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnSend.FlatStyle = FlatStyle.Flat;
            btnSend.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btnSend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            btnSend.Location = new System.Drawing.Point(92, 20);
            btnSend.Margin = new Padding(0);
            btnSend.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            btnSend.MouseEnterFont = null;
            btnSend.MouseEnterForeColor = System.Drawing.Color.White;
            btnSend.Name = "btnSend";
            btnSend.NotSupportBackgroundImage = null;
            btnSend.NotSupportFont = null;
            btnSend.NotSupportForeColor = System.Drawing.Color.Empty;
            btnSend.NotSupportLanClientModel = false;
            btnSend.NotSupportOfflineModel = false;
            btnSend.NotSupportPartialClientModel = false;
            btnSend.Selectable = false;
            btnSend.Size = new System.Drawing.Size(130, 28);
            btnSend.TabIndex = 1;
            btnSend.Text = SR.GetResource("发送");
            btnSend.AccessibleName = "发送";
            btnSend.ToolTipText = null;
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;
            // 
            // btnCancel
            // 
            btnCancel.BackgroundImage = Resources.bg_btn2;
            btnCancel.BackgroundImageLayout = ImageLayout.Center;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            btnCancel.Location = new System.Drawing.Point(242, 20);
            btnCancel.Margin = new Padding(0);
            btnCancel.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            btnCancel.MouseEnterFont = null;
            btnCancel.MouseEnterForeColor = System.Drawing.Color.White;
            btnCancel.Name = "btnCancel";
            btnCancel.NotSupportBackgroundImage = null;
            btnCancel.NotSupportFont = null;
            btnCancel.NotSupportForeColor = System.Drawing.Color.Empty;
            btnCancel.NotSupportLanClientModel = false;
            btnCancel.NotSupportOfflineModel = false;
            btnCancel.NotSupportPartialClientModel = false;
            btnCancel.Selectable = false;
            btnCancel.Size = new System.Drawing.Size(130, 28);
            btnCancel.TabIndex = 2;
            btnCancel.Text = SR.GetResource("取消");
            btnCancel.AccessibleName = "取消";
            btnCancel.ToolTipText = null;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnClose_Click;
            // 
            // panelMain
            // 
            panelMain.BorderType = SignIn.Common.Enums.BorderType.Bottom;
            panelMain.Controls.Add(panelMobile);
            panelMain.Controls.Add(gbMessage);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new System.Drawing.Point(0, 36);
            panelMain.Margin = new Padding(0);
            panelMain.Name = "panelMain";
            panelMain.Size = new System.Drawing.Size(464, 288);
            panelMain.TabIndex = 3;
            // 
            // panelMobile
            // 
            panelMobile.BorderType = SignIn.Common.Enums.BorderType.All;
            panelMobile.Controls.Add(tbMoblie);
            panelMobile.Location = new System.Drawing.Point(30, 15);
            panelMobile.Margin = new Padding(0);
            panelMobile.Name = "panelMobile";
            panelMobile.Size = new System.Drawing.Size(404, 36);
            panelMobile.TabIndex = 2;
            // 
            // tbMoblie
            // 
            tbMoblie.BackColor = System.Drawing.Color.White;
            tbMoblie.BorderStyle = BorderStyle.None;
            tbMoblie.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            tbMoblie.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            tbMoblie.Location = new System.Drawing.Point(13, 7);
            tbMoblie.Margin = new Padding(0);
            tbMoblie.Name = "tbMoblie";
            tbMoblie.ReadOnly = true;
            tbMoblie.Size = new System.Drawing.Size(383, 22);
            tbMoblie.TabIndex = 1;
            // 
            // gbMessage
            // 
            gbMessage.Controls.Add(tbMessage);
            gbMessage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            gbMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            gbMessage.Location = new System.Drawing.Point(30, 64);
            gbMessage.Margin = new Padding(0);
            gbMessage.Name = "gbMessage";
            gbMessage.Padding = new Padding(0);
            gbMessage.Size = new System.Drawing.Size(404, 212);
            gbMessage.TabIndex = 0;
            gbMessage.TabStop = false;
            gbMessage.Text = SR.GetResource("编辑短信");
            gbMessage.AccessibleName = "编辑短信";
            // 
            // tbMessage
            // 
            tbMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbMessage.BorderStyle = BorderStyle.None;
            tbMessage.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            tbMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            tbMessage.Location = new System.Drawing.Point(5, 28);
            tbMessage.Multiline = true;
            tbMessage.Name = "tbMessage";
            tbMessage.Size = new System.Drawing.Size(394, 171);
            tbMessage.TabIndex = 1;
            // 
            // FrmNotifySpotContact
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(464, 392);
            Controls.Add(tableLayoutPanelAll);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmNotifySpotContact";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "FrmNotifySpotContact";
            tableLayoutPanelAll.ResumeLayout(false);
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            panelBottom.ResumeLayout(false);
            tableLayoutPanelBottom.ResumeLayout(false);
            panelMain.ResumeLayout(false);
            panelMobile.ResumeLayout(false);
            panelMobile.PerformLayout();
            gbMessage.ResumeLayout(false);
            gbMessage.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region [Fields]

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanelAll;
        private Panel panelTop;
        private Label lblTitle;
        private NoFoucsButton btnClose;
        private Panel panelBottom;
        private TableLayoutPanel tableLayoutPanelBottom;
        private MouseEnterStyleExButton btnSend;
        private MouseEnterStyleExButton btnCancel;
        private AutoDrawBorderPanel panelMain;
        /// <summary>
        /// Multiline and editable; whatever it holds when Send is clicked becomes the message body.
        /// </summary>
        private TextBox tbMessage;
        private GroupBox gbMessage;
        /// <summary>
        /// Read-only; it shows the recipient with a display prefix, so its text is never used as
        /// the number.
        /// </summary>
        private TextBox tbMoblie;
        private AutoDrawBorderPanel panelMobile;

        #endregion
    }
}
