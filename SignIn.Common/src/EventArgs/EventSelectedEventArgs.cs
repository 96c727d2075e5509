/*
 * Event data for a chosen event or meeting. Its identifier must be positive: zero or a negative id
 * makes the constructor throw InvalidEventException, so subscribers can rely on SelectedEventId
 * being greater than zero.
 */
using SignIn.Common.Exceptions;
using System;

namespace SignIn.Common.EventArgs
{
    /// <summary>
    ///     活动选中事件
    /// </summary>
    public class EventSelectedEventArgs : System.EventArgs
    {
        /// <summary>
        ///     将消息发给订阅者
        /// </summary>
        /// <param name="selectedEventId">用户选择的活动或会议的标识数据</param>
        public EventSelectedEventArgs(long selectedEventId)
        {
            if (selectedEventId <= 0)
            {
                throw new InvalidEventException(selectedEventId);
            }

            SelectedEventId = selectedEventId;
        }

        /// <summary>
        ///     用户选择的活动或会议的标识数据
        /// </summary>
        public long SelectedEventId { get; private set; }
    }
}
