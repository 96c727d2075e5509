/*
 * Binds EventJoinListCustomeTableColumns entities to AbstractSqliteDao for
 * IEventJoinListTableColumnsDataAccess, adding nothing else.
 */
namespace SignIn.DataAccess.Sqlite
{
  using SignIn.DataAccess.Interface;
  using SignIn.Entity.JoinListView;

  public class EventJoinListTableColumnsDataAccess : AbstractSqliteDao<EventJoinListCustomeTableColumns>, IEventJoinListTableColumnsDataAccess
  {
  }
}
