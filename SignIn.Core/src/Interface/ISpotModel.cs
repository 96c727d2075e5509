/*
 * Model of CLSpot covering spot login, event spot reads and refreshes, sign-in result lookups and
 * WeChat spot binding. Reads are tagged AutoDownload, and saves, stopping all spots and binding
 * are tagged AutoUpload, all naming ISpotRemoteModel. Cancelling a check-in, updating max print
 * counts and listing registered spots carry no attribute.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity;
using SignIn.Common;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    /// <summary>
    /// Derives from the sync contract, so RefreshByEventId is inherited untagged, while
    /// GetEventSpots and RefreshEventSpots below carry AutoDownload.
    /// </summary>
    public interface ISpotModel : ISupportSyncModelBase<CLSpot>
    {
        [AutoUpload(typeof(ISpotRemoteModel))]
        new void AddOrUpdate(CLSpot spot);
        /// <summary>
        /// Returns the spot and also hands back an error text through the out parameter.
        /// </summary>
        [AutoDownload(typeof(ISpotRemoteModel))]
        CLSpot LoginBySpot(string spotLoginId, string spotPassword, out string errMessage);
        [AutoDownload(typeof(ISpotRemoteModel))]
        IList<CLSpot> GetEventSpots(long eventId);
        [AutoDownload(typeof(ISpotRemoteModel))]
        IList<CLSpot> RefreshEventSpots(long eventId);
        [AutoUpload(typeof(ISpotRemoteModel))]
        void StopEventAllSpot(long eventId);
        // Not [AutoUpload]: the model asks the cloud only for a check-in that has been uploaded.
        void CancelJoinSignInLog(long eventId, long spotId, long joinId);
        [AutoDownload(typeof(ISpotRemoteModel))]
        CLSpot RefreshEventSpot(long eventId, long spotId);
        [AutoDownload(typeof(ISpotRemoteModel))]
        List<SignInWithCodeResult> GetSignInResultsByPersonIds(long eid, long sid, string personIds, string deviceCode, SignInDirection direction = SignInDirection.Default);
        [AutoDownload(typeof(ISpotRemoteModel))]
        SignInWithCodeResult GetSignInResultByPersonId(long eventId, long spotId, string personId, string deviceCode, SignInDirection direction = SignInDirection.Default);
        /// <summary>
        /// The three result lookups, by person ids, by one person id and by code, all default the
        /// direction to SignInDirection.Default. Only this one adds scanCount and inputFromType,
        /// the latter defaulting to an empty string.
        /// </summary>
        [AutoDownload(typeof(ISpotRemoteModel))]
        SignInWithCodeResult GetSignInResult(long eventId, long spotId, string code, string deviceCode, long scanCount, SignInDirection direction = SignInDirection.Default, string inputFromType = "");
        void UpdataSpotMaxPrintCount(Dictionary<long, long> dic);
        /// <summary>
        /// withoutRecycled defaults to true only when the call goes through ISpotModel.
        /// </summary>
        IList<CLSpot> GetAllRegisterSpots(long eventId, bool withoutRecycled = true);
        [AutoDownload(typeof(ISpotRemoteModel))]
        PagerDto<WxSignInSpot> GetWxSignInSpots(long eventId);
        [AutoUpload(typeof(ISpotRemoteModel))]
        void SaveWxSignInSpotBound(long eid, long spotId, long wxSpotId);
        [AutoDownload(typeof(ISpotRemoteModel))]
        PagerDto<WxSignInSpot> GetOrCreateWxSignInSpots(long eventId, long spotId);
        /// <summary>
        /// Overload of RefreshEventSpot that puts a string code before the event and spot ids.
        /// </summary>
        [AutoDownload(typeof(ISpotRemoteModel))]
        CLSpot RefreshEventSpot(string code,long eventId, long spotId);
    }
}
