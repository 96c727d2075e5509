/*
 * Turns one search filter on event sign-up records into an NDatabase constraint, choosing the
 * route by field kind. Extend fields are looked up in the quick-search index built for the event
 * id given to the constructor, and the uuids it returns become an OR of equality tests on "uuid".
 * System fields go to the base parser. Before that, SignInTime, PayTime and LastPrintTime are
 * rewritten to their tick fields, with date values converted to ticks.
 */
using System;
using System.Linq;
using NDatabase.Api.Query;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.DataAccess.NDatabase;
using SignIn.Entity;

namespace SignIn.DataAccess.FilterParsers.NDatabase
{
    /// <summary>
    /// 报名参加人查询过滤
    /// </summary>
    public class EventJoinSearchFilterParser : Filter2NDatabaseParser<CLEventUserJoin>
    {
        /// <summary>
        /// 当前活动Id
        /// </summary>
        private readonly long _currentEventId;

        public EventJoinSearchFilterParser(long eventId)
        {
            _currentEventId = eventId;
        }

        /// <summary>
        /// Called by the base Parse once per filter, and the result is joined to the other filters
        /// with this filter's LogicType.
        /// </summary>
        protected override IConstraint InnerParse(IQuery query, FilterCondition filter)
        {
            if (!filter.IsExtendField)
            {
                return ParseSystemField(query, filter);
            }

            //自定义字段
            //根据关键字匹配
            var searchIndexCenter =
                EventJoinExtraQuickSearchIndexCenter.CreateSearchIndexCenter(_currentEventId);
            // The filter is passed alone, so only this one condition decides the uuid set.
            var filterUuidItems = searchIndexCenter.SearchUuid(new FilterCondition[] { filter });
            if (filterUuidItems.Any())
            {
                //Uuid合并:or
                IConstraint uuidConstraint = null;
                // Equality tests are folded left with Or: for uuids a, b, c the result is (uuid =
                // a OR uuid = b) OR uuid = c.
                foreach (var uuid in filterUuidItems)
                {
                    var tConstraint = query.Descend("uuid").Constrain(uuid).Equal();
                    uuidConstraint = Combine(uuidConstraint, tConstraint, FilterLogicType.Or);
                }

                return uuidConstraint;
            }

            //匹配uuid
            return query.Descend("uuid").Constrain(Guid.NewGuid().ToString()).Equal();
        }

        #region 系统字段查询过滤

        private IConstraint ParseSystemField(IQuery query, FilterCondition filter)
        {
            if (null != filter &&
                !string.IsNullOrEmpty(filter.KeyName))
            {
                // Only these three date keys are remapped; any other key, or a date value that
                // fails to parse, reaches the base parser with the original filter unchanged.
                if (filter.KeyName == "SignInTime" ||
                    filter.KeyName == "PayTime" ||
                    filter.KeyName == "LastPrintTime")
                {
                    FilterCondition fieldFilter = new FilterCondition();
                    string fieldName = "";
                    if (filter.KeyName == "SignInTime")
                    {
                        fieldName = "_signInTimeTicks";
                    }
                    else if (filter.KeyName == "PayTime")
                    {
                        fieldName = "_payTimeTicks";
                    }
                    else
                    {
                        fieldName = "_lastPrintTimeTicks";
                    }

                    // Every setting except the key and value is copied from the incoming filter,
                    // so ordering and the logic joining this filter to its neighbours survive the
                    // rewrite.
                    fieldFilter.KeyName = fieldName;
                    fieldFilter.CompareType = filter.CompareType;
                    fieldFilter.OrderBy = filter.OrderBy;
                    fieldFilter.LogicType = filter.LogicType;
                    fieldFilter.IsExtendField = filter.IsExtendField;
                    long time;
                    if (TryGetTimeTicks(filter.Value, out time))
                    {
                        fieldFilter.Value = time;
                        //处理>和>=问题
                        if (filter.CompareType == FilterCompareType.GreaterThan ||
                            filter.CompareType == FilterCompareType.GreaterEqualsThan)
                        {
                            // A stored DateTime.MaxValue.Ticks is above any parsed date, so
                            // without this And-joined NotEqualsTo sub-filter such records would
                            // satisfy every > and >= time filter.
                            fieldFilter.SubFilterConditions.Add(
                                FilterCondition.CreateFilterCondition(fieldName, DateTime.MaxValue.Ticks,
                                    FilterCompareType.NotEqualsTo, FilterLogicType.And, false, null)
                                );
                        }

                        return base.InnerParse(query, fieldFilter);
                    }
                }
            }

            return base.InnerParse(query, filter);
        }

        /// <summary>
        /// Accepts any object whose ToString parses as a DateTime under the current culture. On
        /// null, empty or unparsable input it returns false and leaves ticks at -1.
        /// </summary>
        private bool TryGetTimeTicks(object dtObj, out long ticks)
        {
            ticks = -1;
            DateTime dt;
            if (null == dtObj || string.IsNullOrEmpty(dtObj.ToString()) || !DateTime.TryParse(dtObj.ToString(), out dt))
            {
                return false;
            }

            ticks = dt.Ticks;
            return true;
        }

        #endregion
    }
}
