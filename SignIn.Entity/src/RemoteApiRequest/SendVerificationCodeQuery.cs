/*
 * Request for sending a verification code to a phone number or email address; IsEmail tells which
 * kind UserName holds by pattern matching.
 */
using Newtonsoft.Json;
using System;

namespace SignIn.Entity.RemoteApiRequest
{
    public class SendVerificationCodeQuery
    {   
        /// <summary>
        /// 手机号/Email
        /// </summary>
        public string UserName { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// 客户端加密方式
        /// </summary>
        public string Enc { get; set; }


        public string Mobile { get; set; }

        public string Email { get; set; }

        public string AreaCode { get; set; }

        public string TopOrgId { get; set; }

        public string BventId { get; set; }
        /// <summary>
        /// 从API接口发送语音验证码默认为否
        /// </summary>
        public bool IsVoiceSms { get; set; }

        public bool IsEmail()
        {
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^[\w-]+(\.[\w-]+)*@[\w-]+(\.[\w-]+)+$", System.Text.RegularExpressions.RegexOptions.Compiled);
            // A null UserName makes IsMatch throw ArgumentNullException.
            return reg.IsMatch(UserName);
        }
    }
}
