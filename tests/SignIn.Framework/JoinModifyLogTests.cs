/*
 * Round-trips a join edit through both log data formats. A calculator from the factory turns an
 * old and a new join into field details, and the details go into a JoinModifyLog. A combiner for
 * the same format then replays them onto a fresh copy of the old join. The theory runs once per
 * format, so each calculator and combiner pair must agree on how values are written and read.
 */
using System;
using System.Linq;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;
using SignIn.Framework.DataSynchronizer.JoinModifiedResultCalculators;
using SignIn.Framework.DataSynchronizer.JoinMoidifiedResultCombiners;
using Xunit;

namespace SignIn.Tests.Framework
{
    public class JoinModifyLogTests
    {
        /// <summary>
        /// uuid u1 and the fixed times are equal in every join built here, so they stay out of the
        /// diff. The log's JoinUuid matches that uuid.
        /// </summary>
        private static CLEventUserJoin Join(string name, int printCount, DateTime? lastAward, bool opened, string scale)
        {
            var join = new CLEventUserJoin { EventId = 1, uuid = "u1", AddTime = new DateTime(2024, 1, 1), CreateTime = new DateTime(2024, 1, 1), UpdateTime = new DateTime(2024, 1, 1), RealName = name, PrintCount = printCount, LastAwardTime = lastAward, IsEmailOpened = opened };
            join.ExtraFields["公司规模"] = scale;
            return join;
        }

        [Theory]
        [InlineData(JoinModifyLogDataFormat.Json)]
        [InlineData(JoinModifyLogDataFormat.Property)]
        public void ChangesRecordedByTheCalculatorAreCombinedBackOntoTheOldJoin(JoinModifyLogDataFormat format)
        {
            var e = new CLEvent { EventId = 1 };
            var oldJoin = Join("张三", 1, null, false, "10");
            var newJoin = Join("张三丰", 3, new DateTime(2024, 5, 6, 7, 8, 9), true, "50");

            var details = JoinModifiedResultCalculatorFactory.GetEventJoinModifiedResultCalculator(e, format).GetModifiedResult(oldJoin, newJoin);
            // An ordinal sort fixes the order. The ExtraFields entry appears under its own key,
            // without a prefix.
            Assert.Equal(new[] { "IsEmailOpened", "LastAwardTime", "PrintCount", "RealName", "公司规模" }, details.Select(t => t.Key).OrderBy(t => t, StringComparer.Ordinal).ToArray());

            var log = new JoinModifyLog { JoinUuid = "u1", DataFormat = format, FieldList = details };
            var target = Join("张三", 1, null, false, "10");
            // target is a new object equal to oldJoin, so the checks below show that the log alone
            // carries the changes.
            CombinerFactory.GetEventCombiner(e, format).CombineToJoins(new[] { log }, new[] { target });

            Assert.Equal("张三丰", target.RealName);
            Assert.Equal(3, target.PrintCount);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), target.LastAwardTime);
            Assert.True(target.IsEmailOpened);
            Assert.Equal("50", target.ExtraFields["公司规模"]);
        }
    }
}
