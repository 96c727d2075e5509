/*
 * Data access for CLEventUserJoin rows that reuses the generic SQLite base, but swaps in an
 * EventJoinFilter2LinqParser and opens the database with extra names derived from the current
 * event's fields. Batch saves are split by IsDeleted into an OR REPLACE insert through the base
 * class and a transactional delete, with progress reported around the steps. It also finds the
 * most recently updated enabled join of an event and marks a join as signed in with a direct SQL
 * update.
 */
using System;
using System.Collections.Generic;
using SignIn.SQLite;
using SignIn.Common;
using System.Linq.Expressions;
using System.Linq;
using SignIn.Framework;
using SignIn.Entity;
using SignIn.Common.Filters;
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.FilterParsers.Linq;
using SignIn.Common.Extensions;
using SignIn.Common.Enums;

namespace SignIn.DataAccess.Sqlite
{
    /// <summary>
    /// 日程表与联系人信息的Join关系Dao
    /// </summary>
    public class EventJoinDataAccess : AbstractSqliteDao<CLEventUserJoin>, IEventJoinDataAccess
    {
        private static FilterParserCreator<CLEventUserJoin> s_parser_creator;


        protected override FilterParserCreator<CLEventUserJoin> ParserCreator
        {
            get
            {
                // A new join-specific parser per get, used by every inherited filtered method in
                // place of the base Filter2LinqParser.
                return new FilterParserCreator<CLEventUserJoin>(()=> new EventJoinFilter2LinqParser(false));
            }
        }

        protected override SqliteDb OpenDatabase()
        {
            var props = new List<string>();

            if (ApplicationFramework.CurrentEvent != null &&ApplicationFramework.CurrentEvent.Fields != null)
            {
                var properties = this.GetPublicCanReadWritePropertys();
                foreach (var field in ApplicationFramework.CurrentEvent.Fields)
                {
                    // Fields matching a public read/write property need no extra name; others get
                    // a prefix, e.g. a field Company with no such property becomes
                    // ExtraFields_Company.
                    if (!properties.ContainsKey(field.FieldName))
                    {
                        props.Add(string.Format("{0}_{1}", "ExtraFields", field.FieldName));
                    }
                }
            }
            return DbFactory.GetCurrentSqliteDb<CLEventUserJoin>(props.ToArray());
        }


        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="joins"></param>
        /// <returns></returns>
        public int BatchDelete(IList<CLEventUserJoin> joins)
        {
            // Null or empty input returns 0 without opening the database.
            if (joins != null && joins.Any())
            {
                using (var db = OpenDatabase())
                {
                    db.BeginTransaction();
                    try
                    {
                        foreach (var j in joins)
                        {
                            db.Delete<CLEventUserJoin>(j.LocalId);
                        }
                        db.Commit();
                        // Reports how many joins were passed in, not how many rows the database
                        // removed.
                        return joins.Count();
                    }
                    catch (System.Exception ex)
                    {
                        db.Rollback();
                        Logger.Error(ex);
                        throw;
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// 批量添加或者修改
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public override int AddOrUpdateBatch(IList<CLEventUserJoin> entities)
        {
            ShowProgress(0,"正在保存数据到本地...");

            // The save and the delete each open their own database and transaction, so a failure
            // while deleting leaves the saved rows committed.
            var saveList = entities.Where(t => !t.IsDeleted).ToList();
            var count = base.AddOrUpdateBatch(saveList);
            ShowProgress(0,"正在删除旧数据...");

            var deleteList = entities.Where(t => t.IsDeleted).ToList();
            var deletecount = BatchDelete(deleteList);
            ShowProgress(100,"");

            // E.g. 10 entities with 3 marked IsDeleted: 7 go to the base insert, 3 to BatchDelete,
            // and the result is the base's count plus 3.
            return deletecount + count;
        }

        /// <summary>
        /// 获取最后一次签到的Join
        /// </summary>
        /// <returns></returns>
        public CLEventUserJoin GetLastUpdateEventJoin(long eventId)
        {
            // 创建查询条件
            var filters = new List<FilterCondition> {
                FilterCondition.CreateFilterCondition("EventId", eventId),
                FilterCondition.CreateFilterCondition("Status", HYEnum.JoinStatus.Enable)
            };
            // Parsing runs before the database is opened and outside the try, so parser errors
            // reach the caller directly.
            var parser = ParserCreator.Invoke();
            var searchCondition = parser.Parse(filters);

            using (var db = OpenDatabase())
            {
                try
                {
                    var expression = searchCondition as Expression<Func<CLEventUserJoin, bool>>;
                        // Sqlite 查询
                    var sqliteQuery = db.Table<CLEventUserJoin>().Where(expression);
                    // The latest UpdateTime wins; the fallback below takes the first match without
                    // this ordering.
                    return sqliteQuery.OrderByDescending(t => t.UpdateTime).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    var tempList = LinqSearchMethodHelper.ExpressionWhere(db.Table<CLEventUserJoin>().AsQueryable<CLEventUserJoin>(), searchCondition);
                    return tempList.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// 本地签到
        /// </summary>
        /// <param name="join"></param>
        public void DoSignInJoin(CLEventUserJoin join)
        {
            // The passed object is changed before the write, so it shows as signed in even if the
            // update then fails and the exception is rethrown.
            join.IsSignIn = true;
            join.SignInTime = System.DateTime.Now;
            using (var db = OpenDatabase())
            {
                db.BeginTransaction();
                try
                {
                    // Only IsSignIn and SignInTime are written, matched by LocalId through
                    // positional parameters; other changes on the object are not saved.
                    db.Execute("update CLEventUserJoin set IsSignIn = ?,SignInTime = ? where LocalId = ?", new Object[] { true, join.SignInTime, join.LocalId });
                    db.Commit();
                }
                catch (Exception ex)
                {
                    db.Rollback();
                    Logger.Error<CLEventUserJoin>(ex);
                    throw;
                }
            }
        }
    }
}
