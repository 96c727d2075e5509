/*
 * Keeps, for one event, where the last data sync stopped: for each synced kind of data (joins,
 * scan logs, join contacts, print-card logs) it stores a last time or highest log id with a count.
 * LocalId and the timestamps come from EntityObjectBase.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SignIn.Common;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Runtime.Serialization;


namespace SignIn.Entity
{
    public class DataSyncInfo : EntityObjectBase
    {
        [DataMember]
        [Indexed]
		[BussinessPrimaryKeyProperty]
        [MongoIndexed]
        public Int64 EventId { get; set; }

        /// <summary>
        /// This is the only DateTime here with the Local BSON option, so only it is read back from
        /// MongoDB as local time; the other sync times use the driver's default kind.
        /// </summary>
        [DataMember]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime LastSyncJoinTime { get; set; }

        [DataMember]
        public Int32 LastSyncJoinCount { get; set; }

        [DataMember]
        public Int64 LastSyncMaxLogId { get; set; }


        [DataMember]
        public DateTime LastSyncScanLogUpdateTime { get; set; }

        [DataMember]
        public Int32 LastSyncLogCount { get; set; }

        [DataMember]
        public DateTime LastSyncJoinContactUpdateTime { get; set; }

        [DataMember]
        public Int32 LastSyncJoinContactCount { get; set; }

        [DataMember]
        public DateTime LastSyncPrintCardLogUpdateTime { get; set; }

        [DataMember]
        public Int32 LastSyncPrintCardLogCount { get; set; }


    }
}
