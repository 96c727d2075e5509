/*
 * Binds EventJoinListCustomeTableColumns entities to AbstractNDatabaseDao for
 * IEventJoinListTableColumnsDataAccess, adding no members of its own.
 */
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity.JoinListView;

namespace SignIn.DataAccess.NDatabase
{
  public class EventJoinListTableColumnsDataAccess : AbstractNDatabaseDao<EventJoinListCustomeTableColumns>, IEventJoinListTableColumnsDataAccess
  {
  }
}
