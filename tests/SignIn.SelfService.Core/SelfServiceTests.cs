/*
 * Tests for the self-service kiosk. They cover the HTML pages written for its screens, attribute
 * escaping, logging in and out, template refresh, starting the kiosk process and checking its
 * start arguments, and the colour dialog. A loopback HttpListener stands in for both the cloud API
 * and the owner program's LAN service. StartOwnerService opens it, and AnswerUntil serves requests
 * until a chosen path arrives and then returns one query value. The tests swap shared static
 * state: App's screen, auth state and template manager, URLHelper's base URI and QDServiceHelper's
 * base URL. Each test puts that state back in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.OAuth;
using SignIn.SelfService.Core;
using SignIn.SelfService.Core.Business;
using SignIn.SelfService.Core.Entites;
using SignIn.SelfService.Core.Exceptions;
using SignIn.SelfService.Core.Templates;
using Xunit;

namespace SignIn.Tests.SelfService
{
    /// <summary>
    /// Every test here changes static App or helper state, so none may run alongside other tests
    /// touching it. xUnit runs the tests of one class one after another by default.
    /// </summary>
    public class SelfServiceTests
    {
        [Fact]
        public void TemplateGeneratorWritesThePageOfAScreenIntoItsContainer()
        {
            // A fresh GUID-named temp folder keeps runs apart. The finally block removes it
            // together with everything written into it.
            var dir = Path.Combine(Path.GetTempPath(), "sss-" + Guid.NewGuid().ToString("N"));
            try
            {
                var screen = new ScreenView
                {
                    Template = TemplateType.WelcomeScreen, Width = 1920, Height = 1080, BackgroundColor = "#123456",
                    ItemList = new List<ScreenViewPart>
                    {
                        new ScreenViewPart { ItemName = "FieldCustome", ItemType = "FieldCustome", Text = "欢迎光临", Width = 200, Height = 40, LocationX = 10, LocationY = 20 }
                    }
                };

                // The kiosk's start sets the screen the pages are scaled to.
                App.WorkingScreen = System.Windows.Forms.Screen.PrimaryScreen;
                // The page is written into dir, named after the screen's template type.
                TemplateLocalFilesHelper.ReleaseScreenHtml(screen, dir);

                var page = Path.Combine(dir, TemplateType.WelcomeScreen + ".html");
                Assert.True(File.Exists(page));
                var html = File.ReadAllText(page);
                Assert.StartsWith("<!DOCTYPE html>", html.TrimStart('\uFEFF'));
                // The body placeholder must have been replaced by the screen's items, whose text
                // is checked next.
                Assert.DoesNotContain("<!--{bodyValue}-->", html);
                Assert.Contains("欢迎光临", html);
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void APageWrittenOnACommaDecimalMachineKeepsAValidZoom()
        {
            var dir = Path.Combine(Path.GetTempPath(), "sss-" + Guid.NewGuid().ToString("N"));
            // The culture is kept so the finally block can restore it, because CurrentCulture
            // belongs to the thread and the test runner reuses threads.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE writes decimals with a comma, so a zoom formatted with the current culture
                // would come out as "0,5" instead of "0.5".
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                App.WorkingScreen = System.Windows.Forms.Screen.PrimaryScreen;
                // The page width is twice the working area's width, for example 3840 against 1920.
                // The assertion therefore expects a zoom of 1920 / 3840 = 0.5.
                var screen = new ScreenView { Template = TemplateType.WelcomeScreen, Width = App.WorkingScreen.WorkingArea.Width * 2, Height = 1080 };

                TemplateLocalFilesHelper.ReleaseScreenHtml(screen, dir);

                Assert.Contains("zoom:0.5;", File.ReadAllText(Path.Combine(dir, TemplateType.WelcomeScreen + ".html")));
            }
            finally
            {
                // Restored before the folder is deleted, so a failing delete cannot leave the
                // thread in de-DE.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AFieldNameWithAnApostropheStaysInItsAttribute()
        {
            // The attribute is wrapped in single quotes, so the apostrophe in the display name has
            // to come out as &#39; to stay inside it.
            var html = SignIn.SelfService.Core.Templates.HtmlElements.HtmlElementFactory.GetHtmlItemElement(
                new ScreenViewPart { ItemType = "FieldSystem", FieldName = "Company", EditDisplayName = "{Guest's company}" }).GetHtml();

            Assert.Contains("EditDisplayName='{Guest&#39;s company}'", html);
        }

        /// <summary>A listener on a free loopback port standing for the owner program's LAN service (/qd/).</summary>
        private static HttpListener StartOwnerService(out int port)
        {
            // Port 0 makes the system pick a free port. The TcpListener is stopped at once so the
            // HttpListener can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // An HttpListener prefix must end with a slash, and only requests under /qd/ on that
            // port reach it.
            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/qd/");
            http.Start();
            return http;
        }

        /// <summary>Answers each request with the given success until one comes for <paramref name="path"/> (with <paramref name="data"/>, if given); gives its <paramref name="key"/> query value.</summary>
        private static Task<string> AnswerUntil(HttpListener http, string success, string path, string key, string data = null)
        {
            // Runs on a pool thread because GetContext blocks until a request arrives.
            return Task.Run(() =>
            {
                while (true)
                {
                    var ctx = http.GetContext();
                    // Only the path is compared, so the query string of the matching request does
                    // not matter.
                    var last = ctx.Request.Url.AbsolutePath == path;
                    // success is raw JSON text, so "true" or "false" goes in unquoted. With data
                    // the body is {"success":true,"data":...}; otherwise it is just
                    // {"success":...}.
                    var body = Encoding.UTF8.GetBytes("{\"success\":" + success + (last && data != null ? ",\"data\":" + data : "") + "}");
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                    // Gives the key's query value, or null if the request has none. Requests to
                    // any other path are answered and the loop waits again.
                    if (last) return ctx.Request.QueryString[key];
                }
            });
        }

        /// <summary>Points the cloud API at <paramref name="address"/>; gives back the address it had.</summary>
        private static string SetCloudAddress(string address)
        {
            // Reads and writes the private instance field of the URLHelper singleton. If the field
            // is renamed, GetField returns null and the next line throws.
            var field = typeof(URLHelper).GetField("_ApiServerBaseUri", BindingFlags.NonPublic | BindingFlags.Instance);
            var old = (string)field.GetValue(URLHelper.instance);
            field.SetValue(URLHelper.instance, address);
            return old;
        }

        /// <summary>Makes <paramref name="auth"/> the kiosk's auth state, logged in with code C1 (null: none).</summary>
        private static void SetAuthState(AuthStateMananger auth)
        {
            // Installs the code C1 before the state becomes the app's. A null argument only clears
            // the app's state.
            if (auth != null) auth.ChangeAuthorizationInfo(new SelfMachineUseAuthorizationInfo { Code = "C1" });
            // The null target means a static property is set.
            typeof(App).GetProperty("AuthStateMananger").SetValue(null, auth);
        }

        [Fact]
        public void AKioskStartedInEditModeLogsOutThroughTheCloud()
        {
            // The cloud is a listener here: its calls come under /qd/.
            var http = StartOwnerService(out var port);
            // The answer task is started before the logout, so the request is served when it
            // comes.
            var logout = AnswerUntil(http, "true", "/qd/EventV5/SignMachine/ExitUserAuthorization.ashx", "Code");
            // The base has no trailing slash, so the cloud's paths land under /qd/ as the expected
            // logout path shows.
            var oldCloud = SetCloudAddress("http://127.0.0.1:" + port + "/qd");
            try
            {
                // Edit mode builds the auth state from the app config.
                var auth = new AuthStateMananger(new SignIn.Entity.AppConfig());
                SetAuthState(auth);

                // Blocks until the logout request is answered. The test then checks that it
                // carried the Code C1.
                auth.Logout();

                Assert.Equal("C1", logout.Result);
            }
            finally
            {
                SetAuthState(null);
                SetCloudAddress(oldCloud);
                http.Close();
            }
        }

        [Fact]
        public void ATemplateSavedOutsideEditModeIsRunWithTheKiosksCode()
        {
            // The template in use, as the kiosk's code gives it.
            var template = new ScreenViewTemplateInfo
            {
                EventId = 20091, EventTemplateId = 7, TemplateTitle = "年会模板",
                TemplateDetailList = new List<ScreenView>
                {
                    new ScreenView
                    {
                        Template = TemplateType.WelcomeScreen, Width = 1920, Height = 1080,
                        ItemList = new List<ScreenViewPart> { new ScreenViewPart { ItemName = "FieldCustome", ItemType = "FieldCustome", Text = "欢迎光临" } }
                    }
                }
            };
            var http = StartOwnerService(out var port);
            // The template request is answered with data shaped {"Template": template}.
            var refreshed = AnswerUntil(http, "true", "/qd/EventV5/SignMachine/GetEventTemplate.ashx", "Code",
                Newtonsoft.Json.JsonConvert.SerializeObject(new { Template = template }));
            var oldCloud = SetCloudAddress("http://127.0.0.1:" + port + "/qd");
            var manager = new TemplateManager(new SignIn.Entity.CLEvent { EventId = 20091 });
            // Cleared so a template left by an earlier test cannot be taken as the current one.
            App.RunFrameworkManager.Clear();
            try
            {
                // The auth state is built from a code, not from the app config, so this is not
                // edit mode.
                SetAuthState(new AuthStateMananger("C1"));
                App.WorkingScreen = System.Windows.Forms.Screen.PrimaryScreen;
                // The template must be current before it is saved, since the save is checked
                // against the template in use.
                App.RunFrameworkManager.ChangeCurrentTemplateInfo(template);

                // The save asks the cloud for the event's template with the kiosk's code. The
                // runtime page is then written from it, as the two assertions show.
                manager.SaveAndRunCurrentTemplate(template, TemplateSaveType.Save, false);

                Assert.Equal("C1", refreshed.Result);
                Assert.Contains("欢迎光临", File.ReadAllText(Path.Combine(manager.FilePathManager.GetRuntimeTemplateDirPath(), TemplateType.WelcomeScreen + ".html")));
            }
            finally
            {
                App.RunFrameworkManager.Clear();
                SetAuthState(null);
                SetCloudAddress(oldCloud);
                http.Close();
                // Removes the whole template base folder, including the runtime folder checked
                // above.
                Directory.Delete(manager.FilePathManager.GetTemplateBasePath(), true);
            }
        }

        [Fact]
        public void TheMainProgramStartsTheKioskWhichTakesItsArgumentsAndReportsItsService()
        {
            // This process is the owner; its LAN service is a listener that notes what the kiosk asks for.
            var http = StartOwnerService(out var port);
            // Kept so the owner's service address can be put back afterwards.
            var oldBaseUrl = QDServiceHelper.GetServiceBaseUrl;
            // The kiosk reports its own service address through the url query value of
            // /qd/signmachineurl.
            var reported = AnswerUntil(http, "true", "/qd/signmachineurl", "url");
            SignIn.Framework.ExtScreen.ExtScreenInfo kiosk = null;
            try
            {
                QDServiceHelper.SetServiceBaseUrl("http://127.0.0.1:" + port + "/qd/");

                // Starts the kiosk as a separate process and registers it with ExtScreenManager,
                // which the next assertion checks.
                SignIn.Components.FrmMain.OpenSignMachine();

                Assert.True(SignIn.Framework.ExtScreen.ExtScreenManager.Instance.Exist(SignIn.Framework.ExtScreen.ExtScreenType.SignMachine, out kiosk));
                // Up to 60 s, since the separate process has to start and open its service before
                // it reports.
                Assert.True(reported.Wait(60000), "the kiosk did not report its service to its owner");
                // The reported address is the kiosk's own service on localhost port 51886, the
                // port the next test blocks.
                Assert.StartsWith("http://localhost:51886/qd", reported.Result);
            }
            finally
            {
                // Only unregistered if it was found, because kiosk stays null when Exist failed.
                if (kiosk != null) SignIn.Framework.ExtScreen.ExtScreenManager.Instance.UnRegistExtScreen(kiosk);
                QDServiceHelper.SetServiceBaseUrl(oldBaseUrl);
                http.Close();
            }
        }

        [Fact]
        public void AKioskWhosePortIsTakenStillGoesOnToLogIn()
        {
            // Another program holds the kiosk's own port: its service cannot open, yet it must not hang before its login.
            var taken = new TcpListener(IPAddress.Any, 51886);
            taken.Start();
            var http = StartOwnerService(out var port);
            // Every request, the login included, is answered with success false. The test needs
            // only the authAccessCode the login sends.
            var login = AnswerUntil(http, "false", "/qd/signmachinelogin", "authAccessCode");
            var kiosk = new SignIn.Framework.ExtScreen.ExtScreenInfo
            {
                ScreenType = SignIn.Framework.ExtScreen.ExtScreenType.SignMachine,
                ScreenAppFullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SignIn.Framework.Builtin.ExtScreen.SignInSelfServiceName),
                StartArguments = "\"http://127.0.0.1:" + port + "/qd/\" " + Process.GetCurrentProcess().Id + " C1"
            };
            try
            {
                // The test passes only if registering leads the kiosk to send its login request to
                // the listener.
                SignIn.Framework.ExtScreen.ExtScreenManager.Instance.RegistExtScreen(kiosk);
                Assert.True(login.Wait(60000), "the kiosk did not log in");
                Assert.Equal("C1", login.Result);
            }
            finally
            {
                SignIn.Framework.ExtScreen.ExtScreenManager.Instance.UnRegistExtScreen(kiosk);
                http.Close();
                // The port is released last, after the kiosk has been unregistered.
                taken.Stop();
            }
        }

        [Fact]
        public void AFailedTemplateRefreshKeepsTheTemplateInUseAndItsLocalCopy()
        {
            // The event's template, saved locally when the kiosk last applied it.
            var dir = Path.Combine(Path.GetTempPath(), "sst-" + Guid.NewGuid().ToString("N"));
            // The local copy the refresh must fall back on: template 7 of event 20001.
            TemplateLocalFilesHelper.SaveConfigToXml(new ScreenViewTemplateInfo { EventTemplateId = 7, EventId = 20001, TemplateTitle = "年会模板" }, dir);
            // Cleared so no template left by another test counts as the one in use.
            App.RunFrameworkManager.Clear();
            try
            {
                // The refresh fails (here: no authorisation to send with it).
                var template = new TemplateRemoteMangager(new SignIn.Entity.CLEvent { EventId = 20001 }).GetCurrentEventTemplate("C1", dir, true);

                // The failed refresh still returns the saved template, and the XML copy on disk is
                // left unchanged.
                Assert.Equal(7, template.EventTemplateId);
                Assert.Equal(7, TemplateLocalFilesHelper.LoadConfigFromXml(dir).EventTemplateId);
            }
            finally
            {
                App.RunFrameworkManager.Clear();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void StartArgumentsRefuseAnOwnerThatIsNoLiveProcess()
        {
            // The StartArguments constructor itself refuses this owner id.
            Assert.Throws<ArgumentException>(() => new StartArguments("http://127.0.0.1:1/qd/", 4));

            // Picks the first id from 900000 to 900999 that GetProcessById rejects, meaning no
            // such process runs. First throws if every one of them exists.
            var deadPid = Enumerable.Range(900000, 1000).First(pid =>
            {
                try { Process.GetProcessById(pid); return false; }
                catch (ArgumentException) { return true; }
            });
            // App.Run refuses a dead owner with a localized message from the resources.
            var ex = Assert.Throws<InvalidStartArgumentException>(() => App.Run(new StartArguments("http://127.0.0.1:1/qd/", deadPid)));
            Assert.Equal(SignIn.Framework.Resource.SR.GetResource("无效的签到服务进程！"), ex.Message);
            // After the refusal the app still needs a login and holds no auth state.
            Assert.True(App.IsNeedLogin);
            Assert.Null(App.AuthStateMananger);
        }
    
        [Fact]
        public void AnExpiredAuthCodeIsRefusedAndTheKioskStaysLoggedOut()
        {
            // The owner program's /signmachinelogin accepts the code, but its authorisation ended yesterday.
            var http = StartOwnerService(out var port);
            var oldBaseUrl = QDServiceHelper.GetServiceBaseUrl;
            // Answers the single login request with success true, code C1 and an end time one day
            // in the past, then returns the path that was asked.
            var answer = Task.Run(() =>
            {
                var ctx = http.GetContext();
                // Serialized with the program's own JSON helper, so the date is written in the
                // format the client parses.
                var body = Encoding.UTF8.GetBytes(SignIn.Common.JSONHelper.Serialize(new SignIn.Entity.WarpedResponse<SelfMachineUseAuthorizationInfo>
                {
                    success = true,
                    data = new SelfMachineUseAuthorizationInfo { Code = "C1", LimitEndTime = DateTime.Now.AddDays(-1) }
                }));
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
                return ctx.Request.Url.AbsolutePath;
            });
            try
            {
                QDServiceHelper.SetServiceBaseUrl("http://127.0.0.1:" + port + "/qd/");
                var auth = new AuthStateMananger("C1");

                // The login reaches the owner's service and then fails on the end time. NeedLogin
                // stays true and AuthorizationInfo stays null.
                var ex = Assert.Throws<InvalidOperationException>(() => auth.Login("C1", "M1"));

                Assert.Equal(SignIn.Framework.Resource.SR.GetResource("授权码已过期！"), ex.Message);
                Assert.Equal("/qd/signmachinelogin", answer.Result);
                Assert.True(auth.NeedLogin);
                Assert.Null(auth.AuthorizationInfo);
            }
            finally
            {
                QDServiceHelper.SetServiceBaseUrl(oldBaseUrl);
                http.Close();
            }
        }

        [Fact]
        public void AHexColourOpensTheColourDialogWithThatColour()
        {
            // A Forms timer ticks through the message loop, which the modal dialog keeps pumping
            // while SetForeColor waits for it.
            using (var accept = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // The user accepts the colour the dialog opened with.
                accept.Tick += (s, e) => { foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList()) f.DialogResult = System.Windows.Forms.DialogResult.OK; };
                accept.Start();
                var menu = new RightMenuManager(null);

                // SetForeColor returns the chosen colour as rgb(r,g,b).
                Assert.Equal("rgb(255,0,0)", menu.SetForeColor("#ff0000"));
                // The three-digit form #0f0 is read as #00ff00.
                Assert.Equal("rgb(0,255,0)", menu.SetForeColor("#0f0"));
            }
        }
    }
}
