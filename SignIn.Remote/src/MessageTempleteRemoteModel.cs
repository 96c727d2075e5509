/*
 * Reads a user's SMS templates from the server, while SaveUrl points the base class at the
 * template save handler.
 */
using Newtonsoft.Json.Linq;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System.Collections.Generic;

namespace SignIn.Remote
{
    public class MessageTempleteRemoteModel : BaseRemoteModel<CLSMSTemplate>, IMessageTempleteRemoteModel
    {
        #region 方法
        public IList<CLSMSTemplate> GetUserMessageTemplates(long userId)
        {
            var param = new KeyValuePair<string, string>("uid", userId.ToString());
            // The user id is sent as the only parameter, uid, to SearchAuthorizedModels along with
            // the template list handler path, and its result list is returned as is.
            return SearchAuthorizedModels("/event/GetSMSTemplateListHandler.ashx", new KeyValuePair<string, string>[] { param });
        }
        #endregion

        #region Basic

        protected override string SaveUrl
        {
            get { return "/event/SaveSMSTemplateHandler.ashx"; }
        }

        #endregion
    }
}
