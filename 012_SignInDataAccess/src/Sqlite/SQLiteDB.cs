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
        }
    }
}
