/*
 * Copies a downloaded chest card design layer image into database file storage when the matching
 * extend event fires, resolving its local path from the entity's event and the remote file name.
 */
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource.EventImages;
using System;

namespace SignIn.Plugin.DbStorageEventImages
{
    [ExtendEventHandlerSourceKey("ChestCardDesignLayerImageDownloadSuccessed")]
    public class CardDesignImageDownloadSuccessedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            DownloadImageSuccessedEventArgs<ChestCardDesign> dataArgs = args as DownloadImageSuccessedEventArgs<ChestCardDesign>;
            // Arguments of any other type leave the handler doing nothing.
            if (dataArgs != null)
            {
                DbStorageEventImageHelper.StorageEventImage(EventImageVisitorFactory.GetEventImageVisitor(dataArgs.Entity.EventId).GetFullPath(Framework.Interface.EventImageType.ChestCard, dataArgs.RemoteFileName), dataArgs.RemoteFileName);
            }
        }
    }
}
