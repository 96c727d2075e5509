/*
 * Model for join invoice records that binds the base model's storage and queries to the invoice
 * data access.
 */
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity.Invoices;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class JoinInvoiceModel : AbstractModelBase<JoinInvoice>, IJoinInvoiceModel
    {
        public JoinInvoiceModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IJoinInvoiceDataAccess>())
        {
        }

        public JoinInvoice GetJoinInvoice(long eid, long joinId)
        {
            return null;
        }
    }
}
