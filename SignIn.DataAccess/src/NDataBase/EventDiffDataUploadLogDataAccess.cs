/*
 * Binds EventDiffDataUploadLog entities to AbstractNDatabaseDao, taking all data access from that
 * base unchanged.
 */
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
  public class EventDiffDataUploadLogDataAccess : AbstractNDatabaseDao<EventDiffDataUploadLog>, IEventDiffDataUploadLogDataAccess
  {
  }
}
