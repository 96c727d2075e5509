/*
 * Exercises SignIn.Components screens against the local store: a paging list driven by its
 * presenter, the main shell's screen stack and network-mode menu, and the save of the system
 * settings form. Join rows of one fixed event id are deleted before and after each test, so every
 * run starts from the same data. Tests that change the network state or system settings restore
 * them in finally blocks. The forms need real window handles, so a display is required.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components;
using SignIn.Components.V6;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// SignIn.Components' screen bases and dialogs as the program joins them (needs a display: run under xvfb).
    /// </summary>
    public class ComponentsTests : IDisposable
    {
        /// <summary>
        /// Event id that tags every join these tests add; OfEvent filters on it for setup and
        /// cleanup.
        /// </summary>
        private const long EventId = 9021;

        public ComponentsTests()
        {
            // Ensures a running parameter exists before any model is used, since an earlier test
            // may not have set one.
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            new EventJoinModel().DeleteByFilter(OfEvent());
        }

        public void Dispose()
        {
            new EventJoinModel().DeleteByFilter(OfEvent());
        }

        private static FilterCondition OfEvent()
        {
            return FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal);
        }

        [Fact]
        public void PagingBaseMovesThroughThePresentersPagesAndStopsAtTheEnds()
        {
            // Six joins with the page size the asserts show (four) make two pages: four rows, then
            // two.
            foreach (var name in new[] { "B1", "B2", "B3", "B4", "B5", "B6" })
            {
                new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = name, uuid = "c-" + name });
            }
            using (var view = new TempSimplePagingJoinListView { CurrentCondition = OfEvent() })
            {
                // Reading Handle creates the window handle that the view's Invoke-based updates
                // need; Invoke throws without one.
                Assert.NotEqual(IntPtr.Zero, view.Handle); // UiInvoke runs through Invoke
                new SimpleJoinListViewPresenter(view).InitView();

                Assert.Equal(6, view.Total);
                Assert.Equal(2, view.PageCount);
                Assert.True(view.IsFirstPage);
                var first = view.Entites.Select(j => j.uuid).ToList();
                Assert.Equal(4, first.Count);

                // Moving next shows page 2 with the two rows not on page 1. A further next on the
                // last page leaves the index and rows unchanged, and moving back restores page 1's
                // rows in the same order.
                view.PageMoveToNext();
                Assert.Equal(2, view.CurrentPageIndex);
                Assert.True(view.IsLastPage);
                Assert.Equal(2, view.Entites.Count);
                Assert.Empty(view.Entites.Select(j => j.uuid).Intersect(first));

                view.PageMoveToNext(); // past the last page: stays on it
                Assert.Equal(2, view.CurrentPageIndex);
                Assert.Equal(2, view.Entites.Count);

                view.PageMoveToPrev();
                Assert.Equal(1, view.CurrentPageIndex);
                Assert.Equal(first, view.Entites.Select(j => j.uuid).ToList());
            }
        }

        [Fact]
        public void MainShellStacksScreensAndSwitchesTheNetworkMode()
        {
            var oldState = ApplicationFramework.CurrentParameter.NetworkState;
            try
            {
                // After Show, the form is expected to be FrmMain.Instance.
                using (var main = new FrmMain())
                {
                    main.Show();
                    Assert.Same(main, FrmMain.Instance);
                    var first = new SignIn.Components.UserRegion.UcSelectEvent(); // the first screen: the event list
                    var second = new UserControl();
                    // Show stacks screens, and the one shown last is active. Disposing the top
                    // screen makes the one beneath active again. Showing a UcSelectEvent disposes
                    // the screens stacked before it.
                    main.Show(first);
                    Assert.True(main.IsActivedControl(first));
                    main.Show(second);
                    Assert.True(main.IsActivedControl(second));
                    Assert.False(main.IsActivedControl(first));
                    second.Dispose(); // a screen's back button: the one beneath shows again
                    Assert.True(main.IsActivedControl(first));
                    var third = new UserControl();
                    main.Show(third);
                    main.Show(new SignIn.Components.UserRegion.UcSelectEvent()); // the region's owner clears the rest
                    Assert.True(first.IsDisposed);
                    Assert.True(third.IsDisposed);

                    // Starts Online so the menu switch has an Online state to leave; both the
                    // event handler and the dispatcher handler check that the old state was
                    // Online.
                    ApplicationFramework.CurrentParameter.ChangeNetworkState(RunNetworkState.Online);
                    RunNetworkState? leftFrom = null;
                    main.NetworkChangeOutOnlineState += (s, e) => leftFrom = e.OldNetworkState;
                    var heard = new System.Threading.ManualResetEventSlim();
                    // The dispatcher handler only signals the wait handle, and the test waits up
                    // to five seconds for it rather than checking at once.
                    main.RegisteHandler<SignIn.Framework.EventArgs.ChangeNetworkToOfflineSuccessedEventArgs>(SignIn.Framework.Constants.DispatcherKeys.ChangeNetworkToOfflineSuccessed,
                        (s, e) => { if (e.OldNetworkState == RunNetworkState.Online) heard.Set(); });
                    // The offline menu item is a private field, so it is read by reflection.
                    // PerformClick then runs the same handler as a user's menu choice.
                    var offline = (ToolStripMenuItem)typeof(FrmMain).GetField("offlineToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                    offline.PerformClick();
                    Assert.Equal(RunNetworkState.Offline, ApplicationFramework.CurrentParameter.NetworkState);
                    Assert.True(offline.Checked);
                    Assert.Equal(RunNetworkState.Online, leftFrom);
                    Assert.True(heard.Wait(5000)); // the plug-ins (SignIn.Plugin.SignInDeviceManager) hear of the switch
                    main.Close();
                }
            }
            finally
            {
                ApplicationFramework.CurrentParameter.ChangeNetworkState(oldState);
            }
        }

        [Fact]
        public void SavingSystemConfigStoresTheFormValuesAndNeverAMissingCameraIndex()
        {
            var setting = ApplicationFramework.CurrentParameter.SystemSetting;
            // Snapshots the four settings the form will change, so the finally block can write
            // them back.
            var old = new { setting.InputVideoDeviceIndexId, setting.CustomSignInCodeExtractRegex, setting.EnableCustomSignInCodeExtract, setting.SignInMinIntervalSeconds };
            // Camera index 99 matches no device, so the form's list falls back; after the save the
            // setting must be 0, not 99.
            setting.InputVideoDeviceIndexId = 99; // no such camera: the list falls back to the first one, or is empty
            setting.EnableCustomSignInCodeExtract = false;
            var configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // The config file's text is read before the form runs because the save writes to that
            // file. If there is no file, this is null and nothing is written back.
            var configText = System.IO.File.Exists(configFile) ? System.IO.File.ReadAllText(configFile) : null;
            try
            {
                using (var frm = new FrmSystemConfig())
                using (var closer = new Timer { Interval = 200 })
                {
                    // The save confirms with a message box: close every dialog but the settings form itself.
                    closer.Tick += (s, e) =>
                    {
                        // Every 200 ms, modal forms other than the settings form are closed. The
                        // WinForms timer ticks on the UI thread, so it also fires while a message
                        // box runs its own loop.
                        foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != frm && f.Modal).ToList()) f.Close();
                    };
                    closer.Start();
                    frm.Show();
                    var regex = frm.Controls.Find("tbCustomSignInCodeExtractRegex", true).OfType<TextBox>().Single();
                    Assert.False(regex.Enabled); // the rule box follows the switch
                    frm.Controls.Find("cbEnableCustomSignInCodeExtract", true).OfType<CheckBox>().Single().Checked = true;
                    Assert.True(regex.Enabled);
                    regex.Text = @"code=(\d+)";
                    frm.Controls.Find("ntbMinSignInIntervalSeconds", true).OfType<NumericUpDown>().Single().Value = 30; // the repeat check-in interval
                    // A click as the mouse gives it (the button is not selectable, so PerformClick does nothing).
                    var save = frm.Controls.Find("btnSave", true).OfType<Button>().Single();
                    // Control.OnClick is protected, so it is invoked by reflection to raise Click
                    // directly, as a mouse click would.
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(save, new object[] { EventArgs.Empty });
                    // Processes pending messages so the form's result is set before it is read.
                    Application.DoEvents();

                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                }
                // After the form is disposed, the settings object must hold the saved values:
                // camera 0, the switch on, the regex and 30 seconds.
                Assert.Equal(0, setting.InputVideoDeviceIndexId);
                Assert.True(setting.EnableCustomSignInCodeExtract);
                Assert.Equal(@"code=(\d+)", setting.CustomSignInCodeExtractRegex);
                Assert.Equal(30, setting.SignInMinIntervalSeconds);
            }
            finally
            {
                setting.InputVideoDeviceIndexId = old.InputVideoDeviceIndexId;
                setting.CustomSignInCodeExtractRegex = old.CustomSignInCodeExtractRegex;
                setting.EnableCustomSignInCodeExtract = old.EnableCustomSignInCodeExtract;
                setting.SignInMinIntervalSeconds = old.SignInMinIntervalSeconds;
                // The form saved into the test's config file: put the file back as it was.
                if (configText != null) System.IO.File.WriteAllText(configFile, configText);
                // Makes ConfigurationManager reread appSettings from the restored file instead of
                // using its cached copy.
                System.Configuration.ConfigurationManager.RefreshSection("appSettings");
            }
        }
    }
}
