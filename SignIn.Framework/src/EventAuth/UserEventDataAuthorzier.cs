using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;

namespace SignIn.Framework.EventAuth
{
    /// <summary>
    /// 会议数据权限：当前用户在会议中可见的参会者数据（CLEvent.UserEventDataFilters）
    /// </summary>
    public class UserEventDataAuthorzier
    {
        public UserEventDataAuthorzier(CLEvent eEvent)
        {
            // Every method reads Event, so a null event is refused here.
            if (eEvent == null) throw new ArgumentNullException("eEvent");
            Event = eEvent;
        }

        public CLEvent Event { get; private set; }

        /// <summary>
        /// All data filters of the event must hold (And). An empty condition means no restriction.
        /// </summary>
        public FilterCondition GetUserEventAuthorziedDataFilter()
        {
            // Null and empty filters are dropped so that they do not narrow the result.
            var filters = Event.UserEventDataFilters.Where(t => t != null && !t.IsEmpty).ToList();
            // An empty condition means no restriction, so the user sees all joins of the event.
            if (filters.Count == 0) return new FilterCondition();
            // A single filter is returned as is, not copied.
            if (filters.Count == 1) return filters[0];
            // Two or more filters become sub conditions of one And node, so a join must pass all
            // of them.
            return FilterCondition.CreateFilterCondition(null, null, FilterCompareType.Equal, FilterLogicType.And, false, filters);
        }

        /// <summary>
        /// The join categories the data filters allow through JoinCateId conditions; all categories
        /// of the event when the filters name none.
        /// </summary>
        public List<HYJoinCate> GetUserEventAuthorziedJoinCates()
        {
            // A null category list is treated as empty, so the result is never null.
            var cates = Event.JoinCates ?? new List<HYJoinCate>();
            var cateIds = new HashSet<long>();
            foreach (var filter in Event.UserEventDataFilters)
            {
                CollectCateIds(filter, cateIds);
            }
            // When no filter names a category, every category of the event is allowed.
            if (cateIds.Count == 0) return cates.ToList();
            return cates.Where(t => cateIds.Contains(t.CateId)).ToList();
        }

        /// <summary>
        /// Walks the filter tree and collects the ids of every JoinCateId Equal condition, whatever
        /// the And or Or logic above it; e.g. JoinCateId=3 Or JoinCateId=5 gives {3, 5}.
        /// </summary>
        private static void CollectCateIds(FilterCondition filter, HashSet<long> cateIds)
        {
            if (filter == null) return;
            if (filter.KeyName == CLEventUserJoin.Descriptor.JoinCateIdPropertyName && filter.CompareType == FilterCompareType.Equal && filter.Value != null)
            {
                long id;
                // Values that do not parse as a number add nothing.
                if (long.TryParse(filter.Value.ToString(), out id)) cateIds.Add(id);
            }
            if (filter.SubFilterConditions != null)
            {
                foreach (var sub in filter.SubFilterConditions) CollectCateIds(sub, cateIds);
            }
        }
    }
}
