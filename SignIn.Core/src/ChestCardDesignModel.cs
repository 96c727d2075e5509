/*
 * Looks up chest card designs for an event by combining equality filters on EventId with a title
 * or design id, on top of the generic model base. Clear empties the whole design store through the
 * data access.
 */
using SignIn.Core.Interface;
using SignIn.DataAccess.Abstraction;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using System.Collections.Generic;

using SignIn.Common.Filters;
using SignIn.Common;
using SignIn.Common.Enums;

namespace SignIn.Core
{
    public class ChestCardDesignModel : AbstractModelBase<ChestCardDesign>, IChestCardDesignModel
    {
        public ChestCardDesignModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IChestCardDesignDataAccess>())
        {

        }

        public IList<ChestCardDesign> RefreshByEventId(long eventId, long designId = 0)
        {
            return null;
        }

        public IList<ChestCardDesign> GetEventAllDesigns(long eventId)
        {
            // Uses a single equality filter on EventId, so every design of the event is returned
            // regardless of title or id.
            return this.GetAllByFilter(FilterCondition.CreateFilterCondition("EventId", eventId));
        }

        public ChestCardDesign GetDesignByTitle(long eventId, string title)
        {
            // Both conditions are joined with And, so a design with the same title under another
            // event is not matched. When several match, only the first is returned.
            List<FilterCondition> filters = new List<FilterCondition>
            {
                FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("Title", title, FilterCompareType.Equal, FilterLogicType.And),
            };
            return this.GetFirstByFilters(filters);
        }

        public override void Clear()
        {
            this.DataAccess.Clear();
        }

        public ChestCardDesign GetDesignById(long eventId, long designId)
        {
            // Matches the DesignId column within the event, not the local row id that GetModelById
            // uses.
            List<FilterCondition> filters = new List<FilterCondition>
            {
                FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("DesignId", designId, FilterCompareType.Equal, FilterLogicType.And),
            };
            return this.GetFirstByFilters(filters);
        }

        public IList<ChestCardDesign> SaveCardDesignPrioritys(long eventId, List<ChestCardDesign> designs)
        {
            return null;
        }
    }
}
