/*
 * Runs the plug-in dlls through the program's own dispatch. The private handler table of
 * ExtendDispatcherManager.Default is read by reflection to confirm that a handler exists for each
 * expected key. The other tests raise a key with ApplicationFramework.Notify and check the
 * plug-in's side effect right after, without waiting. ApplicationFramework.CurrentParameter is
 * static and shared: a RunningParameter is created only when none is set, and the image test
 * restores everything it changes in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SignIn.Common.Enums;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.EventArgs;
using SignIn.Framework.EventAuth;
using SignIn.Framework.EventDispatch;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource.EventImages;
using Xunit;

namespace SignIn.Tests.Plugins
{
    /// <summary>
    /// Plug-ins as the program runs them: dlls in Plugins/ beside the program (the test build copies SignIn.Plugin.DbStorageEventImages and SignIn.Plugin.OperationLogRecorder
    /// there), found by ExtendDispatcherManager and called through ApplicationFramework.Notify.
    /// </summary>
    public class PluginTests
    {
        [Fact]
        public void DispatcherFindsThePluginHandlersInThePluginsFolder()
        {
            // The test depends on the private field name: if the field is renamed, GetField
            // returns null and GetValue throws.
            var field = typeof(ExtendDispatcherManager).GetField("_eventHandlers", BindingFlags.NonPublic | BindingFlags.Instance);
            var handlers = (IDictionary)field.GetValue(ExtendDispatcherManager.Default);
            Assert.True(Directory.Exists(ApplicationFramework.PluginsRootDirectoryName));
            foreach (var key in new[] { DispatcherKeys.CheckUserAction, DispatcherKeys.EventJoinImageChanged,
                DispatcherKeys.ChestCardCoverGenerateSuccessed, DispatcherKeys.EventJoinImageDownloadSuccessed,
                DispatcherKeys.ChestCardDesignLayerImageDownloadSuccessed })
            {
                // The key is the failure message, so a missing handler is named.
                Assert.True(handlers.Contains(key), key);
            }
        }

        [Fact]
        public void CheckedUserActionIsRecordedAsAnOperationLogToUpload()
        {
            // An existing parameter left by another test is reused, not replaced.
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            // A fresh GUID makes this log distinguishable from logs of earlier runs, since
            // SingleOrDefault throws if two logs match.
            var description = "plugin test " + Guid.NewGuid();
            ApplicationFramework.Notify(DispatcherKeys.CheckUserAction, new CheckUserActionEventArgs(
                new SimpleUserAction { ActionName = "Export", ActionBehavior = "导出", ActionDescription = description }, true));

            // Only logs still waiting to upload are searched, matched by Remark.
            var log = new OperationLogModel().GetAllNeedUploadLogs().SingleOrDefault(l => l.Remark == description);
            Assert.NotNull(log);
            Assert.True(log.IsAuthorizeSuccess);
        }

        [Fact]
        public void ChangedJoinImagesAreStoredInTheDatabaseOnlyWhenSetUpForIt()
        {
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            var setting = ApplicationFramework.CurrentParameter.SystemSetting;
            // Keeps the two settings and the repository so the finally block can put them back.
            var old = Tuple.Create(setting.DataBaseType, setting.EnableDatabaseStorageImage, EventImageVisitorFactory.DbFileRepository);
            var repository = new RecordingRepository();
            // Swapping in a recording repository captures uploads instead of storing them.
            EventImageVisitorFactory.DbFileRepository = repository;
            var join = new CLEventUserJoin { EventId = 9033, EventUserJoinImage = DefaultConstant.RemoteImageFileHeader + "a.jpg" };
            try
            {
                setting.EnableDatabaseStorageImage = true;
                setting.DataBaseType = DataBaseType.Sqlite;
                ApplicationFramework.Notify(DispatcherKeys.EventJoinImageChanged, new AddOrUpdateSuccessedEventArgs(join));
                // With a Sqlite database nothing is uploaded, even with image storage enabled.
                Assert.Empty(repository.Uploaded);

                setting.DataBaseType = DataBaseType.SQLServer;
                ApplicationFramework.Notify(DispatcherKeys.EventJoinImageChanged, new AddOrUpdateSuccessedEventArgs(join));
                var upload = Assert.Single(repository.Uploaded);
                // Upload records (filePath, fileName): the file name passed is the image value
                // itself, and the local path ends in the image's file name.
                Assert.Equal(join.EventUserJoinImage, upload.Value);
                Assert.EndsWith("a.jpg", upload.Key);
            }
            finally
            {
                setting.DataBaseType = old.Item1;
                setting.EnableDatabaseStorageImage = old.Item2;
                EventImageVisitorFactory.DbFileRepository = old.Item3;
            }
        }

        /// <summary>
        /// Records Upload calls and does nothing on Download; Exist knows only the names uploaded
        /// to this instance.
        /// </summary>
        private class RecordingRepository : IDbFileRepository
        {
            public readonly List<KeyValuePair<string, string>> Uploaded = new List<KeyValuePair<string, string>>();
            public void Download(string localPath, string fileName) { }
            public void Upload(string filePath, string fileName = "") { Uploaded.Add(new KeyValuePair<string, string>(filePath, fileName)); }
            public bool Exist(string fileName) { return Uploaded.Any(u => u.Value == fileName); }
        }
    }
}
