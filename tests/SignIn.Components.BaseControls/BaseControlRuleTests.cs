/*
 * Tests the click rules of NoFoucsButton and SwitchButton through probe subclasses that expose the
 * protected OnClick. The buttons are created uninitialized, so only the properties a test sets are
 * in play. Each test that swaps the global running parameter or current user puts it back in a
 * finally block, so later tests see the earlier state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SignIn.Common.Enums;
using SignIn.Framework.Exceptions;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework;
using Xunit;

namespace SignIn.Tests.ComponentsBaseControls
{
    /// <summary>
    /// The click rules of the base buttons. A WinForms control needs a display under Mono, so the buttons are made
    /// without running their constructors (no window is involved in these rules) and clicked through OnClick.
    /// </summary>
    public class BaseControlRuleTests
    {
        private class ProbeButton : NoFoucsButton
        {
            public void PerformUserClick() { OnClick(EventArgs.Empty); }
        }

        private class ProbeSwitch : SwitchButton
        {
            public void PerformUserClick() { OnClick(EventArgs.Empty); }
        }

        /// <summary>
        /// GetUninitializedObject runs no constructor and no field initializer, so every field of
        /// the button starts at its default value.
        /// </summary>
        private static T Create<T>() { return (T)FormatterServices.GetUninitializedObject(typeof(T)); }

        [Fact]
        public void ButtonNotSupportingOfflineSwallowsClickOnlyInOfflineMode()
        {
            var old = ApplicationFramework.CurrentParameter;
            try
            {
                var parameter = new RunningParameter();
                ApplicationFramework.CurrentParameter = parameter;
                var button = Create<ProbeButton>();
                button.NotSupportOfflineModel = true;
                int clicks = 0;
                button.Click += (s, e) => clicks++;

                // In the Offline state, a button marked NotSupportOfflineModel drops the click and
                // the handler count stays 0. After the switch to the Unkown state, the same click
                // reaches the handler.
                parameter.ChangeNetworkState(RunNetworkState.Offline);
                button.PerformUserClick();
                Assert.Equal(0, clicks);

                parameter.ChangeNetworkState(RunNetworkState.Unkown);
                button.PerformUserClick();
                Assert.Equal(1, clicks);
            }
            finally
            {
                ApplicationFramework.CurrentParameter = old;
            }
        }

        [Fact]
        public void ActionButtonRefusesActionTheUserIsNotGranted()
        {
            // as the program sets it at start: the checked action also reaches the plug-ins' models
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            var old = ApplicationFramework.CurrentUser;
            try
            {
                // The user holds only the SignInLog permission. An ActionName of JoinAdd must
                // throw UnauthorizedException before any Click handler runs, while SignInLog lets
                // the click through.
                var user = new CLUser { UserId = 7, UserPermissions = new List<UserPermission> { new UserPermission { PermissionName = "SignInLog" } } };
                ApplicationFramework.CurrentUser = new OnlineUserInfo(user, "admin", "pwd");
                var button = Create<ProbeButton>();
                int clicks = 0;
                button.Click += (s, e) => clicks++;

                button.ActionName = "JoinAdd";
                Assert.Throws<UnauthorizedException>(() => button.PerformUserClick());
                Assert.Equal(0, clicks);

                button.ActionName = "SignInLog";
                button.PerformUserClick();
                Assert.Equal(1, clicks);
            }
            finally
            {
                ApplicationFramework.CurrentUser = old;
            }
        }

        [Fact]
        public void SwitchTurnsBeforeItsClickHandlersRun()
        {
            // The Click handler records Opened as it sees it, so a true value shows the switch had
            // already turned when the handlers ran. One click must raise SwitchStateChanged
            // exactly once.
            var button = Create<ProbeSwitch>();
            bool openedInClick = false;
            int stateChanges = 0;
            button.SwitchStateChanged += (s, e) => stateChanges++;
            button.Click += (s, e) => openedInClick = button.Opened;

            button.PerformUserClick();

            Assert.True(openedInClick);
            Assert.Equal(1, stateChanges);
        }
    }
}
