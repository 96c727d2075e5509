/*
 * Holds the settings and working state of one attendee import: the source file and its metadata,
 * the target event, category and ticket, and how spreadsheet columns map to join fields. It also
 * records which fields act as primary or unique keys, what to do when a key repeats, and the
 * validation switches. Processing fills the collections of importable and failed joins and rows.
 * These, like the object references, are marked IgnoreAttribute, while the plain flags, step, mode
 * and file metadata are not. RealCanImportJoins narrows CanImportJoins by ImportSaveType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.Common.Enums;
using SignIn.SQLite;

namespace SignIn.Entity.Import
{
    /// <summary>
    /// 导入配置
    /// </summary>
    public class ImportConfig : EntityObjectBase
    {
        /// <summary>
        /// 本地源文件名称全路径
        /// </summary>
        public string SourceFileName { get; set; }

        /// <summary>
        /// 会议对象
        /// </summary>
        [BsonIgnore]
        [IgnoreAttribute]
        [JsonIgnore]
        public CLEvent ObjectEvent { get; set; }

        /// <summary>
        /// 是否一次性导入多张门票
        /// </summary>
        public bool IsMultipleTicketImport { get; set; }

        /// <summary>
        /// 人员类别对象
        /// </summary>
        [IgnoreAttribute]
        public HYJoinCate JoinCate { get; set; }

        /// <summary>
        /// 门票对象
        /// </summary>
        [IgnoreAttribute]
        public HYTicket Ticket { get; set; }

        /// <summary>
        /// 字段匹配信息
        /// </summary>
        [IgnoreAttribute]
        public List<ImportJoinFieldMatchInfo> FieldMatchInfos { get; set; }

        /// <summary>
        /// 主键字段
        /// </summary>
        [IgnoreAttribute]
        public List<CLEventUserJoinField> PrimaryKeyFields { get; set; }
        /// <summary>
        /// 主键重复处理方式
        /// </summary>
        [IgnoreAttribute]
        public ImportDataOperateType PrimaryKeyRepeatOperateType { get; set; }
        /// <summary>
        /// 是否需要同时验证手机号和邮箱（对两个都进行验证，如果手机号不正确但是邮箱正确允许导入）
        /// </summary>
        public bool NeedValidMobileAndEmailData { get; set; }

        /// <summary>
        /// 是否开启唯一Excel校验
        /// </summary>
        public bool EnableUniqueKeyValidate { get; set; }


        /// <summary>
        /// 唯一字段
        /// </summary>
        [IgnoreAttribute]
        public List<CLEventUserJoinField> UniqueKeyFields { get; set; }
        /// <summary>
        /// 是否开启唯一字段检测
        /// </summary>
        public bool EnableUniqueSystemFieldsVaildate { get; set; }

        /// <summary>
        /// 是否备份原始资料
        /// </summary>
        public bool IsBackupJoins { get; set; }

        /// <summary>
        /// 当前进行的步骤
        /// </summary>
        public ImportJoinStep ActivedStep { get; set; }

        /// <summary>
        /// 导入结果
        /// </summary>
        [IgnoreAttribute]
        public ImportProcessResult ProcessResult { get; set; }

        /// <summary>
        /// 全部可以导入的报名信息（目前场景，对方的一个需求是所有可以导入的合并成一行来统计成功的行数）
        /// </summary>
        [IgnoreAttribute]
        public List<CLEventUserJoin> ImportAllJoins { get; set; }
        /// <summary>
        /// 可入库执行的报名数据
        /// </summary>
        [IgnoreAttribute]
        public Dictionary<CLEventUserJoin, CLEventUserJoin> CanImportJoins { get; set; }

        /// <summary>
        /// 失败的报名数据
        /// </summary>
        [IgnoreAttribute]
        public List<CLEventUserJoin> FailedJoins { get; set; }

        /// <summary>
        /// 导入保存类型，用于识别真正入库的资源到底是为新增还是更新
        /// </summary>
        [IgnoreAttribute]
        public Int32 ImportSaveType { get; set; }

        /// <summary>
        /// 真正可导入的记录
        /// </summary>
        [IgnoreAttribute]
        public Dictionary<CLEventUserJoin, CLEventUserJoin> RealCanImportJoins
        {
            // The value is computed on each get with no caching and has no setter, so the result
            // is controlled only through CanImportJoins and ImportSaveType.
            get
            {
                // A null CanImportJoins yields a fresh empty dictionary, so the result is never
                // null. When no filter applies and CanImportJoins is set, the same instance is
                // returned rather than a copy, so changes made to it reach CanImportJoins.
                Dictionary<CLEventUserJoin, CLEventUserJoin> joinPairs = CanImportJoins ?? new Dictionary<CLEventUserJoin, CLEventUserJoin>();
                // ImportSaveType values 1 and 2 match the numbers of
                // ImportSaveChangeType.OnlyUpdate and OnlyInsert; any other value, such as 0,
                // applies no filter. Example: with three pairs of which one has a null Value, type
                // 1 gives two pairs, type 2 gives one, and type 0 gives all three.
                if (this.ImportSaveType == 1)
                {
                    // Keeps the pairs whose Value is set. The result is a new dictionary built on
                    // every read, so repeated reads filter again.
                    joinPairs = joinPairs.Where(t => t.Value != null).ToDictionary(t => t.Key, t => t.Value);
                }
                else if (this.ImportSaveType == 2)
                {
                    // Keeps the pairs whose Value is null. Keys stay unique because they come from
                    // an existing dictionary, so ToDictionary cannot throw on duplicates.
                    joinPairs = joinPairs.Where(t => t.Value == null).ToDictionary(t => t.Key, t => t.Value);
                }
                return joinPairs;
            }
        }

        /// <summary>
        /// 已存在的报名UUID列表
        /// </summary>
        [IgnoreAttribute]
        public List<string> ExistImportJoinUUIds { get; set; }

        /// <summary>
        /// 导入类型
        /// </summary>
        public ImportMode ImportType { get; set; }


        /// <summary>
        /// 导入数据源
        /// </summary>
        [IgnoreAttribute]
        public DataTable SourceData { get; set; }

        /// <summary>
        /// 可入库执行的报名数据
        /// </summary>
        [IgnoreAttribute]
        public Dictionary<DataRow, CLEventUserJoin> CanImportDataRows { get; set; }

        /// <summary>
        /// 失败的报名数据
        /// </summary>
        [IgnoreAttribute]
        public List<DataRow> FailedDataRows { get; set; }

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
    }
}
