/*
 * Persists CLPrintGroup entities using the shared MongoDB base behaviour unchanged.
 */
namespace SignIn.DataAccess.Mongodb
{
public class PrintGroupDataAccess : AbstractMongodbDao<SignIn.Entity.CLPrintGroup>, SignIn.DataAccess.Interface.IPrintGroupDataAccess
{
    public PrintGroupDataAccess()
    {
    }
}
}
