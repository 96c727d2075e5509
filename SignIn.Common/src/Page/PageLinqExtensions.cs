/*
 * Cuts one page out of an in-memory sequence and packages it with the totals that paging needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Common.Page
{
    /// <summary>
    /// Page对LINQ的扩展支持
    /// </summary>
    public static class PageLinqExtensions
    {
        /// <summary>
        /// 将IEnumerable(T)转化为PageList(T)
        /// </summary>
        /// <typeparam name="T">原有集合元素类型</typeparam>
        /// <param name="allItems">原有的数据集合</param>
        /// <param name="pageIndex">目标分页的页索引，当前为第几页</param>
        /// <param name="pageSize">目标分页的页码大小，每页显示几条数据记录</param>        
        /// <returns>返回新的PagedList(T)集合,该集合使用IPagedList接口规范。</returns>
        public static PagedList<T> ToPagedList<T>(this IEnumerable<T> allItems, int pageIndex, int pageSize)
        {
            // Page indexes are 1-based, and zero or negative values are treated as the first page.
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            // The sequence is enumerated twice, once to count and once to take the page, so a lazy
            // query runs twice. Example: with 23 items, page 3 and size 10, it skips 20 and
            // returns 3 items with a total of 23.
            int totalCount = allItems.Count();
            int itemIndex = (pageIndex - 1) * pageSize;

            var thePageData = allItems.Skip(itemIndex).Take(pageSize).ToList();

            return new PagedList<T>(thePageData, pageIndex, pageSize, totalCount);

        }
    }
}
