/*
 * Stores BatchMatchJoinPhotoLog entities in NDatabase, inheriting every operation from
 * AbstractNDatabaseDao without adding or overriding members.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;
namespace SignIn.DataAccess.NDatabase
{
    public class BatchMatchJoinPhotoLogDataAccess : AbstractNDatabaseDao<BatchMatchJoinPhotoLog>, IBatchMatchJoinPhotoLogDataAccess, IDataAccess<BatchMatchJoinPhotoLog>, IDataAccess
    {
    }
}
