using System;

namespace SignIn.Framework.EventAuth
{
    /// <summary>
    /// Tracks how many more attendees this machine may sign in for the current event. Decrement and
    /// Increment return the count after the change.
    /// </summary>
    public interface IEventCanSignInJoinCounter
    {
        /// <summary>
        /// 上次刷新的时间
        /// </summary>
        DateTime LastRefreshTime { get; }
        /// <summary>
        /// 上次刷新的事件编号
        /// </summary>
        long LastEventId { get; }
        /// <summary>
        /// 启动计数
        /// </summary>
        void Start();
        /// <summary>
        /// 终止计数
        /// </summary>
        void Stop();

        /// <summary>
        /// 减少签到机可签到的参会者数量
        /// </summary>
        /// <returns></returns>
        long Decrement();
        /// <summary>
        /// 增加签到机可签到的参会者数量
        /// </summary>
        /// <returns></returns>
        long Increment();

        /// <summary>
        /// 是否可新增签到
        /// </summary>
        /// <returns></returns>
        bool CanSignInNewJoin();

        /// <summary>
        /// 获取签到机可签到的参会者数量
        /// </summary>
        /// <returns></returns>
        long GetEventCanSignInJoinCount();

        /// <summary>
        /// 重新获取签到机可签到的参会者数量，并返回统计结果
        /// </summary>
        /// <returns></returns>
        long RefreshAndGetEventCanSignInJoinCount();
        /// <summary>
        /// 获取未初始化的数量
        /// </summary>
        long UninitializedCount { get; }
    }
}
