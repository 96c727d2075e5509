/*
 * Defines three HTML-comment placeholder strings for style, body and info values.
 */
namespace SignIn.SelfService.Core.Constants
{
    public static class TemplateFieldFlags
    {
        public const string StyleValueFlag = "<!--{styleValue}-->";
        public const string BodyValueFlag = "<!--{bodyValue}-->";
        public const string InfoValueFlag = "<!--{InfoValue}-->";

    }
}
