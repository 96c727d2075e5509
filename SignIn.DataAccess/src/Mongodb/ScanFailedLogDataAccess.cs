/*
 * Binds ScanFailedLog records to AbstractMongodbDao and IScanFailedLogDataAccess, adding no
 * members.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Mongodb
{
    public class ScanFailedLogDataAccess : AbstractMongodbDao<ScanFailedLog>, IScanFailedLogDataAccess
    {
    }
}
