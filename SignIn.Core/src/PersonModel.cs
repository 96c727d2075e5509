/*
 * Loads people from storage, draws random winners among them, and reads a wall's people for
 * display. GetRandomList queries by filters and drops known winners and repeated UserIds. It then
 * returns everyone left or draws distinct users using GUID-seeded random indexes. GetShowPerson
 * and GetLastOne each read a single page through the model base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.DataAccess.Interface;
using SignIn.Common.Filters;
using SignIn.Common;

namespace SignIn.Core
{
    public class PersonModel : AbstractModelBase<CLPerson>, IPersonModel
    {
        public PersonModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IPersonDataAccess>())
        {
        }

        /// <summary>
        /// 墙 人
        /// </summary>
        /// <param name="wallId"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<CLPerson> GetWallPerson(string wallId, int userType, int page, int pageSize, DateTime updateTime)
        {
            return null;
        }
        /// <summary>
        /// 墙 人 总数量
        /// </summary>
        /// <param name="wallId"></param>
        /// <returns></returns>
        public long GetWallPersonCount(string wallId)
        {
            return 0;
        }

        public CLPerson[] GetRandomList(List<FilterCondition> filters, IList<CLLuckyWinner> keepOutList,int  topn)
        {
            // Returns null, not empty, when fewer than one is requested or the query yields no
            // pager or data.
            if (topn < 1)
            {
                return null;
            }

           
            if (filters == null)
            {
                // A null filter list becomes an empty one, so the query runs unfiltered.
                filters = new List<FilterCondition>();
            }
            // The page size is at least 15000 and grows with topn: topn 2000 fetches up to 20000
            // rows, and people beyond that page never enter the draw.
            var pager = this.GetPagerByFilters(filters, 1, Math.Max(15000, topn * 10));
            if (pager == null || pager.Data==null)
            {
                return null;
            }

            List<CLPerson> keepIn = new List<CLPerson>();
            HashSet<string> keepInIds = new HashSet<string>();

            if (keepOutList == null)
            {
                keepOutList = new List<CLLuckyWinner>();
            }
            //保持在墙上尚未中奖的名单
            foreach (var x in pager.Data)
            {
                // String Equals here is ordinal and case-sensitive.
                if (keepOutList.Any(yi => yi.UserId.Equals(x.UserId)))
                {
                    continue;
                }
                // HashSet.Add returns false for a repeat, so only the first row per UserId is
                // kept; this is what lets the draw loop below finish.
                if (!keepInIds.Add(x.UserId))
                {
                    continue;
                }
                keepIn.Add(x);
            }
            int source_c = keepIn.Count;
            // With no more candidates than requested, all are returned in query order.
            if (source_c <= topn)
            {
                return keepIn.ToArray();
            }
            int current = 0;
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
            // The 50000 cap bounds picks, not attempts; keepIn holds each UserId once, so every
            // user not yet picked can still be drawn.
            while (current < topn && current < 50000)
            {
                int next = GetRandomNumber(0, source_c - 1);
                var user = keepIn[next];
                // Users already picked, and the seeded keep-out ids, are redrawn without counting.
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
            // A new Random seeded from four bytes of a fresh GUID on each call; max + 1 makes the
            // upper bound inclusive.
            byte[] guidArray = Guid.NewGuid().ToByteArray();
            int iSeed = BitConverter.ToInt32(guidArray, 0);
            Random rnd = new Random(iSeed);
            return rnd.Next(min, max + 1);

        }

        public List<CLPerson> GetShowPerson(string wallId, int topn)
        {
            List<FilterCondition> filters = new List<FilterCondition>();

            // Selects Status 0 people of the wall, at most topn of them from the first page,
            // copied into a new list.
            filters.Add(FilterCondition.CreateFilterCondition("WallId", wallId));
            filters.Add(FilterCondition.CreateFilterCondition("Status", 0));
            var pager = GetPagerByFilters(filters, 1, topn);
            if (pager == null || pager.Data == null)
            {
                return null;
            }

            return new List<CLPerson>(pager.Data);

        }

        public CLPerson GetLastOne(FilterCondition fc)
        {
            // Returns the newest by UpdateTimeLong among the first page of up to 30000 matches, or
            // null when nothing matches.
            var pager = GetPagerByFilter(fc, 1, 30000);
            if (pager == null || pager.Data == null)
            {
                return null;
            }
            return pager.Data.OrderByDescending(x => x.UpdateTimeLong).FirstOrDefault();
        }
    }
}
