/*
 * Picks the calculator for a conference's join modification logs according to the log data format.
 * Json gets JsonJoinModifiedResultCalculator, and every other format value, including Default,
 * gets PropertyJoinModifiedResultCalculator. The current-event shortcut passes
 * ApplicationFramework.CurrentEvent, so it throws ArgumentNullException when that value is null.
 */
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;
using System;

namespace SignIn.Framework.DataSynchronizer.JoinModifiedResultCalculators
{
    /// <summary>
    /// 变更的结果计算工厂类
    /// </summary>
    public static class JoinModifiedResultCalculatorFactory
    {
        /// <summary>
        /// 获取当前活动会议的结果计算实例
        /// </summary>
        /// <param name="dataType">修改结果集的数据格式类型，默认值等分为 <see cref="JoinModifyLogDataFormat.Default"/></param>
        /// <returns>返回活动会议的变更结果计算实例，如果创建失败则返回 null。</returns>
        public static IJoinModifiedResultCalculator GetCurrentEventJoinModifiedResultCalculator(JoinModifyLogDataFormat dataType = JoinModifyLogDataFormat.Default)
        {
            return GetEventJoinModifiedResultCalculator(ApplicationFramework.CurrentEvent, dataType);
        }

        /// <summary>
        /// 获取指定会议的变更结果计算实例
        /// </summary>
        /// <param name="e">要指定的会议。</param>
        /// <param name="dataType">修改结果集的数据格式类型，默认值等分为 <see cref="JoinModifyLogDataFormat.Default"/></param>
        /// <returns>返回指定会议的变更结果计算实例，如果创建失败则返回 null。</returns>
        /// <exception cref="ArgumentNullException">参数 <paramref name="e"/> 不能为 null。</exception>
        public static IJoinModifiedResultCalculator GetEventJoinModifiedResultCalculator(CLEvent e, JoinModifyLogDataFormat dataType)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // Only Json is tested explicitly; any other value falls through to the property-based
            // calculator.
            if (dataType == JoinModifyLogDataFormat.Json)
            {
                return new JsonJoinModifiedResultCalculator(e);
            }
            return new PropertyJoinModifiedResultCalculator(e);
        }
    }
}
