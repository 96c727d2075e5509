/*
 * Fills a service container with data access implementations picked by the configured database
 * type. RegisterAllType first runs the base registrations, then reads DataBaseType from
 * ApplicationFramework.CurrentParameter. It registers the same 38 data access interfaces against
 * classes from the Mongodb, NDatabase or Sqlite namespace. A database file repository is added
 * only under Mongodb, and only when image storage in the database is enabled. Ten more interfaces
 * are then registered against NDatabase classes whatever the type. The visitor is reached through
 * the static Instance field, and the settings are read at the moment the registrations run.
 */
using SignIn.Framework;

namespace SignIn.Core
{
    using SignIn.Common;
    using SignIn.Common.ServiceContainer;
    using SignIn.DataAccess.Interface;
    using SignIn.Framework.Interface;
    using SignIn.Framework.Resource.EventImages;
    using Mongodb = SignIn.DataAccess.Mongodb;
    using NDatabase = SignIn.DataAccess.NDatabase;
    using Sqlite = SignIn.DataAccess.Sqlite;

    /// <summary>
    /// DataAccess接口访问器
    /// </summary>
    internal class DataAccessInterfaceVisitor: AbstractBaseVisitor
    {
        /// <summary>
        /// The constructor is private so the only instance is the static Instance field; models
        /// obtain data access through it rather than creating their own visitor.
        /// </summary>
        private DataAccessInterfaceVisitor()
        {
            
        }

