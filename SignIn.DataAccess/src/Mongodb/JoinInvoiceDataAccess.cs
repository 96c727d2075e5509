/*
 * Binds JoinInvoice records to AbstractMongodbDao and IJoinInvoiceDataAccess, adding no members of
 * its own.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.Invoices;
using SignIn.Entity;

namespace SignIn.DataAccess.Mongodb
{
    public class JoinInvoiceDataAccess : AbstractMongodbDao<JoinInvoice>, IJoinInvoiceDataAccess
    {
    }
}
