/*
 * Binds OperationLog records to AbstractMongodbDao and IOperationLogDataAccess, adding no members.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Mongodb
{
    public class OperationLogDataAccess : AbstractMongodbDao<OperationLog>, IOperationLogDataAccess
    {
    }
}
