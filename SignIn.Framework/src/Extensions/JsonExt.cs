/*
 * Parses a string as a JSON object and reports success instead of throwing. Null or empty text
 * returns false without logging, while malformed JSON or a top-level array is logged and returns
 * false with result null.
 */
using Newtonsoft.Json.Linq;
using SignIn.Common;
using System;

namespace SignIn.Framework.Extensions
{
    public static class JsonExt
    {
        public static bool TryParse(this string json, out JObject result)
        {
            result = null;
            if (string.IsNullOrEmpty(json))
            {
                return false;
            }

            try
            {
                result = JObject.Parse(json);
                return true;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                return false;
            }
        }
    }
}
