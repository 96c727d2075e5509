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
            // The filter parser wraps string compares in string.Format("{0}", x), which the SQLite the
            // DAOs were written for could not run, so they fell back to filtering in memory. Newer
            // SQLite has a format() of its own that gives other results: make it fail the same way.
            SQLitePCL.raw.sqlite3_create_function(Handle, "format", 2, null, (ctx, user, args) => SQLitePCL.raw.sqlite3_result_error(ctx, "no such function: format"));
        }
    }
}
