/*
 * Wraps a PagedList<T> so it can be used through IPagedList. Every paging property reads and
 * writes straight through to the wrapped list, so a change made through either object is seen by
 * both. ToPageData is shorthand for the constructor.
 */
using System;

namespace SignIn.Common.Page
{
    public class PageData<T> : IPagedList
    {
        public PagedList<T> PageList { get; private set; }

        public PageData(PagedList<T> pageList)
        {
            // Rejecting null here lets every property forward without its own null check; the
            // thrown exception carries no parameter name.
            if (pageList == null)
            {
                throw new ArgumentNullException();
            }
            this.PageList = pageList;
        }

        public int CurrentPageIndex
        {
            get
            {
                return PageList.CurrentPageIndex;
            }
            set
            {
                PageList.CurrentPageIndex = value;
            }
        }

        public int PageSize
        {
            get
            {
                return PageList.PageSize;
            }
            set
            {
                PageList.PageSize = value;
            }
        }

        public int TotalItemCount
        {
            get
            {
                return PageList.TotalItemCount;
            }
            set
            {
                PageList.TotalItemCount = value;
            }
        }

        public int TotalPageCount
        {
            get
            {
                // Read-only here; the page count comes from the wrapped list and reflects whatever
                // item count and page size it holds.
                return PageList.TotalPageCount;
            }
        }
    }

    /// <summary>
    /// PageData扩展
    /// </summary>
    public static class PageDataExtensions
    {
        /// <summary>
        /// 转化为PageData
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="allItems"></param>
        /// <returns></returns>
        public static PageData<T> ToPageData<T>(this PagedList<T> allItems)
        {
            return new PageData<T>(allItems);
        }
    }
}
