/*
 * Binds ImportJoinLog records to AbstractMongodbDao and its interface, adding no members.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.Import;

namespace SignIn.DataAccess.Mongodb
{
    public class ImportJoinLogDataAccess : AbstractMongodbDao<ImportJoinLog>, IImportJoinLogDataAccess
    {
    }
}
