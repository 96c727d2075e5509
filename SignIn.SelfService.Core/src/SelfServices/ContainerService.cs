/*
 * Groups the command and sign-in services over one pair of views. Init calls the command service's
 * Init before the sign service's.
 */
using SignIn.SelfService.Core.ViewInterfaces;
namespace SignIn.SelfService.Core.SelfServices
{
    public class ContainerService : SelfServiceBase
    {
        private readonly CmdSelfService _cmdSelfService;
        private readonly SignService _signService;
        public ContainerService(IWebScreenView webView, ILocalWebServiceView localWebView)
            : base(webView,localWebView)
        {
            _cmdSelfService=new CmdSelfService(webView, localWebView);

            // SignService starts its polling timer in its own constructor, so polling begins here,
            // before Init runs.
            _signService=new SignService(webView, localWebView);  
        }

        public override void Init()
        {
            _cmdSelfService.Init();
            _signService.Init();
        }
    }
}
