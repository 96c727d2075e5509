/*
 * Builds per-type SQLite database file paths under the application base directory and reads which
 * database kind the configuration selects. GetDbName fills DbNameFormater with the last
 * dot-separated segment of a type name and makes sure the folder exists. GetCurrentSqliteDb opens
 * a SqliteDb on that path and runs CreateTable<T> before returning it. GetDataBaseType falls back
 * to Sqlite when the setting is missing or cannot be parsed.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using SignIn.Entity;
using SignIn.Common.Enums;
using SignIn.DataAccess.Sqlite;

namespace SignIn.DataAccess
{
    public class DbFactory
    {
        public const string DataBaseConfigKey = "DataBase";

        /// <summary>
        /// The folder name carries the entity version with its dots removed, so a version change
        /// points every type at a new set of files (one folder, whatever the platform's separator).
        /// </summary>
        public static readonly string DbNameFormater = "Db" + EntityObjectBase.EntityVersion.ToString().Replace(".", "") + Path.DirectorySeparatorChar + "_31Qd{0}.db";

        public static string GetDbName(string typename)
        {
            // Only the segment after the last dot is used, so "SignIn.Entity.CLEventUserJoin"
            // fills the placeholder with "CLEventUserJoin". Two types with the same short name in
            // different namespaces therefore resolve to the same file.
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(DbNameFormater, typename.Split('.').LastOrDefault()));
            // The folder is created on every call. Directory.CreateDirectory does nothing when the
            // folder already exists, so repeated calls are harmless.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        public static DataBaseType GetDataBaseType()
        {
            string baseType = ConfigurationManager.AppSettings.Get(DataBaseConfigKey);
            if (string.IsNullOrEmpty(baseType))
            {
                return DataBaseType.Sqlite;
            }
            try
            {
                // The parse ignores case, so "sqlite" and "SQLITE" both match. Any parse failure
                // is swallowed and gives the same Sqlite default as a missing setting.
                return (DataBaseType)Enum.Parse(typeof(DataBaseType), baseType, true);
            }
            catch (Exception)
            {
                return DataBaseType.Sqlite;
            }
        }

        public static SqliteDb GetCurrentSqliteDb<T>(string[] extCols = null)
        {
            // The database file is named after the full name of T. CreateTable<T> runs with the
            // optional extra columns before the instance is handed to the caller.
            SqliteDb db = new SqliteDb(GetDbName(typeof(T).FullName), false);
            db.CreateTable<T>(extCols);
            return db;
        }

        private static void EnsureExistTable<T>(string[] extCols = null)
        {
            // Runs the same open-and-create steps as GetCurrentSqliteDb, but the instance is
            // dropped afterwards.
            SqliteDb sqliteDb = new SqliteDb(GetDbName(typeof(T).FullName), false);
            sqliteDb.CreateTable<T>(extCols);
        }
    }
}
