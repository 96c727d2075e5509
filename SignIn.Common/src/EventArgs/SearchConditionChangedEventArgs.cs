using SignIn.Common.Filters;

namespace SignIn.Common.EventArgs
{
    /// <summary>
    /// 搜索条件更改事件参数
    /// </summary>
    public class SearchConditionChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// 搜索条件更改事件参数
        /// </summary>
        /// <param name="oldCondition"></param>
        /// <param name="newCondition"></param>
        public SearchConditionChangedEventArgs(FilterCondition oldCondition, FilterCondition newCondition)
        {
            // Neither condition is checked for null or compared with the other. Handlers must
            // allow for a null value or for two equal values.
            OldCondition = oldCondition;
            NewCondition = newCondition;
        }

        /// <summary>
        /// 修改前搜索条件
        /// </summary>
        public FilterCondition OldCondition { get; private set; }

        /// <summary>
        /// 修改后搜索条件
        /// </summary>
        public FilterCondition NewCondition { get; private set; }
    }
}
