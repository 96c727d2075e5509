/*
 * Persists BatchMatchJoinPhotoLog entities with the inherited MongoDB add, query and delete
 * operations.
 */
namespace SignIn.DataAccess.Mongodb
{
public class BatchMatchJoinPhotoLogDataAccess : AbstractMongodbDao<SignIn.Entity.BatchMatchJoinPhotoLog>, SignIn.DataAccess.Interface.IBatchMatchJoinPhotoLogDataAccess
{
    public BatchMatchJoinPhotoLogDataAccess()
    {
    }
}
}
