/*
 * Checks the framework's filter-to-LINQ parser, the import merge and the Excel join export against
 * in-memory joins. Filters are built as FilterCondition lists, turned into an expression by
 * Filter2LinqParser and applied to an IQueryable with ExpressionWhere. The export test puts a
 * current event and a spot user with a masked mobile into ApplicationFramework, writes an .xls
 * file and reads it back with NPOI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.FilterParsers.Linq;
using SignIn.Framework.Helper;
using Xunit;

namespace SignIn.Tests.Framework
{
    public class FilterAndExportTests
    {
        /// <summary>
        /// Two of the joins belong to event 1 and one to event 2. Two mobiles start with 138, so
        /// the quick search alone would match twice.
        /// </summary>
        private static List<CLEventUserJoin> Joins()
        {
            return new List<CLEventUserJoin>
            {
                new CLEventUserJoin { EventId = 1, RealName = "张三", Mobile = "13800001111", SignInCode = "AB12" },
                new CLEventUserJoin { EventId = 1, RealName = "李四", Mobile = "13900002222", SignInCode = "CD34" },
                new CLEventUserJoin { EventId = 2, RealName = "王五", Mobile = "13800003333", SignInCode = "EF56" },
            };
        }

        [Fact]
        public void QuickSearchFilterParsedToLinqMatchesAnyFieldWithinTheEvent()
        {
            var filters = new List<FilterCondition>
            {
                FilterCondition.CreateFilterCondition("EventId", 1L, FilterCompareType.Equal, FilterLogicType.And),
                FilterConditionHelper.BuildQuickSearchFilterCondition("138"),
            };
            var where = new Filter2LinqParser<CLEventUserJoin>(true).Parse(filters);
            // The quick search "138" matches the first and third joins by mobile, and the EventId
            // condition ANDed with it drops the third one, which belongs to event 2.
            Assert.Equal(new[] { "张三" }, Joins().AsQueryable().ExpressionWhere(where).Select(t => t.RealName).ToArray());

            // The sign-in code is compared upper-cased.
            var byCode = new Filter2LinqParser<CLEventUserJoin>(true).Parse(new List<FilterCondition> { FilterConditionHelper.BuildQuickSearchFilterCondition("cd3") });
            // Lower-case "cd3" still finds the join whose code is CD34.
            Assert.Equal(new[] { "李四" }, Joins().AsQueryable().ExpressionWhere(byCode).Select(t => t.RealName).ToArray());
        }

        [Fact]
        public void ImportMergeKeepsTheStoredJoinsTicketsContactAndPaymentBesideTheImportedField()
        {
            var stored = new CLEventUserJoin { EventId = 1, RealName = "张三", ContactName = "李经理", RealPayMoney = 99.5,
                TicketInfoList = new List<TicketInfo> { new TicketInfo { TicketName = "VIP" } } };
            var imported = new CLEventUserJoin { EventId = 1, Company = "华夏公司" };

            // Company, the one listed field, comes from the imported join, while contact, payment
            // and tickets are kept from the stored one.
            var merged = imported.MergeJoin(stored, new List<CLEventUserJoinField> { new CLEventUserJoinField { FieldName = "Company" } });

            Assert.Equal("华夏公司", merged.Company);
            Assert.Equal("李经理", merged.ContactName);
            Assert.Equal(99.5, merged.RealPayMoney);
            // SysTicketNames is derived from TicketInfoList. With a single ticket it is just that
            // ticket's name.
            Assert.Equal("VIP", merged.SysTicketNames);
        }

        [Fact]
        public void NotContainingAnEmptyValueKeepsTheJoinsWhoseFieldIsFilled()
        {
            var joins = new List<CLEventUserJoin>
            {
                new CLEventUserJoin { RealName = "张三", Company = "ACME" },
                new CLEventUserJoin { RealName = "李四", Company = "" },
                new CLEventUserJoin { RealName = "王五" },
            };
            var where = new Filter2LinqParser<CLEventUserJoin>(true).Parse(new List<FilterCondition>
            {
                // NotLike with an empty value drops both the empty and the null Company, leaving
                // only the filled one.
                FilterCondition.CreateFilterCondition("Company", "", FilterCompareType.NotLike, FilterLogicType.And),
            });
            Assert.Equal(new[] { "张三" }, joins.AsQueryable().ExpressionWhere(where).Select(t => t.RealName).ToArray());
        }

        [Fact]
        public void StatusConditionStoredAsANumberFindsTheJoinsWithThatStatus()
        {
            var joins = new List<CLEventUserJoin>
            {
                new CLEventUserJoin { RealName = "张三", Status = HYEnum.JoinStatus.Normal },
                new CLEventUserJoin { RealName = "李四", Status = HYEnum.JoinStatus.Wait },
            };
            // A spot's condition as it is stored: JSON text, whose number comes back as a long.
            var condition = JsonConvert.DeserializeObject<FilterCondition>("{\"KeyName\":\"Status\",\"Value\":1}");
            var where = new Filter2LinqParser<CLEventUserJoin>(true).Parse(new List<FilterCondition> { condition });
            Assert.Equal(new[] { "李四" }, joins.AsQueryable().ExpressionWhere(where).Select(t => t.RealName).ToArray());
        }

        [Fact]
        public void JoinExportWritesAllowedFieldsAndMasksMobileForRestrictedUser()
        {
            ApplicationFramework.CurrentParameter = new RunningParameter();
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = 1, Title = "Export" });
            var user = OnlineUserInfo.SpotUserOnline("spot", "pwd", "Spot", "", 1);
            // This flag makes the export mask the middle digits of each mobile.
            user.InvisibleFullMobile = true;
            ApplicationFramework.CurrentUser = user;
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                var fields = new List<CLEventUserJoinField>
                {
                    new CLEventUserJoinField { FieldName = "RealName", DisplayName = "姓名" },
                    new CLEventUserJoinField { FieldName = "Mobile", DisplayName = "手机" },
                };
                // appendAddTimeField adds a third column after the listed fields, and false for
                // appendCateField keeps any category column out.
                ExportHelper.ExportJoinsToFile(file, Joins().Take(2).ToList(), fields, appendAddTimeField: true, appendCateField: false);

                using (var stream = File.OpenRead(file))
                {
                    var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                    var header = sheet.GetRow(0);
                    // LastCellNum is one past the last cell index, so Range(0, LastCellNum) covers
                    // every header cell.
                    Assert.Equal(new[] { "姓名", "手机", "报名时间" }, Enumerable.Range(0, header.LastCellNum).Select(i => header.GetCell(i).StringCellValue).ToArray());
                    // LastRowNum is zero-based: header row 0 plus two join rows gives 2.
                    Assert.Equal(2, sheet.LastRowNum);
                    Assert.Equal("张三", sheet.GetRow(1).GetCell(0).StringCellValue);
                    // 13800001111 keeps its first three and last four digits and masks the middle
                    // four, which gives 138****1111.
                    Assert.Equal("138****1111", sheet.GetRow(1).GetCell(1).StringCellValue);
                }
            }
            finally
            {
                ApplicationFramework.CurrentUser = null;
                ApplicationFramework.ChangeCurrentEvent(null);
                File.Delete(file);
            }
        }
    }
}
