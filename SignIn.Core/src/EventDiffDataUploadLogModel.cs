/*
 * Gives event diff upload log records the shared model base over their resolved data access,
 * adding no members.
 */
using SignIn.Core.Interface;
using SignIn.DataAccess.Abstraction;
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.Core
{
    public class EventDiffDataUploadLogModel : AbstractModelBase<EventDiffDataUploadLog>, IEventDiffDataUploadLogModel
    {
        public EventDiffDataUploadLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IEventDiffDataUploadLogDataAccess>())
        {

        }
    }
}
