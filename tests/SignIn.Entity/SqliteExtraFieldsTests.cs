/*
 * Stores a join's ExtraFields dictionary in a real SQLite file and reads it back. Each test opens
 * one temp file through Open, which creates or extends the CLEventUserJoin table with the given
 * ExtraFields_ columns, and Dispose deletes the file afterwards. The first test reopens the file
 * with one more column to show that the table grows and that old rows still read. The second shows
 * that a batch insert with an OR REPLACE clause overwrites the stored row.
 */
using System;
using System.IO;
using System.Linq;
using SignIn.Entity;
using SignIn.SQLite;
using Xunit;

namespace SignIn.Tests.Entity
{
    /// <summary>
    /// Joins with event custom fields (ExtraFields) kept in a real SQLite file through SignIn.SQLite.
    /// </summary>
    public class SqliteExtraFieldsTests : IDisposable
    {
        /// <summary>
        /// The file name is new for each test instance, and xUnit builds a new instance per test,
        /// so tests never share rows.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), "signin-entity-" + Guid.NewGuid().ToString("N") + ".db");

        /// <summary>
        /// A dictionary key is stored in a column named ExtraFields_ plus the key. CreateTable
        /// takes the column list, so opening with a longer list adds the new column to the existing
        /// table.
        /// </summary>
        private SQLiteConnection Open(params string[] extCols)
        {
            var db = new SQLiteConnection(_path, SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite, true);
            db.CreateTable<CLEventUserJoin>(extCols);
            return db;
        }

        public void Dispose()
        {
            File.Delete(_path);
        }

        [Fact]
        public void ExtraFieldIsSavedAndReadBackAfterAFieldIsAdded()
        {
            var join = new CLEventUserJoin { EventId = 7, RealName = "Li Lei" };
            join.ExtraFields["Company"] = "ACME";
            using (var db = Open("ExtraFields_Company"))
            {
                db.Insert(join);
            }
            // Insert writes the generated key back into LocalId. A positive value shows the row
            // was stored and gives the key used by Get below.
            Assert.True(join.LocalId > 0);

            // The event got a second custom field: the table gains its column on the next open.
            using (var db = Open("ExtraFields_Company", "ExtraFields_Job_Title"))
            {
                var read = db.Table<CLEventUserJoin>().Where(j => j.EventId == 7).Single();
                Assert.Equal("ACME", read.ExtraFields["Company"]);
                // The new column exists but is empty for the old row, so the key is absent rather
                // than holding an empty value.
                Assert.False(read.ExtraFields.ContainsKey("Job_Title"));

                read.ExtraFields["Job_Title"] = "Engineer";
                db.Update(read);
                Assert.Equal("Engineer", db.Get<CLEventUserJoin>(join.LocalId).ExtraFields["Job_Title"]);
            }
        }

        [Fact]
        public void InsertAllOrReplaceOverwritesTheStoredRow()
        {
            var join = new CLEventUserJoin { EventId = 7, RealName = "Li Lei" };
            join.ExtraFields["Company"] = "ACME";
            using (var db = Open("ExtraFields_Company"))
            {
                db.Insert(join);
                join.ExtraFields["Company"] = "Initech";
                // The batch save passes the clause with a leading blank.
                db.InsertAll(new[] { join, new CLEventUserJoin { EventId = 8 } }, " OR REPLACE", true);

                // The count is two rather than three because the first join replaced its own
                // stored row and only the second join was new.
                Assert.Equal(2, db.Table<CLEventUserJoin>().Count());
                Assert.Equal("Initech", db.Get<CLEventUserJoin>(join.LocalId).ExtraFields["Company"]);
            }
        }
    }
}
