/*
 * Sorts event sign-up records into groups by the room type stored in each record's extra fields,
 * then gives every record of a known room type a predistributed room number. Rooms are filled in
 * list order up to the type's capacity. Execute drives the flow: GroupByRoomType rebuilds the
 * groups, then DoPredistribution runs once per group and records each partly filled room with its
 * free places. The extension methods read the room type from a record and write the room number
 * back into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity;
using SignIn.Entity.Predistribution;
using SignIn.Framework.Resource;

namespace SignIn.Components.Predistribution
{
    public class DistributionEngine
    {
        private readonly IList<CLEventUserJoin> _sourceJoins;
        private readonly DistributionRule _rule;
        private readonly Dictionary<string, IList<CLEventUserJoin>> _groupedJoins = new Dictionary<string, IList<CLEventUserJoin>>();
        /// <summary>
        /// Keyed by room type, then by room number, with the number of free places as the value.
        /// Only rooms left below capacity get an entry: for example, 5 people in rooms of 3 leave
        /// the second room with 2 free.
        /// </summary>
        private readonly IDictionary<string, IDictionary<string, int>> _canUseRoomInfos = new Dictionary<string, IDictionary<string, int>>();

        /// <summary>
        /// Marker key for records whose room type is null or empty. These records are still
        /// grouped, but DoPredistribution skips them.
        /// </summary>
        private const string NotProvideRoomType = "__~!@#$NotProvide~!@#$__";

        public DistributionEngine(IList<CLEventUserJoin> joins, DistributionRule rule)
        {
            if (null == rule)
            {
                throw new ArgumentNullException("rule");
            }
            // A null list is treated as empty, so Execute then assigns nothing.
            _sourceJoins = joins ?? new List<CLEventUserJoin>();
            _rule = rule;
        }

        public void Execute()
        {
            GroupByRoomType();
            if (_groupedJoins.Any())
            {
                foreach (var key in _groupedJoins.Keys)
                {
                    DoPredistribution(key, _groupedJoins[key]);
                }
            }
        }

        private void GroupByRoomType()
        {
            _groupedJoins.Clear();
            if (_sourceJoins.Any())
            {
                foreach (var join in _sourceJoins)
                {
                    var roomType = join.GetRoomType();
                    if (string.IsNullOrEmpty(roomType))
                    {
                        roomType = NotProvideRoomType;
                    }
                    if (!_groupedJoins.ContainsKey(roomType))
                    {
                        _groupedJoins.Add(roomType, new List<CLEventUserJoin>());
                    }
                    _groupedJoins[roomType].Add(join);
                }
            }
        }

        /// <summary>
        /// Compares the room type against three resource-looked-up names, giving capacities of 3, 2
        /// and 1. Any other type returns 0, and DoPredistribution then leaves that group
        /// unassigned.
        /// </summary>
        private int GetRoomTypeMaxPresonCount(string roomType)
        {
            if (roomType == SR.GetResource("三人间"))
            {
                return 3;
            }
            if (roomType == SR.GetResource("标准间"))
            {
                return 2;
            }
            if (roomType == SR.GetResource("单人间"))
            {
                return 1;
            }
            return 0;
        }

        private void DoPredistribution(string roomType, IList<CLEventUserJoin> srcJoins)
        {
            if (roomType == NotProvideRoomType)
            {
                return;
            }
            if (null != srcJoins && srcJoins.Any())
            {
                var maxCountPerRoom = GetRoomTypeMaxPresonCount(roomType);
                if (maxCountPerRoom > 0)
                {
                    var joins = srcJoins.ToList();
                    //遍历每个人员，然后取当前房间类型最大支持人数，每n个人给分配一个房间号
                    int idx = 0;
                    // The group is known to be non-empty here, so at least one room is made. For 5
                    // people with capacity 2, the rooms take indices 0–1, 2–3 and 4, and the third
                    // room is recorded with 1 free place.
                    do
                    {
                        // A new number is requested for every room before it is known how many
                        // people will fill it.
                        var roomNo = RoomNoGenerator.DefaultRoomNoGenerator.GetNewRoomNo(roomType, "");
                        int actualCount = 0;
                        for (var i = 0; i < maxCountPerRoom; i++)
                        {
                            if (idx >= joins.Count)
                            {
                                break;
                            }
                            joins[idx].SetPredistributRoomNo(roomNo);
                            idx++;
                            actualCount++;
                        }
                        if (actualCount < maxCountPerRoom)
                        {
                            if (!_canUseRoomInfos.ContainsKey(roomType))
                            {
                                _canUseRoomInfos.Add(roomType, new Dictionary<string, int>());
                            }
                            // Uses the indexer rather than Add, so a repeated room number
                            // overwrites the earlier free count instead of throwing.
                            _canUseRoomInfos[roomType][roomNo] = maxCountPerRoom - actualCount;
                        }
                    } while (idx < joins.Count);
                }
            }
        }
    }

    public static class PreDistributionExt
    {
        /// <summary>
        /// Returns an empty string when the record, its extra fields, or the field key is missing,
        /// which GroupByRoomType maps to the marker key.
        /// </summary>
        public static string GetRoomType(this CLEventUserJoin join)
        {
            if (null != join)
            {
                if (null != join.ExtraFields)
                {
                    if (join.ExtraFields.ContainsKey("Field265651241"))
                    {
                        return join.ExtraFields["Field265651241"];
                    }
                }
            }
            return "";
        }

        public static void SetPredistributRoomNo(this CLEventUserJoin join, string roomNo)
        {
            if (null != join)
            {
                // Overwrites any room number already stored under this key. A null record is
                // ignored.
                join.ExtraFields["Field263746615"] = roomNo;
            }
        }

    }
}
