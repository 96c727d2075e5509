using SignIn.Entity;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SignIn.ExternalScreen.Services
{
    /// <summary>
    /// 大屏服务
    /// </summary>
    [ServiceContract]
    public interface ICardScreenServices
    {
        /// <summary>
        /// 获取最新几个刷卡记录
        /// </summary>
        /// <param name="lastN"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/getlastN?lastN={lastN}")]
        ServiceResponse<List<CardViewJoin>> GetLastNSignInJoins(int lastN = 10);

        /// <summary>
        /// 获取打卡总记录
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/getcount")]
        ServiceResponse<int> GetSignInJoinCount();

        /// <summary>
        /// 获取现场打卡记录
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/getspotcount")]
        ServiceResponse<int> GetSpotJoinCount();

        /// <summary>
        /// 显示打卡结果
        /// </summary>
        /// <param name="result"></param>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/showresult")]
        OperationResult ShowSignInResult(SignInWithCodeResult result);

        /// <summary>
        /// 根据删除列表刷新大屏数据
        /// </summary>
        /// <param name="delUids"></param>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/refreshbydel")]
        OperationResult RefreshDeleteJoins(List<string> delUids);

        /// <summary>
        /// 重置数据
        /// </summary>
        /// <param name="spot"></param>
        /// <param name="spotSignInCount"></param>
        /// <param name="siteJoinCount"></param>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/changespot")]
        OperationResult RefreshActiveSpot(CLSpot spot, int spotSignInCount, int siteJoinCount);
    }

}
