/*
 * Gatekeeper and uploader for database image storage, which every handler in this plugin calls
 * with a local path and storage name.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Framework;
using SignIn.Framework.Resource.EventImages;
using System;

namespace SignIn.Plugin.DbStorageEventImages
{
    public class DbStorageEventImageHelper
    {
        /// <summary>
        /// True only for loaded SQL Server settings with image storage enabled and a repository
        /// configured.
        /// </summary>
        private static bool IsNeedStorageEventImage()
        {
            if (ApplicationFramework.CurrentParameter == null || ApplicationFramework.CurrentParameter.SystemSetting == null) return false;
            if (ApplicationFramework.CurrentParameter.SystemSetting.DataBaseType != DataBaseType.SQLServer || !ApplicationFramework.CurrentParameter.SystemSetting.EnableDatabaseStorageImage) return false;
            if (EventImageVisitorFactory.DbFileRepository == null) return false;

            return true;
        }

        internal static void StorageEventImage(string localPath, string fileName)
        {
            // Failures are logged and never rethrown to the calling handler.
            try
            {
                // A name already present in the repository is not uploaded again.
                if (IsNeedStorageEventImage() && !EventImageVisitorFactory.DbFileRepository.Exist(fileName))
                {
                    EventImageVisitorFactory.DbFileRepository.Upload(localPath, fileName);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
    }
}
