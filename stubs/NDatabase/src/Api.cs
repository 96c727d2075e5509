// Stand-in for the NDatabase object database (not served by any registry): public API types used by the product.
using System;
using System.Collections.Generic;
using System.Linq;
using NDatabase.Api.Query;

namespace NDatabase.Api
{
    /// <summary>Object id of a stored object.</summary>
    public class OID
    {
        public OID(long objectId)
        {
            ObjectId = objectId;
        }

        public long ObjectId { get; private set; }
    }

    public interface IOdb : IDisposable
    {
        OID Store<T>(T plainObject) where T : class;
        void Commit();
        void Rollback();
        OID Delete<T>(T plainObject) where T : class;
        void DeleteObjectWithId(OID oid);
        object GetObjectFromId(OID oid);
        IQuery Query<T>() where T : class;
        IIndexManager IndexManagerFor<T>() where T : class;
        bool IsClosed();
    }

    public interface IIndexManager
    {
        bool ExistIndex(string indexName);
        void AddIndexOn(string indexName, params string[] indexFields);
    }

    public interface IObjectSet<T> : IList<T>
    {
        /// <summary>The first object, or null when the set is empty.</summary>
        T GetFirst();
    }

    internal class ObjectSet<T> : List<T>, IObjectSet<T>
    {
        public ObjectSet(IEnumerable<T> items) : base(items)
        {
        }

        public T GetFirst()
        {
            return this.FirstOrDefault();
        }
    }
}
