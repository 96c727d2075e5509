/*
 * View contract for adding or updating a JoinInvoice that also exposes an associated
 * CLEventUserJoin through Join.
 */
using SignIn.Entity;
using SignIn.Entity.Invoices;

namespace SignIn.Presenters.ViewInterfaces
{
    public interface IAddOrUpdateJoinInvoiceView : IAddOrUpdateView<JoinInvoice>
    {
        CLEventUserJoin Join { get; }
    }
}
