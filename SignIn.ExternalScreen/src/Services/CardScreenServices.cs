/*
 * Exposes the external screen's service operations, each of which forwards to the shared
 * DefaultSignInHandler singleton and wraps the outcome in a result object. The service object is
 * created per call and allows concurrent calls, but every call reaches the same handler instance,
 * so its cached joins, logs and active spot are shared between requests. Each operation catches
 * any exception and returns a failed result carrying the exception message, so no exception
 * reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using SignIn.Entity;
using SignIn.ExternalScreen.SignInHandler;

namespace SignIn.ExternalScreen.Services
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple,
        AddressFilterMode = AddressFilterMode.Any, Namespace = "http://qdapi.example/")]
    public class CardScreenServices : ICardScreenServices
    {
        /// <summary>
        /// 发送签到结果
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public OperationResult ShowSignInResult(SignInWithCodeResult result)
        {
            OperationResult opr = new OperationResult();
            try
            {
                // The handler silently ignores anything other than a successful, scannable
                // single-user result with scan logs, so a true Successed only means that no
                // exception occurred, not that a card was shown.
                DefaultSignInHandler.Instance.ShowSignInResult(result);
                opr.Successed = true;
            }
            catch (Exception ex)
            {
                opr.Successed = false;
                opr.Message = ex.Message;
            }
            return opr;
        }

        /// <summary>
        /// 获取最近N条数据,供前端展示
        /// </summary>
        /// <param name="lastN"></param>
        /// <returns></returns>
        public ServiceResponse<List<CardViewJoin>> GetLastNSignInJoins(int lastN = 10)
        {
            var rst = new ServiceResponse<List<CardViewJoin>>();
            try
            {
                rst.Data = DefaultSignInHandler.Instance.GetLastNViewJoins(lastN);
                rst.Success = true;
                // Total mirrors the number of returned items and is 0 when Data is null; the
                // handler returns an empty list when no spot is active or lastN is not positive.
                rst.Total = rst.Data == null ? 0 : rst.Data.Count;
        }
            catch (Exception e)
            {
                rst.Success = false;
                rst.Msg = e.Message;
            }
            return rst;
        }

        /// <summary>
        /// 获取当前场次签到人数
        /// </summary>
        /// <returns></returns>
        public ServiceResponse<int> GetSignInJoinCount()
        {
            var rst = new ServiceResponse<int>();
            try
            {
                rst.Data = DefaultSignInHandler.Instance.GetSignInJoinCount();
                rst.Success = true;
            }
            catch (Exception e)
            {
                rst.Success = false;
                rst.Msg = e.Message;
            }
            return rst;
        }

        public OperationResult RefreshDeleteJoins(List<string> delUids)
        {
            OperationResult opr = new OperationResult();
            try
            {
                // A null or empty list does nothing in the handler, and success is still reported.
                DefaultSignInHandler.Instance.RefreshByDelUids(delUids);
                opr.Successed = true;
            }
            catch (Exception ex)
            {
                opr.Successed = false;
                opr.Message = ex.Message;
            }
            return opr;
        }

        /// <summary>
        /// 获取场次签到人数
        /// </summary>
        /// <returns></returns>
        public ServiceResponse<int> GetSpotJoinCount()
        {
            var rst = new ServiceResponse<int>();
            try
            {
                rst.Data = DefaultSignInHandler.Instance.GetSpotJoinCount();
                rst.Success = true;
            }
            catch (Exception e)
            {
                rst.Success = false;
                rst.Msg = e.Message;
            }
            return rst;
        }

        public OperationResult RefreshActiveSpot(CLSpot spot, int spotSignInCount, int siteJoinCount)
        {
            OperationResult opr = new OperationResult();
            try
            {
                // Passing true for refreshHtml makes the handler also push a screen refresh when a
                // view proxy is registered, which ChangeActiveSpot does not do by default.
                DefaultSignInHandler.Instance.ChangeActiveSpot(spot, spotSignInCount, siteJoinCount, true);
                opr.Successed = true;
            }
            catch (Exception ex)
            {
                opr.Successed = false;
                opr.Message = ex.Message;
            }
            return opr;
        }
    }
}
