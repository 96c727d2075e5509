/*
 * Process-wide filter that accepts an id at most once per three seconds, so repeated reads of the
 * same card are reported once.
 */
using System;
using System.Collections.Generic;

namespace ExternalDeviceManager.Core
{
    public class RecivedReaderDataHandler
    {
        private readonly IDictionary<string, DateTime> _recivedDatas = new Dictionary<string, DateTime>();
        private readonly TimeSpan _intervalTimeSpan = new TimeSpan(0, 0, 0, 3);


        public static readonly RecivedReaderDataHandler Handler = new RecivedReaderDataHandler();

        private RecivedReaderDataHandler()
        {
        }

        /// <summary>
        /// Ids compare case-insensitively through ToUpper, and the time is kept only for accepted
        /// reads. For example, "ab12" at 0 s is accepted and "AB12" at 1 s is rejected. At 3.5 s it
        /// is accepted again and the window restarts. Null or empty ids are always rejected.
        /// </summary>
        public bool CanRecived(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return false;
            }
            lock (_recivedDatas)
            {
                string key = data.ToUpper();
                if (!_recivedDatas.ContainsKey(key))
                {
                    _recivedDatas.Add(key, DateTime.Now);
                    return true;
                }
                else
                {
                    if (DateTime.Now - _recivedDatas[key] >= _intervalTimeSpan)
                    {
                        _recivedDatas[key] = DateTime.Now;
                        return true;
                    }
                    return false;
                }
            }
        }
    }
}
