/*
 * Persists CLScanLog entities using the shared MongoDB base behaviour unchanged.
 */
namespace SignIn.DataAccess.Mongodb
{
public class ScanLogDataAccess : AbstractMongodbDao<SignIn.Entity.CLScanLog>, SignIn.DataAccess.Interface.IScanLogDataAccess
{
    public ScanLogDataAccess()
    {
    }
}
}
