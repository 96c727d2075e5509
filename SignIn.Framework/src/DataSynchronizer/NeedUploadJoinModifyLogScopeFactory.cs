using SignIn.Entity;
using System;

namespace SignIn.Framework.DataSynchronizer
{
    /// <summary>
    /// 数据库需要上传的数据的范围构造器
    /// </summary>
    public static class NeedUploadJoinModifyLogScopeFactory
    {
        /// <summary>
        /// 生成范围实现
        /// </summary>
        /// <param name="e">制定范围的事件，不能为 null。</param>
        /// <param name="fromOperate">发起请求的操作描述</param>
        /// <returns>返回构造的范围实现，如果构造失败则返回null。</returns>
        public delegate INeedUploadJoinModifyLogScope ScopeCreater(CLEvent e, string fromOperate);

        /// <summary>
        /// 设置当前构造器
        /// </summary>
        public static ScopeCreater DefaultScopeCreater { get; set; }

        /// <summary>
        /// 构造实例
        /// </summary>
        /// <param name="e">制定范围的事件，不能为 null。</param>
        /// <param name="fromOperate">发起请求的操作描述</param>
        /// <returns>返回构造的范围实现，如果构造失败则返回null。</returns>
        /// <exception cref="ArgumentNullException">当参数 e 为null时抛出此异常</exception>
        public static INeedUploadJoinModifyLogScope GetNewScope(CLEvent e, string fromOperate)
        {
            // The null check runs before the creator lookup, so a null event throws even when no
            // creator is registered.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (DefaultScopeCreater != null)
            {
                // The creator may itself return null, so callers must check the result either way.
                return DefaultScopeCreater(e, fromOperate);
            }
            // With no DefaultScopeCreater set, every request returns null instead of throwing.
            return null;
        }

        /// <summary>
        /// 构造为当前活动会议的实例
        /// </summary>
        /// <param name="fromOperate">发起请求的操作描述</param>
        /// <returns>返回构造的范围实现，如果构造失败则返回null。</returns>
        public static INeedUploadJoinModifyLogScope GetCurrentEventNewScope(string fromOperate)
        {
            // When ApplicationFramework.CurrentEvent is null, this throws ArgumentNullException
            // from GetNewScope.
            return GetNewScope(ApplicationFramework.CurrentEvent, fromOperate);
        }
    }
}
