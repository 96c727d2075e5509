/*
 * Copies a participant's join photo, card image and sign image into database file storage whenever
 * a join record is added or updated. Each image is sent only if its name is non-blank and either
 * starts with the remote image prefix or the application runs locally or offline. All three
 * resolve their local path under the join-event image type.
 */
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource.EventImages;
using System;

namespace SignIn.Plugin.DbStorageEventImages
{
    [ExtendEventHandlerSourceKey("EventJoinImageChanged")]
    public class JoinImagePathChangedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            AddOrUpdateSuccessedEventArgs joinImageChangedEventArgs = args as AddOrUpdateSuccessedEventArgs;
            if (joinImageChangedEventArgs != null)
            {
                // Other data types carried by the same arguments are ignored.
                CLEventUserJoin joinInfo = joinImageChangedEventArgs.OperateData as CLEventUserJoin;
                if (joinInfo != null)
                {
                    // When local mode is true the offline flag is not read, because of
                    // short-circuit evaluation.
                    bool isLocalMode = ApplicationFramework.IsLocalModel || ApplicationFramework.CurrentParameter.IsOffline;
                    var emgImgVisitor = EventImageVisitorFactory.GetEventImageVisitor(joinInfo.EventId);

                    // Example: in online mode a name lacking the remote prefix is skipped, while
                    // the same name is stored when offline.
                    if (!string.IsNullOrWhiteSpace(joinInfo.EventUserJoinImage) && (joinInfo.EventUserJoinImage.StartsWith(DefaultConstant.RemoteImageFileHeader) || isLocalMode))
                    {
                        DbStorageEventImageHelper.StorageEventImage(emgImgVisitor.GetFullPath(Framework.Interface.EventImageType.JoinEvent, joinInfo.EventUserJoinImage), joinInfo.EventUserJoinImage);
                    }

                    if (!string.IsNullOrWhiteSpace(joinInfo.CardImagePath) && (joinInfo.CardImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader) || isLocalMode))
                    {
                        DbStorageEventImageHelper.StorageEventImage(emgImgVisitor.GetFullPath(Framework.Interface.EventImageType.JoinEvent, joinInfo.CardImagePath), joinInfo.CardImagePath);
                    }

                    if (!string.IsNullOrWhiteSpace(joinInfo.SignImagePath) && (joinInfo.SignImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader) || isLocalMode))
                    {
                        DbStorageEventImageHelper.StorageEventImage(emgImgVisitor.GetFullPath(Framework.Interface.EventImageType.JoinEvent, joinInfo.SignImagePath), joinInfo.SignImagePath);
                    }
                }
            }
        }
    }
}
