using System.Text.RegularExpressions;

namespace SignIn.Common
{
    /// <summary>
    /// Patterns for the values the program checks: e-mail, identity card numbers (18 and 15
    /// digits), mainland mobile numbers, plain numbers and Chinese characters.
    /// </summary>
    public static class Regexs
    {
        public static readonly Regex EmailRegex =
            new Regex(@"^[\w!#$%&'*+/=?^`{|}~-]+(\.[\w!#$%&'*+/=?^`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$", RegexOptions.Compiled);

        /// <summary>17 digits and a check character (digit or X).</summary>
        public static readonly Regex IdCardNumber18Regex = new Regex(@"^\d{17}[\dXx]$", RegexOptions.Compiled);

        /// <summary>The old 15-digit form.</summary>
        public static readonly Regex IdCardNumberRegex = new Regex(@"^\d{15}$", RegexOptions.Compiled);

        /// <summary>Eleven digits starting with 1.</summary>
        public static readonly Regex MobileRegex = new Regex(@"^1\d{10}$", RegexOptions.Compiled);

        public static readonly Regex NumberRegex = new Regex(@"^\d+$", RegexOptions.Compiled);

        /// <summary>Text containing at least one CJK ideograph.</summary>
        public static readonly Regex ChineseCharsRegex = new Regex(@"[\u4E00-\u9FFF]", RegexOptions.Compiled);
    }
}
