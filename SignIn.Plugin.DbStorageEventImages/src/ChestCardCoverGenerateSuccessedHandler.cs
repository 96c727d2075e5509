/*
 * Copies a freshly generated chest card cover image into database file storage, using the design's
 * cover path and its bare file name as the key.
 */
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using static SignIn.Framework.ChestCardCoverGenerator;
using SignIn.Framework.Extensions;
using System;
using System.IO;

namespace SignIn.Plugin.DbStorageEventImages
{
    [ExtendEventHandlerSourceKey("ChestCardCoverGenerateSuccessed")]
    public class ChestCardCoverGenerateSuccessedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            GenerateCoverImageSuccessedEventArgs dataArgs = args as GenerateCoverImageSuccessedEventArgs;
            if (dataArgs != null)
            {
                string fullPath = dataArgs.Design.GetDesignCoverImageFilePath();
                // The bare name is the storage key, so the helper's existence check ignores the
                // directory.
                string fileName = Path.GetFileName(fullPath);

                DbStorageEventImageHelper.StorageEventImage(fullPath, fileName);
            }
        }
    }
}
