namespace SignIn.Framework.Constants
{
    /// <summary>
    /// Keys passed to IDispatcher to register and notify handlers. A handler matches only the exact
    /// string, so each value must stay unique and unchanged, spelling included, even where a name
    /// such as Recived is misspelled. Renaming a value silently disconnects every subscriber that
    /// still uses the old text.
    /// </summary>
    public static class DispatcherKeys
    {
        /// <summary>
        /// 当前事件已更改的通参
        /// </summary>
        public const string EventChanged = "EventChanged";
        /// <summary>
        /// 事件字段数据已更改
        /// </summary>
        public const string EventFieldChanged = "EventFieldChanged";
        /// <summary>
        /// 事件参会者数量已修改
        /// </summary>
        public const string EventJoinNumChanged = "EventJoinNumChanged";
        /// <summary>
        /// 事件参会者数已删除
        /// </summary>
        public const string EventJoinsDeleted = "EventJoinsDeleted";
        /// <summary>
        /// 单个参会者已更新
        /// </summary>
        public const string SingleEventJoinChanged = "SingleEventJoinChanged";
        /// <summary>
        /// 参会者签到已完成
        /// </summary>
        public const string EventJoinSignInCompleted = "EventJoinSignInCompleted";
        /// <summary>
        /// 已取消的签到状态
        /// </summary>
        public const string CancelEventJoinSignInStatus = "CancelEventJoinSignInStatus";
        /// <summary>
        /// 更新签到人数结束
        /// </summary>
        public const string RefreshEventJoinCountCompleted = "RefreshEventJoinCountCompleted";
        /// <summary>
        /// 需上传小票数量更新
        /// </summary>
        public const string NeedUploadDataCountChanged = "NeedUploadDataCountChanged";
        /// <summary>
        /// 导入参会者完成
        /// </summary>
        public const string ImportJoinCompleted = "ImportJoinCompleted";
        /// <summary>
        /// 开始打印任务组
        /// </summary>
        public const string StartPrintTaskGroup = "StartPrintTaskGroup";
        /// <summary>
        /// 单个打印完成
        /// </summary>
        public const string PrintSingleEventJoinCompleted = "PrintSingleEventJoinCompleted";
        /// <summary>
        /// 组打印任务已完成
        /// </summary>
        public const string GroupPrintCompleted = "GroupPrintCompleted";
        /// <summary>
        /// 扩展设备状态正在变化
        /// </summary>
        public const string ExternalDeviceStatusChanging = "ExternalDeviceStatusChanging";
        /// <summary>
        /// 扩展设备状态已更新
        /// </summary>
        public const string ExternalDeviceStatusChanged = "ExternalDeviceStatusChanged";
        /// <summary>
        /// 接收到外置的扫码设备数据
        /// </summary>
        public const string RecivedExternalReaderData = "RecivedExternalReaderData";
        /// <summary>
        /// 接收到身份证刷卡设备数据
        /// </summary>
        public const string RecivedIdCardNoReaderData = "RecivedIdCardNoReaderData";
        /// <summary>
        /// 接收到触摸屏输入
        /// </summary>
        public const string RecivedTouchScreenInputData = "RecivedTouchScreenInputData";
        /// <summary>
        /// 接收到人脸识别扫描
        /// </summary>
        public const string RecivedFaceScreenInputData = "RecivedFaceScreenInputData";

        /// <summary>
        /// 接收到多重点位的添加的二维码或者rfid卡数据
        /// </summary>
        public const string RecivedAddCardInfo = "RecivedAddCardInfo";

        /// <summary>
        /// 扩展屏幕已开启
        /// </summary>
        public const string ExtScreenOpened = "ExtScreenOpened";
        /// <summary>
        /// 扩展屏幕已关闭
        /// </summary>
        public const string ExtScreenClosed = "ExtScreenClosed";
        /// <summary>
        /// 网络状态正在发生变化
        /// </summary>
        public const string NetworkStateChanging = "NetworkStateChanging";
        /// <summary>
        /// 当前事件已更改
        /// </summary>
        public const string CurrentEventChanged = "CurrentEventChanged";
        /// <summary>
        /// 激活点位已更改
        /// </summary>
        public const string ActivedSpotChanged = "ActivedSpotChanged";
        /// <summary>
        /// 执行系统关机
        /// </summary>
        public const string SystemShutdown = "SystemShutdown";

        /// <summary>
        /// 参会者照片下载成功
        /// </summary>
        public const string EventJoinImageDownloadSuccessed = "EventJoinImageDownloadSuccessed";
        /// <summary>
        /// 点位背景图下载成功
        /// </summary>
        public const string SpotBackgroundImageDownloadSuccessed = "SpotBackgroundImageDownloadSuccessed";
        /// <summary>
        /// 胸卡设计底层图下载成功
        /// </summary>
        public const string ChestCardDesignLayerImageDownloadSuccessed = "ChestCardDesignLayerImageDownloadSuccessed";
        /// <summary>
        /// 胸卡设计封面图生成成功
        /// </summary>
        public const string ChestCardCoverGenerateSuccessed = "ChestCardCoverGenerateSuccessed";
        /// <summary>
        /// 图片已上传成功
        /// </summary>
        public const string EventJoinImageChanged = "EventJoinImageChanged";
        /// <summary>
        /// 导出数据到文件成功
        /// </summary>
        public const string ExportDataToFileSuccessed = "ExportDataToFileSuccessed";
        /// <summary>
        /// 网络已切换为在线模式成功
        /// </summary>
        public const string ChangeNetworkToOnlineSuccessed = "ChangeNetworkToOnlineSuccessed";
        /// <summary>
        /// 网络已切换为离线模式成功
        /// </summary>
        public const string ChangeNetworkToOfflineSuccessed = "ChangeNetworkToOfflineSuccessed";
        /// <summary>
        /// 启动监听服务成功
        /// </summary>
        public const string StartServiceSuccessed = "StartServiceSuccessed";
        /// <summary>
        /// 签到机登录成功
        /// </summary>
        public const string SignMachineLoginSuccessed = "SignMachineLoginSuccessed";
        /// <summary>
        /// 签到机授权信息已更改
        /// </summary>
        public const string SignMachineAuthChanged = "SignMachineAuthChanged";
        /// <summary>
        /// 接收到远程客户端的签字图片
        /// </summary>
        public const string RecivedSignImage = "RecivedSignImage";
        /// <summary>
        /// 差异数据上传完成
        /// </summary>
        public const string DiffDataSynchronizeCompleted = "DiffDataSynchronizeCompleted";
        /// <summary>
        /// 全量数据同步完成
        /// </summary>
        public const string FullDataSynchronizeCompleted = "FullDataSynchronizeCompleted";
        /// <summary>
        /// 将后台作业状态栏附加到主操作界面
        /// </summary>
        public const string AttchBackgroundTask2StatusBar = "AttchBackgroundTask2StatusBar";
        /// <summary>
        /// 检查用户动作
        /// </summary>
        public const string CheckUserAction = "CheckUserAction";

        /// <summary>
        /// Identifiers that tell which kind of data an export covers. They are compared as exact
        /// strings, like the dispatcher keys.
        /// </summary>
        public static class ExportDataType
        {
            /// <summary>
            /// 操作日志
            /// </summary>
            public const string OperationLog = "OperationLog";
            /// <summary>
            /// 签到机
            /// </summary>
            public const string SignInDevice = "SignInDevice";
            /// <summary>
            /// 设备推送的消息
            /// </summary>
            public const string RecivedDeviceMessages = "RecivedDeviceMessages";
        }
    }
}