        /// <summary>
        /// Called to fill the container; each branch registers one implementation per data access
        /// interface, so a new interface must be added to all three branches or it will not resolve
        /// under the missing database type.
        /// </summary>
        protected override void RegisterAllType()
        {
            // The base registrations run first, so any interface registered again below is
            // registered after them.
            base.RegisterAllType();

            //根据数据库类型注入不同的实现
            var dataBaseType = ApplicationFramework.CurrentParameter.SystemSetting.DataBaseType;
            // The database type is read once here; an unknown value matches no branch and leaves
            // only the base registrations in place.
            if (dataBaseType == SignIn.Common.Enums.DataBaseType.Mongodb)
            {
                // Each call maps one interface to one concrete class with a lifetime. Apart from
                // the singleton lifetimes of event join and scan log, the branches differ only in
                // the namespace alias, since each pairs an interface with a class of the same
                // short name. For example, IAppConfigDataAccess resolves to
                // SignIn.DataAccess.Mongodb.AppConfigDataAccess here, and to
                // NDatabase.AppConfigDataAccess or Sqlite.AppConfigDataAccess in the other
                // branches.
                RegisterType<IAppConfigDataAccess, Mongodb.AppConfigDataAccess>(LifetimeManagerType.Transient);
                // Being transient, EventDataAccess is created anew for each resolve, so two
                // callers do not share an instance unless the class itself keeps static state.
                RegisterType<IEventDataAccess, Mongodb.EventDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISpotDataAccess, Mongodb.SpotDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IUserDataAccess, Mongodb.UserDataAccess>(LifetimeManagerType.Transient);
                // Event join and scan log access are singletons under Mongodb, so one instance is
                // shared by every caller and must tolerate concurrent use; the other interfaces
                // get a new instance per request.
                RegisterType<IEventJoinDataAccess, Mongodb.EventJoinDataAccess>(LifetimeManagerType.Singleton);
                // Under NDatabase these same two interfaces are transient. Code that relies on
                // getting the same scan log or event join object across resolves therefore behaves
                // differently depending on the database type.
                RegisterType<IScanLogDataAccess, Mongodb.ScanLogDataAccess>(LifetimeManagerType.Singleton);
                // From here to the end of the Mongodb branch every registration is transient; only
                // event join and scan log are singletons in this branch.
                RegisterType<ILoginLogDataAccess, Mongodb.LoginLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IDataSyncInfoDataAccess, Mongodb.DataSyncInfoDataAccess>(LifetimeManagerType.Transient);
                // IImportEventJoinMatchLogModelDataAccess and
                // IImportEventJoinConfigModelDataAccess, further down, are separate interfaces,
                // and both must be registered in every branch.
                RegisterType<IImportEventJoinMatchLogModelDataAccess, Mongodb.ImportEventJoinMatchLogModelDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISignInDeviceDataAccess, Mongodb.SignInDeviceDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISignCodeMessageDataAccess, Mongodb.SignCodeMessageDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISignInSendMessageRequestDataAccess, Mongodb.SignInSendMessageRequestDataAccess>(LifetimeManagerType.Transient);
                // The Templete spelling is part of both the interface and the class name in every
                // branch, so a search for the usual spelling will miss these registrations.
                RegisterType<IMessageTempleteDataAccess, Mongodb.MessageTempleteDataAccess>(LifetimeManagerType.Transient);
                RegisterType<INoticeMessageDataAccess, Mongodb.NoticeMessageDataAccess>(LifetimeManagerType.Transient);
                RegisterType<INoticeMessageDetailDataAccess, Mongodb.NoticeMessageDetailDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IJoinContactDataAccess, Mongodb.JoinContactDataAccess>(LifetimeManagerType.Transient);
                // IPrintGroupDataAccess, IPrintCardLogDataAccess and IChestCardDesignDataAccess
                // are separate interfaces spread through this list; each branch registers all
                // three.
                RegisterType<IPrintGroupDataAccess, Mongodb.PrintGroupDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IBatchMatchJoinPhotoLogDataAccess, Mongodb.BatchMatchJoinPhotoLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IDistributionRuleDataAccess, Mongodb.DistributionRuleDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IPrintCardLogDataAccess, Mongodb.PrintCardLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISignInDeviceOperationLogDataAccess, Mongodb.SignInDeviceOperationLogDataAccess>(LifetimeManagerType.Transient);
                // ISignInEventDeviceDataAccess is a separate interface from
                // ISignInDeviceDataAccess and ISignInDeviceOperationLogDataAccess, so each needs
                // its own class in every namespace.
                RegisterType<ISignInEventDeviceDataAccess, Mongodb.SignInEventDeviceDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IDeviceMessageDataAccess, Mongodb.DeviceMessageDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IDeviceMessageRelationDataAccess, Mongodb.DeviceMessageRelationDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IEventDiffDataUploadLogDataAccess, Mongodb.EventDiffDataUploadLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISelfMachineAuthorizationDataAccess, Mongodb.SelfMachineAuthorizationDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISpotGroupDataAccess, Mongodb.SpotGroupDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IChestCardDesignDataAccess, Mongodb.ChestCardDesignDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IImportEventJoinConfigModelDataAccess, Mongodb.ImportEventJoinConfigModelDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IEventCanSignInJoinCountInfoDataAccess, Mongodb.EventCanSignInJoinCountInfoDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IEventJoinListTableColumnsDataAccess, Mongodb.EventJoinListTableColumnsDataAccess>(LifetimeManagerType.Transient);
                // JoinModifyLog, JoinOfflinePayLog and JoinInvoice are three separate interfaces,
                // listed together in this order in all three branches.
                RegisterType<IJoinModifyLogDataAccess, Mongodb.JoinModifyLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IJoinOfflinePayLogDataAccess, Mongodb.JoinOfflinePayLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IJoinInvoiceDataAccess, Mongodb.JoinInvoiceDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IExternalDeviceStatusLogDataAccess, Mongodb.ExternalDeviceStatusLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IScanFailedLogDataAccess, Mongodb.ScanFailedLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IImportJoinLogDataAccess, Mongodb.ImportJoinLogDataAccess>(LifetimeManagerType.Transient);
                // OperationLog closes the Mongodb list at 38 interfaces. The NDatabase and SQLite
                // branches register the same 38, so counting entries quickly shows whether one was
                // dropped after an edit.
                RegisterType<IOperationLogDataAccess, Mongodb.OperationLogDataAccess>(LifetimeManagerType.Transient);

                // Image storage in the database is only wired up for Mongodb; under NDatabase or
                // SQLite neither IDbFileRepository nor the factory repository is set here even
                // when the setting is on.
                if (ApplicationFramework.CurrentParameter.SystemSetting.EnableDatabaseStorageImage)
                {
                    // The factory gets its own instance directly, separate from the transient
                    // instances the container hands out for IDbFileRepository.
                    EventImageVisitorFactory.DbFileRepository = new Mongodb.MongodbFileDataAccess();
                    // This registration sits inside the setting check. With
                    // EnableDatabaseStorageImage off, IDbFileRepository resolves only if the base
                    // registrations supplied it, and EventImageVisitorFactory.DbFileRepository
                    // keeps whatever value it held before.
                    RegisterType<IDbFileRepository, Mongodb.MongodbFileDataAccess>(LifetimeManagerType.Transient);
                }
            }
            else if (dataBaseType == SignIn.Common.Enums.DataBaseType.NDatabase)
            {
                // Under NDatabase every interface, including event join and scan log, is
                // registered as transient, unlike the Mongodb and SQLite branches.
                RegisterType<IEventJoinDataAccess, NDatabase.EventJoinDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IScanLogDataAccess, NDatabase.ScanLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ILoginLogDataAccess, NDatabase.LoginLogDataAccess>(LifetimeManagerType.Transient);
                // The NDatabase list and the SQLite list below name the same interfaces in the
                // same order, entry for entry, so the two can be compared line by line when one is
                // changed.
                RegisterType<IDataSyncInfoDataAccess, NDatabase.DataSyncInfoDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IPrintCardLogDataAccess, NDatabase.PrintCardLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISignInDeviceOperationLogDataAccess, NDatabase.SignInDeviceOperationLogDataAccess>(LifetimeManagerType.Transient);

                RegisterType<ISignInEventDeviceDataAccess, NDatabase.SignInEventDeviceDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IDeviceMessageDataAccess, NDatabase.DeviceMessageDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IDeviceMessageRelationDataAccess, NDatabase.DeviceMessageRelationDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IEventDiffDataUploadLogDataAccess, NDatabase.EventDiffDataUploadLogDataAccess>(LifetimeManagerType.Transient);

                RegisterType<ISelfMachineAuthorizationDataAccess, NDatabase.SelfMachineAuthorizationDataAccess>(LifetimeManagerType.Transient);
                // The set of interfaces matches the Mongodb branch, listed in a different order;
                // order within a branch does not matter since each interface is registered once.
                RegisterType<IAppConfigDataAccess, NDatabase.AppConfigDataAccess>(LifetimeManagerType.Transient);

                // SignInDevice, SignInEventDevice and SignInDeviceOperationLog are registered
                // separately here too, each against its own NDatabase class.
                RegisterType<ISignInDeviceDataAccess, NDatabase.SignInDeviceDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IEventCanSignInJoinCountInfoDataAccess, NDatabase.EventCanSignInJoinCountInfoDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IEventJoinListTableColumnsDataAccess, NDatabase.EventJoinListTableColumnsDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISpotDataAccess, NDatabase.SpotDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISpotGroupDataAccess, NDatabase.SpotGroupDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IUserDataAccess, NDatabase.UserDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IJoinContactDataAccess, NDatabase.JoinContactDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IPrintGroupDataAccess, NDatabase.PrintGroupDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IDistributionRuleDataAccess, NDatabase.DistributionRuleDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IChestCardDesignDataAccess, NDatabase.ChestCardDesignDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IEventDataAccess, NDatabase.EventDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IJoinModifyLogDataAccess, NDatabase.JoinModifyLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IJoinOfflinePayLogDataAccess, NDatabase.JoinOfflinePayLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IJoinInvoiceDataAccess, NDatabase.JoinInvoiceDataAccess>(LifetimeManagerType.Transient);

                RegisterType<INoticeMessageDetailDataAccess, NDatabase.NoticeMessageDetailDataAccess>(LifetimeManagerType.Transient);
                RegisterType<INoticeMessageDataAccess, NDatabase.NoticeMessageDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IMessageTempleteDataAccess, NDatabase.MessageTempleteDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISignInSendMessageRequestDataAccess, NDatabase.SignInSendMessageRequestDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISignCodeMessageDataAccess, NDatabase.SignCodeMessageDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IImportEventJoinMatchLogModelDataAccess, NDatabase.ImportEventJoinMatchLogModelDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IImportEventJoinConfigModelDataAccess, NDatabase.ImportEventJoinConfigModelDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IBatchMatchJoinPhotoLogDataAccess, NDatabase.BatchMatchJoinPhotoLogDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IExternalDeviceStatusLogDataAccess, NDatabase.ExternalDeviceStatusLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IScanFailedLogDataAccess, NDatabase.ScanFailedLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IImportJoinLogDataAccess, NDatabase.ImportJoinLogDataAccess>(LifetimeManagerType.Transient);
                // OperationLog ends the NDatabase branch. Control then skips the SQLite branch and
                // goes straight to the shared registrations after the if chain.
                RegisterType<IOperationLogDataAccess, NDatabase.OperationLogDataAccess>(LifetimeManagerType.Transient);
            }
            else if (dataBaseType == SignIn.Common.Enums.DataBaseType.SqLite)
            {
                // As with Mongodb, event join and scan log access are singletons under SQLite, so
                // state held by these instances is shared across all callers.
                RegisterType<IEventJoinDataAccess, Sqlite.EventJoinDataAccess>(LifetimeManagerType.Singleton);
                // Of the 38 SQLite registrations, only this one and EventJoin above are
                // singletons. The remaining entries follow the NDatabase order with only the alias
                // changed.
                RegisterType<IScanLogDataAccess, Sqlite.ScanLogDataAccess>(LifetimeManagerType.Singleton);
                RegisterType<ILoginLogDataAccess, Sqlite.LoginLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IDataSyncInfoDataAccess, Sqlite.DataSyncInfoDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IPrintCardLogDataAccess, Sqlite.PrintCardLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISignInDeviceOperationLogDataAccess, Sqlite.SignInDeviceOperationLogDataAccess>(LifetimeManagerType.Transient);

                RegisterType<ISignInEventDeviceDataAccess, Sqlite.SignInEventDeviceDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IDeviceMessageDataAccess, Sqlite.DeviceMessageDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IDeviceMessageRelationDataAccess, Sqlite.DeviceMessageRelationDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IEventDiffDataUploadLogDataAccess, Sqlite.EventDiffDataUploadLogDataAccess>(LifetimeManagerType.Transient);

                RegisterType<ISelfMachineAuthorizationDataAccess, Sqlite.SelfMachineAuthorizationDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IAppConfigDataAccess, Sqlite.AppConfigDataAccess>(LifetimeManagerType.Transient);

                RegisterType<ISignInDeviceDataAccess, Sqlite.SignInDeviceDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IEventCanSignInJoinCountInfoDataAccess, Sqlite.EventCanSignInJoinCountInfoDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IEventJoinListTableColumnsDataAccess, Sqlite.EventJoinListTableColumnsDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISpotDataAccess, Sqlite.SpotDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISpotGroupDataAccess, Sqlite.SpotGroupDataAccess>(LifetimeManagerType.Transient);
                // IUserDataAccess resolves to Sqlite.UserDataAccess. IPersonDataAccess, registered
                // after the branches, is a distinct interface backed by an NDatabase class.
                RegisterType<IUserDataAccess, Sqlite.UserDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IJoinContactDataAccess, Sqlite.JoinContactDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IPrintGroupDataAccess, Sqlite.PrintGroupDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IDistributionRuleDataAccess, Sqlite.DistributionRuleDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IChestCardDesignDataAccess, Sqlite.ChestCardDesignDataAccess>(LifetimeManagerType.Transient);

                // IEventDataAccess is registered the same way in every branch: transient, against
                // a same-named class under that branch's alias.
                RegisterType<IEventDataAccess, Sqlite.EventDataAccess>(LifetimeManagerType.Transient);
                
                RegisterType<IJoinModifyLogDataAccess, Sqlite.JoinModifyLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IJoinOfflinePayLogDataAccess, Sqlite.JoinOfflinePayLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IJoinInvoiceDataAccess, Sqlite.JoinInvoiceDataAccess>(LifetimeManagerType.Transient);

                RegisterType<INoticeMessageDetailDataAccess, Sqlite.NoticeMessageDetailDataAccess>(LifetimeManagerType.Transient);
                RegisterType<INoticeMessageDataAccess, Sqlite.NoticeMessageDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IMessageTempleteDataAccess, Sqlite.MessageTempleteDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISignInSendMessageRequestDataAccess, Sqlite.SignInSendMessageRequestDataAccess>(LifetimeManagerType.Transient);
                RegisterType<ISignCodeMessageDataAccess, Sqlite.SignCodeMessageDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IImportEventJoinMatchLogModelDataAccess, Sqlite.ImportEventJoinMatchLogModelDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IImportEventJoinConfigModelDataAccess, Sqlite.ImportEventJoinConfigModelDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IBatchMatchJoinPhotoLogDataAccess, Sqlite.BatchMatchJoinPhotoLogDataAccess>(LifetimeManagerType.Transient);

                RegisterType<IExternalDeviceStatusLogDataAccess, Sqlite.ExternalDeviceStatusLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IScanFailedLogDataAccess, Sqlite.ScanFailedLogDataAccess>(LifetimeManagerType.Transient);
                RegisterType<IImportJoinLogDataAccess, Sqlite.ImportJoinLogDataAccess>(LifetimeManagerType.Transient);
                // The SQLite list ends here. A DataBaseType that is none of the three values
                // reaches the shared registrations below without any of these 38 interfaces having
                // been registered by this method.
                RegisterType<IOperationLogDataAccess, Sqlite.OperationLogDataAccess>(LifetimeManagerType.Transient);
            }

            // The wall product's stores exist in one form only, whatever the database type.
            RegisterType<IControlItemCmdDataAccess, NDatabase.ControlItemCmdDataAccess>(LifetimeManagerType.Transient);
            // These ten follow the if chain, so they are registered under every database type,
            // including one that matched no branch. Their implementations always come from the
            // NDatabase namespace, even when the main stores are Mongodb or SQLite.
            RegisterType<IGuessUserDataAccess, NDatabase.GuessUserDataAccess>(LifetimeManagerType.Transient);
            RegisterType<ILuckyItemDataAccess, NDatabase.LuckyItemDataAccess>(LifetimeManagerType.Transient);
            RegisterType<ILuckyModelDataAccess, NDatabase.LuckyModelDataAccess>(LifetimeManagerType.Transient);
            RegisterType<ILuckyWinnerDataAccess, NDatabase.LuckyWinnerDataAccess>(LifetimeManagerType.Transient);
            // None of these ten interfaces appears in any branch above, so each is registered
            // exactly once by this method and none competes with a branch registration.
            RegisterType<IPersonDataAccess, NDatabase.PersonDataAccess>(LifetimeManagerType.Transient);
            RegisterType<IShakeUserDataAccess, NDatabase.ShakeUserDataAccess>(LifetimeManagerType.Transient);
            // ISynLogAccess breaks the DataAccess suffix used elsewhere, and so does its class
            // NDatabase.SynLogAccess; use the names as they stand when referring to them.
            RegisterType<ISynLogAccess, NDatabase.SynLogAccess>(LifetimeManagerType.Transient);
            RegisterType<IWallDataAccess, NDatabase.WallDataAccess>(LifetimeManagerType.Transient);
            // All ten are transient, so unlike event join and scan log in the Mongodb and SQLite
            // branches, none of them is handed out as one shared instance.
            RegisterType<IWallSkinDataAccess, NDatabase.WallSkinDataAccess>(LifetimeManagerType.Transient);
        }

        /// <summary>
        /// Created once at type initialisation; RegisterAllType reads
        /// ApplicationFramework.CurrentParameter, so the system settings should be loaded before
        /// the registrations run.
        /// </summary>
        internal static readonly IInterfaceVisitor Instance = new DataAccessInterfaceVisitor();
    }
}
