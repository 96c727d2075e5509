// Members of FrmMain from the first commit that call classes of another version of the product, which exist nowhere in
// this tree (the welcome page UcWelcomePage and its presenter, FrmLanUp, CommonSetting, FrmConfigMessage, UcSkinConfig,
// FrmPersonConfig, the old view-interface types, the LogCommon logger). Kept unchanged and left out of the build
// (SignIn.Components csproj); the built FrmMain (FrmMain.cs, FrmMain.Shell.cs) has the working handlers wired in InitializeComponent.
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SignIn.Components
{
    public sealed partial class FrmMain
    {
        #region 属性


        /// <summary>
        /// 网络信息
        /// </summary>
        private Entity.Response.AppClientInfoResponse AppClientInfoResponse { get; set; }


        private void LeftNavigateMenu(MenuType type)
        {
        }



        private void SwitchPage(ContainerBase ucController)
        {
        }


        #endregion

        #region 视图接口


        public State ViewState { get; set; }

        /// <summary>
        /// Another name for NetworkAppConfig; reading or writing either one changes the same value.
        /// </summary>
        public Entity.AppConfig SelectedEntity
        {
            get
            {
                return NetworkAppConfig;
            }
            set
            {
                NetworkAppConfig = value;
            }
        }

        public event OnActionStartHandler OnActionStart;

        public event OnActionCompletedHandler OnActionCompleted;

        public void DataReload(Entity.Base.RequestBase request)
        {
            // Ignores the request and runs the network-change timer handler directly, as if that
            // timer had fired.
            timerChangeNetwork_Tick(timerChangeNetwork, new EventArgs());
        }

        /// <summary>
        /// 添加操作按扭
        /// </summary>
        /// <param name="buttons"></param>
        /// <param name="autoSort"></param>
        public void AddButtons(System.Collections.Generic.List<Framework.BaseControls.CustomButton> buttons, bool autoSort)
        {

        }

        public void Search(Entity.Request.QueryRequest request)
        {
        }



        public void LoadDataFromEntity(Entity.AppConfig entity)
        {
            // Stores the entity in the same field that SelectedEntity exposes.
            NetworkAppConfig = entity;
        }

        #endregion

        #region 按扭、菜单事件

        /// <summary>
        /// 切换到签到模块
        /// </summary>
        public void ShowBoxesPage()
        {
            // Starting check-in is handed to the welcome page presenter.
            WelcomePagePresenter.StartSign();
        }

        private void btnPerson_Click(object sender, EventArgs e)
        {
            new FrmPersonConfig().ShowDialog();
        }


        /// <summary>
        /// 当签到窗口已经加载完成
        /// </summary>
        public void OnShown2AndLoadCompleted()
        {
            //创建序列化、异步方式兼听数据

            EventAggregatorProxy.Current.AddObserver("SigninForm_Shown2", (sender, args) =>
            {
                // The observer for "SigninForm_Shown2" only writes the sender and the arguments to
                // the console as JSON, then returns a completed task.
                System.Console.WriteLine(JsonConvert.SerializeObject(sender));
                System.Console.WriteLine(JsonConvert.SerializeObject(args));
                return Task.FromResult(1);
            });
        }


        private void btnChangeSkin_Click(object sender, EventArgs e)
        {
            new UcSkinConfig().ShowInForm();
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            // While the QR code is shown, a click less than 5 seconds after SinginTime is ignored.
            // For example, at 3 s the method returns without minimizing; at 6 s the page is
            // regenerated and QR requests stop before the window is minimized.
            if (CommonSetting.QrIsShow)
            {
                var defferent= DateTime.Now.Subtract(CommonSetting.SinginTime);
                if (defferent.TotalSeconds<5)
                {
                    return;
                }
                GeneratePage();

                FrmLanUp.StopReqQr();

            }
            LogCommon.FileHandler.OpLog(string.Format("[{0}]开始最小化", "FrmMain"));


                this.WindowState = FormWindowState.Minimized;

        }

        private void btnDeviceMessage_Click(object sender, EventArgs e)
        {
            //获取设备消息
            var response = ((Framework.BasePresenters.BaseWelComePresenter)WelcomePagePresenter).GetDeviceMessage(new Entity.Request.RequestBase());

            // The same hint line is appended after a line break to both the configuration and the
            // troubleshooting messages.
            response.ConfigurationMessage = string.Format("{0}{1}{2}", response.ConfigurationMessage, Environment.NewLine, "查看详情请下载手机版，扫描二维码即可");

            response.TroubleshootingMessage = string.Format("{0}{1}{2}", response.TroubleshootingMessage, Environment.NewLine, "查看详情请下载手机版，扫描二维码即可");

            // The dialog shows the local IP address held in GlobalViewConfigInfo.
            response.ClientIP = GlobalViewConfigInfo.LocalIpAddress;

            FrmConfigMessage frmConfigMessage = new FrmConfigMessage(response);
            // When IsEven is set, the dialog is placed 265 right and 200 down from the main
            // window's top-left corner instead of at its default position.
            if (this.IsEven)
            {
                frmConfigMessage.StartPosition = FormStartPosition.Manual;
                frmConfigMessage.Location = new Point(this.Location.X + 265, this.Location.Y + 200);
            }

            // The mask covers the main window while the modal dialog is open and is removed after
            // it closes.
            this.AddMask();
            // On OK, the meeting settings, the sign link and the identify config are pushed to
            // other computers in that order, and the user is told to re-enter the check-in page.
            if (frmConfigMessage.ShowDialog() == DialogResult.OK)
            {
                ((Framework.BasePresenters.BaseWelComePresenter)WelcomePagePresenter).SnapMeetingSettingToOtherComputer();
                ((Framework.BasePresenters.BaseWelComePresenter)WelcomePagePresenter).SnapSignLinkLanToOtherComputer();
                ((Framework.BasePresenters.BaseWelComePresenter)WelcomePagePresenter).SnapIdentifyConfigToOtherComputer();

                ShowSuccess("已推送成功,需重新进入签到页面生效");
            }

            frmConfigMessage.TopMost = true;
            this.BringToFront();


            this.RemoveMask();
        }

        #endregion

        /// <summary>
        /// 执行循环登录
        /// </summary>
        public void PerformLogin()
        {
            ((Framework.BasePresenters.BasePresenter)this.WelcomePagePresenter).AppCallLogin();
        }

        /// <summary>
        /// 生成二维码当前数据
        /// </summary>
        public void UploadQrData()
        {
            // Both upload calls go to the welcome page instance returned by GetInstance.
            IWelcomePageView wellComPresenter = UcWelcomePage.GetInstance();
            wellComPresenter.UploadProcessSiteHtml();
            wellComPresenter.UploadProcessUpdateHtml();
        }
    }
}
