/*
 * Holds the state of one attendee import from a file into an event: the source file name and
 * header row, the target event, category and ticket, the step reached, the parsed attendees and
 * the result. Most members carry [Ignore]; apart from the inherited fields, only SourceFileName,
 * IsMultipleTicketImport and ActivedStep do not.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Enums;
using SignIn.SQLite;
using System;
using System.Collections.Generic;

namespace SignIn.Entity
{
    /// <summary>
    /// Derives from EntityObjectBase directly, so unlike the log types it has no NeedUpload flag.
    /// MatchResult is marked Obsolete and is also excluded from BSON.
    /// </summary>
    public class ImportEventJoinMatchLog : EntityObjectBase
    {
        /// <summary>
        /// 导入的数据来源的文件名
        /// </summary>
        public string SourceFileName { get; set; }

        /// <summary>
        /// 导入的第一行的数据
        /// </summary>
        [Ignore]
        public IList<string> SourceTitles { get; set; }

        /// <summary>
        /// 导入的目标会议
        /// </summary>
        [Ignore]
        public CLEvent ObjectEvent { get; set; }

        /// <summary>
        /// 是否为多参会票类型导入
        /// </summary>
        public bool IsMultipleTicketImport { get; set; }


        /// <summary>
        /// 导入的参会票类型
        /// -- 表示数据会插入到哪种参会票类型中。
        /// </summary>
        [Ignore]
        public HYJoinCate JoinCate { get; set; }


        /// <summary>
        /// 导入的参会票类型，如果为null则插入到默认参会票中。
        /// -- 表示查找参会人条件的一部分。
        /// </summary>
        [Ignore]
        public HYTicket Ticket { get; set; }



        /// <summary>
        /// 绑定的导入参会人字段，如果为null则表示设置为不导入
        /// </summary>
        [BsonIgnore]
        [Ignore]
        [Obsolete()]
        public IDictionary<string, CLEventUserJoinField> MatchResult { get; set; }

        /// <summary>
        /// 当前所处的步骤，每一次访问到某个步骤时自动设置该值
        /// </summary>
        public ImportJoinStep ActivedStep { get; set; }

        /// <summary>
        /// 导入的参会人（不保存到数据库中，因为会占用空间）
        /// </summary>
        [Ignore]
        public IList<CLEventUserJoin> ImportUserJoins { get; set; }


        /// <summary>
        /// 导入后返回的结果
        /// </summary>
        [Ignore]
        public ImportProcessResult ProcessResult { get; set; }


    }
}
