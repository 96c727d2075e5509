/*
 * Declares calls on an event's sign-in spots. They cover listing and refreshing, spot login,
 * saving and stopping spots, and cancelling a join's sign-in. They also cover sign-in by code or
 * person id and Wx sign-in spot binding.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Sign-in spots of an event and sign-in through them.
    /// </summary>
    public interface ISpotRemoteModel
    {
        IList<CLSpot> GetEventSpots(long eventId);
        IList<CLSpot> RefreshEventSpots(long eventId);
        /// <summary>
        /// Returns the spot and passes an error text back through the out parameter errMessage.
        /// </summary>
        CLSpot LoginBySpot(string spotLoginId, string spotPassword, out string errMessage);
        void AddOrUpdate(CLSpot spot);
        void StopEventAllSpot(long eventId);
        void CancelJoinSignInLog(long eventId, long spotId, long joinId);
        CLSpot RefreshEventSpot(long eventId, long spotId);
        CLSpot RefreshEventSpot(string code, long eventId, long spotId);
        /// <summary>
        /// direction defaults to SignInDirection.In and inputFromType to an empty string; the
        /// person-id variants below share the In default.
        /// </summary>
        SignInWithCodeResult GetSignInResult(long eventId, long spotId, string code, string deviceCode, long scanCount, SignInDirection direction = SignInDirection.In, string inputFromType = "");
        SignInWithCodeResult GetSignInResultByPersonId(long eventId, long spotId, string personId, string deviceCode, SignInDirection direction = SignInDirection.In);
        List<SignInWithCodeResult> GetSignInResultsByPersonIds(long eid, long sid, string personIds, string deviceCode, SignInDirection direction = SignInDirection.In);
        PagerDto<WxSignInSpot> GetWxSignInSpots(long eventId);
        void SaveWxSignInSpotBound(long eid, long spotId, long wxSpotId);
        PagerDto<WxSignInSpot> GetOrCreateWxSignInSpots(long eventId, long spotId);
    }
}
