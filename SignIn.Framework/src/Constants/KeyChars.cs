/*
 * Shared control characters, line-break strings and separator characters, all static; instances
 * hold no state.
 */
namespace SignIn.Framework.Constants
{
    public class KeyChars
    {
        public KeyChars() { }
        public static readonly char Enter = '\r';
        public static readonly char Backspace = '\b';
        /// <summary>
        /// EnterNewLine is the CR LF pair; NewLine is the bare LF.
        /// </summary>
        public static readonly string EnterNewLine = "\r\n";
        public static readonly string NewLine = "\n";

        public static readonly char MultiselectSplitChar = '|';
        public static readonly char SpotDisplaySplitChar = '︴';
        public static readonly char SplitChar = ',';
    }
}
