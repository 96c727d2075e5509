/*
 * Holds the numeric emulation values and registry subkey paths for the WebBrowser control's
 * FEATURE_BROWSER_EMULATION feature, plus the Internet Explorer root key.
 */
namespace SignIn.Framework.Constants
{
    public static class IeModelVersions
    {
        public static readonly long Ie11StandardsModel = 11999;

        public static readonly long Ie11BaseModel = 11000;

        public static readonly long Ie10StandardsModel = 10001;

        public static readonly long Ie10BaseModel = 10000;

        public static readonly long Ie9StandardsModel = 9999;

        public static readonly long Ie9BaseModel = 9000;

        public static readonly long Ie8StandardsModel = 8888;

        public static readonly long Ie8BaseModel = 8000;

        public static readonly long Ie7BaseModel = 7000;

        /// <summary>
        /// These paths are relative, so they must be opened under a hive such as HKEY_CURRENT_USER
        /// or HKEY_LOCAL_MACHINE.
        /// </summary>
        public static readonly string Win32WebBrowserCoreVersionKey = @"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION\";

        /// <summary>
        /// The Wow6432Node path is the registry view that 32-bit processes see on 64-bit Windows.
        /// </summary>
        public static readonly string Win64WebBrowserCoreVersionKey = @"SOFTWARE\Wow6432Node\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION\";

        public static readonly string IeBrowserVersionKey = @"SOFTWARE\Microsoft\Internet Explorer\";
    }
}
