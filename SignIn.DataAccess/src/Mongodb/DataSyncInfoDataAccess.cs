/*
 * Persists DataSyncInfo entities using the shared MongoDB base behaviour unchanged.
 */
namespace SignIn.DataAccess.Mongodb
{
public class DataSyncInfoDataAccess : AbstractMongodbDao<SignIn.Entity.DataSyncInfo>, SignIn.DataAccess.Interface.IDataSyncInfoDataAccess
{
    public DataSyncInfoDataAccess()
    {
    }
}
}
