/*
 * Gives each sign-in entity its own DAO interface type that closes IDataAccess<T> over that entity
 * and declares nothing more. Entities are named by full namespace, so the file needs no using
 * directives. Several DAO names differ from their entity names, for example by dropping the CL
 * prefix or adding the word Model. The entities whose DAOs add members, CLEventUserJoin,
 * JoinModifyLog and CLSynLog, have their own interfaces.
 */
namespace SignIn.DataAccess.Interface
{
    // One DAO interface per sign-in entity; each adds nothing to IDataAccess<T>.
    public interface IAppConfigDataAccess : IDataAccess<SignIn.Entity.AppConfig> { }
    public interface IBatchMatchJoinPhotoLogDataAccess : IDataAccess<SignIn.Entity.BatchMatchJoinPhotoLog> { }
    /// <summary>
    /// The entity type sits in a namespace of the same name, hence ChestCardDesign twice.
    /// </summary>
    public interface IChestCardDesignDataAccess : IDataAccess<SignIn.Entity.ChestCardDesign.ChestCardDesign> { }
    public interface IDataSyncInfoDataAccess : IDataAccess<SignIn.Entity.DataSyncInfo> { }
    public interface IDeviceMessageDataAccess : IDataAccess<SignIn.Entity.DeviceMessage> { }
    public interface IDeviceMessageRelationDataAccess : IDataAccess<SignIn.Entity.DeviceMessageRelation> { }
    /// <summary>
    /// DistributionRule lives in the Predistribution namespace.
    /// </summary>
    public interface IDistributionRuleDataAccess : IDataAccess<SignIn.Entity.Predistribution.DistributionRule> { }
    public interface IEventCanSignInJoinCountInfoDataAccess : IDataAccess<SignIn.Entity.EventCanSignInJoinCountInfo> { }
    /// <summary>
    /// IEventDataAccess stores CLEvent; the CL prefix is dropped from the DAO name.
    /// </summary>
    public interface IEventDataAccess : IDataAccess<SignIn.Entity.CLEvent> { }
    public interface IEventDiffDataUploadLogDataAccess : IDataAccess<SignIn.Entity.EventDiffDataUploadLog> { }
    /// <summary>
    /// The DAO name says TableColumns, while the entity is EventJoinListCustomeTableColumns in the
    /// JoinListView namespace.
    /// </summary>
    public interface IEventJoinListTableColumnsDataAccess : IDataAccess<SignIn.Entity.JoinListView.EventJoinListCustomeTableColumns> { }
    public interface IExternalDeviceStatusLogDataAccess : IDataAccess<SignIn.Entity.ExternalDevice.ExternalDeviceStatusLog> { }
    /// <summary>
    /// The DAO name contains Model, while the stored entity is ImportConfig from the Import
    /// namespace.
    /// </summary>
    public interface IImportEventJoinConfigModelDataAccess : IDataAccess<SignIn.Entity.Import.ImportConfig> { }
    /// <summary>
    /// Again Model in the DAO name, here storing ImportEventJoinMatchLog.
    /// </summary>
    public interface IImportEventJoinMatchLogModelDataAccess : IDataAccess<SignIn.Entity.ImportEventJoinMatchLog> { }
    public interface IImportJoinLogDataAccess : IDataAccess<SignIn.Entity.Import.ImportJoinLog> { }
    public interface IJoinContactDataAccess : IDataAccess<SignIn.Entity.CLJoinContact> { }
    /// <summary>
    /// JoinInvoice comes from the Invoices namespace.
    /// </summary>
    public interface IJoinInvoiceDataAccess : IDataAccess<SignIn.Entity.Invoices.JoinInvoice> { }
    public interface IJoinOfflinePayLogDataAccess : IDataAccess<SignIn.Entity.JoinOfflinePayLog> { }
    public interface ILoginLogDataAccess : IDataAccess<SignIn.Entity.CLLoginLog> { }
    /// <summary>
    /// Named for message templates, while the entity is CLSMSTemplate.
    /// </summary>
    public interface IMessageTempleteDataAccess : IDataAccess<SignIn.Entity.CLSMSTemplate> { }
    public interface INoticeMessageDataAccess : IDataAccess<SignIn.Entity.CLNoticeMessage> { }
    public interface INoticeMessageDetailDataAccess : IDataAccess<SignIn.Entity.NoticeMessageDetail> { }
    public interface IOperationLogDataAccess : IDataAccess<SignIn.Entity.OperationLog> { }
    public interface IPrintCardLogDataAccess : IDataAccess<SignIn.Entity.PrintCardLog> { }
    public interface IPrintGroupDataAccess : IDataAccess<SignIn.Entity.CLPrintGroup> { }
    public interface IScanFailedLogDataAccess : IDataAccess<SignIn.Entity.ScanFailedLog> { }
    public interface IScanLogDataAccess : IDataAccess<SignIn.Entity.CLScanLog> { }
    /// <summary>
    /// The shorter name stores SelfMachineUseAuthorizationInfo from the SelfServiceMachine
    /// namespace.
    /// </summary>
    public interface ISelfMachineAuthorizationDataAccess : IDataAccess<SignIn.Entity.SelfServiceMachine.SelfMachineUseAuthorizationInfo> { }
    public interface ISignCodeMessageDataAccess : IDataAccess<SignIn.Entity.CLSignCodeMessage> { }
    public interface ISignInDeviceDataAccess : IDataAccess<SignIn.Entity.CLSignInDevice> { }
    public interface ISignInDeviceOperationLogDataAccess : IDataAccess<SignIn.Entity.SignInDeviceOperationLog> { }
    public interface ISignInEventDeviceDataAccess : IDataAccess<SignIn.Entity.SignInEventDevice> { }
    /// <summary>
    /// Stores CLSignInMsgSendRequest under a longer DAO name.
    /// </summary>
    public interface ISignInSendMessageRequestDataAccess : IDataAccess<SignIn.Entity.CLSignInMsgSendRequest> { }
    public interface ISpotDataAccess : IDataAccess<SignIn.Entity.CLSpot> { }
    public interface ISpotGroupDataAccess : IDataAccess<SignIn.Entity.CLSpotGroup> { }
    public interface IUserDataAccess : IDataAccess<SignIn.Entity.CLUser> { }
}
