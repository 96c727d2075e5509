/*
 * Keeps EventCanSignInJoinCountInfo records through the base model's data access methods. The
 * refresh declared here ignores both the event id and the company id, and it reads and writes no
 * storage.
 */
using SignIn.Core.Interface;
using SignIn.DataAccess.Abstraction;
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.Core
{
    public class EventCanSignInJoinCountInfoDataModel : AbstractModelBase<EventCanSignInJoinCountInfo>, IEventCanSignInJoinCountInfoDataModel
    {
        public EventCanSignInJoinCountInfoDataModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IEventCanSignInJoinCountInfoDataAccess>())
        {

        }

        /// <summary>
        /// Returns null; callers must handle a missing count.
        /// </summary>
        public EventCanSignInJoinCountInfo RefreshEventCanSignInJoinCountInfo(long eid, long? scrmCompanyId)
        {
            return null;
        }
    }
}
