/*
 * Persists ImportEventJoinMatchLog entities with the inherited MongoDB add, query and delete
 * operations.
 */
namespace SignIn.DataAccess.Mongodb
{
public class ImportEventJoinMatchLogModelDataAccess : AbstractMongodbDao<SignIn.Entity.ImportEventJoinMatchLog>, SignIn.DataAccess.Interface.IImportEventJoinMatchLogModelDataAccess
{
    public ImportEventJoinMatchLogModelDataAccess()
    {
    }
}
}
