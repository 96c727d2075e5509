/*
 * Lists and deletes the spot groups of one event by building filter conditions for the model base.
 * The base applies them through the spot-group data-access object resolved at construction.
 * Listing always filters on EventId and adds a SpotType filter only when a type is given. Deletion
 * filters on EventId alone and reports whether anything was removed.
 */
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using System.Collections.Generic;


namespace SignIn.Core
{
    public class SpotGroupModel : AbstractModelBase<CLSpotGroup>, ISpotGroupModel
    {
        public SpotGroupModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ISpotGroupDataAccess>())
        {

        }

        public IList<CLSpotGroup> GetSpotGroupList(long eventId, int? spotType)
        {
            List<FilterCondition> conditions = new List<FilterCondition>();
            conditions.Add(FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.EqualTo, FilterLogicType.And, false, null));
            // A null spotType adds no SpotType condition, so groups of every type in the event are
            // returned. With spotType 2, the list holds an EventId and a SpotType condition joined
            // by And.
            if (spotType.HasValue)
            {
                conditions.Add(FilterCondition.CreateFilterCondition("SpotType", spotType, FilterCompareType.EqualTo, FilterLogicType.And, false, null));
            }
            return this.GetAllByFilters(conditions);
        }

        public bool DeleteAllLocal(long eventId)
        {
            FilterCondition condition = FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.EqualTo, FilterLogicType.And, false, null);
            // Returns true only when the delete count is positive, so an event with no groups
            // yields false.
            return this.DeleteByFilter(condition) > 0;

        }
    }
}
