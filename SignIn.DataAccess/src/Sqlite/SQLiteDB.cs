namespace SignIn.DataAccess.Sqlite
{
    using SignIn.SQLite;
    using System;

    public class SqliteDb : SQLiteConnection
    {
        /// <summary>
        /// Read-only opens never create a missing file; read-write opens create it when absent.
        /// </summary>
        public SqliteDb(string path, bool readOnly = false) : base(path, readOnly ? SQLiteOpenFlags.ReadOnly : (SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite), true)
        {
            base.Trace = true;
            // Waits up to three seconds on a locked database before failing, instead of failing at
            // once.
            base.BusyTimeout = TimeSpan.FromSeconds(3.0);
            // The filter parser wraps string compares in string.Format("{0}", x), null giving "".
            // SQLite's own format() (3.38 on) reads "{0}" as plain text: this one does what is meant.
            SQLitePCL.raw.sqlite3_create_function(Handle, "format", 2, null, (ctx, user, args) => SQLitePCL.raw.sqlite3_result_text(ctx,
                SQLitePCL.raw.sqlite3_value_text(args[0]).utf8_to_string().Replace("{0}", SQLitePCL.raw.sqlite3_value_text(args[1]).utf8_to_string() ?? "")));
        }
    }
}
