using Newtonsoft.Json;
using System;

namespace SignIn.Entity
{
    /// <summary>
    /// GuidApp表对象
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLGuidApp : EntityObjectBase
    {
        /// <summary>
        /// UUID
        /// </summary>
        public int UUId
        {
            // An int, unlike the string UUId of CLPrintGroup. The two keys are not
            // interchangeable.
            get;
            set;
        }

        /// <summary>
        /// 当前终端登录账号
        /// </summary>
        public string LoginedId
        {
            get;
            set;
        }

        /// <summary>
        /// MAC地址
        /// </summary>
        public string MacAddress
        {
            get;
            set;
        }

        /// <summary>
        /// 当前最大ID
        /// </summary>
        public int LastId
        {
            // Stored together with this terminal's MAC address and logged-in account.
            get;
            set;
        }
    }
}
