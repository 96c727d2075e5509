/*
 * Reads and clears predistribution rules in local storage through the base model's filter methods.
 * Reading and refreshing an event's rule both end in the same single EventId query, so they give
 * the same result.
 */
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Abstraction;
using SignIn.DataAccess.Interface;
using SignIn.Entity.Predistribution;

namespace SignIn.Core
{
    public class DistributionRuleModel:AbstractModelBase<DistributionRule>, IDistributionRuleModel
    {
        public DistributionRuleModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IDistributionRuleDataAccess>())
        { }

       
       /// <summary>
        /// 获取活动的当前预分配规则
       /// </summary>
       /// <param name="eventId"></param>
       /// <returns></returns>
        public DistributionRule GetEventCurrentRule(long eventId)
        {
            // Matches on EventId alone, so null comes back when the event has no rule; with
            // several rules, the data access layer picks the first.
            FilterCondition filter = FilterCondition.CreateFilterCondition("EventId", eventId);
            return this.GetFirstByFilter(filter);
        }

        public override void Clear()
        {
            // No event id is passed, so rules of every event are cleared.
            this.DataAccess.Clear();
        }

        /// <summary>
        /// Reads the same local rule as GetEventCurrentRule; nothing is fetched remotely.
        /// </summary>
        public DistributionRule RefreshEventCurrentRule(long eventId)
        {
            return this.GetEventCurrentRule(eventId);
        }
    }
}
