using System.Collections.Generic;
using System.Linq;
using SignIn.Components.Predistribution;
using SignIn.Entity;
using SignIn.Entity.Predistribution;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// Room predistribution: joins are placed into rooms of their room type, never more than the type holds.
    /// </summary>
    public class PredistributionTests
    {
        private static CLEventUserJoin Join(string name, string roomType)
        {
            var join = new CLEventUserJoin { RealName = name };
            if (roomType != null) join.ExtraFields["Field265651241"] = roomType;
            return join;
        }

        [Fact]
        public void JoinsArePlacedIntoRoomsAndNoRoomIsOverFull()
        {
            var triple = Enumerable.Range(1, 7).Select(i => Join("T" + i, "三人间")).ToList();
            var single = Enumerable.Range(1, 2).Select(i => Join("S" + i, "单人间")).ToList();
            var unknown = Join("U", "总统套房");
            var none = Join("N", null);
            var joins = triple.Concat(single).Concat(new[] { unknown, none }).ToList();

            new DistributionEngine(joins, new DistributionRule()).Execute();

            // 7 joins in three-bed rooms: 3 + 3 + 1, the eighth bed never filled beyond three
            var tripleRooms = triple.GroupBy(j => j.ExtraFields["Field263746615"]).Select(g => g.Count()).ToList();
            Assert.Equal(new[] { 3, 3, 1 }, tripleRooms);
            // single rooms: one join each, in rooms of their own
            var singleRooms = single.Select(j => j.ExtraFields["Field263746615"]).ToList();
            Assert.Equal(2, singleRooms.Distinct().Count());
            Assert.Empty(singleRooms.Intersect(triple.Select(j => j.ExtraFields["Field263746615"])));
            // a room type of unknown size, or none, gets no room
            Assert.False(unknown.ExtraFields.ContainsKey("Field263746615"));
            Assert.False(none.ExtraFields.ContainsKey("Field263746615"));
        }
    }
}
