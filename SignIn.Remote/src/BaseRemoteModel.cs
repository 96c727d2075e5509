/*
 * Base for remote models that call JSON endpoints over HTTP and unwrap the reply envelope into
 * entities. Each reply is parsed as a JSON object, and its success flag decides whether the data
 * node is deserialized or an error message is read from inside it. A request goes either to a
 * plain URI from OAuthBase.BuildUri or to one signed by OAuthBase.BuildServiceCallUri with the
 * current user's access token and secret, so the signed paths need
 * ApplicationFramework.CurrentUser to be set. Subclasses supply SaveUrl and may override SaveArgs
 * and the envelope key names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Framework.Resource;

namespace SignIn.Remote
{
    /// <summary>
    /// TEntity is the type that the save and search methods deserialize; the generic
    /// GetEntityFromRemote methods take their own TResult instead.
    /// </summary>
    public abstract class BaseRemoteModel<TEntity> where TEntity : EntityObjectBase
    {
        #region Fields
        protected const int DefaultDownloadPageSize = 1000;
        #endregion

        #region Constructors
        protected BaseRemoteModel() { }

        #endregion

        #region Properties
        /// <summary>
        /// 保存Url
        /// </summary>
        protected abstract string SaveUrl { get; }
        /// <summary>
        /// 保存model需要提交的参数列表
        /// </summary>
        protected virtual KeyValuePair<string, string>[] SaveArgs { get; set; }
        /// <summary>
        /// 获取远程接口操作返回Json中的操作是否成功的Key
        /// </summary>
        public virtual string RemoteResultSuccessKey
        {
            get { return "success"; }
        }
        /// <summary>
        /// 获取远程接口操作返回Json中的返回数据的Key
        /// </summary>
        /// <remarks>
        /// 返回的数据可能是一条数据（用于保存，获取单条记录），也可能是一组记录（用户处理分页与查询）
        /// </remarks>
        public virtual string RemoteResultDataKey
        {
            get { return "data"; }
        }
        /// <summary>
        /// 获取远程接口返回Json中发生错误时的key
        /// </summary>
        public virtual string RemoteResultErrorKey
        {
            get { return "error"; }
        }
        /// <summary>
        /// 获取远程接口返回Json中总记录数的key
        /// </summary>
        public virtual string RemoteTotalKey
        {
            get { return "total"; }
        }

        #endregion

        #region Public Methods 
        /// <summary>
        /// 直接调用API，获取JSON对象，并进行反序列化操作
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="apiUrl"></param>
        /// <param name="httpMethod"></param>
        /// <param name="pairs"></param>
        /// <param name="errMessage"></param>
        /// <returns></returns>
        public virtual TResult GetEntityFromRemote<TResult>(string apiUrl, HttpMethod httpMethod, KeyValuePair<string, string>[] pairs, out string errMessage)
        {
            // BuildUri is used alone here, with no token-signing step, so no signed-in user is
            // needed on this path.
            var uri = OAuthBase.BuildUri(apiUrl);
            return InnerGetEntityFromRemote<TResult>(uri, httpMethod, pairs, out errMessage);
        }

        /// <summary>
        /// 获取权限认证的接口数据，要求客户端已认证授权
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="apiUrl"></param>
        /// <param name="httpMethod"></param>
        /// <param name="pairs"></param>
        /// <param name="errMessage"></param>
        /// <returns></returns>
        public virtual TResult GetAuthorizedEntityFromRemote<TResult>(string apiUrl, HttpMethod httpMethod, KeyValuePair<string, string>[] pairs, out string errMessage)
        {
            // Without a current user no request is made: the message comes from the resource table
            // and default(TResult) is returned, e.g. null for a class or 0 for an int.
            if (null != ApplicationFramework.CurrentUser)
            {
                // The same pairs array feeds both the signing step and the request itself, so the
                // signature and the sent parameters come from one source.
                var serviceUri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(apiUrl), httpMethod, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, pairs);
                return InnerGetEntityFromRemote<TResult>(serviceUri, httpMethod, pairs, out errMessage);
            }
            else
            {
                errMessage = SR.GetResource("未授权用户无法访问需要授权的数据！");
                return default(TResult);
            }
        }


        /// <summary>
        /// Shared worker for both public fetch methods. errMessage stays empty only when the
        /// success flag is true and deserialization succeeds; every other path returns
        /// default(TResult) with a message set.
        /// </summary>
        protected TResult InnerGetEntityFromRemote<TResult>(Uri uri, HttpMethod method, KeyValuePair<string, string>[] pairs, out string errMessage)
        {
            errMessage = "";
            try
            {
                var jsonString = HttpHelper.GetUrlContent(uri, method, pairs);
                JObject json;
                if (jsonString.TryParse(out json))
                {
                    if (json[RemoteResultSuccessKey].Value<bool>())
                    {
                        // Only the data node is re-serialized and deserialized, so TResult must
                        // describe the payload rather than the whole envelope.
                        return JsonConvert.DeserializeObject<TResult>(json[RemoteResultDataKey].ToString());
                    }
                    else
                    {
                        // On failure the error text sits under the error key nested inside the
                        // data node, e.g. {"success":false,"data":{"error":"..."}}.
                        errMessage = json[RemoteResultDataKey][RemoteResultErrorKey].ToString();
                        Logger.Error(new SignInBaseException(errMessage, null));
                    }
                }
                else
                {
                    // A reply that is not a JSON object is passed through whole as the error
                    // message and logged.
                    errMessage = jsonString;
                    Logger.Error(new SignInBaseException(errMessage, null));
                }
            }
            catch (System.Net.WebException ex)
            {
                // A WebException that carries a response is scanned header by header. Any header
                // value containing "timestamp_refused" swaps the message for one asking the user
                // to correct the PC clock. Unlike the other failure paths, this catch does not
                // log.
                var isTimestampRefused = false;
                if (ex.Response != null)
                {
                    foreach (var key in ex.Response.Headers.AllKeys)
                    {
                        if (ex.Response.Headers[key].Contains("timestamp_refused"))
                        {
                            isTimestampRefused = true;
                            break;
                        }
                    }
                }
                if (isTimestampRefused)
                {
                    errMessage = SR.GetResource("您的电脑时间错误，请先进行校对，再使用本软件");
                }
                else
                {
                    errMessage = ex.Message;
                }
            }
            catch (Exception ex2)
            {
                Logger.Error(ex2);
                errMessage = ex2.Message;
            }
            return default(TResult);
        }

        /// <summary>
        /// Wraps the whole entity as a single "model" form field holding its JSON, then defers to
        /// the overload below.
        /// </summary>
        public virtual TEntity SaveModelToRemoteService(TEntity model, out string failedMessage)
        {
            var keyPairs = new List<KeyValuePair<string, string>> { 
                    new KeyValuePair<string, string>("model",JsonConvert.SerializeObject(model)) ,
                };
            return SaveModelToRemoteService(model, keyPairs, out failedMessage);
        }

        /// <summary>
        /// Always signs with the current user's token, so it needs a signed-in user. The caller's
        /// pairs list is changed in place, because SaveArgs are appended to it. This method reads
        /// the literal keys "success", "data" and "error" rather than the overridable key
        /// properties. Any exception, including one from reading SaveUrl, becomes failedMessage and
        /// the method returns default(TEntity).
        /// </summary>
        public virtual TEntity SaveModelToRemoteService(TEntity model, List<KeyValuePair<string, string>> pairs, out string failedMessage)
        {
            failedMessage = "";
            try
            {
                if (SaveArgs != null && SaveArgs.Any())
                {
                    pairs.AddRange(SaveArgs);
                }
                var jsonString = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(SaveUrl), HttpMethod.POST,
                     ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, pairs.ToArray()), HttpMethod.POST, pairs.ToArray());
                JObject json;
                if (jsonString.TryParse(out json))
                {
                    if (json["success"].Value<bool>())
                    {
                        return JsonConvert.DeserializeObject<TEntity>(json["data"].ToString());
                    }
                    else
                    {
                        failedMessage = json["data"]["error"].Value<string>();
                    }
                }
                else
                {
                    failedMessage = jsonString;
                }
            }
            catch (Exception ex)
            {
                failedMessage = ex.Message;
            }
            return default(TEntity);
        }

        /// <summary>
        /// Signed GET that returns a list. A false success flag yields an empty list rather than an
        /// error, while a non-JSON reply throws SignInBaseException with the raw text. The cast to
        /// JArray requires the data node to be an array.
        /// </summary>
        public virtual IList<TEntity> SearchAuthorizedModels(string targetUrl, params  KeyValuePair<string, string>[] pairs)
        {
            var jsonString = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(targetUrl), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, pairs), HttpMethod.GET, pairs);
            JObject json;
            if (jsonString.TryParse(out json))
            {
                if (json[RemoteResultSuccessKey].Value<bool>())
                {
                    return JsonConvert.DeserializeObject<List<TEntity>>(((JArray)json[RemoteResultDataKey]).ToString());
                }
                else
                {
                    return new List<TEntity>();
                }
            }
            else
            {
                throw new SignInBaseException(jsonString, null);
            }
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Forwards to the application-wide reporter delegate when one is registered and does
        /// nothing otherwise. Called with no arguments, it reports 0 with an empty message in the
        /// wait layer.
        /// </summary>
        protected virtual void ShowProgress(int progress = 0, string msg = "", bool showInWaitLayer = true)
        {
            if (ApplicationFramework.ProgressReporter != null)
            {
                ApplicationFramework.ProgressReporter(progress, msg, showInWaitLayer);
            }
        }
        #endregion
    }
}
