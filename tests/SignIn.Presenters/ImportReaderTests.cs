/*
 * Checks that attendee import reads both CSV and xlsx files into the import log's source table
 * once each column title has been matched to an event field. MatchTitles builds the ImportJoinLog
 * that a reader consumes: one relation per title with its matched field, plus a DataTable with one
 * column per title in the same order. AssertRead checks the matches, runs the reader and checks
 * the two data rows. Each test writes its input into a temporary directory that the constructor
 * creates and Dispose deletes. The last test drives the V1 processor and stops it from inside the
 * progress callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using NPOI.XSSF.UserModel;
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Framework;
using SignIn.Presenters.Import;
using SignIn.Presenters.ImportV6;
using SignIn.Presenters.ImportV6.Readers;
using Xunit;

namespace SignIn.Tests.Presenters
{
    /// <summary>
    /// Attendee import (V6): the file's titles are matched to event fields and the rows are read into the
    /// source table, from a gbk CSV without BOM (as Excel saves it in China) and from an .xlsx workbook.
    /// </summary>
    public class ImportReaderTests : IDisposable
    {
        /// <summary>
        /// Column titles in file order. Title i becomes ColIndex i and the i-th source-table
        /// column, so the relations and the table columns line up.
        /// </summary>
        private static readonly string[] Titles = { "姓名", "手机", "公司" };
        /// <summary>
        /// A fresh name for each test class instance. Since xunit makes one instance per test,
        /// tests never share input files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "signin-import-" + Guid.NewGuid().ToString("N"));

        public ImportReaderTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The recursive delete removes the files each test wrote.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Builds the log a reader needs. The event defines one custom field, id 7, shown under the
        /// third title, so that title matches it; AssertRead expects the first two titles to match
        /// RealName and Mobile instead. The source table starts with the titles as column names and
        /// no rows, which the reader fills.
        /// </summary>
        private static ImportJoinLog MatchTitles(string file)
        {
            var evt = new CLEvent { EventId = 9011 };
            evt.Fields.Add(new CLEventUserJoinField { FieldId = 7, FieldName = "Company", DisplayName = "公司" });
            var matcher = new FileTitle2FieldMatcher();
            var log = new ImportJoinLog { SourceFileName = file };
            log.FieldRelations = Titles.Select((t, i) => new ImportFileTitle2JoinFieldRelation
            {
                ColIndex = i,
                ColTitle = t,
                IsImport = true,
                MatchedField = matcher.MatchEventField(evt, t),
            }).ToList();
            log.SourceData = new DataTable();
            // Columns are added in relation order, so ItemArray in AssertRead comes out in title
            // order.
            foreach (var r in log.FieldRelations) log.SourceData.Columns.Add(r.ColTitle);
            return log;
        }

        /// <summary>
        /// This check is shared by both readers. RealName is not among the event's fields, so it
        /// must be reported as a field still to create, while the company title must carry the
        /// event's field id 7. The header line is not a data row, so three lines in the file give
        /// two rows.
        /// </summary>
        private static void AssertRead(ImportJoinLog log, IDataTableReader reader)
        {
            Assert.Equal(new[] { "RealName", "Mobile", "Company" }, log.FieldRelations.Select(r => r.MatchedField.FieldName).ToArray());
            Assert.True(FileTitle2FieldMatcher.IsNeedCreateNewField(log.FieldRelations[0].MatchedField));
            Assert.Equal(7, log.FieldRelations[2].MatchedField.FieldId);

            reader.ReadToSourceTable();

            Assert.Equal(2, log.SourceData.Rows.Count);
            Assert.Equal(new object[] { "张三", "13800000000", "华夏公司" }, log.SourceData.Rows[0].ItemArray);
            // The second row's company cell is empty, but it still yields a row; only its name is
            // checked.
            Assert.Equal("李四", log.SourceData.Rows[1]["姓名"]);
        }

        [Fact]
        public void GbkCsvRowsAreReadUnderTheMatchedTitles()
        {
            var file = Path.Combine(_dir, "joins.csv");
            // Written as gbk without a byte order mark, so the reader has to handle this encoding
            // from the bytes alone. The empty last field leaves the second company cell blank.
            File.WriteAllText(file, "姓名,手机,公司\r\n张三,13800000000,华夏公司\r\n李四,13900000000,\r\n", Encoding.GetEncoding("gbk"));
            var log = MatchTitles(file);

            AssertRead(log, new CsvDataTableReader(log));
        }

        [Fact]
        public void ExcelRowsAreReadUnderTheMatchedTitles()
        {
            var file = Path.Combine(_dir, "joins.xlsx");
            // Builds the workbook in memory with NPOI: row 0 holds the titles and rows 1 and 2 the
            // data, every cell a string.
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("参会者");
            var rows = new[] { Titles, new[] { "张三", "13800000000", "华夏公司" }, new[] { "李四", "13900000000", "" } };
            for (int i = 0; i < rows.Length; i++)
            {
                var row = sheet.CreateRow(i);
                for (int c = 0; c < rows[i].Length; c++) row.CreateCell(c).SetCellValue(rows[i][c]);
            }
            using (var stream = File.Create(file)) book.Write(stream);
            var log = MatchTitles(file);

            AssertRead(log, new ExcelDataTableReader(log));
        }

        [Fact]
        public void ExcelFormulaCellsAreReadAsTheirValues()
        {
            var file = Path.Combine(_dir, "formula.xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("参会者");
            // The first data row gets only two string cells; its third cell is added below as a
            // formula.
            var rows = new[] { Titles, new[] { "张三", "13800000000" }, new[] { "李四", "13900000000", "" } };
            for (int i = 0; i < rows.Length; i++)
            {
                var row = sheet.CreateRow(i);
                for (int c = 0; c < rows[i].Length; c++) row.CreateCell(c).SetCellValue(rows[i][c]);
            }
            // Joins two string literals, so the reader must return the evaluated text, which
            // equals the plain cell used in the other Excel test.
            sheet.GetRow(1).CreateCell(2).SetCellFormula("\"华夏\"&\"公司\"");
            book.GetCreationHelper().CreateFormulaEvaluator().EvaluateAll(); // the value Excel stores beside the formula
            using (var stream = File.Create(file)) book.Write(stream);
            var log = MatchTitles(file);

            AssertRead(log, new ExcelDataTableReader(log));
        }

        [Fact]
        public void StoppingTheV1ImportStopsReadingTheCsvAndTheExcelFile()
        {
            var csv = Path.Combine(_dir, "stop.csv");
            // Written with the default encoding, unlike the gbk test, and with only the name
            // column.
            File.WriteAllText(csv, "姓名\r\n张三\r\n李四\r\n");
            var xlsx = Path.Combine(_dir, "stop.xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("参会者");
            // PhysicalNumberOfRows grows with each created row, so the three names land in rows 0,
            // 1 and 2.
            foreach (var name in new[] { "姓名", "张三", "李四" }) sheet.CreateRow(sheet.PhysicalNumberOfRows).CreateCell(0).SetCellValue(name);
            using (var stream = File.Create(xlsx)) book.Write(stream);
            // Saved so the finally block can put back the global reporter that the loop replaces.
            var reporter = ApplicationFramework.ProgressReporter;
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            ApplicationFramework.CurrentUser = new OnlineUserInfo(new CLUser { UserId = 42 }, "u", "p"); // the rows' owner
            try
            {
                foreach (var file in new[] { csv, xlsx })
                {
                    var config = new ImportConfig
                    {
                        SourceFileName = file,
                        ObjectEvent = new CLEvent { EventId = 9011 },
                        FieldMatchInfos = new List<ImportJoinFieldMatchInfo> { new ImportJoinFieldMatchInfo { ColTitle = "姓名", IsImport = true, MatchedField = new CLEventUserJoinField { FieldName = "RealName" } } },
                    };
                    // HandleProgressReport is set so that progress reaches the reporter installed
                    // below, which is how the stop request gets in.
                    var processor = new ImportJoinProcessorV1(config) { HandleProgressReport = true };
                    // the user stops the import while the first row is read
                    ApplicationFramework.ProgressReporter = (progress, msg, show) => processor.StopProcess();
                    processor.StartProcess();

                    // The test polls IsProcessCompleted for up to 10 seconds rather than relying
                    // on StartProcess to block until the work is done.
                    Assert.True(SpinWait.SpinUntil(() => processor.IsProcessCompleted, 10000));
                    Assert.Null(processor.ReadDataException);
                    // A stopped import ends without a read exception and without filling
                    // ImportAllJoins, for both file types.
                    Assert.Null(config.ImportAllJoins);
                }
            }
            finally
            {
                // Restores the shared globals so that later tests do not call the stopping
                // reporter or run as user 42.
                ApplicationFramework.ProgressReporter = reporter;
                ApplicationFramework.CurrentUser = null;
            }
        }
    }
}
