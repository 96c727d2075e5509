/*
 * Copies a participant's join photo and card image into database file storage once they are
 * downloaded, resolving local paths through the event's image visitor.
 */
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Entity;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource.EventImages;
using System;

namespace SignIn.Plugin.DbStorageEventImages
{
    [ExtendEventHandlerSourceKey("EventJoinImageDownloadSuccessed")]
    public class JoinImageDownloadSuccessedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            DownloadImageSuccessedEventArgs<CLEventUserJoin> downloadImageSuccessedArgs = args as DownloadImageSuccessedEventArgs<CLEventUserJoin>;
            if (downloadImageSuccessedArgs != null)
            {
                CLEventUserJoin joinInfo = downloadImageSuccessedArgs.Entity;

                // One visitor serves both images of the event.
                var emgImgVisitor = EventImageVisitorFactory.GetEventImageVisitor(joinInfo.EventId);
                // A blank name skips only that image; otherwise the record's own value is both the
                // path lookup key and the storage name.
                if (!string.IsNullOrWhiteSpace(joinInfo.EventUserJoinImage))
                {
                    DbStorageEventImageHelper.StorageEventImage(emgImgVisitor.GetFullPath(Framework.Interface.EventImageType.JoinEvent, joinInfo.EventUserJoinImage), joinInfo.EventUserJoinImage);
                }

                // The card image also resolves under the join-event image type.
                if (!string.IsNullOrWhiteSpace(joinInfo.CardImagePath))
                {
                    DbStorageEventImageHelper.StorageEventImage(emgImgVisitor.GetFullPath(Framework.Interface.EventImageType.JoinEvent, joinInfo.CardImagePath), joinInfo.CardImagePath);
                }
            }
        }
    }
}
