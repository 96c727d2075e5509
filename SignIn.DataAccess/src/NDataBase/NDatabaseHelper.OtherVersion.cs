/*
 * Manages the file-backed NDatabase stores, one per entity type, named by DbFactory.GetDbName from
 * the type's full name; the class is declared in namespace SignIn.DataAccess.NDataBase. Static
 * helpers delete one store or every file in the database directory, and create a named index when
 * it is missing. Data work runs through the single instance Odb, whose Execute opens the store for
 * a model type, runs a callback and disposes the handle.
 */
using System;
using System.IO;
using NDatabase;
using NDatabase.Api;
using SignIn.Common;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDataBase
{
    public class NDatabaseHelper
    {
        private readonly object _state = new object();

        /// <summary>
        /// Private, so the static Odb field is the only instance and the way to reach Execute.
        /// </summary>
        private NDatabaseHelper()
        {
        }

        public static void DeleteTable(Type entityType)
        {
            DeleteTable(DbFactory.GetDbName(entityType.FullName));
        }

        public static void DeleteTable<TEntiy>() where TEntiy : EntityObjectBase
        {
            DeleteTable(typeof(TEntiy));
        }

        public static void DeleteTable(string tableName)
        {
            try
            {
                // The path is resolved against the application base directory. OdbFactory.Delete
                // runs first, then any file still present is removed directly; errors are logged
                // and swallowed.
                var dbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tableName);
                OdbFactory.Delete(dbFile);
                if (File.Exists(dbFile))
                {
                    File.Delete(dbFile);
                }
            }
            catch (Exception ex)
            {
                Logger.Error<NDatabaseHelper>(ex);
            }
        }

        public static void CheckIndex<T>(string indexName, params string[] pars)
            where T : class
        {
            IOdb odb = null;
            // Opens repeatedly until a handle that is not closed is obtained.
            while (null == odb || odb.IsClosed())
            {
                odb = OdbFactory.Open(DbFactory.GetDbName(typeof(T).FullName));
            }

            if (string.IsNullOrEmpty(indexName))
            {
                odb.Dispose();
                return;
            }

            try
            {
                // pars names the fields the index covers; an existing index with the same name is
                // left as it is.
                if (!odb.IndexManagerFor<T>().ExistIndex(indexName))
                {
                    odb.IndexManagerFor<T>().AddIndexOn(indexName, pars);
                }
            }
            catch (Exception ex)
            {
                Logger.Error<NDatabaseHelper>(ex);
            }
            finally
            {
                odb.Dispose();
                odb = null;
            }
        }

        public static readonly NDatabaseHelper Odb = new NDatabaseHelper();

        public TResult Execute<TResult, TModel>(Func<IOdb, TResult> callback)
            where TModel : class
        {
            if (null == callback)
            {
                return default(TResult);
            }

            var odb = OdbFactory.Open(DbFactory.GetDbName(typeof(TModel).FullName));
            try
            {
                TResult result = default(TResult);
                try
                {
                    // A thrown callback is logged and the default TResult is returned, so a
                    // default result cannot be told apart from a failure.
                    result = callback.Invoke(odb);
                }
                catch (Exception ex)
                {
                    Logger.Error<NDatabaseHelper>(ex);
                }

                return result;
            }
            finally
            {
                if (null != odb)
                {
                    odb.Dispose();
                }
            }
        }

        public static void DeleteDb()
        {
            // The directory is the part of DbFactory.DbNameFormater before the first '/'; a
            // relative one resolves against the process's current directory.
            var files = Directory.GetFiles(DbFactory.DbNameFormater.Split('/')[0]);
            foreach (var file in files)
            {
                OdbFactory.Delete(file);
            }
        }
    }
}
