/*
 * Creates indexes on, and deletes, the NDatabase store files kept one per entity type and named by
 * DbFactory.GetDbName from the type's full name; the class is declared in namespace
 * SignIn.DataAccess.NDatabase. CheckIndex opens and closes its own handle. Data work goes through
 * the single instance Odb, whose Execute scopes a handle to one callback.
 */
using System;
using System.IO;
using System.Linq;

using NDatabase;

using SignIn.Common;

using SignIn.Entity;

using IOdb = global::NDatabase.Api.IOdb;

namespace SignIn.DataAccess.NDatabase
{
  public class NDatabaseHelper
  {
    private readonly object _state = new object();

    /// <summary>
    /// Private, so the static Odb below is the only instance and the route to Execute.
    /// </summary>
    private NDatabaseHelper()
    {
    }

    public static readonly NDatabaseHelper Odb = new NDatabaseHelper();

    public static void DeleteTable(Type entityType)
    {
      DeleteTable(DbFactory.GetDbName(entityType.FullName));
    }

    public static void DeleteTable<TEntiy>() where TEntiy:EntityObjectBase
    {
      DeleteTable(typeof(TEntiy));
    }

    public static void DeleteTable(string tableName)
    {
      try
      {
        // Resolved against the application base directory. OdbFactory.Delete runs first, then any
        // file left behind is removed directly; failures are only logged.
        var dbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tableName);
        OdbFactory.Delete(dbPath);
        if (File.Exists(dbPath))
        {
          File.Delete(dbPath);
        }
      }
      catch (Exception ex)
      {
        Logger.Error<NDatabaseHelper>(ex);
      }
    }

    public static void CheckIndex<T>(string indexName, params string[] pars) where T : class
    {
      IOdb db = null;
      // Loops until Open yields a handle that is not closed; an empty index name then just closes
      // it again.
      while (db == null || db.IsClosed())
        db = OdbFactory.Open(DbFactory.GetDbName(typeof(T).FullName));
      if (string.IsNullOrEmpty(indexName))
      {
        db.Dispose();
        return;
      }
      try
      {
        if (!db.IndexManagerFor<T>().ExistIndex(indexName))
        {
          db.IndexManagerFor<T>().AddIndexOn(indexName, pars);
        }
      }
      catch (Exception ex)
      {
        Logger.Error<NDatabaseHelper>(ex);
      }
      finally
      {
        db.Dispose();
        db = null;
      }
    }

    /// <summary>
    /// Opens the entity's database for one callback and always disposes it afterwards. Exceptions
    /// are logged, what the callback left uncommitted is rolled back and default(TResult) is
    /// returned, so a null or zero result may mean failure.
    /// </summary>
    public TResult Execute<TResult, TModel>(Func<IOdb, TResult> callback)
        where TModel : class
    {
      if (callback == null)
        return default(TResult);
      using (IOdb db = OdbFactory.Open(DbFactory.GetDbName(typeof(TModel).FullName)))
      {
        TResult value = default(TResult);
        try
        {
          value = callback(db);
        }
        catch (Exception ex)
        {
          Logger.Error<TModel>(ex);
          db.Rollback();
        }
        return value;
      }
    }

    public static void DeleteDb()
    {
      // Deletes every file in the directory named by DbNameFormater before its first '/', resolved
      // against the current directory when relative.
      var lstFiles = Directory.GetFiles(DbFactory.DbNameFormater.Split('/').First());
      foreach (var file in lstFiles)
      {
        OdbFactory.Delete(file);
      }
    }
  }
}
