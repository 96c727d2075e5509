/*
 * Serializable message with a string type and a string body; MessageTypes holds the type names
 * used for status changes and for RFID and ID card reads.
 */
using System;

namespace ExternalDeviceManager.Core
{
    /// <summary>
    /// 消息
    /// </summary>
    [Serializable]
    public class Message
    {
        public static class MessageTypes
        {
            public const string StatusChanged = "StatusChanged";

            public const string ReadRfidData = "ReadRfidData";
            public const string ReadIdCardData = "ReadIdCardData";

        }
        /// <summary>
        /// 消息类型
        /// </summary>
        public string MessageType { get; set; }

        /// <summary>
        /// 消息体
        /// </summary>
        public string MessageBody { get; set; }

    }
}
