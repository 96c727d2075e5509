/*
 * Describes a badge design for one event: a front canvas, an optional back canvas used only with
 * duplex printing, and a join filter with a priority that decides which attendees it applies to.
 * The three complex members live in private fields marked IgnoreAttribute. Each has a paired
 * Sqlite string property that writes it as JSON and rebuilds it when assigned, so a SQLite row
 * holds them as text. Mongo, which ignores the string forms, maps the objects themselves.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;
using NDatabase.Api;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.Common.Filters;
using SignIn.SQLite;

namespace SignIn.Entity.ChestCardDesign
{
    /// <summary>
    /// 胸卡设计
    /// </summary>
    [Serializable]
    [DataContract]
    public class ChestCardDesign : EntityObjectBase
    {
        /// <summary>
        /// 设计ID
        /// </summary>
        [DataMember]
        [BussinessPrimaryKeyProperty]
        public Int64 DesignId
        {
            get;
            set;
        }

        /// <summary>
        /// Title and EventId carry both a Mongo index attribute and an Indexed attribute, so
        /// lookups by either field are indexed in both stores.
        /// </summary>
        [DataMember]
        [MongoIndexed]
        [Indexed()]
        public string Title
        {
            get;
            set;
        }

        [DataMember]
        [MongoIndexed]
        [Indexed]
        public Int64 EventId
        {
            get;
            set;
        }

        [DataMember]
        public string CoverPath { get; set; }

        [DataMember]
        public string AiFilePath { get; set; }

        /// <summary>
        /// FromSystemDesignId and FromSystemDesignTitle record the source design by value. The
        /// object in FromSystemDesign is marked to stay out of Bson and IgnoreAttribute storage.
        /// </summary>
        [DataMember]
        public Int64 FromSystemDesignId { get; set; }

        [DataMember]
        public string FromSystemDesignTitle { get; set; }

        [NonPersistent]
        private ChestCardDesign _fromSystemDesign = null;
        [BsonIgnore]
        [IgnoreAttribute]
        public ChestCardDesign FromSystemDesign
        {
            get { return _fromSystemDesign; }
            set { _fromSystemDesign = value; }
        }

        private ChestCardCanvas _frontStyle = null;
        [IgnoreAttribute]
        [DataMember]
        public ChestCardCanvas FrontStyle
        {
            get { return _frontStyle; }
            set { _frontStyle = value; }
        }

        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用FrontStyle属性")]
        public string SqliteFrontStyle
        {
            // A null FrontStyle is written as the JSON text null, which the setter reads back as
            // null, so an absent canvas round-trips.
            get { return JsonConvert.SerializeObject(this.FrontStyle); }
            set
            {
                // Malformed JSON is caught here, and FrontStyle keeps whatever value it had before
                // the assignment.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.FrontStyle = null;
                    }
                    else
                    {
                        this.FrontStyle = JsonConvert.DeserializeObject<ChestCardCanvas>(value);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 是否开启打印反面
        /// </summary>
        [DataMember]
        public bool IsOpenDuplexPrint { get; set; }


        private ChestCardCanvas _sideStyle = null;
        [IgnoreAttribute]
        [DataMember]
        public ChestCardCanvas SideStyle
        {
            get { return _sideStyle; }
            set { _sideStyle = value; }
        }

        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用SideStyle属性")]
        public string SqliteSideStyle
        {
            // Serialized and restored the same way as SqliteFrontStyle, including the null round
            // trip and keeping the old value on bad JSON.
            get { return JsonConvert.SerializeObject(this.SideStyle); }
            set
            {
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.SideStyle = null;
                    }
                    else
                    {
                        this.SideStyle = JsonConvert.DeserializeObject<ChestCardCanvas>(value);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 备注、说明信息
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// True only when duplex is on and a back canvas exists; for example, duplex enabled with
        /// SideStyle null gives false.
        /// </summary>
        public bool HasSide
        {
            get { return this.IsOpenDuplexPrint && this.SideStyle != null; }
        }

        /// <summary>
        /// 纠正打印水平偏移量，目前请求只是保存，但是由硬件实现功能
        /// </summary>
        [DataMember]
        public double CorrectPrintOffsetX { get; set; }

        /// <summary>
        /// 标记孔的高度
        /// </summary>
        [DataMember]
        public double MarkOrGapsHeight { get; set; }

        private FilterCondition _applyJoinCondition = null;
        /// <summary>
        /// 适用条件
        /// </summary>
        [IgnoreAttribute]
        [DataMember]
        public FilterCondition ApplyJoinCondition
        {
            get { return _applyJoinCondition; }
            set { _applyJoinCondition = value; }
        }

        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用ApplyJoinCondition属性")]
        public string SqliteApplyJoinCondition
        {
            // Uses the same JSON storage as the canvas strings: empty text clears the condition,
            // null round-trips, and unparsable text leaves the previous condition in place.
            get { return JsonConvert.SerializeObject(this.ApplyJoinCondition); }
            set
            {
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.ApplyJoinCondition = null;
                    }
                    else
                    {
                        this.ApplyJoinCondition = JsonConvert.DeserializeObject<FilterCondition>(value);

                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 胸卡应用优先级
        /// </summary>
        [DataMember]
        public int? ApplyJoinPriority { get; set; }
    }
}
