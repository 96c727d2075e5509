/*
 * Returns one page of wall records. Requests with a page size below 2, or a single filter without
 * an OrderBy, are handled by the base paging. Other requests fetch every match in one page, order
 * it by CreateTime descending, and cut the requested page out in memory.
 */
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.Sqlite;
using SignIn.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.DataAccess.NDatabase
{
    //数据库相关操作类
    public class WallDataAccess : AbstractSqliteDao<CLWall>, IWallDataAccess
    {
        public override PagerDto<CLWall> GetPagerByFilters(System.Collections.Generic.IList<FilterCondition> filters, int pageIndex, int pageSize)
        {
            if (pageSize >= 2)
            {
                // Only a single filter with no ordering keeps the base paging; several filters, or
                // any OrderBy, fall through to newest-first paging.
                if (filters.Count().Equals(1) && filters.First().OrderBy == null)
                {
                    return base.GetPagerByFilters(filters, pageIndex, pageSize);
                }
            }
            else
            {
                return base.GetPagerByFilters(filters, pageIndex, pageSize);
            }
            // All matching records are loaded so the newest-first window covers every row.
            int pageSize2 = int.MaxValue;
            int pageIndex2 = 1;
            var dto = base.GetPagerByFilters(filters, pageIndex2, pageSize2);
            if (dto == null || dto.Data == null)
            {
                return dto;
            }
            // For example, pageIndex 3 and pageSize 10 give startNum 20 and endNum 30, so rows at
            // positions 20 through 29 are kept.
            int startNum = pageSize * (pageIndex - 1);
            int endNum = startNum + pageSize;
            IList<CLWall> data = new List<CLWall>();
            var i = 0;
            foreach (var row in dto.Data.OrderByDescending(x => x.CreateTime).ToArray())
            {
                if (i >= startNum && i < endNum)
                {
                    data.Add(row);
                }
                i++;
            }
            // The dto from the base call is reused, with its page fields reset to the caller's
            // values.
            dto.Data = data;
            dto.PageIndex = pageIndex;
            dto.PageSize = pageSize;
            return dto;
        }
    }
}
