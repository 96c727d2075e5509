/*
 * Picks SMS, mail, or both; All (0x03) equals Message | Mail.
 */
using System;

namespace SignIn.Common.Enums
{
    [Flags]
    public enum MessageType
    {
        Message = 0x01,
        Mail = 0x02,
        All = 0x03
    
    }
}
