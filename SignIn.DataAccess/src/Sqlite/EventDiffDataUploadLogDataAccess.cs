/*
 * Binds EventDiffDataUploadLog entities to AbstractSqliteDao, taking all data access from that
 * base unchanged.
 */
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
  public class EventDiffDataUploadLogDataAccess : AbstractSqliteDao<EventDiffDataUploadLog>, IEventDiffDataUploadLogDataAccess
  {
  }
}
