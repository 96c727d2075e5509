/*
 * A process-wide store of pending data strings per page name, guarded by a lock on the dictionary.
 * AddOne appends to a page's list, and UseOne takes the whole list and removes it.
 */
using System.Collections.Generic;

namespace SignIn.Presenters.LanServices
{
    public static class SmartEventBus
    {

        static Dictionary<string, List<string>> _NeedFixEvent = new Dictionary<string, List<string>>();
        public static void AddOne(string page, string data)
        {

            // An empty page name is ignored, while null data is stored as is.
            if (string.IsNullOrEmpty(page)) return;
            lock (_NeedFixEvent)
            {
                if (!_NeedFixEvent.ContainsKey(page))
                {
                    _NeedFixEvent.Add(page, new List<string>() { data });
                }
                else _NeedFixEvent[page].Add(data);
            }


        }

        /// <summary>
        /// Returns null for an empty page name or a page with nothing pending. Otherwise it removes
        /// the page, so the caller owns the list and the next call returns null until AddOne runs
        /// again.
        /// </summary>
        public static List<string> UseOne(string page,int topn)
        {
            if (string.IsNullOrEmpty(page)) return null;
            lock (_NeedFixEvent)
            {
                if (!_NeedFixEvent.ContainsKey(page)) return null;
                var pageList = _NeedFixEvent[page];
                _NeedFixEvent.Remove(page);
                return pageList;
            }
        }
    }
}
