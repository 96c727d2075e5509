/*
 * Stores JoinModifyLog entities through AbstractSqliteDao and adds a status change made by one SQL
 * update inside a transaction.
 */
using System;
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity.JoinModifyLogs;
using SignIn.Common;

namespace SignIn.DataAccess.Sqlite
{
  public class JoinModifyLogDataAccess : AbstractSqliteDao<JoinModifyLog>, IJoinModifyLogDataAccess
  {
    public void ChangeUploadStatus(long id, UploadStatus newStatus)
    {
      using (var db = OpenDatabase())
      {
        db.BeginTransaction();
        try
        {
          // Filters on LocalId, so an id with no matching row updates nothing and raises no error.
          db.Execute(@"update JoinModifiedLog set Status = ? where LocalId = ?", newStatus, id);
          db.Commit();
        }
        catch (Exception ex)
        {
          // A failed update is rolled back, logged, then rethrown to the caller.
          db.Rollback();
          Common.Logger.Error<JoinModifyLogDataAccess>(ex);
          throw;
        }
      }
    }
  }
}
