using System.Text.RegularExpressions;

namespace SignIn.Common
{
    /// <summary>
    /// Mobile numbers accepted on import: a mainland number (Regexs.MobileRegex), or an international
    /// one written with its country code after "+" or "00" (digits, optionally split by spaces or dashes).
    /// </summary>
    public static class RegexProvider
    {
        private static readonly Regex InternationalMobileRegex = new Regex(@"^(\+|00)\d{1,4}([ -]?\d){5,14}$", RegexOptions.Compiled);

        public static bool IsGlobalMobile(string mobile)
        {
            return !string.IsNullOrEmpty(mobile) && (Regexs.MobileRegex.IsMatch(mobile) || InternationalMobileRegex.IsMatch(mobile));
        }
    }
}
