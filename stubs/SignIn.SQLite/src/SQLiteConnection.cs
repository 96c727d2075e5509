// Stand-in for the connection class of the product's own sqlite-net copy (namespace SignIn.SQLite): hands on to the
// served sqlite-net-pcl and adds the product's extension CreateTable<T>(string[] extCols). Each extra column is named
// "<Property>_<Key>" and stores entry <Key> of the entity's string dictionary <Property> (e.g. ExtraFields_Company);
// Insert/InsertAll/Update/UpdateAll write those entries, every read of an entity fills them back in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using SQLitePCL;

namespace SignIn.SQLite
{
    [Flags]
    public enum SQLiteOpenFlags
    {
        /// <summary>
        /// Only the three basic flags, with the same values as in sqlite-net, are named here.
        /// sqlite-net also defines mutex, cache and protection flags (NoMutex, FullMutex,
        /// SharedCache and others), which this stub does not name.
        /// </summary>
        ReadOnly = 1, ReadWrite = 2, Create = 4
    }

    public class SQLiteConnection : global::SQLite.SQLiteConnection
    {
        // table name -> extra columns added to it by CreateTable<T>(extCols) on this connection
        private readonly Dictionary<string, string[]> _extCols = new Dictionary<string, string[]>();

        public SQLiteConnection(string databasePath, SQLiteOpenFlags openFlags, bool storeDateTimeAsTicks = true)
            : base(databasePath, (global::SQLite.SQLiteOpenFlags)openFlags, storeDateTimeAsTicks)
        {
        }

        /// <summary>
        /// Creates or migrates the table of T, then adds each extra column the table lacks.
        /// </summary>
        public CreateTableResult CreateTable<T>(string[] extCols)
        {
            var result = CreateTable(typeof(T));
            var map = GetMapping(typeof(T));
            var existing = GetTableInfo(map.TableName).Select(c => c.Name).ToList();
            var cols = (extCols ?? new string[0]).Where(c => map.FindColumn(c) == null).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            foreach (var col in cols.Where(c => !existing.Contains(c, StringComparer.OrdinalIgnoreCase)))
            {
                Execute(string.Format("alter table {0} add column {1} varchar", Quote(map.TableName), Quote(col)));
            }
            _extCols[map.TableName] = cols;
            return result;
        }

        public new int Insert(object obj)
        {
            return Insert(obj, "");
        }

        public new int Insert(object obj, string extra)
        {
            // sqlite-net only recognises "OR REPLACE" without surrounding blanks. It then writes the
            // auto-increment key too: a new row (key 0) is inserted plainly, to get an id of its own.
            extra = (extra ?? "").Trim();
            var pk = obj == null ? null : GetMapping(obj.GetType()).PK;
            if (pk != null && pk.IsAutoInc && Convert.ToInt64(pk.GetValue(obj)) <= 0) extra = "";
            var count = base.Insert(obj, extra);
            WriteExtraFields(obj);
            return count;
        }

        public new int InsertAll(IEnumerable objects, string extra, bool runInTransaction = true)
        {
            var count = 0;
            Action insert = () => { foreach (var obj in objects) count += Insert(obj, extra); };
            if (runInTransaction) RunInTransaction(insert); else insert();
            return count;
        }

        public new int Update(object obj)
        {
            var count = base.Update(obj);
            WriteExtraFields(obj);
            return count;
        }

        public new int UpdateAll(IEnumerable objects, bool runInTransaction = true)
        {
            var count = 0;
            Action update = () => { foreach (var obj in objects) count += Update(obj); };
            if (runInTransaction) RunInTransaction(update); else update();
            return count;
        }

        protected override SQLiteCommand NewCommand()
        {
            return new ExtraFieldsCommand(this);
        }

        private bool TryGetExtCols(object obj, out TableMapping map, out string[] cols)
        {
            cols = null;
            map = obj == null ? null : GetMapping(obj.GetType());
            return map != null && map.PK != null && _extCols.TryGetValue(map.TableName, out cols) && cols.Length > 0;
        }

        private void WriteExtraFields(object obj)
        {
            TableMapping map;
            string[] cols;
            if (!TryGetExtCols(obj, out map, out cols)) return;
            var args = cols.Select(c =>
            {
                var dict = GetDictionary(obj, c);
                string value;
                return dict != null && dict.TryGetValue(c.Substring(c.IndexOf('_') + 1), out value) ? (object)value : null;
            }).Concat(new[] { map.PK.GetValue(obj) }).ToArray();
            Execute(string.Format("update {0} set {1} where {2} = ?", Quote(map.TableName),
                string.Join(", ", cols.Select(c => Quote(c) + " = ?")), Quote(map.PK.Name)), args);
        }

        private void ReadExtraFields(object obj)
        {
            TableMapping map;
            string[] cols;
            if (!TryGetExtCols(obj, out map, out cols)) return;
            var stmt = SQLite3.Prepare2(Handle, string.Format("select {0} from {1} where {2} = ?",
                string.Join(", ", cols.Select(Quote)), Quote(map.TableName), Quote(map.PK.Name)));
            try
            {
                var pk = map.PK.GetValue(obj);
                if (pk is long || pk is int) SQLite3.BindInt64(stmt, 1, Convert.ToInt64(pk));
                else SQLite3.BindText(stmt, 1, Convert.ToString(pk), -1, new IntPtr(-1));
                if (SQLite3.Step(stmt) != SQLite3.Result.Row) return;
                for (var i = 0; i < cols.Length; i++)
                {
                    var dict = GetDictionary(obj, cols[i]);
                    if (dict != null && SQLite3.ColumnType(stmt, i) != SQLite3.ColType.Null)
                    {
                        dict[cols[i].Substring(cols[i].IndexOf('_') + 1)] = SQLite3.ColumnString(stmt, i);
                    }
                }
            }
            finally
            {
                SQLite3.Finalize(stmt);
            }
        }

        private static IDictionary<string, string> GetDictionary(object obj, string col)
        {
            var index = col.IndexOf('_');
            var prop = index > 0 ? obj.GetType().GetProperty(col.Substring(0, index)) : null;
            return prop == null ? null : prop.GetValue(obj, null) as IDictionary<string, string>;
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private class ExtraFieldsCommand : SQLiteCommand
        {
            private readonly SQLiteConnection _connection;

            public ExtraFieldsCommand(SQLiteConnection connection) : base(connection)
            {
                _connection = connection;
            }

            protected override void OnInstanceCreated(object obj)
            {
                _connection.ReadExtraFields(obj);
            }
        }
    }
}
