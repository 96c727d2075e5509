/*
 * Reads the ExtraDomain application setting from the app config through one shared instance and
 * caches it on first access.
 */
using System.Configuration;

namespace SignIn.Framework.Helper
{
    public class ConfigHelper
    {
        public static readonly ConfigHelper instance = new ConfigHelper();

        private string _extraDomain;
        
        public string ExtraDomain {
            get {
                // A blank result is not cached, so while the setting is missing every access reads
                // the configuration again.
                if (string.IsNullOrWhiteSpace(_extraDomain))
                {
                    _extraDomain = ReadAppSetting("ExtraDomain");
                }
                return _extraDomain;
            }
        }


        public bool IsExtraApp
        {
            get
            {
                // True only when ExtraDomain holds non-blank text.
                return !string.IsNullOrWhiteSpace(ExtraDomain);
            }
        }

        
        private string ReadAppSetting(string key)
        {
            var value = ConfigurationManager.AppSettings[key];
            // Missing or whitespace-only values become an empty string, so callers never receive
            // null.
            if (string.IsNullOrWhiteSpace(value))
            {
                return "";
            }
            return value;
        }
    }
}
