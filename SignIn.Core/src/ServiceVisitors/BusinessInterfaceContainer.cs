/*
 * Maps each business model interface to its concrete model class through one singleton visitor.
 * RegisterAllType runs the base registrations first and then adds one pair per interface with
 * RegisterType. Unlike DataAccessInterfaceContainer, nothing here depends on configuration, so
 * every run gets the same mappings. The singleton reaches the rest of the program as
 * Visitors.BusinessInterfaceVisitor.
 */
using static SignIn.Common.Logger;
using SignIn.Common.ServiceContainer;
using SignIn.DataAccess.Interface;
using SignIn.Core.Interface;

namespace SignIn.Core.ServiceVisitors
{
    /// <summary>
    /// Holds the mapping from each business interface to its concrete model class, one registration
    /// per interface.
    /// </summary>
    class BusinessInterfaceContainer : AbstractBaseVisitor
    {
        /// <summary>
        /// The private constructor leaves Instance as the only object of this class.
        /// </summary>
        private BusinessInterfaceContainer()
        {
        }

        /// <summary>
        /// Built by the static initializer. Visitors.BusinessInterfaceVisitor holds this same
        /// reference, so both names lead to one set of registrations.
        /// </summary>
        public static readonly IInterfaceVisitor Instance = new BusinessInterfaceContainer();

        /// <summary>
        /// 注册组件
        /// </summary> 
        protected override void RegisterAllType()
        {
            // The base registrations run first, so every mapping added below comes after them.
            base.RegisterAllType(); 
            
            // Each interface is registered exactly once here; adding a model means adding its pair
            // to this list.
            RegisterType<IUserModel, UserModel>();
            RegisterType<IEventModel, EventModel>();
            RegisterType<ISpotModel, SpotModel>();
            RegisterType<IAppConfigModel, AppConfigModel>();
            // DataAccessInterfaceContainer picks the store for this model by database type, but
            // the model class mapped here is the same for every type.
            RegisterType<IEventJoinModel, EventJoinModel>();
            RegisterType<IImportEventJoinMatchLogModel, ImportEventJoinMatchLogModel>();
            RegisterType<IScanLogModel, ScanLogModel>();
            RegisterType<ISignInDeviceModel, SignInDeviceModel>();
            RegisterType<ISignCodeMessageModel, SignCodeMessageModel>();
            RegisterType<ISignInSendMessageRequestModel, SignInSendMessageRequestModel>();
            RegisterType<IMessageTempleteModel, MessageTempleteModel>();
            RegisterType<INoticeMessageModel, NoticeMessageModel>();
            RegisterType<INoticeMessageDetailModel, NoticeMessageDetailModel>();
            RegisterType<ILoginLogModel, LoginLogModel>();
            RegisterType<IJoinContactModel, JoinContactModel>();
            RegisterType<IPrintGroupModel, PrintGroupModel>();
            RegisterType<IBatchMatchJoinPhotoLogModel, BatchMatchJoinPhotoLogModel>();
            // Neither this pair nor any pair from IChestCardDesignModel on, apart from
            // IDataSyncInfoModel, has a matching data access interface registered in
            // DataAccessInterfaceContainer.
            RegisterType<IUserChargeCheckResultModel, UserChargeCheckResultModel>();
            RegisterType<IDistributionRuleModel, DistributionRuleModel>();
            // From here to the end, the pairs run in alphabetical order of interface name. Placing
            // a new pair in that order makes a doubled or absent interface easy to spot.
            RegisterType<IChestCardDesignModel, ChestCardDesignModel>();
            RegisterType<IControlItemCmdModel, ControlItemCmdModel>();
            // Like IEventJoinModel, IScanLogModel and ILoginLogModel, its data access class is one
            // of the four that DataAccessInterfaceContainer switches between the object database
            // and the file database.
            RegisterType<IDataSyncInfoModel, DataSyncInfoModel>();
            RegisterType<IDeviceMessageModel, DeviceMessageModel>();
            RegisterType<IDeviceMessageRelationModel, DeviceMessageRelationModel>();
            RegisterType<IEventCanSignInJoinCountInfoDataModel, EventCanSignInJoinCountInfoDataModel>();
            RegisterType<IEventDiffDataUploadLogModel, EventDiffDataUploadLogModel>();
            RegisterType<IEventJoinListTableColumnsModel, EventJoinListTableColumnsModel>();
            RegisterType<IExternalDeviceStatusLogModel, ExternalDeviceStatusLogModel>();
            RegisterType<IGuessUserModel, GuessUserModel>();
            RegisterType<IImportEventJoinConfigModel, ImportEventJoinConfigModel>();
            RegisterType<IImportJoinLogModel, ImportJoinLogModel>();
            RegisterType<IJoinInvoiceModel, JoinInvoiceModel>();
            RegisterType<IJoinModifyLogModel, JoinModifyLogModel>();
            RegisterType<IJoinOfflinePayLogModel, JoinOfflinePayLogModel>();
            // ILuckyItemModel sorts before ILuckyModel because, at the first character where they
            // differ, 'I' comes before 'M'.
            RegisterType<ILuckyItemModel, LuckyItemModel>();
            RegisterType<ILuckyModel, LuckyModel>();
            RegisterType<ILuckyWinnerModel, LuckyWinnerModel>();
            RegisterType<IOperationLogModel, OperationLogModel>();
            RegisterType<IPersonModel, PersonModel>();
            RegisterType<IPrintCardLogModel, PrintCardLogModel>();
            RegisterType<IScanFailedLogModel, ScanFailedLogModel>();
            RegisterType<ISelfMachineUseAuthorizationModel, SelfMachineUseAuthorizationModel>();
            RegisterType<IShakeUserModel, ShakeUserModel>();
            RegisterType<ISignInDeviceOperationLogModel, SignInDeviceOperationLogModel>();
            RegisterType<ISignInEventDeviceModel, SignInEventDeviceModel>();
            RegisterType<ISpotGroupModel, SpotGroupModel>();
            RegisterType<ISynLogModel, SynLogModel>();
            RegisterType<IWallModel, WallModel>();
            RegisterType<IWallSkinModel, WallSkinModel>();
        }
    }
}
