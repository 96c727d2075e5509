/*
 * Holds one app's settings as a single entity: the active user, event, spot, device and wall, the
 * login credentials and tokens, the run mode and network state, the skin, the paging size, the
 * sync timestamps and the gate options. Json.NET serializes every public member that is not
 * excluded. AppId is the unique MongoDB index and the business key.
 */
using Newtonsoft.Json;
using System;
namespace SignIn.Entity
{
    [JsonObject(MemberSerialization.OptOut)]
    [Serializable]
    public class AppConfig:EntityObjectBase
    {
        public AppConfig()
        {
            // Each new instance gets a fresh upper-case GUID string, so configs built separately
            // do not share an AppId; a caller or deserializer can still replace it through the
            // public setter.
            AppId = Guid.NewGuid().ToString().ToUpper();
        }

        [SignIn.Common.Attributes.MongoIndexedAttribute(Unique = true)]
        [SignIn.Common.Attributes.BussinessPrimaryKeyPropertyAttribute]
        public string AppId
        {
            get;set;
        }
        public long ActivedUserId
        {
            get; set;
        }
        public string LoginId
        {
            get; set;
        }
        public string LoginPassword
        {
            get; set;
        }
        public string AccessToken
        {
            get; set;
        }
        public string AccessTokenSecret
        {
            get; set;
        }
        public long ActivedEventId
        {
            get; set;
        }
        public long ActivedSpotId
        {
            get; set;
        }
        public long DeviceId
        {
            get; set;
        }
        public string DeviceCode
        {
            get; set;
        }
        public string LanLoginPassword
        {
            get; set;
        }
        public string ActivedWallId
        {
            get; set;
        }
        public string AuthAccessCode
        {
            get; set;
        }
        public SignIn.Common.Enums.RunIdentityType IdentityType
        {
            get; set;
        }
        public SignIn.Common.Enums.RunNetworkState NetworkState
        {
            get; set;
        }
        public string SkinName
        {
            get;set;
        }

        /// <summary>
        /// With Kind set to Local, the MongoDB driver, which stores dates as UTC, converts this
        /// value back to local time when it is read.
        /// </summary>
        [MongoDB.Bson.Serialization.Attributes.BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime EventJoinSyncSuccessedLastUpdateTime
        {
            get;set;
        }

        [MongoDB.Bson.Serialization.Attributes.BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime ScanLogSyncSuccessedLastUpdateTime
        {
            get;set;
        }

        /// <summary>
        /// 是否显示过卡模板设计者初级向导
        /// </summary>
        public bool IsShowedCardDesignNoviceBoot
        {
            get;set;
        }

        /// <summary>
        /// 终端数据分页显示数量
        /// </summary>
        public int PageSize
        {
            get;set;
        }

        /// <summary>
        /// This property has no BsonDateTimeOptions, unlike the two sync times, so the driver's
        /// default applies and it reads back from MongoDB as UTC.
        /// </summary>
        public DateTime LastOperationTime
        {
            get;set;
        }

        public bool OpenWingGate
        {
            get;
            set;
        }

        public string WingGateIpAddress
        {
            get;
            set;
        }
    }
}
