/*
 * Data access for CLPrintGroup; all behaviour comes from AbstractNDatabaseDao, behind
 * IPrintGroupDataAccess.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    public class PrintGroupDataAccess : AbstractNDatabaseDao<CLPrintGroup>, IPrintGroupDataAccess
    {
        
    }
}
