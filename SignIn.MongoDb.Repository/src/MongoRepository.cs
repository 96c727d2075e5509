using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Driver;
using SignIn.Entity;

namespace SignIn.MongoDb.Repository
{
    /// <summary>
    /// Stores one entity type in the collection named after it. LocalId is the document _id; new
    /// entities get the next ids of their table from the SequenceInfo collection.
    /// </summary>
    public class MongoRepository<T> where T : EntityObjectBase
    {
        /// <summary>
        /// Connection string name in the config file; without it the server on this machine is used.
        /// </summary>
        public const string ConnectionStringName = "MongoServerSettings";

        public MongoRepository()
        {
            var setting = ConfigurationManager.ConnectionStrings[ConnectionStringName];
            var url = new MongoUrl(setting != null ? setting.ConnectionString : "mongodb://127.0.0.1:27017/SignIn");
            var database = new MongoClient(url).GetDatabase(url.DatabaseName ?? "SignIn");
            this.MongoDatabase = new MongoRepositoryDatabase(database);
            this.Collection = database.GetCollection<T>(typeof(T).Name);
        }

        public IMongoCollection<T> Collection { get; private set; }

        public MongoRepositoryDatabase MongoDatabase { get; private set; }

        public T GetById(long id)
        {
            return this.Collection.Find(ById(id)).FirstOrDefault();
        }

        public void Add(T entity)
        {
            this.Add(new[] { entity });
        }

        public void Add(IEnumerable<T> entities)
        {
            var list = entities.ToList();
            var withoutId = list.Where(t => t.LocalId <= 0).ToList();
            if (withoutId.Any())
            {
                var lastId = this.NextIds(withoutId.Count);
                for (var i = 0; i < withoutId.Count; i++)
                {
                    withoutId[i].LocalId = lastId - withoutId.Count + 1 + i;
                }
            }
            if (list.Any())
            {
                this.Collection.InsertMany(list);
            }
        }

        public void Update(T entity)
        {
            this.Collection.ReplaceOne(ById(entity.LocalId), entity, new ReplaceOptions { IsUpsert = true });
        }

        public void Update(IEnumerable<T> entities)
        {
            var models = entities.Select(t => new ReplaceOneModel<T>(ById(t.LocalId), t) { IsUpsert = true }).ToList();
            if (models.Any())
            {
                this.Collection.BulkWrite(models);
            }
        }

        public void Delete(T entity)
        {
            this.Collection.DeleteOne(ById(entity.LocalId));
        }

        public void Delete(Expression<Func<T, bool>> predicate)
        {
            this.Collection.DeleteMany(predicate);
        }

        public void DeleteAll()
        {
            this.Collection.DeleteMany(FilterDefinition<T>.Empty);
        }

        private static FilterDefinition<T> ById(long id)
        {
            return Builders<T>.Filter.Eq("_id", id);
        }

        /// <summary>
        /// Reserves count ids for this table at once and returns the last of them.
        /// </summary>
        private long NextIds(int count)
        {
            var sequences = this.MongoDatabase.Database.GetCollection<SequenceInfo>("SequenceInfo");
            var info = sequences.FindOneAndUpdate(
                Builders<SequenceInfo>.Filter.Eq(s => s.TableName, typeof(T).Name),
                Builders<SequenceInfo>.Update.Inc(s => s.LastId, count),
                new FindOneAndUpdateOptions<SequenceInfo> { IsUpsert = true, ReturnDocument = ReturnDocument.After });
            return info.LastId;
        }
    }

    /// <summary>
    /// The database of a repository, with the files stored in it.
    /// </summary>
    public class MongoRepositoryDatabase
    {
        public MongoRepositoryDatabase(IMongoDatabase database)
        {
            this.Database = database;
            this.GridFS = new MongoGridFS(database);
        }

        public IMongoDatabase Database { get; private set; }

        public MongoGridFS GridFS { get; private set; }
    }
}
