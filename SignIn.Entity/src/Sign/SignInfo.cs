/*
 * Holds one sign-in's own id plus its event and attendee identity; each new instance gets a fresh
 * 32-hex-digit UUId without hyphens.
 */
using System;

namespace SignIn.Entity.Sign
{
    public class SignInfo
    {
        public SignInfo()
        {
            UUId = Guid.NewGuid().ToString("N");
        }

        public string UUId { get; set; }

        public long EventId { get; set; }

        public string EventTitle { get; set; }

        public string JoinUUId { get; set; }

        public string JoinRealName { get; set; }
    }
}
