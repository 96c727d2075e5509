/*
 * Defines upper-case, dot-prefixed file extension constants and sorts all thirteen into exactly
 * one of two lists. Separately, ExtScreenCmds holds the fixed string names of screen commands.
 * Because the extensions are upper case, a caller must upper-case its input or compare without
 * regard to case, or ".jpg" will not match Jpg.
 */
using System.Collections.Generic;

namespace SignIn.Framework.Constants
{
    public static class FileExtensions
    {
        public const string Jpg = ".JPG";

        public const string Jpeg = ".JPEG";

        public const string Gif = ".GIF";

        public const string Png = ".PNG";

        public const string Html = ".HTML";

        public const string Htm = ".HTM";

        public const string Js = ".JS";

        public const string Css = ".CSS";

        public const string Woff = ".WOFF";

        public const string Ttf = ".TTF";

        public const string Svg = ".SVG";

        public const string Mp3 = ".MP3";

        public const string Icon = ".ICO";

        /// <summary>
        /// Both lists are arrays behind IList, so Add or Remove throws NotSupportedException, and
        /// readonly only stops reassigning the field; an element can still be replaced by index.
        /// </summary>
        public static readonly IList<string> HtmlTextExtensions = new[] { Htm, Html, Js, Css };

        public static readonly IList<string> OctStreamExtensions = new[] { Jpeg, Jpg, Png, Gif, Ttf, Woff, Svg, Mp3, Icon };
    }

    /// <summary>
    /// These fields are static readonly rather than const, so they cannot serve as switch case
    /// labels or attribute arguments and must be compared with equality instead.
    /// </summary>
    public static class ExtScreenCmds
    {
        public static readonly string EditState = "EditState";

        public static readonly string ViewState = "ViewState";

        /// <summary>
        /// The value sent or matched is "gotoSignSrc", which differs from the field name.
        /// </summary>
        public static readonly string GotoSignIn = "gotoSignSrc";

        public static readonly string StartUse = "startUse";

        public static readonly string StopUse = "stopUse";

        public static readonly string Close = "close";

        public static readonly string Refresh = "refresh";

        public static readonly string ErrorInput = "txtErrorInput";

        public static readonly string NotFoundJoin = "txtNoUser";

        public static readonly string MobileOrSignInCodeRepeat = "txtRepeat";

        public static readonly string WaitSignInFeedback = "txtWaiting";

        public static readonly string NotAllowSignIn = "txtOutside";

        public static readonly string SignInSuccess = "txtSuccess";

        public static readonly string SignInRepeat = "txtCf";

        public static readonly string SignInCountIsEmpty = "txtCountIsEmpty";

        public static readonly string ShowInvoiceInputUrlQrcode = "showInvoiceInputUrlQrcode";

        public static readonly string HideInvoiceInputUrlQrcode = "hideInvoiceInputUrlQrcode";

        public static readonly string ShowPayUrlQrcode = "showPayUrlQrcode";

        public static readonly string HidePayUrlQrcode = "hidePayUrlQrcode";

        public static readonly string WingGateSettingChanged = "wingGateSettingChanged";
    }
}
