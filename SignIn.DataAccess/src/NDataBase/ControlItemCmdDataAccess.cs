/*
 * Data access for CLControlItemCmd, taking all behaviour unchanged from Sqlite.AbstractSqliteDao.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    public class ControlItemCmdDataAccess : Sqlite.AbstractSqliteDao<CLControlItemCmd>, IControlItemCmdDataAccess
    {
    }
}
