/*
 * Builds the one remote-interface container, which maps each remote interface to the concrete
 * class that serves it. RegisterAllType starts with the base visitor's own mappings and then adds
 * this product's. For eleven sign-in interfaces the class depends on whether the current
 * application parameter marks this machine as a LAN client. Every other interface has one fixed
 * class whatever the mode. Callers reach the mappings through the static Instance.
 */
using SignIn.Common.ServiceContainer;
using SignIn.Framework;
using SignIn.Lan;
using SignIn.Remote.Interface;

namespace SignIn.Remote
{
    /// <summary>
    /// Extends AbstractBaseVisitor and overrides its RegisterAllType to add the mappings below.
    /// </summary>
    public class RemoteInterfaceContainer : AbstractBaseVisitor
    {
        /// <summary>
        /// The private constructor leaves Instance as the only container.
        /// </summary>
        private RemoteInterfaceContainer() { }
        /// <summary>
        /// Built once when the class is initialized. Its declared type is IInterfaceVisitor, so
        /// callers use it only through that interface.
        /// </summary>
        public static readonly IInterfaceVisitor Instance = new RemoteInterfaceContainer();
        /// <summary>
        /// Registers the base types first and then maps each remote interface to its concrete
        /// class.
        /// </summary>
        protected override void RegisterAllType()
        {
            base.RegisterAllType();
            // IUserRemote is a different interface from IUserRemoteModel, which is registered near
            // the end. Each has its own concrete class.
            RegisterType<IUserRemote, UserRemote>();
            RegisterType<IWallRemote, WallRemoteModel>();
            // The sign-in product's remote models, which the AOP download/upload reaches through
            // RemoteVisitors. A LAN client gets the models that ask the master PC where it has them;
            // the choice is made when the container is first used.
            var parameter = ApplicationFramework.CurrentParameter;
            // A null parameter falls to the else branch, so the remote models are the default when
            // no parameter has been set.
            if (parameter != null && parameter.IsLanClient)
            {
                // Both branches register the same eleven interfaces in the same order, so every
                // one of them resolves in either mode. Only the concrete class differs.
                RegisterType<IChestCardDesignRemoteModel, ChestCardDesignLanModel>();
                RegisterType<IEventCanSignInJoinCountInfoDataRemoteModel, EventCanSignInJoinCountInfoDataLanModel>();
                RegisterType<IEventJoinRemoteModel, EventJoinLanModel>();
                RegisterType<IEventRemoteModel, EventLanModel>();
                RegisterType<IJoinContactRemoteModel, JoinContactLanModel>();
                RegisterType<IPrintCardLogRemoteModel, PrintCardLogLanModel>();
                RegisterType<IScanLogRemoteModel, ScanLogLanModel>();
                RegisterType<ISignInDeviceRemoteModel, SignInDeviceLanModel>();
                RegisterType<ISignInDeviceOperationLogRemoteModel, SignInDeviceOperationLogLanModel>();
                RegisterType<ISpotGroupRemoteModel, SpotGroupLanModel>();
                RegisterType<ISpotRemoteModel, SpotLanModel>();
            }
            else
            {
                RegisterType<IChestCardDesignRemoteModel, ChestCardDesignRemoteModel>();
                RegisterType<IEventCanSignInJoinCountInfoDataRemoteModel, EventCanSignInJoinCountInfoDataRemoteModel>();
                RegisterType<IEventJoinRemoteModel, EventJoinRemoteModel>();
                RegisterType<IEventRemoteModel, EventRemoteModel>();
                RegisterType<IJoinContactRemoteModel, JoinContactRemoteModel>();
                RegisterType<IPrintCardLogRemoteModel, PrintCardLogRemoteModel>();
                RegisterType<IScanLogRemoteModel, ScanLogRemoteModel>();
                RegisterType<ISignInDeviceRemoteModel, SignInDeviceRemote>();
                RegisterType<ISignInDeviceOperationLogRemoteModel, SignInDeviceOperationLogRemoteModel>();
                RegisterType<ISpotGroupRemoteModel, SpotGroupRemoteModel>();
                RegisterType<ISpotRemoteModel, SpotRemoteModel>();
            }
            // These twenty mappings come after the branch and do not depend on LAN mode.
            RegisterType<IDeviceMessageRemoteModel, DeviceMessageRemoteModel>();
            RegisterType<IDeviceMessageRelationRemoteModel, DeviceMessageRelationRemoteModel>();
            RegisterType<IDistributionRuleRemoteModel, DistributionRuleRemoteModel>();
            RegisterType<IEventJoinListTableColumnsRemote, EventJoinListTableColumnsRemote>();
            RegisterType<IImportJoinLogRemoteModel, ImportJoinLogRemoteModel>();
            RegisterType<IJoinInvoiceRemoteModel, JoinInvoiceRemoteModel>();
            RegisterType<IJoinModifyLogRemoteModel, JoinModifyLogRemoteModel>();
            RegisterType<IJoinOfflinePayLogRemoteModel, JoinOfflinePayLogRemoteModel>();
            RegisterType<IMessageTempleteRemoteModel, MessageTempleteRemoteModel>();
            RegisterType<INoticeMessageRemoteModel, NoticeMessageRemoteModel>();
            RegisterType<INoticeMessageDetailRemoteModel, NoticeMessageDetailRemoteModel>();
            RegisterType<IOperationLogRemoteModel, OperationLogRemoteModel>();
            RegisterType<IPrintGroupRemoteModel, PrintGroupRemoteModel>();
            RegisterType<IScanFailedLogRemoteModel, ScanFailedLogRemoteModel>();
            RegisterType<ISelfMachineUseAuthorizationRemoteModel, SelfMachineUseAuthorizationRemoteModel>();
            RegisterType<ISendCodeMessageRemoteModel, SendCodeMessageRemoteModel>();
            RegisterType<ISignInEventDeviceRemoteModel, SignInEventDeviceRemoteModel>();
            RegisterType<ISignInSendMessageRequestRemoteModel, SignInSendMessageRequestRemoteModel>();
            RegisterType<IUserChargeCheckResultRemoteModel, UserChargeCheckResultRemoteModel>();
            RegisterType<IUserRemoteModel, UserRemoteModel>();
        }
    }
}
