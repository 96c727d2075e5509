/*
 * Paged list of join contacts, told when a contact's status change succeeds.
 */
using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    public interface IJoinContactListView : IPagedListOperationView<CLJoinContact>
    {
        void ChangeJoinContactStatusSuccessed(CLJoinContact contact);
    }
}
