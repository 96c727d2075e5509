/*
 * Binds EventJoinListCustomeTableColumns records to AbstractMongodbDao and its interface; every
 * behaviour comes from the base class.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.JoinListView;

namespace SignIn.DataAccess.Mongodb
{
    public class EventJoinListTableColumnsDataAccess : AbstractMongodbDao<EventJoinListCustomeTableColumns>, IEventJoinListTableColumnsDataAccess
    {
    }
}
