/*
 * Records one change made to an attendee: which event and attendee it concerns, the changed fields
 * with their old and new values, and its upload state. The field changes live in FieldList, and
 * SqliteFieldList turns that list into a JSON string and back, so a store that holds only flat
 * columns can keep it. Upload-related properties carry JsonIgnore and are left out when this
 * object is written with Json.NET. FieldModifyDetail is one changed entry.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SignIn.Entity.JoinModifyLogs
{
    /// <summary>
    /// 对参会人修改的日志记录
    /// </summary>
    [Table("JoinModifiedLog")]
    public class JoinModifyLog : EntityObjectBase
    {
        /// <summary>
        /// Each new instance gets a fresh GUID string as LogGuid, the business key; a loader that
        /// sets LogGuid afterwards replaces it.
        /// </summary>
        public JoinModifyLog()
        {
            LogGuid = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 活动Id
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public long EventId { get; set; }

        /// <summary>
        /// 日志GUID（对应签到列表中的UUId）
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public string LogGuid { get; set; }

        /// <summary>
        /// 自增型Id,默认必须是0
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public long LogId { get; set; }

        /// <summary>
        /// 签到流水Id(已弃用，离线签到时是为0的)  -- EventJoinList.Id
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        [Obsolete("这里只做存储使用，因为离线数据的JoinId为0，如果合并数据请以JoinUuid字段为准！")]
        public long JoinId { get; set; }

        /// <summary>
        /// 签到标识Uuid - EventJoinList.UuId
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public string JoinUuid { get; set; }

        /// <summary>
        /// 签到人员类别Id
        /// </summary>
        [DataMember]
        public long JoinCateId { get; set; }

        /// <summary>
        /// 签到人员类别名称
        /// </summary>
        [DataMember]
        public string JoinCateName { get; set; }

        /// <summary>
        /// 票种Id
        /// </summary>
        [DataMember]
        public long TicketId { get; set; }

        /// <summary>
        /// 扩展记录数据格式
        /// </summary>
        [DataMember]
        public JoinModifyLogDataFormat DataFormat { get; set; }

        /// <summary>
        /// Backing list for FieldList, which stays null until it is first read or assigned.
        /// </summary>
        private List<FieldModifyDetail> _modifiedDetails;

        /// <summary>
        /// 修改记录明细
        /// </summary>
        [Ignore]
        [DataMember]
        public List<FieldModifyDetail> FieldList
        {
            get
            {
                // Creating the list on first read lets callers add entries without a null check;
                // assigning null just resets it to an empty list on the next read.
                if (_modifiedDetails == null)
                {
                    _modifiedDetails = new List<FieldModifyDetail>();
                }

                return _modifiedDetails;
            }
            // Stores the given list as is, without copying it.
            set
            {
                _modifiedDetails = value;
            }
        }

        /// <summary>
        /// Sqlite存储用，ModifiedDetails
        /// </summary>
        [BsonIgnore]
        [JsonIgnore]
        [Obsolete("Sqlite存储用，ModifiedDetails")]
        public string SqliteFieldList
        {
            get
            {
                // Serializes through the FieldList getter, so an empty or unset list is stored as
                // "[]" rather than as an empty string.
                return JsonConvert.SerializeObject(FieldList);
            }
            set
            {
                try
                {
                    // An empty or null column value loads as an empty list rather than null.
                    if (string.IsNullOrEmpty(value))
                    {
                        FieldList = new List<FieldModifyDetail>();
                    }
                    else
                    {
                        // If the JSON is malformed, the exception is swallowed and FieldList keeps
                        // whatever it held before.
                        FieldList = JsonConvert.DeserializeObject<List<FieldModifyDetail>>(value);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 上传状态
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        [JsonIgnore]
        public UploadStatus Status { get; set; }

        /// <summary>
        /// 上传批次
        /// </summary>
        [JsonIgnore]
        [DataMember]
        public string UploadBatchNo { get; set; }

        /// <summary>
        /// 操作路径，用于调试
        /// </summary>
        [JsonIgnore]
        [DataMember]
        public string FromStackTrace { get; set; }

        /// <summary>
        /// 上传时间
        /// </summary>
        [JsonIgnore]
        [DataMember]
        public DateTime? UploadTime { get; set; }

        /// <summary>
        /// 失败消息（上传失败的消息）
        /// </summary>
        [JsonIgnore]
        [DataMember]
        public string FailedMessage { get; set; }
    }

    /// <summary>
    /// 修改的字段
    /// </summary>
    public class FieldModifyDetail
    {
        /// <summary>
        /// 修改数据项主键
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 旧值
        /// </summary>
        public string OldValue { get; set; }

        /// <summary>
        /// 修改的值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
