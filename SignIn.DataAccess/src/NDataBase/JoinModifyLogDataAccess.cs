/*
 * Stores JoinModifyLog entities through AbstractNDatabaseDao and adds a status change built on its
 * inherited GetModelById and AddOrUpdate.
 */
namespace SignIn.DataAccess.NDatabase
{
  using System;

  using SignIn.DataAccess.Interface;
  using SignIn.Entity.JoinModifyLogs;

  public class JoinModifyLogDataAccess : AbstractNDatabaseDao<JoinModifyLog>, IJoinModifyLogDataAccess
  {
    public void ChangeUploadStatus(long id, UploadStatus newStatus)
    {
      if (id <= 0)
      {
        throw new ArgumentNullException("id");
      }

      var model = GetModelById(id);

      // A missing record or an unchanged status skips the write entirely.
      if (model != null && model.Status != newStatus)
      {
        model.Status = newStatus;
        AddOrUpdate(model);
      }
    }
  }
}
