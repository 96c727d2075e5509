/*
 * Runs the join data-access layer against each of its storage back ends. The SQLite and NDatabase
 * join DAOs are filled by one seeding helper and checked by one paging assertion, so both must
 * answer the same filter the same way. The other tests cover batch saves, upload-status changes on
 * modify logs, the MongoDB filter parser's rendered query, object-database updates too large to
 * store, the custom-field quick-search index, and in-memory paging of the wall DAO. Every test
 * clears what it wrote in a finally block, so a failed assertion leaves no rows behind for the
 * next test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.DataAccess.FilterParsers.Linq;
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDatabase;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;
using Xunit;

namespace SignIn.Tests.DataAccess
{
    /// <summary>
    /// Joins kept by the DAOs the program registers for IEventJoinDataAccess. The files land in the
    /// Db folder of the test output, cleared before and after each test.
    /// </summary>
    public class EventJoinDataAccessTests
    {
        /// <summary>
        /// The MongoDB test's expected query text holds this value as NumberLong(9012), so changing
        /// the constant means changing that literal as well.
        /// </summary>
        private const long EventId = 9012;

        /// <summary>
        /// Returns the two And-joined conditions that SaveJoins' data meets twice: only the two
        /// joins of EventId whose names contain "Li" match. The third "Li" join belongs to EventId
        /// + 1, and the fourth join's name lacks "Li".
        /// </summary>
        private static List<FilterCondition> LiOfEvent()
        {
            return new List<FilterCondition>
            {
                FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("RealName", "Li", FilterCompareType.Like, FilterLogicType.And),
            };
        }

        /// <summary>
        /// Clears the store first so every count starts from zero. The LocalId check shows that
        /// AddOrUpdate gives a new entity its key in place.
        /// </summary>
        private static void SaveJoins(IEventJoinDataAccess dao)
        {
            dao.Clear();
            // Three joins belong to EventId and one to EventId + 1, so the event condition has a
            // row it must exclude.
            foreach (var j in new[] { new CLEventUserJoin { EventId = EventId, RealName = "Li Lei" }, new CLEventUserJoin { EventId = EventId, RealName = "Han Meimei" },
                new CLEventUserJoin { EventId = EventId, RealName = "Li Ming" }, new CLEventUserJoin { EventId = EventId + 1, RealName = "Li Hua" } })
            {
                dao.AddOrUpdate(j);
                Assert.True(j.LocalId > 0);
            }
        }

        private static void AssertPagedByFilter(IEventJoinDataAccess dao)
        {
            // Reads page 2 with a page size of 1. Taking the two matches in save order, page 2
            // holds only the second one, while Total still counts both matches, not just the page.
            var page = dao.GetPagerByFilters(LiOfEvent(), 2, 1);
            Assert.Equal(2, page.Total);
            Assert.Equal(new[] { "Li Ming" }, page.Data.Select(j => j.RealName).ToArray());
        }

        [Fact]
        public void SqliteJoinIsSavedPagedUpdatedAndDeleted()
        {
            var dao = new SignIn.DataAccess.Sqlite.EventJoinDataAccess();
            try
            {
                SaveJoins(dao);
                AssertPagedByFilter(dao);

                // The action is applied to each matching row, and the return value is the number
                // of rows updated: 2 here.
                Assert.Equal(2, dao.UpdateByFilters(LiOfEvent(), j => j.Mobile = "13800000000"));
                // Counting by the new Mobile value shows the change was written to the store, not
                // only to objects in memory.
                Assert.Equal(2, dao.GetListCountByFilter(FilterCondition.CreateFilterCondition("Mobile", "13800000000")));

                // The delete count is 2, and the event-and-name count then falls to 0.
                Assert.Equal(2, dao.DeleteByFilters(LiOfEvent()));
                Assert.Equal(0, dao.GetListCountByFilters(LiOfEvent()));
                // The two joins that the filters never matched, the other name and the other
                // event, remain; a null filter reads the whole store.
                Assert.Equal(2, dao.GetAllByFilter(null).Count);
            }
            finally
            {
                dao.Clear();
            }
        }

        [Fact]
        public void SqliteBatchSaveAddsNewJoinsAndReplacesSavedOnes()
        {
            var dao = new SignIn.DataAccess.Sqlite.EventJoinDataAccess();
            try
            {
                dao.Clear();
                var joins = new List<CLEventUserJoin> { new CLEventUserJoin { EventId = EventId, RealName = "A" }, new CLEventUserJoin { EventId = EventId, RealName = "B" } };
                // The return value is the number of joins saved. Both are new, so the count is 2.
                Assert.Equal(2, dao.AddOrUpdateBatch(joins));
                var saved = dao.GetAllByFilter(FilterCondition.CreateFilterCondition("EventId", EventId));
                Assert.Equal(new[] { "A", "B" }, saved.Select(j => j.RealName).ToArray());

                saved[0].RealName = "A2";
                // saved[0] now carries its stored key, so saving it again in a batch replaces the
                // row instead of adding one. The store still holds two rows, with A now A2.
                dao.AddOrUpdateBatch(new List<CLEventUserJoin> { saved[0] });
                Assert.Equal(new[] { "A2", "B" }, dao.GetAllByFilter(null).Select(j => j.RealName).ToArray());
            }
            finally
            {
                dao.Clear();
            }
        }

        [Fact]
        public void SqliteModifyLogUploadStatusChanges()
        {
            var dao = new SignIn.DataAccess.Sqlite.JoinModifyLogDataAccess();
            try
            {
                var log = new JoinModifyLog();
                // Even an empty log is given a LocalId on save, and ChangeUploadStatus addresses
                // the row by that key.
                dao.AddOrUpdate(log);
                dao.ChangeUploadStatus(log.LocalId, UploadStatus.UploadSuccessed);
                // Reading the row back by its key shows that the status was stored, not only set
                // on the object.
                Assert.Equal(UploadStatus.UploadSuccessed, dao.GetModelById(log.LocalId).Status);
            }
            finally
            {
                dao.Clear();
            }
        }

        [Fact]
        public void MongodbParserGivesACustomFieldFilterTheDriverTranslates()
        {
            // The room spot's roommate lookup (SignIn.Core GetPartnersByVirtualRoomNo), as the MongoDB join DAO parses it.
            var filters = new List<FilterCondition>
            {
                FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("VirtualRoomNo", "A101", FilterCompareType.Equal, FilterLogicType.And, true),
            };
            // Parse returns an untyped result, so it is cast to the predicate type that the
            // driver's Where builder takes.
            var where = (Expression<Func<CLEventUserJoin, bool>>)new EventJoinFilter2LinqParser(true).Parse(filters);
            var registry = BsonSerializer.SerializerRegistry;
            // Rendering with the registry's serializer for the join turns the LINQ predicate into
            // the BSON filter the driver would send. The custom-field flag, the last argument of
            // the VirtualRoomNo condition, becomes a path under ExtraFields.
            var query = Builders<CLEventUserJoin>.Filter.Where(where).Render(registry.GetSerializer<CLEventUserJoin>(), registry);
            // The comparison is on exact text, so field order and the NumberLong wrapper for the
            // long EventId both count.
            Assert.Equal("{ \"EventId\" : NumberLong(9012), \"ExtraFields.VirtualRoomNo\" : \"A101\" }", query.ToString());
        }

        [Fact]
        public void NDatabaseAnswersTheSameFilter()
        {
            // Both back ends name their files alike: the events file (read on each join save) is
            // dropped before and after, so no SQLite file is met and none is left in LiteDB's format.
            var events = new SignIn.DataAccess.NDatabase.EventDataAccess();
            var dao = new SignIn.DataAccess.NDatabase.EventJoinDataAccess();
            try
            {
                events.Clear();
                // These are the same helpers as in the SQLite test, so the object database must
                // give the same Total and the same page.
                SaveJoins(dao);
                AssertPagedByFilter(dao);
            }
            finally
            {
                dao.Clear();
                events.Clear();
            }
        }

        [Fact]
        public void NDatabaseUpdateThatCannotBeStoredKeepsTheSavedRecord()
        {
            // Both object-database bases: NAbstractDatabaseDao (lucky items) and AbstractNDatabaseDao (contacts).
            AssertFailedUpdateKeepsTheSavedRecord(new LuckyItemDataAccess(), new LuckyItem { Name = "Prize" }, i => i.Content = new string('x', 20 * 1024 * 1024), i => i.Name);
            AssertFailedUpdateKeepsTheSavedRecord(new JoinContactDataAccess(), new CLJoinContact { RealName = "Li Lei" }, c => c.Remarks = new string('x', 20 * 1024 * 1024), c => c.RealName);
        }

        /// <summary>
        /// Nothing here catches an exception, so the second AddOrUpdate must return quietly.
        /// Afterwards the entity must keep its key, and the store must still hold the name saved
        /// first.
        /// </summary>
        private static void AssertFailedUpdateKeepsTheSavedRecord<T>(IDataAccess<T> dao, T entity, Action<T> growBeyondTheStoresDocumentSize, Func<T, string> name)
            where T : EntityObjectBase, new()
        {
            try
            {
                dao.Clear();
                dao.AddOrUpdate(entity);
                // The key and the name are read before the entity is grown, because growing it
                // changes this same object.
                var id = entity.LocalId;
                var saved = name(entity);
                growBeyondTheStoresDocumentSize(entity);
                dao.AddOrUpdate(entity);
                Assert.Equal(id, entity.LocalId);
                Assert.Equal(saved, name(dao.GetModelById(id)));
            }
            finally
            {
                dao.Clear();
            }
        }

        [Fact]
        public void QuickSearchIndexJoinsCustomFieldFiltersByTheirLogic()
        {
            // The index keeps one row per custom field of a join.
            var center = EventJoinExtraQuickSearchIndexCenter.CreateSearchIndexCenter(EventId);
            try
            {
                center.CreateSyncTag();
                center.AddOrUpdateBatch(new List<CLEventUserJoin>
                {
                    new CLEventUserJoin { uuid = "u-1", ExtraFields = new Dictionary<string, string> { { "Room", "A101" }, { "Meal", "Yes" } } },
                    new CLEventUserJoin { uuid = "u-2", ExtraFields = new Dictionary<string, string> { { "Room", "A101" }, { "Meal", "No" } } },
                    new CLEventUserJoin { uuid = "u-3", ExtraFields = new Dictionary<string, string> { { "Room", "B202" }, { "Meal", "Yes" } } },
                });
                var room = FilterCondition.CreateFilterCondition("Room", "A101", FilterCompareType.Equal, FilterLogicType.And, true);

                // With And, Room A101 gives u-1 and u-2, Meal Yes gives u-1 and u-3, and the
                // intersection is u-1.
                Assert.Equal(new[] { "u-1" }, center.SearchUuid(new[] { room, FilterCondition.CreateFilterCondition("Meal", "Yes", FilterCompareType.Equal, FilterLogicType.And, true) }).ToArray());
                // With Or on the Meal condition, the union is all three uuids. They are sorted
                // because the search's order is not fixed.
                Assert.Equal(new[] { "u-1", "u-2", "u-3" }, center.SearchUuid(new[] { room, FilterCondition.CreateFilterCondition("Meal", "Yes", FilterCompareType.Equal, FilterLogicType.Or, true) }).OrderBy(u => u).ToArray());
            }
            finally
            {
                // Drops this event's index table, including the rows the test added.
                EventJoinExtraQuickSearchIndexCenter.DeleteTable(EventId);
            }
        }

        [Fact]
        public void WallPagedNewestFirstReportsTheAskedPage()
        {
            var dao = new WallDataAccess();
            try
            {
                dao.Clear();
                // Five walls, W1 to W5, are created on 1 to 5 January, so the newest-first order
                // is W5, W4, W3, W2, W1.
                for (var day = 1; day <= 5; day++) dao.AddOrUpdate(new CLWall { EventId = EventId, RoomName = "W" + day, CreateTime = new DateTime(2020, 1, day) });

                // two filters take the in-memory paging
                var page = dao.GetPagerByFilters(new[] { FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal, FilterLogicType.And),
                    FilterCondition.CreateFilterCondition("RoomName", "W", FilterCompareType.Like, FilterLogicType.And) }, 2, 2);

                // Page 1 of size 2 is W5 and W4, and page 2 is W3 and W2. This shows the page
                // index counts from 1.
                Assert.Equal(new[] { "W3", "W2" }, page.Data.Select(w => w.RoomName).ToArray());
                // Total counts every matching wall, not the two on the page.
                Assert.Equal(5, page.Total);
                Assert.Equal(2, page.PageIndex);
                Assert.Equal(2, page.PageSize);
            }
            finally
            {
                dao.Clear();
            }
        }
    }
}
