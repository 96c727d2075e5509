/*
 * View contract for adding or updating a join invoice, exposing the related join.
 */
using SignIn.Entity;
using SignIn.Entity.Invoices;

namespace SignIn.ViewInterfaces
{
    public interface IAddOrUpdateJoinInvoiceView : IAddOrUpdateView<JoinInvoice>
    {
        CLEventUserJoin Join { get; }
    }
}
