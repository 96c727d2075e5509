/*
 * Search-mode codes held as the strings "1" to "4", so they compare as text, not as numbers.
 */
namespace SignIn.Framework.Constants
{
    public static class SearchKeyTypes
    {
        public static readonly string TrackingCode = "1";
        public static readonly string IdCardNo = "2";
        public static readonly string Mobile = "3";
        public static readonly string NameOrPy = "4";
    }
}
