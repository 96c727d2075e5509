/*
 * Base for self-service handlers, holding the screen view and the local web service view for
 * subclasses. A constructor given only one view leaves the other field null, and Init does nothing
 * unless overridden.
 */
using System.Windows.Forms;
using SignIn.SelfService.Core.ViewInterfaces;

namespace SignIn.SelfService.Core.SelfServices
{
    public abstract class SelfServiceBase
    {
        protected readonly IWebScreenView _webView;
        protected readonly ILocalWebServiceView _localWebView;
        public SelfServiceBase(IWebScreenView webView)
        {
            _webView = webView;
        }

        public SelfServiceBase(ILocalWebServiceView localWebView)
        {
            _localWebView = localWebView;
        }

        public SelfServiceBase(IWebScreenView webView, ILocalWebServiceView localWebView)
        {
            _webView = webView;
            _localWebView = localWebView;
        }
        public virtual void Init()
        {
            
        }
    }
}
