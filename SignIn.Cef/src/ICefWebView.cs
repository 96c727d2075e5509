namespace SignIn.Cef
{
    /// <summary>
    /// A window that shows its page in a Cef browser.
    /// </summary>
    public interface ICefWebView
    {
        UcCefBrowser CoreBrowser { get; }
    }
}
