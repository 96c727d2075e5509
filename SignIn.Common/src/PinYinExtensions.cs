namespace SignIn.Common
{
    /// <summary>
    /// Pinyin of a text as callers write it: name.GetPinYin().
    /// </summary>
    public static class PinYinExtensions
    {
        /// <summary>
        /// The full pinyin of the text (PinYinHelper, no separator, no initials).
        /// </summary>
        public static string GetPinYin(this string text)
        {
            return PinYinHelper.GetPinYin(text, "", false);
        }
    }
}
