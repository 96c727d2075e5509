using System.Collections.Generic;

namespace SignIn.Common
{
    /// <summary>
    /// One page of query results: the items of the page, its 1-based index and size, and the count
    /// of all matching records.
    /// </summary>
    public class PagerDto<T>
    {
        public PagerDto()
        {
            Data = new List<T>();
        }

        public PagerDto(IList<T> data, int pageIndex, int pageSize, long total)
        {
            Data = data ?? new List<T>();
            PageIndex = pageIndex;
            PageSize = pageSize;
            Total = total;
        }

        public IList<T> Data { get; set; }

        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public long Total { get; set; }
    }
}
