/*
 * Records one logged user action: who did it and when, the client's addresses, OS and client
 * versions, the action and its data type, nullable company, event and spot ids, and whether
 * authorization succeeded.
 */
using System;

namespace SignIn.Entity
{
    public class OperationLog: SupportLocalEditObjectBase
    {

        public string LogGuid { get; set; }

        public string UserId { get; set; }

        public string UserAccout { get; set; }

        public DateTime OperateTime { get; set; }

        public string ClientMacAddress { get; set; }

        public string ClientIpAddress { get; set; }

        public string ActionBehavior { get; set; }

        public string ActionDataType { get; set; }

        public string OsVersion { get; set; }

        public string ClientVersion { get; set; }

        public string Remark { get; set; }

        public long? CompanyId { get; set; }

        public long? EventId { get; set; }

        public long? ActiveSpotId { get; set; }

        public bool IsAuthorizeSuccess { get; set; }
    }
}
