/*
 * Binds every data-access interface to an implementation, picking the storage backend that
 * DbFactory reports. With MongoDB, all nineteen interfaces get MongoDB classes and the method
 * stops there. With NDatabase or SQLite, the switch binds only the event-join, scan-log, login-log
 * and data-sync interfaces to that backend. Control then falls through to a shared block that
 * binds the other fifteen interfaces to NDatabase classes. One instance is shared through
 * Instance.
 */
using SignIn.Common.ServiceContainer;
using SignIn.DataAccess;

using SignIn.Common;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using DbFactory = SignIn.DataAccess.DbFactory;
using Mongodb = SignIn.DataAccess.Mongodb;
using Sqlite = SignIn.DataAccess.Sqlite;

namespace SignIn.Core.ServiceVisitors
{
    using NDatabase = SignIn.DataAccess.NDatabase;

    class DataAccessInterfaceContainer : AbstractBaseVisitor
    {
        /// <summary>
        /// The constructor is private, so Instance is the only object of this type.
        /// </summary>
        private DataAccessInterfaceContainer()
        {
        }

        /// <summary>
        /// Visitors.DataAccessInterfaceVisitor reads this shared instance.
        /// </summary>
        public static readonly IInterfaceVisitor Instance = new DataAccessInterfaceContainer();

        /// <summary>
        /// 注册组件
        /// </summary>
        protected override void RegisterAllType()
        {
            // The base registrations run first, before any backend-specific binding made below.
            base.RegisterAllType();
            // Only this value decides which backend classes are bound; it is read once per call.
            var dbtype = DbFactory.GetDataBaseType();

            switch (dbtype)
            {
                // MongoDB is the only case that binds all nineteen interfaces itself, including
                // the fifteen that the other backends take from NDatabase.
                case Common.Enums.DataBaseType.MongodbBase:
                    {
                        #region Mongodb组件

                        RegisterType<IAppConfigDataAccess, Mongodb.AppConfigDataAccess>();
                        RegisterType<IEventDataAccess, Mongodb.EventDataAccess>();
                        RegisterType<ISpotDataAccess, Mongodb.SpotDataAccess>();
                        RegisterType<IUserDataAccess, Mongodb.UserDataAccess>();
                        RegisterType<IEventJoinDataAccess, Mongodb.EventJoinDataAccess>();
                        RegisterType<IScanLogDataAccess, Mongodb.ScanLogDataAccess>();
                        RegisterType<ILoginLogDataAccess, Mongodb.LoginLogDataAccess>();
                        RegisterType<IDataSyncInfoDataAccess, Mongodb.DataSyncInfoDataAccess>();
                        RegisterType<IImportEventJoinMatchLogModelDataAccess, Mongodb.ImportEventJoinMatchLogModelDataAccess>();
                        RegisterType<ISignInDeviceDataAccess, Mongodb.SignInDeviceDataAccess>();
                        RegisterType<ISignCodeMessageDataAccess, Mongodb.SignCodeMessageDataAccess>();
                        RegisterType<ISignInSendMessageRequestDataAccess, Mongodb.SignInSendMessageRequestDataAccess>();
                        RegisterType<IMessageTempleteDataAccess, Mongodb.MessageTempleteDataAccess>();
                        RegisterType<INoticeMessageDataAccess, Mongodb.NoticeMessageDataAccess>();
                        RegisterType<INoticeMessageDetailDataAccess, Mongodb.NoticeMessageDetailDataAccess>();
                        RegisterType<IJoinContactDataAccess, Mongodb.JoinContactDataAccess>();
                        RegisterType<IPrintGroupDataAccess, Mongodb.PrintGroupDataAccess>();
                        RegisterType<IBatchMatchJoinPhotoLogDataAccess, Mongodb.BatchMatchJoinPhotoLogDataAccess>();
                        RegisterType<IDistributionRuleDataAccess, Mongodb.DistributionRuleDataAccess>();
                        #endregion
                    }
                    // Return, not break, so the NDatabase block at the end is skipped; with break,
                    // those fifteen interfaces would also be registered with NDatabase classes
                    // after the MongoDB ones.
                    return;
                // NDatabase binds only the four high-volume interfaces here; the remaining fifteen
                // come from the shared block after the switch.
                case Common.Enums.DataBaseType.Ndatabase:
                    { 
                        #region Ndatabase 组件                        
                        RegisterType<IEventJoinDataAccess, NDatabase.EventJoinDataAccess>();
                        RegisterType<IScanLogDataAccess, NDatabase.ScanLogDataAccess>();
                        RegisterType<ILoginLogDataAccess, NDatabase.LoginLogDataAccess>();
                        RegisterType<IDataSyncInfoDataAccess, NDatabase.DataSyncInfoDataAccess>();                        
                        #endregion
                    }
                    // Break leads on to the shared NDatabase registrations below.
                    break;
                // SQLite stores only event joins, scan logs, login logs and sync info;
                // configuration, events, users, messages and the rest still use NDatabase through
                // the block below.
                case Common.Enums.DataBaseType.Sqlite:
                    #region Sqlite 组件
                    RegisterType<IEventJoinDataAccess, Sqlite.EventJoinDataAccess>();
                    RegisterType<IScanLogDataAccess, Sqlite.ScanLogDataAccess>();
                    RegisterType<ILoginLogDataAccess, Sqlite.LoginLogDataAccess>();
                    RegisterType<IDataSyncInfoDataAccess, Sqlite.DataSyncInfoDataAccess>();
                    #endregion                   
                    // For a backend value that no case matches, only the fifteen shared NDatabase
                    // bindings below are made, and these four interfaces get no binding here.
                    break;                
            }

            #region Ndatabase 组件
            // Shared tail for every non-MongoDB path: it binds fifteen interfaces and leaves out
            // the four already bound in the switch (event join, scan log, login log, data sync).
            RegisterType<IAppConfigDataAccess, NDatabase.AppConfigDataAccess>();
            RegisterType<IEventDataAccess, NDatabase.EventDataAccess>();
            RegisterType<ISpotDataAccess, NDatabase.SpotDataAccess>();
            RegisterType<IUserDataAccess, NDatabase.UserDataAccess>();

            RegisterType<IImportEventJoinMatchLogModelDataAccess, NDatabase.ImportEventJoinMatchLogModelDataAccess>();
            RegisterType<ISignInDeviceDataAccess, NDatabase.SignInDeviceDataAccess>();
            RegisterType<ISignCodeMessageDataAccess, NDatabase.SignCodeMessageDataAccess>();
            RegisterType<ISignInSendMessageRequestDataAccess, NDatabase.SignInSendMessageRequestDataAccess>();
            RegisterType<IMessageTempleteDataAccess, NDatabase.MessageTempleteDataAccess>();
            RegisterType<INoticeMessageDataAccess, NDatabase.NoticeMessageDataAccess>();
            RegisterType<INoticeMessageDetailDataAccess, NDatabase.NoticeMessageDetailDataAccess>();
            RegisterType<IJoinContactDataAccess, NDatabase.JoinContactDataAccess>();
            RegisterType<IPrintGroupDataAccess, NDatabase.PrintGroupDataAccess>();
            RegisterType<IBatchMatchJoinPhotoLogDataAccess, NDatabase.BatchMatchJoinPhotoLogDataAccess>();
            RegisterType<IDistributionRuleDataAccess, NDatabase.DistributionRuleDataAccess>();
            #endregion
        }
    }
}
