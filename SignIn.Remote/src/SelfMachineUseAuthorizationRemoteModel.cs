/*
 * Exchanges an access code and a machine code for a machine's authorization by calling a remote
 * handler. It then checks the JSON envelope and copies the scan spot's id, login and password onto
 * the authorization it returns. Saving through the base class is not supported.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;

namespace SignIn.Remote
{
    public class SelfMachineUseAuthorizationRemoteModel : BaseRemoteModel<SelfMachineUseAuthorizationInfo>, ISelfMachineUseAuthorizationRemoteModel
    {
        // Nothing here saves through the base class's SaveModelToRemoteService.
        protected override string SaveUrl { get { throw new NotSupportedException(); } }


        /// <summary>
        /// 通过code获取授权信息
        /// </summary>
        public SelfMachineUseAuthorizationInfo LoginByAuthAccessCode(string code, string machineCode)
        {
            // The same code and machine code travel twice: in this parameter array and in the
            // query string built below.
            var parameters = new KeyValuePair<string, string>[] {
                new KeyValuePair<string,string>("code",code),
                new KeyValuePair<string,string>("MachineCode",machineCode)
            };
            var url = @"/EventV5/SignMachine/LoginInByCode.ashx?Code=" + code + "&MachineCode=" + machineCode;
            var resultsJson = JObject.Parse(HttpHelper.GetUrlContent(OAuthBase.BuildUri(url), HttpMethod.GET, parameters));
            SelfMachineUserAuthorization machineAuth = null;
            // Both envelope keys are checked before either is read, so a malformed reply raises
            // the generic data error.
            if (resultsJson[RemoteResultSuccessKey] == null || resultsJson[RemoteResultDataKey] == null)
            {
                throw new Exception(SR.GetResource("数据异常"));
            }
            // A false success flag surfaces the server's own error text from under the data key.
            if (!resultsJson[RemoteResultSuccessKey].Value<bool>())
            {
                throw new Exception((string)resultsJson[RemoteResultDataKey][RemoteResultErrorKey]);
            }
            machineAuth = JsonConvert.DeserializeObject<SelfMachineUserAuthorization>(resultsJson[RemoteResultDataKey].ToString());
            // A reply without Auth or without ScanSpot is treated as insufficient permission.
            if (machineAuth == null || machineAuth.Auth == null || machineAuth.ScanSpot == null)
            {
                throw new Exception(SR.GetResource("权限不足")); 
            }
            // Callers get only Auth, so the spot id and credentials are copied onto it here or
            // they would be lost with ScanSpot.
            machineAuth.Auth.SpotId = machineAuth.ScanSpot.SpotId;
            machineAuth.Auth.SpotLoginId = machineAuth.ScanSpot.LoginId;
            machineAuth.Auth.SpotPassword = machineAuth.ScanSpot.Password;
            return machineAuth.Auth;
        }
    }
}
