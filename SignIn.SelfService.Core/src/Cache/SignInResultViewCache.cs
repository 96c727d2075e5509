/*
 * Keeps sign-in result HTML in memory under short numeric string keys, so the HTML can be handed
 * over by key and read back once. Both methods lock the same dictionary of the single DefaultCache
 * instance.
 */
using System.Collections.Generic;

namespace SignIn.SelfService.Core.Cache
{
    public class SignInResultViewCache
    {
        public static readonly SignInResultViewCache DefaultCache = new SignInResultViewCache();

        private int _index;

        private readonly IDictionary<string, string> _resultCaches = new Dictionary<string, string>();

        private SignInResultViewCache()
        {

        }

        public string AddSignInResultView(string html)
        {
            lock (_resultCaches)
            {
                // Keys count up as "1", "2", "3" on successive calls.
                _index++;
                var key = _index.ToString();
                _resultCaches[key] = html;
                return key;
            }
        }

        public string VisitSignInResultView(string key)
        {
            lock (_resultCaches)
            {
                if (_resultCaches.ContainsKey(key))
                {
                    var html = _resultCaches[key];
                    // Removing the entry makes a view readable once. A second visit with the same
                    // key gets "".
                    _resultCaches.Remove(key);
                    return html;
                }
                return "";
            }
        }
    }
}
