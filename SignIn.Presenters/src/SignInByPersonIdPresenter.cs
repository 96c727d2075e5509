/*
 * Signs attendees in or out either by a single typed input or by a list of person ids.
 * GetSignInResult wraps the spot model call and turns any exception into a failed result that
 * keeps the call's context. Both paths then keep only users whose status is Accepted, and they
 * mark a result failed when none remain. SignInByPersonIds first notifies the extension screen and
 * fills in the event, spot and device from the framework when these are not given. It then fetches
 * the results and saves each one through SaveSignInResultFromRemoteSignInResult.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Constants;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.Print;
using SignIn.Presenters.Print.CardDesign;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Presenters
{

    /// <summary>
    /// 按姓名, 身份证或者电话签到表示器
    /// </summary>
    public class SignInByPersonIdPresenter : SignInPresenter
    {
        /// <summary>
        /// 初始化 <see cref="SignInByPersonIdPresenter"/> 的新实例
        /// </summary>
        public SignInByPersonIdPresenter(ISignInView view)
            : base(view)
        {
        }

        /// <summary>
        /// 签到
        /// </summary>
        /// <param name="input">姓名，身份证或者电话</param>
        /// <param name="eventId">会议ID，不指定为当前会议ID</param>
        /// <param name="spot">指定签到点,默认为当前签到点</param>
        /// <param name="deviceCode">指定设备编号，默认为当前设备编号</param>
        /// <param name="direction">方向</param>
        /// <param name="inputFromType">输入方式</param>
        /// <returns>签到结果</returns>
        protected override SignInWithCodeResult GetSignInResult(string input, long eventId, CLSpot spot, string deviceCode, SignInDirection direction, string inputFromType = "")
        {
            SignInWithCodeResult result = null;
            try
            {
                // spot must not be null, because its SpotId is read both here and in the catch
                // block.
                result = (CurrentModel as ISpotModel).GetSignInResultByPersonId(eventId, spot.SpotId, input, deviceCode, direction);
            }
            catch (Exception ex)
            {
                // The inner exception's message and object are preferred when present. Event,
                // spot, device and direction are copied in so that the failed result still
                // identifies the attempt.
                result = new SignInWithCodeResult()
                {
                    Code = input,
                    IsSuccess = false,
                    Message = ex.InnerException != null ? ex.InnerException.Message : ex.Message,
                    LastError = ex.InnerException != null ? ex.InnerException : ex,
                    EventId = eventId,
                    SpotId = spot.SpotId,
                    DeviceCode = deviceCode,
                    Direction = direction
                };
            }
            if (result != null)
            {
                // When the model returns no Code, the raw input is used, so results can always be
                // matched back to what was entered.
                if (string.IsNullOrEmpty(result.Code))
                {
                    result.Code = input;
                }
                result.InputFromType = inputFromType;
                // The filter runs only on a non-empty UserList. For example, three users with one
                // Accepted keep that one and leave IsSuccess as returned, while zero Accepted
                // forces IsSuccess to false. A null or empty list leaves the result untouched.
                if (result.UserList != null && result.UserList.Any())
                {
                    result.UserList = result.UserList.Where(t => t.Status == HYEnum.JoinStatus.Accepted).ToList();
                    if (result.UserList.Count <= 0)
                    {
                        result.IsSuccess = false;
                    }
                }
                return result;
            }
            // This is reached only when the model returns null without throwing.
            return null;
        }


        /// <summary>
        /// 根据人员ID签到
        /// </summary>
        /// <param name="personIds">多个人员ID逗号分隔</param>
        /// <param name="isFromExtScreen">是否扩展屏幕签到</param>
        /// <param name="eid">会议ID，默认不传为当前会议</param>
        /// <param name="sid">签到点ID，默认为当前签到点ID</param>
        /// <param name="deviceCode">设备编码，默认为当前设备编码</param>
        /// <param name="direction">方向，签入还是签出</param>
        /// <returns>签到结果</returns>
        public List<SignInWithCodeResult> SignInByPersonIds(string personIds, bool isFromExtScreen, long eid = 0,
            long sid = 0, string deviceCode = "", SignInDirection direction = SignInDirection.SignIn)
        {
            //通知触屏屏幕等待签到结果
            SendCmdToExtScreen(ExtScreenCmds.WaitSignInFeedback);
            // An eid of zero or less means the current event.
            eid = eid <= 0 ? ApplicationFramework.CurrentEvent.EventId : eid;
            // When no spot is active, sid keeps the value it was given, which may be 0.
            sid = sid <= 0 && ApplicationFramework.ActivedSpot != null ? ApplicationFramework.ActivedSpot.SpotId : sid;
            // A blank or whitespace device code falls back to the current device's code.
            deviceCode = string.IsNullOrWhiteSpace(deviceCode) ? ApplicationFramework.CurrentDevice.DeviceCode : deviceCode;
            // A null result becomes an empty list, so the loop and the caller never see null.
            var results = GetSignInResultsByPersonIds(personIds, eid, sid, deviceCode, direction) ?? new List<SignInWithCodeResult>();
            foreach (var result in results)
            {
                // IsFromTouch is set before saving, so the stored result records whether it came
                // from the extension screen.
                result.IsFromTouch = isFromExtScreen;
                SaveSignInResultFromRemoteSignInResult(result);
            }
            return results;
        }

        /// <summary>
        /// 获取签到结果
        /// </summary>
        /// <param name="personIds">人员ID，多人以逗号连接</param>
        /// <param name="eid">会议ID</param>
        /// <param name="sid">签到点ID</param>
        /// <param name="deviceCode">设备编码</param>
        /// <param name="direction">签到方向</param>
        /// <returns>签到结果集合</returns>
        private List<SignInWithCodeResult> GetSignInResultsByPersonIds(string personIds, long eid, long sid, string deviceCode, SignInDirection direction)
        {
            var model = (CurrentModel as ISpotModel);
            // Splitting only tests whether any id is present. For example, ",," yields none and
            // returns an empty list without calling the model. When ids are present, the original
            // string is passed on unchanged.
            if (personIds.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Any())
            {
                var results = model.GetSignInResultsByPersonIds(eid, sid, personIds, deviceCode, direction) ?? new List<SignInWithCodeResult>();
                if (results.Any())
                {
                    foreach (var result in results)
                    {
                        if (result.UserList != null && result.UserList.Any())
                        {
                            // This is the same Accepted-only filter as in GetSignInResult, applied
                            // to each result; a result with no remaining users is marked failed.
                            result.UserList = result.UserList.Where(t => t.Status == HYEnum.JoinStatus.Accepted).ToList();
                            if (result.UserList.Count <= 0)
                            {
                                result.IsSuccess = false;
                            }
                        }
                    }
                }
                return results;
            }
            return new List<SignInWithCodeResult>();
        }
    }
}
