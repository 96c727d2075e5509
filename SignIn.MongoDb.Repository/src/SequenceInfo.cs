/*
 * MongoDB document mapping that pairs a table name with the last id recorded for it.
 */
using System;
using MongoDB.Bson.Serialization.Attributes;


namespace SignIn.MongoDb.Repository
{
    class SequenceInfo
    {
        /// <summary>
        /// The string Id is stored as a BSON ObjectId.
        /// </summary>
        [BsonId, BsonRepresentation(MongoDB.Bson.BsonType.ObjectId), BsonElement("Id")]
        public string Id { get; set; }
        public long LastId { get; set; }
        public String TableName { get; set; }
    }

}
