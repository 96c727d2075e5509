/*
 * Drives the ExpApp V2 main form (ExpMain) and its StyleManager without showing any window. The
 * first test publishes a RemotingObject over TCP on Port, and its commands reach the screen
 * through owner.Send. The middle tests build the form with nobody listening and only save and
 * reload styles through its StyleManager. The last two check where a style folder is created and
 * how element lists are compared. Every test removes the "tcp" client channels and its event's
 * style folder, because all of them run in one process and share Port and the expConf folders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Windows.Forms;
using Communication;
using ExpApp;
using ExpApp.Classes;
using ExpApp.GraphElement;
using ExpApp.V2.Editors;
using ExpApp.V2.Views;
using Xunit;
using ExpMain = ExpApp.V2.FrmMain;

namespace SignIn.Tests.ExpApp
{
    /// <summary>
    /// The old external screen: the owner's commands as its main form receives them over remoting, and the style
    /// comparison behind "save changes?".
    /// </summary>
    public class ExpAppTests
    {
        private const int Port = 3191;

        /// <summary>
        /// Makes up to 100 tries 100 ms apart, about ten seconds in all. Each try sends the command
        /// again, so it must be harmless to repeat. It returns true at the first try whose
        /// condition holds and false after the last one fails.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, RemotingObject owner, string cmd)
        {
            // The screen subscribes from a worker thread: repeat the command until it has an effect.
            for (var i = 0; i < 100; i++)
            {
                owner.Send(cmd);
                if (condition()) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// First throws if no top-level control is a UcScreenStyleEditor. A WinForms Controls
        /// collection runs from the front of the z-order to the back, so this is the editor on top.
        /// </summary>
        private static Control FrontScreen(Form form)
        {
            return form.Controls.Cast<Control>().First(c => c is UcScreenStyleEditor);
        }

        /// <summary>
        /// The screen registers the one client channel of its process ("tcp"); another test's may still be there.
        /// </summary>
        /// <summary>Deletes an event's style folder, beside the program and beside the runner.</summary>
        private static void DeleteStyleFolders(string eventId)
        {
            // Application.StartupPath is the folder of the process's executable, which under a
            // test runner need not be the AppDomain base directory, so both candidates are
            // cleared.
            foreach (var dir in new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "expConf", eventId), Path.Combine(Application.StartupPath, "expConf", eventId) })
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// "tcp" is the name a TcpChannel gets when none is given. Remoting refuses a second
        /// channel under a name that is already registered, so leftovers from an earlier test must
        /// go first.
        /// </summary>
        private static void UnregisterClientChannels()
        {
            foreach (var tcp in ChannelServices.RegisteredChannels.Where(c => c.ChannelName == "tcp").ToList())
            {
                ChannelServices.UnregisterChannel(tcp);
            }
        }

        [Fact]
        public void OwnerCommandsSwitchSignInAndScreens()
        {
            UnregisterClientChannels();
            // The owner's channel has its own name, so it never clashes with the client channel
            // the screen registers. It listens on loopback only.
            var props = new Hashtable { { "port", Port }, { "name", "expAppTestOwner" }, { "bindTo", "127.0.0.1" } };
            // Full lets the server sink deserialize types that the default Low level refuses, such
            // as object references passed as arguments.
            var channel = new TcpChannel(props, new BinaryClientFormatterSinkProvider(),
                new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full });
            ChannelServices.RegisterChannel(channel, false);
            var owner = new RemotingObject();
            // Publishes the owner under the object URI "pcQianDao" on Port.
            var objRef = RemotingServices.Marshal(owner, "pcQianDao");
            ExpMain form = null;
            try
            {
                form = new ExpMain(new[] { Port + "|姓名`T1`测试会" });

                // The main program sends "startUse:<spot title>".
                Assert.True(WaitFor(() => form.CanExtScreenSignIn, owner, "startUse:签到点A"));
                owner.Send("stopUse");
                Assert.False(form.CanExtScreenSignIn);

                owner.Send("gotoSignSrc");
                Assert.IsType<UcCefWelcomeScreenView>(FrontScreen(form));
                // A list of placeholder/value pairs: each pair is led by ^, and ~ splits the
                // braced placeholder from its value.
                owner.Send("^{姓名}~张三^{签到状态}~txtSuccess^{会议名称}~测试会");
                Assert.IsType<UcCefSignInResultScreenView>(FrontScreen(form));
            }
            finally
            {
                if (form != null) form.Dispose();
                RemotingServices.Unmarshal(objRef);
                // Disconnecting the owner and dropping the channel frees Port for the next test,
                // which starts a form on the same port.
                RemotingServices.Disconnect(owner);
                ChannelServices.UnregisterChannel(channel);
                UnregisterClientChannels();
                DeleteStyleFolders("T1");
            }
        }

        [Fact]
        public void WelcomePageIsShownWhenItsSavedStyleHasNoElements()
        {
            UnregisterClientChannels();
            ExpMain form = null;
            try
            {
                // No owner listens: the screen's link fails on its worker, the views are still built.
                form = new ExpMain(new[] { Port + "|姓名`T2`测试会" });
                var manager = form.CurrentParameter.StyleManager;
                var style = manager.LoadStyle(StyleManager.Sections.WelcomeSection);
                style.StyleItems = new List<GeBase>(); // the user removed every element and saved
                manager.SaveStyle(StyleManager.Sections.WelcomeSection, style);

                var view = form.Controls.OfType<UcCefWelcomeScreenView>().First();
                // Makes the view read the style saved just above instead of the one it built at
                // startup.
                view.ReloadStyle();
                Func<Control, IEnumerable<Control>> all = null;
                // all is declared null first so that the lambda can call itself. It returns every
                // descendant depth-first, each before its children; for view > panel > browser it
                // yields panel, then browser.
                all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                Assert.Contains(all(view), c => c is SignIn.Cef.UcCefBrowser);
            }
            finally
            {
                if (form != null) form.Dispose();
                UnregisterClientChannels();
                DeleteStyleFolders("T2");
            }
        }

        [Fact]
        public void ABackgroundPathIsReadBackAsItWasSaved()
        {
            UnregisterClientChannels();
            ExpMain form = null;
            try
            {
                form = new ExpMain(new[] { Port + "|姓名`T3`测试会" });
                var manager = form.CurrentParameter.StyleManager;
                var style = manager.LoadStyle(StyleManager.Sections.WelcomeSection);
                style.BackgroundImageName = @"D:\pictures\new\bg.jpg"; // a picture chosen by its full path
                manager.SaveStyle(StyleManager.Sections.WelcomeSection, style);

                // Compared as an exact string: the saved style must keep the full path, not just
                // the file name.
                Assert.Equal(@"D:\pictures\new\bg.jpg", manager.LoadStyle(StyleManager.Sections.WelcomeSection).BackgroundImageName);
            }
            finally
            {
                if (form != null) form.Dispose();
                UnregisterClientChannels();
                DeleteStyleFolders("T3");
            }
        }

        [Fact]
        public void AStyleFolderMadeFromAnotherWorkingDirectoryLandsBesideTheProgram()
        {
            // The working directory is process-wide, so it is saved here and restored before any
            // other test can see the change.
            var cwd = Environment.CurrentDirectory;
            var elsewhere = Path.Combine(Path.GetTempPath(), "expcwd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(elsewhere);
            try
            {
                // A file dialog left the working directory elsewhere.
                Environment.CurrentDirectory = elsewhere;
                // Constructing the manager is enough to create the folder; nothing is saved in
                // this test.
                var manager = new StyleManager("T4");

                // The pages are written under the base directory: their background and stylesheets must be there.
                var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, manager.ConfigPath);
                Assert.True(File.Exists(Path.Combine(folder, "bg.jpg")));
                Assert.True(File.Exists(Path.Combine(folder, "core.css")));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                // Runs after the working directory is restored, because Windows will not delete
                // the current directory of a process.
                Directory.Delete(elsewhere, true);
                DeleteStyleFolders("T4");
            }
        }

        [Fact]
        public void StylesAreEqualInAnyOrderButNotWithAChangedText()
        {
            Func<string, string, GeBase> label = (name, text) => new GeLabel(new Label { Name = name, Text = text });
            var saved = new List<GeBase> { label("a", "{会议名称}"), new GeButton(new Button { Name = "btnPrint", Text = "打印" }) };
            var same = new List<GeBase> { new GeButton(new Button { Name = "btnPrint", Text = "打印" }), label("a", "{会议名称}") };
            var changed = new List<GeBase> { label("a", "欢迎"), new GeButton(new Button { Name = "btnPrint", Text = "打印" }) };

            // The same two elements in reverse order count as equal; a label whose text changes
            // from "{会议名称}" to "欢迎" does not.
            Assert.True(ScreenStyle.EqualsDetails(saved, same));
            Assert.False(ScreenStyle.EqualsDetails(saved, changed));
        }
    }
}
