// Stand-in for the NDatabase object database (not served by any registry): the members this product
// calls, storing for real in a LiteDB file (one file per Open path, committed on Commit and on Dispose).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using LiteDB;
using NDatabase.Api;
using NDatabase.Api.Query;

namespace NDatabase
{
    public static class OdbFactory
    {
        public static IOdb Open(string fileName)
        {
            return new LiteOdb(fileName);
        }

        /// <summary>Removes the database file (and LiteDB's log file beside it).</summary>
        public static void Delete(string fileName)
        {
            lock (LiteOdb.Lock(fileName))
            {
                var log = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), Path.GetFileNameWithoutExtension(fileName) + "-log" + Path.GetExtension(fileName));
                foreach (var file in new[] { fileName, log })
                {
                    if (File.Exists(file)) File.Delete(file);
                }
            }
        }
    }

    public static class OIDFactory
    {
        public static OID BuildObjectOID(long objectId)
        {
            return new OID(objectId);
        }
    }

    /// <summary>
    /// One open database: objects of every type in one collection, each document holding the
    /// object's type name ("t") and its persistent fields ("v").
    /// </summary>
    internal class LiteOdb : IOdb
    {
        private static readonly Dictionary<string, object> Locks = new Dictionary<string, object>();
        private static readonly BsonMapper Mapper = new BsonMapper { SerializeNullValues = true, TrimWhitespace = false, EmptyStringToNull = false };
        private readonly LiteDatabase _db;
        private readonly ILiteCollection<BsonDocument> _objects;
        private readonly object _lock;
        // Objects read or stored through this database, so Store updates them and Delete finds them.
        private readonly Dictionary<object, long> _known = new Dictionary<object, long>(ReferenceComparer.Instance);
        private bool _closed;

        internal static object Lock(string fileName)
        {
            var key = Path.GetFullPath(fileName);
            lock (Locks)
            {
                object l;
                if (!Locks.TryGetValue(key, out l)) Locks.Add(key, l = new object());
                return l;
            }
        }

        /// <summary>
        /// Persistent members are the instance fields (any visibility, base classes included), less
        /// [NonPersistent] ones and delegates; their values are mapped by LiteDB.
        /// </summary>
        private static IEnumerable<FieldInfo> PersistentFields(Type type)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsDefined(typeof(NonPersistentAttribute), true) && !typeof(Delegate).IsAssignableFrom(f.FieldType)) yield return f;
                }
            }
        }

        private static string FieldKey(FieldInfo field)
        {
            return field.DeclaringType.Name + "." + field.Name.Replace("<", "").Replace(">k__BackingField", "");
        }

        private static BsonDocument ToDocument(object obj)
        {
            var doc = new BsonDocument();
            foreach (var f in PersistentFields(obj.GetType())) doc[FieldKey(f)] = Mapper.Serialize(f.FieldType, f.GetValue(obj));
            return doc;
        }

        private static object ToObject(Type type, BsonDocument doc)
        {
            var obj = Activator.CreateInstance(type, true);
            foreach (var f in PersistentFields(type))
            {
                BsonValue value;
                if (doc.TryGetValue(FieldKey(f), out value)) f.SetValue(obj, Mapper.Deserialize(f.FieldType, value));
            }
            return obj;
        }

        public LiteOdb(string fileName)
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
            Directory.CreateDirectory(dir);
            _lock = Lock(fileName);
            Monitor.Enter(_lock);
            try
            {
                _db = new LiteDatabase(new ConnectionString { Filename = fileName, Connection = ConnectionType.Direct });
                _objects = _db.GetCollection("objects", BsonAutoId.Int64);
                _objects.EnsureIndex("t");
                _db.BeginTrans();
            }
            catch
            {
                if (_db != null) _db.Dispose();
                Monitor.Exit(_lock);
                throw;
            }
        }

        private static string TypeKey(Type type)
        {
            return type.FullName;
        }

        private static void SetOid(object obj, long id)
        {
            for (var t = obj.GetType(); t != null; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(OIDAttribute), true)) f.SetValue(obj, id);
                }
            }
        }

        private object Load(BsonDocument doc)
        {
            var name = doc["t"].AsString;
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
            var obj = ToObject(type, doc["v"].AsDocument);
            var id = doc["_id"].AsInt64;
            SetOid(obj, id);
            _known[obj] = id;
            return obj;
        }

        internal IEnumerable<T> LoadAll<T>()
        {
            return _objects.Find(LiteDB.Query.EQ("t", TypeKey(typeof(T)))).OrderBy(d => d["_id"].AsInt64).Select(d => (T)Load(d)).ToList();
        }

        public OID Store<T>(T plainObject) where T : class
        {
            var doc = new BsonDocument { ["t"] = TypeKey(plainObject.GetType()), ["v"] = ToDocument(plainObject) };
            long id;
            if (_known.TryGetValue(plainObject, out id))
            {
                doc["_id"] = id;
                _objects.Update(doc);
            }
            else
            {
                id = _objects.Insert(doc).AsInt64;
                _known[plainObject] = id;
            }
            SetOid(plainObject, id);
            return new OID(id);
        }

        public void Commit()
        {
            _db.Commit();
            _db.BeginTrans();
        }

        public void Rollback()
        {
            _db.Rollback();
            _db.BeginTrans();
        }

        public OID Delete<T>(T plainObject) where T : class
        {
            long id;
            if (!_known.TryGetValue(plainObject, out id))
            {
                throw new InvalidOperationException("The object was not read or stored through this database.");
            }
            DeleteObjectWithId(new OID(id));
            return new OID(id);
        }

        /// <summary>An id that is not stored deletes nothing.</summary>
        public void DeleteObjectWithId(OID oid)
        {
            _objects.Delete(oid.ObjectId);
            foreach (var o in _known.Where(k => k.Value == oid.ObjectId).Select(k => k.Key).ToList()) _known.Remove(o);
        }

        /// <summary>Null when no object has the id.</summary>
        public object GetObjectFromId(OID oid)
        {
            var doc = _objects.FindById(oid.ObjectId);
            return doc == null ? null : Load(doc);
        }

        public IQuery Query<T>() where T : class
        {
            return new SodaQuery<T>(this);
        }

        public IIndexManager IndexManagerFor<T>() where T : class
        {
            return new IndexManager(_db.GetCollection("indexes"), TypeKey(typeof(T)));
        }

        public bool IsClosed()
        {
            return _closed;
        }

        /// <summary>Commits what is pending, as closing an NDatabase file does.</summary>
        public void Dispose()
        {
            if (_closed) return;
            _closed = true;
            try
            {
                _db.Commit();
                _db.Dispose();
            }
            finally
            {
                Monitor.Exit(_lock);
            }
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
        }

        /// <summary>Index names are recorded per type; queries are answered without them.</summary>
        private class IndexManager : IIndexManager
        {
            private readonly ILiteCollection<BsonDocument> _indexes;
            private readonly string _type;

            public IndexManager(ILiteCollection<BsonDocument> indexes, string type)
            {
                _indexes = indexes;
                _type = type;
            }

            public bool ExistIndex(string indexName)
            {
                return _indexes.FindById(_type + "/" + indexName) != null;
            }

            public void AddIndexOn(string indexName, params string[] indexFields)
            {
                _indexes.Upsert(new BsonDocument { ["_id"] = _type + "/" + indexName, ["fields"] = new BsonArray(indexFields.Select(f => new BsonValue(f))) });
            }
        }
    }
}
