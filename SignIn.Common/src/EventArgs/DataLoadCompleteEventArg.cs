/*
 * Event data holding a string Id. Any value, null included, is accepted, and the setter is public.
 */
using System;

namespace SignIn.Common.EventArgs
{

    public class DataLoadCompleteEventArg : System.EventArgs
    {
        public string Id { get; set; }
        /// <param name="id">background json data</param>
        public DataLoadCompleteEventArg(string id)
        {
            this.Id = id;
        }
    }

}
