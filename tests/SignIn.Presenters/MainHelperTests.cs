/*
 * Checks that a shake round takes its winners from the list cached in MainHelper's static cache
 * under the wall, the item and a fixed suffix, for an item with no local record. The constructor
 * only makes sure the global running parameter exists.
 */
using System.Collections.Generic;
using System.Linq;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters;
using Xunit;

namespace SignIn.Tests.Presenters
{
    /// <summary>
    /// A shake round turns the cached shake list into winners of the item (MainHelper).
    /// </summary>
    public class ShakeWinnersTests
    {
        public ShakeWinnersTests()
        {
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
        }

        [Fact]
        public void ShakeRoundOfAnItemNotStoredLocallySavesItsWinners()
        {
            const string wallId = "w-shake-9015";
            const long itemId = 9015;
            var ofWall = FilterCondition.CreateFilterCondition("WallId", wallId);
            var winners = new LuckyWinnerModel();
            // This wall's winners are deleted before and after the test, so rows from an earlier
            // run are not counted.
            winners.DeleteByFilter(ofWall);
            try
            {
                // The key is wallId, a dash, itemId, then the suffix. The two cached users are
                // expected back as winners in the same order, u-1 then u-2.
                MainHelper._本地摇奖缓存[wallId + "-" + itemId + ":可中奖名单"] = new CacheShakeList
                {
                    Data = new List<ShakeUser> { new ShakeUser { UserId = "u-1", Name = "Li", Hit = 30 }, new ShakeUser { UserId = "u-2", Name = "Han", Hit = 20 } }
                };

                // Asks for one page of up to ten winners.
                var round = MainHelper.获取中奖用户列表(wallId, itemId, 1, 10, 0);

                Assert.Equal(new[] { "u-1", "u-2" }, round.List.Select(w => w.UserId).ToArray());
            }
            finally
            {
                winners.DeleteByFilter(ofWall);
            }
        }
    }
}
