/*
 * Handles JoinModifyLog records through AbstractMongodbDao, adding a method that changes a
 * record's upload status and an override that changes how indexes are built per key. JoinUuid,
 * LocalId and LogGuid keep the base handling, while other keys get compound indexes created here
 * through MongoRepositoryManager.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.JoinModifyLogs;
using SignIn.Common.Attributes;
using SignIn.Framework;
using System;
using System.Collections.Generic;

namespace SignIn.DataAccess.Mongodb
{
    public class JoinModifyLogDataAccess : AbstractMongodbDao<JoinModifyLog>, IJoinModifyLogDataAccess
    {
        /// <summary>
        /// 修改日志上传状态
        /// </summary>
        public void ChangeUploadStatus(long id, UploadStatus newStatus)
        {
            // Only positive ids are looked up; zero or a negative id throws before any database
            // access.
            if (id <= 0) throw new ArgumentNullException("id");
            var model = MongoRepository.GetById(id);
            // A missing record or an unchanged status is a no-op, so Update runs only when the
            // status really changes.
            if (model != null && model.Status != newStatus)
            {
                model.Status = newStatus;
                MongoRepository.Update(model);
            }


        }

        protected override MongoIndexedAttribute BuildMongoIndexedAttribute(string key, bool descending, bool unique, bool sparse)
        {
            MongoIndexedAttribute attribute;
            // These three keys are left to the base class's handling unchanged.
            if (key == "JoinUuid" || key=="LocalId" || key=="LogGuid")
            {
                attribute = base.BuildMongoIndexedAttribute(key, descending, unique, sparse);
            }
            else
            {
                attribute = new MongoIndexedAttribute(key, descending, unique, sparse);
                var indexKeyes = new List<string> { key };
                // Worked keys: "Name" becomes ["EventId", "Name"], while "EventId" itself becomes
                // ["EventId", "Status"].
                if (key != "EventId")
                {
                    indexKeyes.Insert(0, "EventId");
                }
                else
                {
                    indexKeyes.Add("Status");
                }
                // Creation is skipped when IndexesExists reports these keys as already indexed.
                if (!MongoRepositoryManager.IndexesExists(indexKeyes))
                {
                    MongoRepositoryManager.EnsureIndexes(indexKeyes, descending, unique, sparse);
                }
            }
            return attribute;
        }
    }
}
