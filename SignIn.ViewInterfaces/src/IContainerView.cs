using SignIn.Entity;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Network;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 主界面
    /// </summary>
    public interface IContainerView : ISingleEntityOperationView<AppConfig>
    {
        /// <summary>
        /// 版本号
        /// </summary>
        [Obsolete("界面已停用")]
        string Version { get; set; }

        /// <summary>
        /// 当前登陆人
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// Shows a screen inside the main window's container; Count, Remove and Clear act on the
        /// same set of hosted controls.
        /// </summary>
        void Show(UserControl uc);

        /// <summary>
        /// 数量
        /// </summary>
        int Count { get; }

        /// <summary>
        /// 移除
        /// </summary>
        void Remove(UserControl uc);

        /// <summary>
        /// 清空容器
        /// </summary>
        void Clear();

        #region 签到获取签到流程、签到项目、签到设备等会并重启签到采用
        /// <summary>
        /// 刷新会议
        /// </summary>
        void RefreshTerms();

        /// <summary>
        /// 保存会议配置
        /// </summary>
        void SaveAppConfig();

        /// <summary>
        /// 开始签到
        /// </summary>
        void StartSignIn();
        #endregion

        /// <summary>
        /// 激活的控件
        /// </summary>
        /// <param name="userControl"></param>
        /// <returns></returns>
        bool IsActivedControl(UserControl userControl);

        /// <summary>
        /// Reports whether the card readers are attached, so screens can choose how input is taken.
        /// </summary>
        bool RfidReaderConnected { get; }

        /// <summary>
        /// False when no ID card reader is attached, so reading ID cards is not possible.
        /// </summary>
        bool IdCardReaderConnected { get; }

        /// <summary>
        /// 检查是否允许转换网络状态
        /// </summary>
        void CheckCanChangeNetworkState(UserControl control);

        /// <summary>
        /// 显示网络诊断报告
        /// </summary>
        void ShowNetworkDiagnosticReport(NetworkDiagnosticReport report);

        /// <summary>
        /// 加载标题栏图标
        /// </summary>
        void ShowCustomeIcon(string path = "");


        /// <summary>
        /// 启动微信签到打印管理服务
        /// </summary>
        void StartWxSignInPrintManange();

        /// <summary>
        /// 显示用户状态异常信息
        /// </summary>
        /// <param name="ex"></param>
        void ShowUserBadStatusException(BadUserStatusException ex);

        /// <summary>
        /// 显示设备消息列表
        /// </summary>
        /// <param name="devices"></param>
        /// <param name="isRead">是否已阅读</param>
        void ShowDeviceMessagesListView(List<SignInEventDevice> devices, bool? isRead = null);

        /// <summary>
        /// 转换网络状态 错误日照上传
        /// </summary>
        event EventHandler<RunNetworkChangeOutOnlineStateEventArgs> NetworkChangeOutOnlineState;

        /// <summary>
        /// Raised when switching from online to offline.
        /// </summary>
        event EventHandler<RunNetworkChangeOutOfflineStateEventArgs> NetworkChangeOutOfflineState;

        /// <summary>
        /// Raised when switching into automatic network selection.
        /// </summary>
        event EventHandler<RunNetworkChangeOutAutoStateEventArgs> NetworkChangeOutAutoState;

        /// <summary>
        /// 注消成功
        /// </summary>
        void LogoutSuccessed();
        #region 离线数据同步
        /// <summary>
        /// 同步离线期间办理的会务数据
        /// </summary>
        void SynchEventData();
        /// <summary>
        /// 同步离线期间第二次打印的数据
        /// </summary>
        void SynchEventJoins();
        #endregion

        /// <summary>
        /// 提示可签到人员不足
        /// </summary>
        void ShowCanSignInCountInsufficient(long notSignInCount, long canSignInCount);

        /// <summary>
        /// 提示可签到人员为空
        /// </summary>
        void ShowCanSignInCountIsEmpty();

        /// <summary>
        /// 购买可签到人员数量
        /// </summary>
        void BuyCanSignInJoinCount();


        /// <summary>
        /// Opens the given report; refresh reloads its data even when the report is already open.
        /// </summary>
        void NavgateReport(Common.Enums.ReportType reportType, bool refresh = false);


        /// <summary>
        /// Tracks a photo upload that keeps running in the background after its import screen
        /// closes.
        /// </summary>
        void AttachImportPhotoTask(BackgroundRunUploadTask log);
    }
}
