// DistributeResult, IDistributor, Matcher and the three distributors that DistributorManager runs (missing in the first
// commit), written from their callers: joins that passed validation are placed into rooms of their hotel, never more
// than the room holds; each room gets a new virtual room number, and its guests the hotel and their roommates' names.
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity.Predistribution;

namespace SignIn.Components.Predistribution.Distributors
{
    /// <summary>
    /// Each implementation gets a DistributeResult in its constructor and places waiting joins
    /// through it, so several distributors that share one result never seat a join twice.
    /// </summary>
    public interface IDistributor
    {
        void Distribution();
    }

    public class DistributeResult
    {
        /// <summary>
        /// Keyed by virtual room number. GetWaitingJoins reads it, so a join placed by one
        /// distributor drops out of the waiting list for the others.
        /// </summary>
        private readonly Dictionary<string, List<PredistributionJoin>> _rooms = new Dictionary<string, List<PredistributionJoin>>();

        public DistributeResult(IList<PredistributionJoin> srcJoins, DistributionRule rule)
        {
            // A null list becomes an empty one, so the LINQ queries over SourceJoins need no null
            // checks.
            SourceJoins = srcJoins ?? new List<PredistributionJoin>();
            Rule = rule;
        }

        public IList<PredistributionJoin> SourceJoins { get; private set; }

        public DistributionRule Rule { get; private set; }

        /// <summary>
        /// 已分的房间：虚拟房号 -> 住客
        /// </summary>
        public IDictionary<string, List<PredistributionJoin>> Rooms { get { return _rooms; } }

        /// <summary>
        /// 还没分房、可以分房的参会人员（有错误的、不参与分房的、房间人数不明的除外）
        /// </summary>
        public IList<PredistributionJoin> GetWaitingJoins()
        {
            // A join waits when it is not marked no-distribute, has no error, has a positive room
            // size and sits in no room yet. Every room is scanned for each join.
            return SourceJoins.Where(t => !t.IsNotDistribute && !t.HasError && t.RoomMaxPresonCount > 0 && !_rooms.Values.Any(r => r.Contains(t))).ToList();
        }

        /// <summary>
        /// 把几位参会人员分进一个新房间
        /// </summary>
        public string AddRoom(IList<PredistributionJoin> joins)
        {
            // The room size comes from the first join only. Three joins whose first has
            // RoomMaxPresonCount 2 throw, and so do null or empty lists, while fewer joins than
            // the capacity are accepted.
            if (joins == null || joins.Count == 0 || joins.Count > joins[0].RoomMaxPresonCount)
            {
                throw new ArgumentException("joins");
            }
            var roomNo = RoomNoGenerator.DefaultRoomNoGenerator.GetNewRoomNo(joins[0].RoomMaxPresonCount.ToString(), "");
            // The hotel is the first non-empty value of each join's Hotel, falling back to its
            // PredistributeHotel. If none has one, it is null, and that null is written to every
            // occupant.
            var hotel = joins.Select(t => string.IsNullOrEmpty(t.Hotel) ? t.PredistributeHotel : t.Hotel).FirstOrDefault(t => !string.IsNullOrEmpty(t));
            foreach (var join in joins)
            {
                join.RealJoin.SetVirtualRoomNo(roomNo);
                join.PredistributeHotel = hotel;
                // Lists the other occupants' real names. For A, B and C, A gets "B,C"; a lone
                // occupant gets an empty string.
                join.RealJoin.PredistributePartnerNames = string.Join(",", joins.Where(t => t != join).Select(t => t.RealJoin.RealName));
            }
            // Stores a copy, so later changes to the caller's list leave the room unchanged.
            _rooms[roomNo] = joins.ToList();
            return roomNo;
        }
    }

    public static class Matcher
    {
        /// <summary>
        /// 名单中与指定的合住人同名的参会人员
        /// </summary>
        public static IList<PredistributionJoin> GetMaxMatchedPartners(PredistributionJoin join, IList<PredistributionJoin> allJoins, bool ignoreCase)
        {
            var comparison = ignoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture;
            // Searches all SourceJoins, not only the waiting ones, so callers must check
            // themselves that a match is still free.
            return allJoins.Where(t => string.Equals(t.RealJoin.RealName, join.PartnerName, comparison)).ToList();
        }
    }

    /// <summary>
    /// 单人间：一人一间
    /// </summary>
    public class SingleBedRoomDistributor : IDistributor
    {
        private readonly DistributeResult _result;

        public SingleBedRoomDistributor(DistributeResult result)
        {
            _result = result;
        }

        public void Distribution()
        {
            // Only one-person rooms are taken; every other size is left waiting.
            foreach (var join in _result.GetWaitingJoins().Where(t => t.RoomMaxPresonCount == 1))
            {
                _result.AddRoom(new[] { join });
            }
        }
    }

    /// <summary>
    /// 指定了合住人的：与名单中唯一同名、同样房型、还没分房的合住人同住一间
    /// </summary>
    public class PartnerDistributor : IDistributor
    {
        private readonly DistributeResult _result;

        public PartnerDistributor(DistributeResult result)
        {
            _result = result;
        }

        public void Distribution()
        {
            // The outer list is a snapshot. A join may be seated as someone's partner during an
            // earlier pass, so the waiting list is rebuilt for each join.
            foreach (var join in _result.GetWaitingJoins().Where(t => !string.IsNullOrEmpty(t.PartnerName)))
            {
                var waiting = _result.GetWaitingJoins();
                var partners = Matcher.GetMaxMatchedPartners(join, _result.SourceJoins, false);
                // Skips the join when it is already seated, when zero or several joins share the
                // partner name, when the partner is taken, when it names itself or when the room
                // sizes differ. If A names B and B names A, A's pass seats both and B's pass is
                // skipped.
                if (!waiting.Contains(join) || partners.Count != 1 || !waiting.Contains(partners[0]) || partners[0] == join
                    || partners[0].RoomMaxPresonCount != join.RoomMaxPresonCount)
                {
                    continue;
                }
                _result.AddRoom(new[] { join, partners[0] });
            }
        }
    }

    /// <summary>
    /// 其余的：同一酒店、同样房型的依次住满一间再开下一间
    /// </summary>
    public class DefaultDoubleOrMultipleBedRoomDistributor : IDistributor
    {
        private readonly DistributeResult _result;

        public DefaultDoubleOrMultipleBedRoomDistributor(DistributeResult result)
        {
            _result = result;
        }

        public void Distribution()
        {
            // Anonymous-type keys compare by value, so joins with the same effective hotel and
            // room size fall into one group.
            foreach (var group in _result.GetWaitingJoins().GroupBy(t => new { Hotel = string.IsNullOrEmpty(t.Hotel) ? t.PredistributeHotel : t.Hotel, t.RoomMaxPresonCount }))
            {
                var joins = group.ToList();
                // Fills rooms in steps of the capacity. Five joins in two-person rooms give rooms
                // of 2, 2 and 1.
                for (var i = 0; i < joins.Count; i += group.Key.RoomMaxPresonCount)
                {
                    _result.AddRoom(joins.Skip(i).Take(group.Key.RoomMaxPresonCount).ToList());
                }
            }
        }
    }
}
