/*
 * Checks for and creates indexes on the MongoDB collection of one entity type, using the
 * collection of a fresh MongoRepository. An index counts as existing when its key field names
 * match the given names in order; direction and options are not compared.
 */
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Driver;
using SignIn.Entity;
using SignIn.MongoDb.Repository;

namespace SignIn.MongoDb.RepositoryManager
{
    /// <summary>
    /// Index upkeep for the collection of one entity type; an index is known by its key fields.
    /// </summary>
    public class MongoRepositoryManager<T> where T : EntityObjectBase
    {
        /// <summary>
        /// Each manager builds its own repository, and so its own client from the configured
        /// connection string.
        /// </summary>
        private readonly IMongoCollection<T> _collection = new MongoRepository<T>().Collection;

        public bool IndexExists(string keyname)
        {
            return this.IndexesExists(new[] { keyname });
        }

        public bool IndexesExists(IEnumerable<string> keynames)
        {
            var keys = keynames.ToList();
            // Key names must match in count and order: a (b, a) index does not match ["a", "b"].
            return _collection.Indexes.List().ToList()
                .Any(index => index["key"].AsBsonDocument.Names.SequenceEqual(keys));
        }

        public void EnsureIndex(string keyname, bool descending, bool unique, bool sparse)
        {
            this.EnsureIndexes(new[] { keyname }, descending, unique, sparse);
        }

        public void EnsureIndexes(IEnumerable<string> keynames, bool descending, bool unique, bool sparse)
        {
            // Every key gets the same direction; mixed directions cannot be expressed here.
            var keys = Builders<T>.IndexKeys.Combine(keynames.Select(k =>
                descending ? Builders<T>.IndexKeys.Descending(k) : Builders<T>.IndexKeys.Ascending(k)));
            // MongoDB leaves an identical existing index as it is, so repeated calls with the same
            // keys and options do nothing.
            _collection.Indexes.CreateOne(new CreateIndexModel<T>(keys,
                new CreateIndexOptions { Unique = unique, Sparse = sparse, Background = true }));
        }
    }
}
