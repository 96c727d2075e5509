/*
 * Draws random winners from a list of people supplied by the caller, skipping anyone in a keep-out
 * list, and builds the filter set for eligible people of a wall. GetRandomList filters first, then
 * either returns everyone left or draws distinct users by GUID-seeded random indexes. GetLastOne
 * and GetFilters query through the model base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.DataAccess.Interface;
using SignIn.Common.Filters;

namespace SignIn.Core
{
    public class GuessUserModel : AbstractModelBase<CLGuessUser>, IGuessUserModel
    {

        public GuessUserModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IGuessUserDataAccess>())
        {
        }


        public CLPerson[] GetRandomList(IList<CLPerson> 可用名单, IList<CLGuessUser> keepOutList, int topn)
        {
            // Returns null, not an empty array, when nothing is asked for or there is nobody to
            // draw from.
            if (topn < 1)
            {
                return null;
            }
            if (可用名单 == null || 可用名单.Count < 1)
            {
                return null;
            }

            List<CLPerson> keepIn = new List<CLPerson>();

            if (keepOutList == null)
            {
                keepOutList = new List<CLGuessUser>();
            }
            //保持在墙上尚未中奖的名单
            foreach (var x in 可用名单)
            {
                // Matching ignores case under the current culture, so "abc" in the keep-out list
                // also removes "ABC".
                if (keepOutList.Any(yi => yi.UserId.Equals(x.UserId, StringComparison.CurrentCultureIgnoreCase)))
                {
                    continue;
                }
                keepIn.Add(x);
            }
            int source_c = keepIn.Count;
            // With no more candidates than requested, all of them are returned in input order,
            // unshuffled.
            if (source_c <= topn)
            {
                return keepIn.ToArray();
            }
            int current = 0;
            // Counting distinct UserIds bounds the loop when keepIn holds duplicates: with 12
            // entries over 8 ids and topn 10, only 8 picks are possible, and the loop stops at 8
            // instead of spinning.
            int distinctIds = keepIn.Select(p => p.UserId).Distinct().Count();
            Dictionary<string, int> allreadyCache = new Dictionary<string, int>();
            //目标是不可以中奖的
            if (keepOutList != null)
            {
                foreach (var x in keepOutList)
                {
                    if (!allreadyCache.ContainsKey(x.UserId))
                    {
                        allreadyCache.Add(x.UserId, 0);
                    }
                }
            }
            List<CLPerson> pickList = new List<CLPerson>();
            while (current < topn && current < distinctIds && current < 50000)
            {
                int next = GetRandomNumber(0, source_c - 1);
                var user = keepIn[next];
                // An index that lands on an already picked UserId is retried without counting, so
                // each user is returned at most once.
                if (allreadyCache.ContainsKey(user.UserId))
                {
                    continue;
                }
                allreadyCache.Add(user.UserId, next);
                pickList.Add(user);
                current++;
            }


            return pickList.ToArray();


        }

        private static int GetRandomNumber(int min, int max)
        {
            // Each call builds a new Random seeded from the first four bytes of a fresh GUID; Next
            // excludes its upper bound, so max + 1 makes the range inclusive, e.g. (0, 4) yields 0
            // to 4.
            byte[] guidArray = Guid.NewGuid().ToByteArray();
            int iSeed = BitConverter.ToInt32(guidArray, 0);
            Random rnd = new Random(iSeed);
            return rnd.Next(min, max + 1);

        }


        public CLGuessUser GetLastOne(FilterCondition fc)
        {
            // Only the first page of up to 30000 matching rows is considered; the newest by
            // AddTimeLong is picked in memory, or null when the page is empty.
            var pager = GetPagerByFilter(fc,1, 30000);
            if (pager == null || pager.Data == null)
            {
                return null;
            }
            return pager.Data.OrderByDescending(x => x.AddTimeLong).FirstOrDefault();
        }

        public IList<FilterCondition> GetFilters(string wallId, string fromtype)
        {
           List<FilterCondition> filters = new List<FilterCondition>();
            // Base conditions are not yet lucky, status 0, and the given wall.
            filters.Add(FilterCondition.CreateFilterCondition("IsLucky", 0));
             filters.Add(FilterCondition.CreateFilterCondition("Status", 0));


           FilterCondition f = FilterCondition.CreateFilterCondition("WallId", wallId);
           
           
            filters.Add(f);

            if (!string.IsNullOrEmpty(fromtype))
            {
                // fromtype "0", "1" or "2" is read as a Sex value; any other non-empty text is
                // treated as a user group.
                var list = new string[] { "0", "1", "2" };
                if (list.Contains(fromtype))
                {
                    FilterCondition fx = FilterCondition.CreateFilterCondition("Sex", int.Parse(fromtype));
                    filters.Add(fx);
                }
                else
                {
                    // The group test is nested in an otherwise empty condition, and its value is
                    // wrapped in commas so that group "12" does not match inside ",123,".
                    FilterCondition fx = new FilterCondition();
                    fx.SubFilterConditions.Add(new FilterCondition { 
                                                                    CompareType= SignIn.Common.Enums.FilterCompareType.Contain,
                                                                    KeyName="UserGroup",
                                                                    LogicType= SignIn.Common.Enums.FilterLogicType.Or,
                                                                    Value= string.Format(",{0},",fromtype)
                    });

                    filters.Add(fx);
                }
            }
             
            return filters;

           
        }


    }

}
