/*
 * Looks up the code-message record for one event. The constructor hands the base model the
 * ISignCodeMessageDataAccess implementation from the shared visitor, and GetEventCodeMessage
 * filters on EventId and returns the first match.
 */
namespace SignIn.Core
{
    using SignIn.Common.Filters;
    using SignIn.Core.Interface;
    using SignIn.DataAccess.Interface;
    using SignIn.Entity;

    /// <summary>
    /// 短信限制模型
    /// </summary>
    public class SignCodeMessageModel : AbstractModelBase<CLSignCodeMessage>, ISignCodeMessageModel
    {
        public SignCodeMessageModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ISignCodeMessageDataAccess>())
        {
        }

        /// <summary>
        /// 获取会议对应的下载码
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        public CLSignCodeMessage GetEventCodeMessage(long eventId)
        {
            // If several records share an event ID, only the first one the base class returns is
            // used.
            FilterCondition filter =FilterCondition.CreateFilterCondition("EventId", eventId);

            //获取第一个会议码
            return GetFirstByFilter(filter);
        }
    }
}
