using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// “活动端增量数据库上传”log记录
    /// </summary>
    public class EventDiffDataUploadLog : EntityObjectBase
    {
        /// <summary>
        /// 活动端增量数据库上传log记录构造函数
        /// </summary>
        public EventDiffDataUploadLog()
        {
            //此处必须设置Guid值，否则记录重复性问题。
            LogGuid = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// log的唯一标识
        /// </summary>
        [Unique]
        [DataMember]
        [BussinessPrimaryKeyProperty]
        [MongoIndexed(Unique = true)]
        public string LogGuid { get; set; }

        /// <summary>
        /// 活动ID
        /// </summary>
        [Indexed]
        [DataMember]
        [MongoIndexed]
        public long EventId { get; set; }
        /// <summary>
        /// 上传数据的类型标识，比如：“签到日志=CLScanLog”
        /// </summary>
        [DataMember]
        public string DataType { get; set; }
        /// <summary>
        /// 上传的数据数组的JSON对象
        /// </summary>
        [DataMember]
        public string DataJson { get; set; }
        /// <summary>
        /// 上传数据数组的长度
        /// </summary>
        [DataMember]
        public long DataCount { get; set; }
        /// <summary>
        /// 数据库操作开始时间
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 数据库操作结束时间
        /// </summary>
        [DataMember]
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 是否操作成功
        /// </summary>
        [DataMember]
        public bool IsSuccessed { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }
    }
}
