using System;
using System.Collections.Generic;

namespace SignIn.Common.Page
{
    /// <summary>
    /// One page of items together with its paging numbers (see PageLinqExtensions.ToPagedList).
    /// </summary>
    public class PagedList<T> : List<T>, IPagedList
    {
        public PagedList(IEnumerable<T> items, int pageIndex, int pageSize, int totalCount)
            : base(items ?? new T[0])
        {
            CurrentPageIndex = pageIndex;
            PageSize = pageSize;
            TotalItemCount = totalCount;
        }

        public int CurrentPageIndex { get; set; }

        public int PageSize { get; set; }

        public int TotalItemCount { get; set; }

        public int TotalPageCount
        {
            // Example: 21 items at 10 per page gives 3 pages, and 0 items gives 0. A PageSize of 0
            // or less gives 0 rather than dividing by zero.
            get { return PageSize <= 0 ? 0 : (int)Math.Ceiling(TotalItemCount / (double)PageSize); }
        }
    }
}
