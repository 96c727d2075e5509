/*
 * Records one chest-card print for an attendee, copying the attendee's name, mobile, email and
 * uuid plus the spot and design names as snapshots, so the log does not depend on those records
 * later. Four CreateNew overloads build it. The object-based and design-based ones funnel into the
 * overload taking ids and a join, and the last one takes every attendee field as a plain value.
 * Each stamps PrintTime with the local clock and sets NeedUpload, which defaults to true.
 */
using MongoDB.Bson.Serialization.Attributes;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;

namespace SignIn.Entity
{
    public class PrintCardLog : SupportLocalEditObjectBase
    {
        /// <summary>
        /// Every new instance gets its own GUID string. CreateNew's object initializers run after
        /// this constructor, so they keep it.
        /// </summary>
        public PrintCardLog()
        {
            this.LogGuid = Guid.NewGuid().ToString();
        }
        /// <summary>
        /// No CreateNew overload sets LogId, so it stays 0 until other code assigns it.
        /// </summary>
        [Indexed]
        [MongoIndexed]
        public Int64 LogId { get; set; }

        /// <summary>
        /// Marked unique and as the business key in both the local and the Mongo attribute sets;
        /// the constructor fills it.
        /// </summary>
        [Unique]
        [BussinessPrimaryKeyProperty]
        [MongoIndexed(Unique = true)]
        public string LogGuid { get; set; }

        [Indexed]
        [MongoIndexed]
        public Int64 EventId { get; set; }


        /// <summary>
        /// 关联签到点ID
        /// </summary>
        [Indexed]
        [MongoIndexed]
        public Int64 SpotId { get; set; }


        /// <summary>
        /// 签到点的名称快照
        /// </summary>
        public string SpotName { get; set; }



        /// <summary>
        /// 签到点当时采用的打印配置快照
        /// </summary>
        public string SpotCardStyle { get; set; }


        /// <summary>
        /// 关联胸卡设计的ID
        /// </summary>
        [Indexed]
        [MongoIndexed]
        public Int64 DesignId { get; set; }


        /// <summary>
        /// 胸卡设计的标题快照
        /// </summary>
        public string DesignTitle { get; set; }

       
        /// <summary>
        /// 关联参会人ID
        /// </summary>
        [Indexed]
        [MongoIndexed]
        public Int64 JoinId { get; set; }

        /// <summary>
        /// 关联参会人UID;
        /// </summary>
        [Indexed]
        [MongoIndexed]
        public string JoinUid { get; set; }

        /// <summary>
        /// 参会人的快照属性-姓名
        /// </summary>
        public string JoinName { get; set; }

        /// <summary>
        /// 参会人的快照属性-移动电话
        /// </summary>
        public string JoinMobile { get; set; }

        /// <summary>
        /// 参会人的快照属性-邮箱地址
        /// </summary>
        public string JoinEmail { get; set; }


        /// <summary>
        /// 打印时间
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime PrintTime { get; set; }


        /// <summary>
        /// 打印操作者
        /// </summary>
        public string PrintOperater { get; set; }


        /// <summary>
        /// 打印操作方式
        /// </summary>
        public string PrintOperationType { get; set; }

        /// <summary>
        /// 打印备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 创建打印记录的帮助方法
        /// </summary>
        public static PrintCardLog CreateNew(CLEvent e,CLSpot spot,CLEventUserJoin join, string operatorName, string operationType, string remark,bool needUpload=true)
        {
            // Takes the id, title and print setting from the spot. A null event, spot or join
            // throws NullReferenceException on member access.
            return CreateNew(e.EventId, spot.SpotId, spot.Title, spot.PrintSetting, join, operatorName, operationType, remark, needUpload);
        }

        /// <summary>
        ///  创建打印记录的帮助方法
        /// </summary>
        public static PrintCardLog CreateNew(CLEvent e, ChestCardDesign.ChestCardDesign design, CLEventUserJoin join, string operatorName, string operationType, string remark,CLSpot spot=null,bool needUpload=true)
        {
            // Spot is optional here. With spot null the log gets SpotId 0, SpotName "" and
            // SpotCardStyle "". For example, CreateNew(e, design, join, "op", "manual", null)
            // yields SpotId 0 and DesignId equal to design.DesignId.
            var log = CreateNew(e.EventId, spot?.SpotId ?? 0, spot?.Title ?? "",
                 spot?.PrintSetting ?? "", join, operatorName, operationType, remark, needUpload);
            // Only this overload fills DesignId and DesignTitle; the others leave them at 0 and
            // null.
            log.DesignId = design.DesignId;
            log.DesignTitle = design.Title;
            return log;


        }
        public static PrintCardLog CreateNew(Int64 eid, Int64 spotId, string spotName, string spotPrintSetting,CLEventUserJoin join, string operatorName, string operationType, string remark,bool needUpload=true)
        {
            // Copies the join's Email, RealName, Mobile and uuid into the snapshot fields.
            // PrintTime uses DateTime.Now, which matches the Local BSON option declared on
            // PrintTime.
            return new PrintCardLog { EventId = eid, SpotId = spotId, JoinId = join.JoinId,
                JoinEmail=join.Email,JoinName=join.RealName,JoinMobile=join.Mobile,JoinUid=join.uuid,
                SpotName = spotName, SpotCardStyle = spotPrintSetting,
                PrintTime = DateTime.Now, PrintOperater = operatorName,PrintOperationType=operationType,Remark=remark,NeedUpload=needUpload};
        }

        /// <summary>
        /// Sets the same fields as the join-based overload, but the attendee values arrive as
        /// separate arguments, so no join object is needed. DesignId stays 0.
        /// </summary>
        public static PrintCardLog CreateNew(Int64 eid, Int64 spotId, string spotName, string spotPrintSetting, Int64 joinId,string joinUuid,string joinName,string joinMoblie,string joinEmail, string operatorName, string operationType, string remark, bool needUpload = true)
        {
            return new PrintCardLog
            {
                EventId = eid,
                SpotId = spotId,
                JoinId = joinId,
                JoinEmail = joinEmail,
                JoinName = joinName,
                JoinMobile = joinMoblie,
                JoinUid = joinUuid,
                SpotName = spotName,
                SpotCardStyle = spotPrintSetting,
                PrintTime = DateTime.Now,
                PrintOperater = operatorName,
                PrintOperationType = operationType,
                Remark = remark,
                NeedUpload = needUpload
            };
        }



    }
}
