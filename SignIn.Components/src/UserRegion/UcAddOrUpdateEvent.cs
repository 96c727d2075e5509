/*
 * Provides the screen for creating or editing a meeting: its inputs are bound two ways to a cached
 * CLEvent through CurrentEntity. A presenter built in the constructor loads the meeting on Load,
 * saves it when the save button is clicked, and reports success through SaveSuccessed. After a
 * successful save, a background worker takes connected devices offline for a new meeting only. On
 * success the worker makes the saved meeting current and opens its home screen; on error it shows
 * the message. The face sign-in switch is seeded from the loaded meeting, and a click records in
 * IsOpenFaceSignIn whether the user turned it on during this visit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.Presenters.Monitors;
using System.Threading;
using SignIn.Components.Properties;
using SignIn.Common.Extensions;
using SignIn.Entity;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 创建会议
    /// </summary>
    public class UcAddOrUpdateEvent : UcTempAddOrUpdateEvent
    {
        /// <summary>
        /// Id given at construction; 0 or below selects create mode for the title, the face row and
        /// the offline step.
        /// </summary>
        private readonly long _currentEventId;

        /// <summary>
        /// Created with this control, so the presenter reads and writes CurrentEntity through it.
        /// </summary>
        private readonly AddOrUpdateEventPresenter _presenter;

        /// <summary>
        /// Resource key, not display text; SR.GetResource turns it into the phone label that is
        /// written into and parsed out of Contact.
        /// </summary>
        private const string MobileName = "手机：";

        /// <summary>
        /// Shared by the getter and the setter; the getter writes into this same instance, so a
        /// caller holding an earlier result sees later edits too.
        /// </summary>
        private CLEvent _currentEvent;


        /// <summary>
        /// Each read copies the inputs back into the same cached CLEvent and fills defaults.
        /// Contact is stored as "name|" + label + phone, for example "A" and "123" become "A|" +
        /// label + "123". With no phone it is just the name.
        /// </summary>
        public override CLEvent CurrentEntity
        {
            get
            {
                if (_currentEvent == null)
                    _currentEvent = new CLEvent();

                _currentEvent.Title = tbEventName.Text.Trim();

                // An online meeting keeps its stored address; the setter also disables that input.
                if (!_currentEvent.IsOnline)
                    _currentEvent.Address = tbAddress.Text.Trim();

                // The pickers are copied unchanged, so an end before the start is not rejected
                // here.
                _currentEvent.DateFrom = this.dateFromPicker.Value;
                _currentEvent.DateTo = this.dateToPicker.Value;

                // Contact is rebuilt from scratch on each read, so the phone part never piles up
                // across repeated reads.
                _currentEvent.Contact = tbContact.Text.Trim();
                if (!string.IsNullOrEmpty(tbPhone.Text.Trim()))
                    _currentEvent.Contact += "|" + SR.GetResource(MobileName) + tbPhone.Text.Trim();


                // A missing end defaults to 09:00 tomorrow and a missing start to 09:00 today.
                if (_currentEvent.DateTo.IsNull())
                {
                    _currentEvent.DateTo = DateTime.Now.Date.AddDays(1).AddHours(9);
                }
                if (_currentEvent.DateFrom.IsNull())
                {
                    _currentEvent.DateFrom = DateTime.Now.Date.AddHours(9);
                }

                // Zero counts as unset and is replaced; any nonzero type is kept.
                _currentEvent.EventType = _currentEvent.EventType == 0 ? 5 : _currentEvent.EventType;

                // Ownership fields are always overwritten with the signed-in user, whatever the
                // loaded meeting held.
                _currentEvent.UserId = ApplicationFramework.CurrentUser.UserId;
                _currentEvent.CLUserId = ApplicationFramework.CurrentUser.LoginUser.LocalId;
                // A null Industries becomes an empty string; an existing value is kept.
                _currentEvent.Industries = _currentEvent.Industries ?? "";
                _currentEvent.ScrmCompanyId = ApplicationFramework.CurrentUser.LoginUser.CompanyId;
                _currentEvent.IsOpenFaceSign = switchButtonOpenFace.Opened;
                return _currentEvent;
            }
            set
            {
                _currentEvent = value;
                if (_currentEvent == null)
                    _currentEvent = new CLEvent();

                // Fills the same date defaults as the getter before the pickers are set.
                if (_currentEvent.DateTo.IsNull())
                {
                    _currentEvent.DateTo = DateTime.Now.Date.AddDays(1).AddHours(9);
                }
                if (_currentEvent.DateFrom.IsNull())
                {
                    _currentEvent.DateFrom = DateTime.Now.Date.AddHours(9);
                }

                tbEventName.Text = _currentEvent.Title;

                tbAddress.Text = _currentEvent.Address;

                // panelEventNameInput holds tbAddress, so this locks the address box; nothing here
                // re-enables it when a later meeting is not online.
                if (_currentEvent.IsOnline)
                    panelEventNameInput.Enabled = false;

                // Only a contact carrying the phone label is split; a plain name goes to tbContact
                // whole and tbPhone is left unchanged.
                if (!string.IsNullOrEmpty(_currentEvent.Contact) && _currentEvent.Contact.Contains(SR.GetResource(MobileName)))
                {
                    // Split uses the whole label as one separator. datas[0] is the
                    // name with its trailing '|' and datas[1] is the phone.
                    var datas = _currentEvent.Contact.Split(new[] { SR.GetResource(MobileName) },
                        StringSplitOptions.RemoveEmptyEntries);
                    // With an empty name the stored value is "|" + label + phone, so datas[0] is
                    // "|" and TrimEnd leaves an empty contact.
                    if (datas.Length > 0)
                    {
                        tbContact.Text = datas[0].TrimEnd('|');
                        if (tbContact.Text.Trim() == "|")
                            tbContact.Text = "";
                    }
                    if (datas.Length > 1)
                    {
                        tbPhone.Text = datas[1];
                    }
                }
                else
                    tbContact.Text = _currentEvent.Contact;

                dateFromPicker.Value = _currentEvent.DateFrom;

                dateToPicker.Value = _currentEvent.DateTo;

                //人脸融合
                if (!_currentEvent.EnableModules.Contains(HYEnum.PackageChildsType.Recognition))
                {
                    // Without the Recognition module the switch is forced off and the tip and
                    // apply labels stay visible; with it, the stored flag is used and both hints
                    // are hidden.
                    switchButtonOpenFace.Opened = false;
                }
                else
                {
                    switchButtonOpenFace.Opened = _currentEvent.IsOpenFaceSign;
                    lblEnabledFaceTip.Hide();
                    lblFaceApply.Hide();
                }
                lblOpenStatus.Visible = switchButtonOpenFace.Opened;

                //记录用户打开之前的状态，如果用户在打开之前的状态上做了操作，则保存的时候一并提交
                if (!_oldOpenFaceStatus.HasValue)
                    _oldOpenFaceStatus = switchButtonOpenFace.Opened;
            }
        }

        /// <summary>
        /// Set only by the switch click handler; it stays false when the user never touches the
        /// switch.
        /// </summary>
        public bool IsOpenFaceSignIn
        {
            get;
            private set;
        }

        /// <summary>
        /// An id of 0 or below means create; a positive id means edit.
        /// </summary>
        public UcAddOrUpdateEvent(long currentEventId = 0)
        {
            // Controls must exist before the presenter is created, since the presenter works
            // through this control.
            InitializeComponent();
            _currentEventId = currentEventId;
            _presenter = new AddOrUpdateEventPresenter(this);
        }

        public override void SaveSuccessed()
        {
            base.SaveSuccessed();
            // Runs after the base handling, so the screen switch and disposal come last.
            EnsureClientsIsOffline();
        }

        /// <summary>
        /// Runs the offline check off the UI thread. The completed handler runs on the thread that
        /// started the worker, so it can show dialogs and switch screens.
        /// </summary>
        private void EnsureClientsIsOffline()
        {
            // The BackgroundWorker is created on the UI thread, which is why its completed handler
            // runs on the UI thread.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, args) =>
            {
                // Only a new meeting (id 0 or below) takes the connected devices offline. An edit
                // just waits 50 ms and then goes through the same completion path.
                if (_currentEventId <= 0)
                {
                    try
                    {
                        //开闭插座
                        OnlineDeviceStatusMonitor.Instance.EnsureClientsIsOffline();
                    }
                    catch (Exception ex)
                    {
                        // The exception is passed through Result rather than rethrown, so the
                        // completed handler can show its message.
                        args.Result = ex;
                    }
                }
                else
                    Thread.Sleep(50);
            };
            worker.RunWorkerCompleted += (sender, args) =>
            {
                // Result stays null for an edit and for a successful offline check, so both cases
                // take the success branch.
                var exception = args.Result as Exception;
                if (exception != null)
                {
                    this.ShowError(exception.Message, "错误");
                }
                else
                {
                    //跳转到会议页面
                    ApplicationFramework.ChangeCurrentEvent(CurrentEntity);
                    // Each CurrentEntity read copies the inputs into the cached meeting again, so
                    // both reads here return the same object.
                    var ucEventHome = new EventHome.UcEventHome(CurrentEntity.EventId);
                    this.OwnerContainer.Show(ucEventHome);
                }

                // The screen is disposed on both success and error, so a failed offline check
                // still closes it.
                base.Dispose();
            };
            // Returns at once; the save click handler finishes before the offline check completes.
            worker.RunWorkerAsync();
        }

        private void btnCreateEvent_Click(object sender, EventArgs e)
        {
            // The presenter validates and saves; on success it is expected to call SaveSuccessed.
            _presenter.Save();
        }

        /// <summary>
        /// 获取数据值
        /// </summary>
        private void UcCreateEvent_Load(object sender, EventArgs e)
        {
            // InitView must run before InitFaceSetting, which reads CurrentEntity.EventId.
            _presenter.InitView(_currentEventId.ToString());
            // Uses the constructor id rather than the loaded meeting's EventId to choose the
            // title.
            lblTitle.Text = _currentEventId > 0
                ? SR.GetResource("编辑会议")
                : SR.GetResource("新建会议");

            // Reads CurrentEntity, which copies the current inputs into the cached meeting.
            InitFaceSetting();
        }

        /// <summary>
        /// 新建会议时关闭人脸签到入口
        /// </summary>
        private void InitFaceSetting()
        {
            // For a new meeting, input rows 11 and 12 collapse to zero height, and row 12 holds
            // panelFaceStatus.
            if (this.CurrentEntity.EventId <= 0)
            {
                // Row 11 is a 22 px gap and row 12 is 28 px, so together they remove 50 px from
                // the input area.
                this.tableLayoutPanelInput.RowStyles[11].Height = 0;
                this.tableLayoutPanelInput.RowStyles[12].Height = 0;

                this.panelFaceStatus.Visible = false;
                this.lblFaceStatusTitle.Visible = false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the screen without saving, the same disposal the save path uses after its
            // worker.
            base.Dispose();
        }

        /// <summary>
        /// Null until the CurrentEntity setter first runs; later sets keep the first recorded
        /// value.
        /// </summary>
        private bool? _oldOpenFaceStatus;

        private void switchButtonOpenFace_Click(object sender, EventArgs e)
        {
            // An open switch is closed first, so a warning or a declined question leaves it off.
            // Turning on needs the module and a Yes.
            if (switchButtonOpenFace.Opened)
            {
                // Turned off before any prompt, so a warning or a declined question returns with
                // the switch off.
                switchButtonOpenFace.Opened = false;
                if (!this.CurrentEntity.EnableModules.Contains(HYEnum.PackageChildsType.Recognition))
                {
                    this.ShowWarning(SR.GetResource("人脸识别签到需要开通后方可使用"), "警告");
                    return;
                }
                else
                {
                    // Any answer other than Yes leaves the switch off.
                    if (this.ShowQuestion(SR.GetResource("开启人脸签到，若采用31会议报名注册，需在线上传人脸头像。是否确定开启？"), "提示") !=
                        DialogResult.Yes)
                        return;
                    switchButtonOpenFace.Opened = true;
                }
            }
            // True only when the switch is now on and was off or unknown at first load. Turning it
            // off never sets this.
            this.IsOpenFaceSignIn = switchButtonOpenFace.Opened && (!_oldOpenFaceStatus.HasValue || !_oldOpenFaceStatus.Value);
            // The status label always follows the switch, matching what the setter does on load.
            lblOpenStatus.Visible = switchButtonOpenFace.Opened;
        }

        private void lblFaceApply_Click(object sender, EventArgs e)
        {
            // Delegates to the presenter, which opens the page for applying for face sign-in.
            this._presenter.OpenApplyFaceWeb();
        }

        private IContainer components;
        private TableLayoutPanel tableLayoutPanelAll;
        private Panel panelTitle;
        private Label lblTitle;
        private Panel panelBottom;
        private TableLayoutPanel tableLayoutPanelBottom;
        private MouseEnterStyleExButton btnSave;
        private MouseEnterStyleExButton btnCancel;
        private AutoDrawBorderTableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelInput;
        private Panel panel9;
        private Panel panel7;
        private Panel panel5;
        private Panel panel3;
        private Panel panel1;
        private Panel panelEventName;
        private Panel panel10;
        private TextBox tbEventName;
        private Label label7;
        private Label label5;
        private Panel panel8;
        private TextBox tbPhone;
        private Label label4;
        private Panel panel6;
        private TextBox tbContact;
        private Label label3;
        private Panel panel4;
        private NoBorderDateTimePicker dateToPicker;
        private Label label2;
        private Panel panel2;
        private NoBorderDateTimePicker dateFromPicker;
        private Panel panelEventNameInput;
        private TextBox tbAddress;
        private Label label1;
        private Panel panelFaceStatus;
        private Label lblFaceStatusTitle;
        private Panel panelEnableFace;
        private Label lblFaceApply;
        private Label lblEnabledFaceTip;
        private SwitchButton switchButtonOpenFace;
        private Label lblOpenStatus;

        /// <summary>
        /// Disposes the component container when there is one, then lets the base class release the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: an outer table with a 54 px title row, a filling content row and a 74
        /// px button row, and a 400 px by 332 px input table centred in the middle. In the input
        /// table, rows 0, 2, 4, 6, 8, 10 and 12 hold name, address, start, end, contact, phone and
        /// face sign-in, with 22 px gaps between them. Save and cancel sit in columns 1 and 3 of
        /// the bottom table. Layout is suspended on every container before setup and resumed after.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelAll = new TableLayoutPanel();
            this.tableLayoutPanelMain = new AutoDrawBorderTableLayoutPanel();
            this.tableLayoutPanelInput = new TableLayoutPanel();
            this.panel9 = new Panel();
            this.panel10 = new Panel();
            this.tbEventName = new TextBox();
            this.label7 = new Label();
            this.panel7 = new Panel();
            this.label5 = new Label();
            this.panel8 = new Panel();
            this.tbPhone = new TextBox();
            this.panel5 = new Panel();
            this.label4 = new Label();
            this.panel6 = new Panel();
            this.tbContact = new TextBox();
            this.panel3 = new Panel();
            this.label3 = new Label();
            this.panel4 = new Panel();
            this.dateToPicker = new NoBorderDateTimePicker();
            this.panel1 = new Panel();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.dateFromPicker = new NoBorderDateTimePicker();
            this.panelEventName = new Panel();
            this.panelEventNameInput = new Panel();
            this.tbAddress = new TextBox();
            this.label1 = new Label();
            this.panelFaceStatus = new Panel();
            this.lblFaceStatusTitle = new Label();
            this.panelEnableFace = new Panel();
            this.lblFaceApply = new Label();
            this.lblEnabledFaceTip = new Label();
            this.switchButtonOpenFace = new SwitchButton();
            this.panelTitle = new Panel();
            this.lblTitle = new Label();
            this.panelBottom = new Panel();
            this.tableLayoutPanelBottom = new TableLayoutPanel();
            this.btnSave = new MouseEnterStyleExButton();
            this.btnCancel = new MouseEnterStyleExButton();
            this.lblOpenStatus = new Label();
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelInput.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelEventName.SuspendLayout();
            this.panelEventNameInput.SuspendLayout();
            this.panelFaceStatus.SuspendLayout();
            this.panelEnableFace.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.BackColor = Color.Transparent;
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelMain, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelTitle, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelBottom, 0, 2);
            this.tableLayoutPanelAll.Dock = DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new Point(0, 0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 74F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Size = new Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 0;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.BackColor = Color.Transparent;
            this.tableLayoutPanelMain.BorderType = BorderType.TopBottom;
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 400F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelInput, 1, 1);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(0, 54);
            this.tableLayoutPanelMain.Margin = new Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 332F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Size = new Size(1024, 476);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // tableLayoutPanelInput
            // 
            this.tableLayoutPanelInput.ColumnCount = 1;
            this.tableLayoutPanelInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelInput.Controls.Add(this.panel9, 0, 0);
            this.tableLayoutPanelInput.Controls.Add(this.panel7, 0, 10);
            this.tableLayoutPanelInput.Controls.Add(this.panel5, 0, 8);
            this.tableLayoutPanelInput.Controls.Add(this.panel3, 0, 6);
            this.tableLayoutPanelInput.Controls.Add(this.panel1, 0, 4);
            this.tableLayoutPanelInput.Controls.Add(this.panelEventName, 0, 2);
            this.tableLayoutPanelInput.Controls.Add(this.panelFaceStatus, 0, 12);
            this.tableLayoutPanelInput.Dock = DockStyle.Fill;
            this.tableLayoutPanelInput.Location = new Point(312, 72);
            this.tableLayoutPanelInput.Margin = new Padding(0);
            this.tableLayoutPanelInput.Name = "tableLayoutPanelInput";
            this.tableLayoutPanelInput.RowCount = 13;
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelInput.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelInput.Size = new Size(400, 332);
            this.tableLayoutPanelInput.TabIndex = 0;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.panel10);
            this.panel9.Controls.Add(this.label7);
            this.panel9.Dock = DockStyle.Fill;
            this.panel9.Location = new Point(0, 0);
            this.panel9.Margin = new Padding(0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(400, 28);
            this.panel9.TabIndex = 10;
            // 
            // panel10
            // 
            this.panel10.BackgroundImage = Resources.CreateEvent_Input;
            this.panel10.BackgroundImageLayout = ImageLayout.Center;
            this.panel10.Controls.Add(this.tbEventName);
            this.panel10.Location = new Point(86, 0);
            this.panel10.Margin = new Padding(0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new Size(286, 28);
            this.panel10.TabIndex = 2;
            // 
            // tbEventName
            // 
            this.tbEventName.BorderStyle = BorderStyle.None;
            this.tbEventName.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbEventName.Location = new Point(2, 6);
            this.tbEventName.Margin = new Padding(0);
            this.tbEventName.Name = "tbEventName";
            this.tbEventName.Size = new Size(282, 16);
            this.tbEventName.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AccessibleName = "会议的名称";
            this.label7.Dock = DockStyle.Left;
            this.label7.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label7.ForeColor = Color.FromArgb(75, 96, 107);
            this.label7.Location = new Point(0, 0);
            this.label7.Margin = new Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(74, 28);
            this.label7.TabIndex = 3;
            this.label7.Text = "会议的名称";
            this.label7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label5);
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(0, 250);
            this.panel7.Margin = new Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(400, 28);
            this.panel7.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AccessibleName = "联系人手机";
            this.label5.AutoSize = true;
            this.label5.Dock = DockStyle.Left;
            this.label5.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label5.ForeColor = Color.FromArgb(75, 96, 107);
            this.label5.Location = new Point(0, 0);
            this.label5.Margin = new Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(74, 19);
            this.label5.TabIndex = 4;
            this.label5.Text = "联系人手机";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel8
            // 
            this.panel8.BackgroundImage = Resources.CreateEvent_Input;
            this.panel8.BackgroundImageLayout = ImageLayout.Center;
            this.panel8.Controls.Add(this.tbPhone);
            this.panel8.Location = new Point(86, 0);
            this.panel8.Margin = new Padding(0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(286, 28);
            this.panel8.TabIndex = 3;
            // 
            // tbPhone
            // 
            this.tbPhone.BorderStyle = BorderStyle.None;
            this.tbPhone.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbPhone.Location = new Point(2, 8);
            this.tbPhone.Margin = new Padding(0);
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.Size = new Size(282, 16);
            this.tbPhone.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label4);
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Location = new Point(0, 200);
            this.panel5.Margin = new Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(400, 28);
            this.panel5.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AccessibleName = "会议联系人";
            this.label4.AutoSize = true;
            this.label4.Dock = DockStyle.Left;
            this.label4.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label4.ForeColor = Color.FromArgb(75, 96, 107);
            this.label4.Location = new Point(0, 0);
            this.label4.Margin = new Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(74, 19);
            this.label4.TabIndex = 4;
            this.label4.Text = "会议联系人";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel6
            // 
            this.panel6.BackgroundImage = Resources.CreateEvent_Input;
            this.panel6.BackgroundImageLayout = ImageLayout.Center;
            this.panel6.Controls.Add(this.tbContact);
            this.panel6.Location = new Point(86, 0);
            this.panel6.Margin = new Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(286, 28);
            this.panel6.TabIndex = 3;
            // 
            // tbContact
            // 
            this.tbContact.BorderStyle = BorderStyle.None;
            this.tbContact.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbContact.Location = new Point(2, 6);
            this.tbContact.Margin = new Padding(0);
            this.tbContact.Name = "tbContact";
            this.tbContact.Size = new Size(282, 16);
            this.tbContact.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 150);
            this.panel3.Margin = new Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(400, 28);
            this.panel3.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AccessibleName = "结束时间点";
            this.label3.Dock = DockStyle.Left;
            this.label3.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label3.ForeColor = Color.FromArgb(75, 96, 107);
            this.label3.Location = new Point(0, 0);
            this.label3.Margin = new Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(74, 28);
            this.label3.TabIndex = 4;
            this.label3.Text = "结束时间点";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = Resources.CreateEvent_Input;
            this.panel4.BackgroundImageLayout = ImageLayout.Center;
            this.panel4.Controls.Add(this.dateToPicker);
            this.panel4.Location = new Point(86, 0);
            this.panel4.Margin = new Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(286, 28);
            this.panel4.TabIndex = 3;
            // 
            // dateToPicker
            // 
            this.dateToPicker.BorderColor = Color.White;
            this.dateToPicker.BorderSize = 2;
            this.dateToPicker.CustomFormat = "yyyy年MM月dd日 HH:mm";
            this.dateToPicker.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dateToPicker.Format = DateTimePickerFormat.Custom;
            this.dateToPicker.Location = new Point(3, 3);
            this.dateToPicker.Name = "dateToPicker";
            this.dateToPicker.ShowUpDown = true;
            this.dateToPicker.Size = new Size(280, 23);
            this.dateToPicker.TabIndex = 50;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 100);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(400, 28);
            this.panel1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AccessibleName = "开始时间点";
            this.label2.Dock = DockStyle.Left;
            this.label2.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label2.ForeColor = Color.FromArgb(75, 96, 107);
            this.label2.Location = new Point(0, 0);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(74, 28);
            this.label2.TabIndex = 4;
            this.label2.Text = "开始时间点";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = Resources.CreateEvent_Input;
            this.panel2.BackgroundImageLayout = ImageLayout.Center;
            this.panel2.Controls.Add(this.dateFromPicker);
            this.panel2.Location = new Point(86, 0);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(286, 28);
            this.panel2.TabIndex = 3;
            // 
            // dateFromPicker
            // 
            this.dateFromPicker.BorderColor = Color.White;
            this.dateFromPicker.BorderSize = 2;
            this.dateFromPicker.CustomFormat = "yyyy年MM月dd日 HH:mm";
            this.dateFromPicker.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dateFromPicker.Format = DateTimePickerFormat.Custom;
            this.dateFromPicker.Location = new Point(3, 3);
            this.dateFromPicker.Name = "dateFromPicker";
            this.dateFromPicker.ShowUpDown = true;
            this.dateFromPicker.Size = new Size(280, 23);
            this.dateFromPicker.TabIndex = 49;
            // 
            // panelEventName
            // 
            this.panelEventName.Controls.Add(this.panelEventNameInput);
            this.panelEventName.Controls.Add(this.label1);
            this.panelEventName.Dock = DockStyle.Fill;
            this.panelEventName.Location = new Point(0, 50);
            this.panelEventName.Margin = new Padding(0);
            this.panelEventName.Name = "panelEventName";
            this.panelEventName.Size = new Size(400, 28);
            this.panelEventName.TabIndex = 0;
            // 
            // panelEventNameInput
            // 
            this.panelEventNameInput.BackgroundImage = Resources.CreateEvent_Input;
            this.panelEventNameInput.BackgroundImageLayout = ImageLayout.Center;
            this.panelEventNameInput.Controls.Add(this.tbAddress);
            this.panelEventNameInput.Location = new Point(86, 0);
            this.panelEventNameInput.Margin = new Padding(0);
            this.panelEventNameInput.Name = "panelEventNameInput";
            this.panelEventNameInput.Size = new Size(286, 28);
            this.panelEventNameInput.TabIndex = 2;
            // 
            // tbAddress
            // 
            this.tbAddress.BorderStyle = BorderStyle.None;
            this.tbAddress.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbAddress.Location = new Point(2, 6);
            this.tbAddress.Margin = new Padding(0);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new Size(282, 16);
            this.tbAddress.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AccessibleName = "会场的名称";
            this.label1.Dock = DockStyle.Left;
            this.label1.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label1.ForeColor = Color.FromArgb(75, 96, 107);
            this.label1.Location = new Point(0, 0);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(74, 28);
            this.label1.TabIndex = 3;
            this.label1.Text = "会场的名称";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelFaceStatus
            // 
            this.panelFaceStatus.Controls.Add(this.lblFaceStatusTitle);
            this.panelFaceStatus.Controls.Add(this.panelEnableFace);
            this.panelFaceStatus.Dock = DockStyle.Fill;
            this.panelFaceStatus.Location = new Point(3, 303);
            this.panelFaceStatus.Name = "panelFaceStatus";
            this.panelFaceStatus.Size = new Size(394, 26);
            this.panelFaceStatus.TabIndex = 11;
            // 
            // lblFaceStatusTitle
            // 
            this.lblFaceStatusTitle.AccessibleName = "人脸签到";
            this.lblFaceStatusTitle.Dock = DockStyle.Left;
            this.lblFaceStatusTitle.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFaceStatusTitle.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblFaceStatusTitle.Location = new Point(0, 0);
            this.lblFaceStatusTitle.Margin = new Padding(0);
            this.lblFaceStatusTitle.Name = "lblFaceStatusTitle";
            this.lblFaceStatusTitle.Size = new Size(61, 26);
            this.lblFaceStatusTitle.TabIndex = 4;
            this.lblFaceStatusTitle.Text = "人脸签到";
            this.lblFaceStatusTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelEnableFace
            // 
            this.panelEnableFace.BackgroundImageLayout = ImageLayout.Center;
            this.panelEnableFace.Controls.Add(this.lblOpenStatus);
            this.panelEnableFace.Controls.Add(this.lblFaceApply);
            this.panelEnableFace.Controls.Add(this.lblEnabledFaceTip);
            this.panelEnableFace.Controls.Add(this.switchButtonOpenFace);
            this.panelEnableFace.Location = new Point(81, -3);
            this.panelEnableFace.Margin = new Padding(0);
            this.panelEnableFace.Name = "panelEnableFace";
            this.panelEnableFace.Size = new Size(312, 32);
            this.panelEnableFace.TabIndex = 3;
            // 
            // lblFaceApply
            // 
            this.lblFaceApply.AccessibleName = "申请开通";
            this.lblFaceApply.AutoSize = true;
            this.lblFaceApply.Cursor = Cursors.Hand;
            this.lblFaceApply.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFaceApply.ForeColor = Color.FromArgb(255, 128, 64);
            this.lblFaceApply.Location = new Point(254, 7);
            this.lblFaceApply.Name = "lblFaceApply";
            this.lblFaceApply.Size = new Size(56, 17);
            this.lblFaceApply.TabIndex = 74;
            this.lblFaceApply.Text = "申请开通";
            this.lblFaceApply.Click += new EventHandler(this.lblFaceApply_Click);
            // 
            // lblEnabledFaceTip
            // 
            this.lblEnabledFaceTip.AccessibleName = "人脸识别签到需要开通后方可使用，";
            this.lblEnabledFaceTip.AutoSize = true;
            this.lblEnabledFaceTip.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblEnabledFaceTip.ForeColor = Color.FromArgb(167, 173, 177);
            this.lblEnabledFaceTip.Location = new Point(58, 8);
            this.lblEnabledFaceTip.Name = "lblEnabledFaceTip";
            this.lblEnabledFaceTip.Size = new Size(200, 17);
            this.lblEnabledFaceTip.TabIndex = 73;
            this.lblEnabledFaceTip.Text = "人脸识别签到需要开通后方可使用，";
            // 
            // switchButtonOpenFace
            // 
            this.switchButtonOpenFace.ActionDescription = null;
            this.switchButtonOpenFace.ActionName = null;
            this.switchButtonOpenFace.BackColor = Color.White;
            this.switchButtonOpenFace.ClosedBackColor = Color.FromArgb(220, 223, 230);
            this.switchButtonOpenFace.ClosedForeColor = Color.White;
            this.switchButtonOpenFace.Cursor = Cursors.Hand;
            this.switchButtonOpenFace.Location = new Point(2, 3);
            this.switchButtonOpenFace.Name = "switchButtonOpenFace";
            this.switchButtonOpenFace.Opened = false;
            this.switchButtonOpenFace.OpenedBackColor = Color.FromArgb(20, 207, 102);
            this.switchButtonOpenFace.OpenedForeColor = Color.White;
            this.switchButtonOpenFace.ShowText = false;
            this.switchButtonOpenFace.Size = new Size(50, 25);
            this.switchButtonOpenFace.TabIndex = 72;
            this.switchButtonOpenFace.Click += new EventHandler(this.switchButtonOpenFace_Click);
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = Color.FromArgb(247, 250, 249);
            this.panelTitle.Controls.Add(this.lblTitle);
            this.panelTitle.Dock = DockStyle.Fill;
            this.panelTitle.Location = new Point(0, 0);
            this.panelTitle.Margin = new Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new Size(1024, 54);
            this.panelTitle.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleName = "新建会议";
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("微软雅黑", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new Point(18, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(74, 22);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "新建会议";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = Color.FromArgb(252, 252, 252);
            this.panelBottom.Controls.Add(this.tableLayoutPanelBottom);
            this.panelBottom.Dock = DockStyle.Fill;
            this.panelBottom.Location = new Point(0, 530);
            this.panelBottom.Margin = new Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(1024, 74);
            this.panelBottom.TabIndex = 2;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.ColumnCount = 5;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Controls.Add(this.btnSave, 1, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.btnCancel, 3, 1);
            this.tableLayoutPanelBottom.Dock = DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new Point(0, 0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 3;
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Size = new Size(1024, 74);
            this.tableLayoutPanelBottom.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.AccessibleName = "完成";
            this.btnSave.ActionDescription = null;
            this.btnSave.ActionName = null;
            this.btnSave.BackgroundImage = Resources.bg_btn2;
            this.btnSave.BackgroundImageLayout = ImageLayout.Center;
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnSave.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnSave.Location = new Point(372, 23);
            this.btnSave.Margin = new Padding(0);
            this.btnSave.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnSave.MouseEnterFont = null;
            this.btnSave.MouseEnterForeColor = Color.White;
            this.btnSave.Name = "btnSave";
            this.btnSave.NotSupportBackgroundImage = null;
            this.btnSave.NotSupportFont = null;
            this.btnSave.NotSupportForeColor = Color.Empty;
            this.btnSave.NotSupportLanClientModel = true;
            this.btnSave.NotSupportOfflineModel = true;
            this.btnSave.NotSupportPartialClientModel = false;
            this.btnSave.Selectable = false;
            this.btnSave.Size = new Size(130, 28);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "完成";
            this.btnSave.ToolTipText = null;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnCreateEvent_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleName = "取消";
            this.btnCancel.ActionDescription = null;
            this.btnCancel.ActionName = null;
            this.btnCancel.BackgroundImage = Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Center;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new Point(522, 23);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotSupportBackgroundImage = null;
            this.btnCancel.NotSupportFont = null;
            this.btnCancel.NotSupportForeColor = Color.Empty;
            this.btnCancel.NotSupportLanClientModel = false;
            this.btnCancel.NotSupportOfflineModel = false;
            this.btnCancel.NotSupportPartialClientModel = false;
            this.btnCancel.Selectable = false;
            this.btnCancel.Size = new Size(130, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblOpenStatus
            // 
            this.lblOpenStatus.AccessibleName = "已开启";
            this.lblOpenStatus.AutoSize = true;
            this.lblOpenStatus.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblOpenStatus.ForeColor = Color.FromArgb(22, 42, 52);
            this.lblOpenStatus.Location = new Point(56, 8);
            this.lblOpenStatus.Name = "lblOpenStatus";
            this.lblOpenStatus.Size = new Size(44, 17);
            this.lblOpenStatus.TabIndex = 75;
            this.lblOpenStatus.Text = "已开启";
            this.lblOpenStatus.Visible = false;
            // 
            // UcAddOrUpdateEvent
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new Padding(0);
            this.Name = "UcAddOrUpdateEvent";
            this.Size = new Size(1024, 604);
            this.Load += new EventHandler(this.UcCreateEvent_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelInput.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelEventName.ResumeLayout(false);
            this.panelEventNameInput.ResumeLayout(false);
            this.panelEventNameInput.PerformLayout();
            this.panelFaceStatus.ResumeLayout(false);
            this.panelEnableFace.ResumeLayout(false);
            this.panelEnableFace.PerformLayout();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
