/*
 * Saves and loads the verification-code message texts (SMS, MMS and mail) of an event through the
 * BaseRemoteModel helpers. AddOrUpdate posts every field to SaveUrl and copies the server's MsgId
 * back onto the local object. GetEventCodeMessage fetches the same data with an authorized GET and
 * throws when the helper reports a message through its out string.
 */
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Remote.Interface;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Remote
{
    /// <summary>
    /// 验证码短信通知远程处理类
    /// </summary>
    public class SendCodeMessageRemoteModel : BaseRemoteModel<CLSignCodeMessage>, ISendCodeMessageRemoteModel
    {
        /// <summary>
        /// 添加或更新验证码短信息
        /// </summary>
        /// <param name="message"></param>
        public void AddOrUpdate(CLSignCodeMessage message)
        {
            // The content fields are sent as they are; DefaultMsg is converted with ToString.
            var args = new[]{
                new KeyValuePair<string, string>("eid",message.EventId.ToString()),
                new KeyValuePair<string, string>("SMSContent",message.SMSContent),
                new KeyValuePair<string, string>("MMSContent",message.MMSContent),
                new KeyValuePair<string, string>("MMSTitle",message.MMSTitle),
                new KeyValuePair<string, string>("MailTitle",message.MailTitle),
                new KeyValuePair<string, string>("MailSender",message.MailSender),
                new KeyValuePair<string, string>("MailContent",message.MailContent),
                new KeyValuePair<string, string>("DefaultMsg",message.DefaultMsg.ToString())
            };
            string url;
            var entity = SaveModelToRemoteService(message, args.ToList(), out url);
            //保存成功之后，将返回的在线id，同步到本地。
            if (!string.IsNullOrEmpty(url) && entity != null)
            {
                // The id is copied only when the out string is non-empty and an entity came back.
                // Otherwise the message keeps its old MsgId and no error is raised.
                message.MsgId = entity.MsgId;
            }
        }

        protected override string SaveUrl
        {
            get
            {
                return "/event/msg/UpdateSignCodeMessageHandler.ashx";
            }
        }

        /// <summary>
        /// 获取验证码短信息
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        public CLSignCodeMessage GetEventCodeMessage(long eventId)
        {
            string returnUrl;
            var entity = this.GetAuthorizedEntityFromRemote<CLSignCodeMessage>("/event/msg/GetSignCodeMessageHandler.ashx", HttpMethod.GET, new[]{
                new KeyValuePair<string, string>("eid",eventId.ToString())
            }, out returnUrl);
            // A non-empty out string is treated as error text and thrown instead of returning the
            // entity.
            if (!string.IsNullOrEmpty(returnUrl))
            {
                throw new SignInBaseException(returnUrl);
            }
            return entity;
        }
    }
}
