using System;
using System.Collections.Generic;

namespace SignIn.Common
{
    /// <summary>
    /// A download that came in several pages: the pages, the record count over all of them, and the
    /// largest id and update time seen, from which the next download starts.
    /// </summary>
    public class DataPackage<T>
    {
        public DataPackage()
        {
            Pagers = new List<PagerDto<T>>();
        }

        public IList<PagerDto<T>> Pagers { get; set; }

        public long Total { get; set; }

        public long MaxId { get; set; }

        public DateTime MaxUpdateTime { get; set; }
    }
}
