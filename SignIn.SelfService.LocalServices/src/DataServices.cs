/*
 * Serves files from the application's base directory and takes two command calls over WCF web
 * HTTP. WebStream wraps GetWebStream, which maps the wildcard path to a file under that directory,
 * asks ResourceVisitorMananer for a visitor that supplies the stream and MIME type, and sets the
 * status and content type on the current outgoing response. The other two operations pass their
 * query values to ApplicationFramework as events.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Net;
using System.Text;
using System.IO;
using SignIn.SelfService.Core.EventArgs;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework;
using SignIn.SelfService.Core.LocalResouceVisitors;
using System.ServiceModel.Web;

namespace SignIn.SelfService.LocalServices
{
    /// <summary>
    /// A new instance serves each call, so no state survives between requests.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall,
        ConcurrencyMode = ConcurrencyMode.Multiple,
        AddressFilterMode = AddressFilterMode.Any, Namespace = "http://qdapi.example/")]
    public class DataServices : IDataServices
    {
        public Stream WebStream(string content)
        {
            try
            {
                return GetWebStream(content);
            }
            catch (Exception ex)
            {
                // Any exception is written to the console and answered with status OK and an HTML
                // body of "404! " followed by the HTML-encoded requested path.
                Console.WriteLine(ex);
                var res = WebOperationContext.Current.OutgoingResponse;
                res.ContentType = "text/html";
                res.StatusCode = HttpStatusCode.OK;
                string exc = "404! " + WebUtility.HtmlEncode(content);
                return new MemoryStream(Encoding.UTF8.GetBytes(exc));
            }

        }

        private Stream GetWebStream(string content)
        {
            var res = WebOperationContext.Current.OutgoingResponse;
            // Mono's UriTemplate hands the wildcard on with the literal segment before it ("www/htmls/...").
            if (content != null && content.StartsWith("www/", StringComparison.OrdinalIgnoreCase) && Type.GetType("Mono.Runtime") != null)
                content = content.Substring(4);
            var file = string.IsNullOrEmpty(content) ? "index.html" : content;
            var baseDirectory = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDirectory += Path.DirectorySeparatorChar;
            }
            // Full-path resolution collapses ".." segments, so a request for "../app.config" lands
            // outside the base directory, fails the prefix test and gets a 404. The trailing
            // separator added above stops a sibling folder such as "app2" from matching a base
            // folder named "app".
            file = Path.GetFullPath(Path.Combine(baseDirectory, file));
            if (!file.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
            {
                res.ContentType = "text/html";
                res.StatusCode = HttpStatusCode.NotFound;
                return new MemoryStream(Encoding.UTF8.GetBytes("404"));
            }
            var fileVisitor = ResourceVisitorMananer.GetResourceVisitor(file);
            if (fileVisitor == null)
            {
                res.ContentType = "text/html";
                res.StatusCode = HttpStatusCode.NotFound;
                return new MemoryStream(Encoding.UTF8.GetBytes("404"));
            }

            var fs = fileVisitor.GetFileStream(file);
            var mimeType = fileVisitor.GetFileContentType(file);
            // A missing stream or MIME type gives 302 for image types and 404 otherwise. The
            // content type then falls back to text/html, and the stream is returned even when it
            // is null.
            if (fs == null || string.IsNullOrEmpty(mimeType))
            {
                if (mimeType == "image/png" || mimeType == "image/jpeg" || mimeType == "image/gif")
                {
                    res.StatusCode = HttpStatusCode.Found;
                }
                else
                {
                    res.StatusCode = HttpStatusCode.NotFound;
                }
            }
            else
            {
                res.StatusCode = HttpStatusCode.OK;
            }
            res.ContentType = string.IsNullOrEmpty(mimeType) == true ? "text/html" : mimeType;

            return fs;
        }

        public ActionResult SendCmd(string cmd)
        {
            // Success is reported without using any result from the event handlers.
            ApplicationFramework.NotifySyn("SendCmd", new SendCmdEventArgs(cmd));

            return new ActionResult { success = true };
        }

        public ActionResult SendSignInData(string data, string type)
        {
            ApplicationFramework.Notify("SendSignCodeSuccessed",
                new SendSignCodeEventArgs(data, type));
            return new ActionResult { success = true };
        }
    }
}
