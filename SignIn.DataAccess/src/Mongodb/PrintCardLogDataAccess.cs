/*
 * Handles PrintCardLog records through AbstractMongodbDao, keeping the base index attribute but,
 * for every key except EventId, also ensuring a compound index led by EventId.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Common.Attributes;
using SignIn.Framework;

namespace SignIn.DataAccess.Mongodb
{
    public class PrintCardLogDataAccess : AbstractMongodbDao<PrintCardLog>, IPrintCardLogDataAccess
    {
        protected override MongoIndexedAttribute BuildMongoIndexedAttribute(string key, bool descending, bool unique, bool sparse)
        {
            var attribute = base.BuildMongoIndexedAttribute(key, descending, unique, sparse);

            // For a key such as Name, the extra index is on EventId then attribute.Name, reusing
            // the base attribute's descending, unique and sparse flags, and it is skipped if
            // already present.
            if (key != "EventId")
            {
                var indexKeyes = new[] { "EventId", attribute.Name };
                if (!MongoRepositoryManager.IndexesExists(indexKeyes))
                {
                    MongoRepositoryManager.EnsureIndexes(indexKeyes, attribute.Descending, attribute.Unique,
                        attribute.Sparse);
                }
            }
            return attribute;
        }
    }
}
