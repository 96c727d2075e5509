/*
 * Uploads combined join modification logs for an event in batches of UploadBatchSize and reports
 * progress after each batch. Each batch is serialized to JSON and posted as the request body to
 * the event join upload handler, and the reply is checked as an ApiResponse. A failed reply throws
 * and ends the upload, so later batches are not sent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity.Api;
using SignIn.Entity.JoinModifyLogs;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Remote
{
    public class JoinModifyLogRemoteModel : BaseRemoteModel<JoinModifyLog>, IJoinModifyLogRemoteModel
    {
        #region 变量
        private const int UploadBatchSize = 500;
        #endregion

        #region Basic
        protected override string SaveUrl
        {
            get { throw new NotSupportedException(); }
        }
        #endregion

        #region CU

        /// <summary>
        /// 上传合并汇总后日志
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="logs"></param>
        public void UploadJoinCombinedMoifyLogs(long eid, IList<JoinModifyLog> logs)
        {
            // Nothing is sent for an event id of zero or less, or for a null or empty list.
            if (eid > 0 && logs != null && logs.Any())
            {
                //分批上传
                int batchCount = logs.Count / UploadBatchSize + ((logs.Count % UploadBatchSize) > 0 ? 1 : 0);
                int uploadedCount = 0;
                // The batch count above rounds up: 1201 logs give 1201/500 = 2 plus 1 for the
                // remainder, so batches of 500, 500 and 201 are sent.
                for (int i = 0; i < batchCount; i++)
                {
                    var batchLogs = logs.Skip(i * UploadBatchSize).Take(UploadBatchSize).ToList();
                    this.InnerUploadJoinModifyLogs(eid, batchLogs);
                    uploadedCount += batchLogs.Count;
                    // Progress is the share of logs sent so far; after the first of those batches,
                    // 100 * 500 / 1201 truncates to 41.
                    this.ShowProgress((int)(100f * uploadedCount / logs.Count), SR.GetResource("正在上传参会者数据..."));
                }
            }
        }

        private void InnerUploadJoinModifyLogs(long eid, IList<JoinModifyLog> logs)
        {
            var jsonVals = JsonConvert.SerializeObject(logs);
            var param = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string,string>("eventid",eid.ToString()),
                new KeyValuePair<string,string>("source",SignIn.Framework.Builtin.Application.AppKey)
            };

            var uri = OAuthBase.BuildUri("/EventV6/EventJoin/EventJoinUpload.ashx?source="+Builtin.Application.AppKey);

            // An empty serialization result is replaced with an empty JSON array.
            jsonVals = string.IsNullOrEmpty(jsonVals) ? "[]" : jsonVals;
            var responseStr = HttpHelper.PostUrlContent(uri,param,jsonVals);

            ApiResponse<bool> jobj = null;

            // If the reply does not deserialize as an ApiResponse, the error is logged and the
            // reply is read as raw JSON. A non-zero code throws its message and text that is not
            // JSON is thrown as is, while JSON with code 0 passes because jobj stays null.
            try
            {
                jobj = JsonConvert.DeserializeObject<ApiResponse<bool>>(responseStr);
            }
            catch (Exception ex)
            {
                Logger.Error<JoinModifyLogRemoteModel>(ex);
                JObject errorData;
                if (responseStr.TryParse(out errorData))
                {
                    if (errorData["code"].Value<int>() != 0)
                    {
                        throw new SignInBaseException(errorData["message"] + "");
                    }
                }
                else
                {
                    throw new SignInBaseException(responseStr);
                }
            }
            if (jobj != null && jobj.Code != ApiResultCode.Success)
            {
                throw new SignInBaseException(jobj.Message);
            }

        }
        #endregion
    }
}
