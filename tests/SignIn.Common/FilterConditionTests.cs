/*
 * Checks when a filter tree counts as empty and what CreateFilterCondition builds. A bare root or
 * a root whose order key is blank counts as empty, while a named order key or any sub-conditions
 * make it non-empty.
 */
using System.Collections.Generic;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using Xunit;

namespace SignIn.Tests.Common
{
    public class FilterConditionTests
    {
        [Fact]
        public void TreeIsEmptyOnlyWithoutKeySubConditionsAndOrderKey()
        {
            var root = new FilterCondition();
            Assert.True(root.IsEmpty);
            Assert.Equal(FilterLogicType.And, root.LogicType);

            // A blank order key still leaves the tree empty; only a named key changes that.
            root.OrderBy = new OrderByCondition { OrderKeyName = "" };
            Assert.True(root.IsEmpty);
            root.OrderBy.OrderKeyName = "JoinId";
            Assert.False(root.IsEmpty);

            var subs = new List<FilterCondition>
            {
                FilterCondition.CreateFilterCondition("Status", HYEnum.JoinStatus.Normal.ToString()),
                FilterCondition.CreateFilterCondition("RealName", "张", FilterCompareType.Contains, FilterLogicType.AND)
            };
            // With a null key and value, the call builds a branch that only holds the
            // sub-conditions. The branch's logic type comes out as Or, and the second
            // sub-condition's Contains is stored as Like.
            var branch = FilterCondition.CreateFilterCondition(null, null, subFilterConditions: subs);
            Assert.False(branch.IsEmpty);
            Assert.Equal(FilterLogicType.Or, branch.LogicType);
            Assert.Equal(FilterCompareType.Like, branch.SubFilterConditions[1].CompareType);

            // The sub-conditions are copied into the branch's own list.
            subs.Clear();
            Assert.Equal(2, branch.SubFilterConditions.Count);

            Assert.False(FilterCondition.DefaultEmptyCondition.IsEmpty);
        }
    }
}
