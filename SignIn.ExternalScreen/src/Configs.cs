/*
 * Process-wide static settings for the external screen: the event id, which monitor to use, which
 * sign-in result screen type is active and a start command. Values are set at run time, except the
 * service address, which is read from the application's config file on every access. FrmStartup
 * overwrites EventId when the server returns an event with a different id.
 */
using System.Configuration;

namespace SignIn.ExternalScreen
{
    public class Configs
    {
        public static long EventId { get; set; }

        public static int DisplayScreenIndex { get; set; }

        /// <summary>
        /// The three Is… properties below compare this value for exact equality with 1, 2 or 4, so
        /// a combined value such as 3 makes all three of them false.
        /// </summary>
        public static int UsedSignInResultScreenType { get; set; }

        public static bool IsUseSingleSignInResult
        {
            get
            {
                return UsedSignInResultScreenType == ScreenType.SingleSignInResult;
            }
        }

        public static bool IsUseMultipleSignInResult
        {
            get
            {
                return UsedSignInResultScreenType == ScreenType.MultipleSignInResult;
            }
        }

        public static bool IsUserSingleSignInOneResult
        {
            get
            {
                return UsedSignInResultScreenType == ScreenType.SingleSignInOneResult;
            }
        }

        public static string ServiceAddress
        {
            get
            {
                // The AppSettings indexer returns null when the key is missing from the config
                // file.
                return ConfigurationManager.AppSettings["OwnerProcessServiceAddress"];
            }
        }

        public static string BeginExtScreenCmd { get; set; }

        public static int CustomScreenType { get; set; }

        public class ScreenType
        {
            public const int SingleSignInResult = 1;

            public const int MultipleSignInResult = 2;

            public const int SingleSignInOneResult = 4;
        }
    }
}
