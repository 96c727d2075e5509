/*
 * Copies this test assembly into the plugins folder and builds a fresh dispatcher manager, so that
 * its scan finds TestPluginHandler there. The handler counts its calls in AppDomain data rather
 * than in a field. The test expects two calls: one for each key in the handler's attributes and
 * none for an unknown key.
 */
using System;
using System.IO;
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Framework;
using SignIn.Framework.EventDispatch;
using Xunit;

namespace SignIn.Tests.Framework
{
    /// <summary>
    /// A handler that the dispatcher finds in the Plugins folder (this test assembly copied there).
    /// </summary>
    [ExtendEventHandlerSourceKey("TestPluginEvent")]
    [ExtendEventHandlerSourceKey("TestPluginOtherEvent")]
    public class TestPluginHandler : IExtendEventHandler
    {
        /// <summary>
        /// The count lives in AppDomain data because the copy in the plugins folder may load as a
        /// separate assembly with statics of its own.
        /// </summary>
        public void DoHandler(System.EventArgs args)
        {
            // The count starts from 0 when no value has been set yet.
            var count = (int)(AppDomain.CurrentDomain.GetData("TestPluginHandled") ?? 0);
            AppDomain.CurrentDomain.SetData("TestPluginHandled", count + 1);
        }
    }

    public class PluginDispatchTests
    {
        [Fact]
        public void PluginInPluginsFolderHandlesItsEventKeysOnly()
        {
            Directory.CreateDirectory(ApplicationFramework.PluginsRootDirectoryName);
            var pluginPath = Path.Combine(ApplicationFramework.PluginsRootDirectoryName, "SignIn.Tests.Plugin.dll");
            File.Copy(typeof(TestPluginHandler).Assembly.Location, pluginPath, true);
            try
            {
                AppDomain.CurrentDomain.SetData("TestPluginHandled", 0);
                // A manager of its own, so that the scan sees the folder as it is now.
                var manager = (ExtendDispatcherManager)Activator.CreateInstance(typeof(ExtendDispatcherManager), true);

                manager.HandleEvent("TestPluginEvent", System.EventArgs.Empty);
                manager.HandleEvent("TestPluginOtherEvent", System.EventArgs.Empty);
                manager.HandleEvent("UnknownEvent", System.EventArgs.Empty);

                Assert.Equal(2, (int)AppDomain.CurrentDomain.GetData("TestPluginHandled"));
            }
            finally
            {
                // Only the copied dll is removed; the plugins folder stays.
                File.Delete(pluginPath);
            }
        }
    }
}
