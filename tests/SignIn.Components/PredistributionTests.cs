using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Components.Predistribution;
using SignIn.Components.Predistribution.Distributors;
using SignIn.Components.Predistribution.Validators;
using SignIn.Entity;
using SignIn.Entity.Predistribution;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// Room predistribution: joins are placed into rooms of their room type, never more than the type holds; with a rule,
    /// the validators flag bad roommate choices and the distributors room only the joins that passed.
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
    

        [Fact]
        public void ValidatedJoinsAreRoomedWithTheirPartnersAndFlaggedOnesAreNot()
        {
            var rule = new DistributionRule();
            rule.FieldConfig.PartnerFieldName = "Field1";
            rule.FieldConfig.HotelFieldName = "Field2";
            rule.FieldConfig.RoomMaxPresonCountFieldName = "Field3";
            foreach (var f in new[] { "Field1", "Field2", "Field3" }) rule.Items.Add(new DistributionRuleItem { FieldName = f, Used = true });
            Func<string, string, string, string, PredistributionJoin> join = (name, partner, hotel, count) =>
            {
                var j = new CLEventUserJoin { RealName = name, uuid = name };
                j.ExtraFields["Field1"] = partner;
                j.ExtraFields["Field2"] = hotel;
                j.ExtraFields["Field3"] = count;
                return new PredistributionJoin(j, rule);
            };
            var joins = new List<PredistributionJoin>
            {
                join("E", "", "H1", "2"),
                join("A", "B", "H1", "2"),                             // A and B chose each other; B takes A's hotel
                join("C", "A", "H1", "1"),                             // a single room with a roommate: error
                join("D", "Nobody", "H1", "2"),                        // roommate not on the list: error
                join("F", "", "H1", "2"), join("B", "A", "", "2"), join("G", "", "H1", "2"),
                join("I", "", "", "2"),                                // no hotel and no roommate with one: not roomed
            };
            Func<string, PredistributionJoin> by = name => joins.Single(j => j.RealJoin.RealName == name);

            new ValidatorExcecutor(joins, rule).Execut();
            Assert.Equal(new[] { "C", "D" }, joins.Where(j => j.HasError).Select(j => j.RealJoin.RealName).ToArray());
            Assert.Equal("H1", by("B").PredistributeHotel);
            Assert.True(by("I").IsNotDistribute);

            var manager = new DistributorManager(joins, rule);
            manager.DoDistribution();
            Func<string, string> room = name => by(name).RealJoin.GetVirtualRoomNo();
            Assert.Equal(room("A"), room("B"));
            Assert.Equal("B", by("A").RealJoin.PredistributePartnerNames);
            Assert.Equal(room("E"), room("F"));
            Assert.NotEqual(room("E"), room("G"));
            Assert.True(new[] { "C", "D", "I" }.All(n => string.IsNullOrEmpty(room(n))));
            Assert.True(manager.DistributeResult.Rooms.Values.All(r => r.Count <= 2));
        }
    }
}
