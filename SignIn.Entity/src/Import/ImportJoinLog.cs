/*
 * Records one attendee import run: the event, batch, source file with its size, times and MD5, the
 * chosen options and mode, submission and run times, state, row counts, and the device and account
 * attached. Field relations and the submitted data table are kept as objects and also exposed as
 * JSON strings whose Obsolete messages mark them for SQLite storage. Both collections are created
 * lazily, so their getters return an empty list or table instead of null, even after null is
 * assigned. Event, category, ticket, source table and row sets are held in memory only and carry
 * ignore markers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.SQLite;

namespace SignIn.Entity.Import
{
    /// <summary>
    /// 导入报名的日志记录表
    /// </summary>
    public class ImportJoinLog : EntityObjectBase
    {
        public ImportJoinLog()
        {
            // Each new log gets a fresh GUID string, so every instance has a distinct identifier
            // from construction, independent of LogId.
            this.LogGuid = Guid.NewGuid().ToString();
        }

        [BussinessPrimaryKeyProperty]
        public long LogId { get; set; }

        public string LogGuid { get; set; }

        /// <summary>
        /// EventId ties the log to one event by value; ObjectEvent holds the loaded object but is
        /// excluded from Bson, JSON and IgnoreAttribute storage.
        /// </summary>
        public long EventId { get; set; }

        public string BatchNo { get; set; }

        public string SourceFileName { get; set; }
        public bool IsMultipleTicketImport { get; set; }

        private List<ImportFileTitle2JoinFieldRelation> _fieldRelations = null;
        /// <summary>
        /// 导入的关联项列表
        /// </summary>
        [IgnoreAttribute]
        public List<ImportFileTitle2JoinFieldRelation> FieldRelations
        {
            get
            {
                // Assigning null to FieldRelations is undone on the next read, which replaces it
                // with an empty list.
                if (_fieldRelations == null)
                {
                    _fieldRelations = new List<ImportFileTitle2JoinFieldRelation>();
                }
                return _fieldRelations;
            }
            set { _fieldRelations = value; }
        }
        [BsonIgnore]
        [JsonIgnore]
        [Obsolete("Sqlite存储用，请用FieldRelations属性")]
        public string SqliteFieldRelations
        {
            // Serializes the list through the getter, so a missing list is written as an empty
            // JSON array rather than null.
            get { return JsonConvert.SerializeObject(this.FieldRelations); }
            set
            {
                // A bad JSON string is caught, and FieldRelations keeps its previous list. The
                // text null deserializes to null, which the getter then turns into an empty list.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.FieldRelations = new List<ImportFileTitle2JoinFieldRelation>();
                    }
                    else
                    {
                        this.FieldRelations = JsonConvert.DeserializeObject<List<ImportFileTitle2JoinFieldRelation>>(value);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 是否开启唯一字段检测
        /// </summary>
        public bool EnableUniqueSystemFieldsVaildate { get; set; }

        /// <summary>
        /// 开启验证自定义单选多选额外信息
        /// </summary>
        public bool EnableCustomSelectFieldValueValidate { get; set; }

        /// <summary>
        /// 是否备份原始资料
        /// </summary>
        public bool IsBackupJoins { get; set; }

        /// <summary>
        /// 导入方式
        /// </summary>
        public ImportMode ImportMode { get; set; }

        /// <summary>
        /// 导入文件大小
        /// </summary>
        public double FileSize { get; set; }

        /// <summary>
        /// 导入文件创建时间
        /// </summary>
        public DateTime FileCreateTime { get; set; }

        /// <summary>
        /// 导入文件最后修改时间
        /// </summary>
        public DateTime FileLastWriteTime { get; set; }

        /// <summary>
        /// 导入文件的md5
        /// </summary>
        public string FileMd5 { get; set; }

        /// <summary>
        /// 后台提交时间
        /// </summary>
        public DateTime SubmitTime { get; set; }

        /// <summary>
        /// 导入开始时间
        /// </summary>
        public DateTime? ImportStartTime { get; set; }

        /// <summary>
        /// 导入结束时间
        /// </summary>
        public DateTime? ImportEndTime { get; set; }

        private DataTable _submitData = null;
        /// <summary>
        /// 导入数据源
        /// </summary>
        [BsonIgnore]
        [IgnoreAttribute]
        public DataTable ImportData
        {
            get
            {
                // Lazily creates an empty table, so ImportData is never null on read, and
                // assigning null only resets it to a new empty table.
                if (_submitData == null)
                {
                    _submitData = new DataTable();
                }
                return _submitData;
            }
            set { _submitData = value; }
        }

        /// <summary>
        /// 导入状态
        /// </summary>
        public ImportState State { get; set; }

        /// <summary>
        /// 导入数据源
        /// </summary>
        [JsonIgnore]
        [Obsolete("Sqlite存储用，请用ImportData属性")]
        public string SqliteImportData
        {
            // Written through the getter, so an unset table becomes the JSON of an empty
            // DataTable. Unlike SqliteFieldRelations, this property carries no BsonIgnore.
            get { return JsonConvert.SerializeObject(this.ImportData); }
            set
            {
                // Unparsable text leaves the current table in place, and empty text yields a new
                // empty table.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.ImportData = new DataTable();
                    }
                    else
                    {
                        // Newtonsoft rebuilds the table from the JSON written by the getter; a
                        // null result is replaced with an empty table on the next ImportData read.
                        this.ImportData = JsonConvert.DeserializeObject<DataTable>(value);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 总行数
        /// </summary>
        public int AllRowCount { get; set; }

        /// <summary>
        /// 检测后可以导入的行数
        /// </summary>
        public int CanImportRowCount { get; set; }

        /// <summary>
        /// 成功导入行数
        /// </summary>
        public int SuccessRowCount { get; set; }


        /// <summary>
        /// 导入附带的设备信息
        /// </summary>
        public string DeviceCode { get; set; }


        /// <summary>
        /// 导入附带的用户信息
        /// </summary>
        public string UserAccount { get; set; }

        /// <summary>
        /// 保存修改方式
        /// </summary>
        public ImportSaveChangeType SaveChangeType { get; set; }

        /// <summary>
        /// 会议对象
        /// </summary>
        [BsonIgnore]
        [IgnoreAttribute]
        [JsonIgnore]
        public CLEvent ObjectEvent { get; set; }

        /// <summary>
        /// 人员类别对象
        /// </summary>
        [BsonIgnore]
        [IgnoreAttribute]
        [JsonIgnore]
        public HYJoinCate JoinCate { get; set; }


        /// <summary>
        /// 门票对象
        /// </summary>
        [BsonIgnore]
        [IgnoreAttribute]
        [JsonIgnore]
        public HYTicket Ticket { get; set; }

        /// <summary>
        /// 导入数据源
        /// </summary>
        [BsonIgnore]
        [JsonIgnore]
        [IgnoreAttribute]
        public DataTable SourceData { get; set; }

        /// <summary>
        /// 可入库执行的报名数据
        /// </summary>
        [BsonIgnore]
        [JsonIgnore]
        [IgnoreAttribute]
        public Dictionary<DataRow, CLEventUserJoin> CanImportDataRows { get; set; }

        /// <summary>
        /// 失败的报名数据
        /// </summary>
        [BsonIgnore]
        [JsonIgnore]
        [IgnoreAttribute]
        public List<DataRow> FailedDataRows { get; set; }
    }
}
