/*
 * Handles spot lookups, code and person sign-ins, and sign-in cancellation through
 * QDServiceHelper. Each case treats an empty response differently. Sign-in methods return a failed
 * result or an empty list. Cancellation throws. Spot reads return null. Login by spot, adding or
 * updating spots, stopping all spots, the Wx members and the code-based RefreshEventSpot overload
 * always throw LanModelNotSupportedException.
 */
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System.Collections.Generic;

namespace SignIn.Lan
{
    public class SpotLanModel : ISpotRemoteModel
    {
        /// <summary>
        /// 管理员通过门口登陆账户登陆，此功能在局域网中不可用
        /// </summary>
        public CLSpot LoginBySpot(string spotLoginId, string spotPassword, out string errMessage)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<CLSpot> GetEventSpots(long eventId)
        {
            // Delegates to RefreshEventSpots, so it returns null on a null response.
            return this.RefreshEventSpots(eventId);
        }

        public IList<CLSpot> RefreshEventSpots(long eventId)
        {
            // The success flag is not checked; any non-null response returns its data, which may
            // itself be null.
            var result = QDServiceHelper.GetSpotList(eventId);
            if (result != null)
            {
                return result.data;
            }

            return null;
        }

        public void AddOrUpdate(CLSpot spot)
        {
            throw new LanModelNotSupportedException();
        }

        public void StopEventAllSpot(long eventId)
        {
            throw new LanModelNotSupportedException();
        }

        public void CancelJoinSignInLog(long eventId, long spotId, long joinId)
        {
            var result = QDServiceHelper.CancelSignIn(eventId, spotId, joinId);
            // A missing or unsuccessful reply throws.
            if (result == null) throw new SignInBaseException(SR.GetResource("请检查局域网主机状态是否在线，或者主机是否已经进入当前会议中！"));
            if (result.success == false) throw new SignInBaseException(result.msg);
        }

        public CLSpot RefreshEventSpot(long eventId, long spotId)
        {
            // Only spotId reaches the helper; eventId is not used by this lookup.
            var result = QDServiceHelper.GetSpot(spotId);
            if (result != null)
            {
                return result.data;
            }

            return null;
        }

        public SignInWithCodeResult GetSignInResult(long eventId, long spotId, string code, string deviceCode, long scanCount, SignInDirection direction = SignInDirection.SignIn, string inputFromType = "")
        {
            // scanCount is not forwarded. The source label is a resource string with inputFromType
            // appended directly: "Kiosk" is added to its end, and the empty default leaves the
            // label alone.
            var result = QDServiceHelper.SignInWithCode(eventId, spotId, code, deviceCode, direction, false, SR.GetResource("pc局域网分机") + inputFromType);

            if (result == null)
            {
                // A null response becomes a failed result with an empty UserList, so callers can
                // read UserList without a null check.
                return new SignInWithCodeResult()
                {
                    IsSuccess = false,
                    Message = SR.GetResource("请检查局域网主机状态是否在线，或者主机是否已经进入当前会议中！"),
                    UserList = new List<CLEventUserJoin>()
                };
            }

            return result;
        }

        public SignInWithCodeResult GetSignInResultByPersonId(long eventId, long spotId, string personId, string deviceCode, SignInDirection direction = SignInDirection.SignIn)
        {
            // Works like GetSignInResult but by person id, and sends no source label.
            var result = QDServiceHelper.SignInWithPersonId(eventId, spotId, personId, deviceCode, direction, false);

            if (result == null)
            {
                return new SignInWithCodeResult()
                {
                    IsSuccess = false,
                    Message = SR.GetResource("请检查局域网主机状态是否在线，或者主机是否已经进入当前会议中！"),
                    UserList = new List<CLEventUserJoin>()
                };
            }

            return result;
        }

        public List<SignInWithCodeResult> GetSignInResultsByPersonIds(long eid, long sid, string personIds, string deviceCode, SignInDirection direction = SignInDirection.SignIn)
        {
            var results = QDServiceHelper.SignInWithPersonIds(eid, sid, personIds, deviceCode, direction, false);
            // personIds goes to the helper as one string; a null response becomes an empty list
            // rather than null.
            return results ?? new List<SignInWithCodeResult>();
        }

        public PagerDto<WxSignInSpot> GetWxSignInSpots(long eventId)
        {
            // This and the remaining members always throw LanModelNotSupportedException.
            throw new LanModelNotSupportedException();
        }

        public void SaveWxSignInSpotBound(long eid, long spotId, long wxSpotId)
        {
            throw new LanModelNotSupportedException();
        }

        public PagerDto<WxSignInSpot> GetOrCreateWxSignInSpots(long eventId, long spotId)
        {
            throw new LanModelNotSupportedException();
        }

        public CLSpot RefreshEventSpot(string code, long eventId, long spotId)
        {
            throw new LanModelNotSupportedException();
        }
    }
}
