/*
 * Event data for a change to the user's custom guest list table columns. The constructor rejects
 * null with ArgumentNullException, so handlers can read CustomeTableColumns without checking it
 * for null.
 */
using SignIn.Entity.JoinListView;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 用户变更自定义的嘉宾列表显示的列事件的参数
    /// </summary>
    public class UserEventJoinListCustomeTableColumnChangedEventArgs : System.EventArgs
    {
        public UserEventJoinListCustomeTableColumnChangedEventArgs(EventJoinListCustomeTableColumns customeTableColumns)
        {
            if (customeTableColumns == null)
            {
                throw new System.ArgumentNullException("customeTableColumns");
            }
            CustomeTableColumns = customeTableColumns;
        }

        /// <summary>
        /// 用户当前自定义的表格列
        /// </summary>
        public EventJoinListCustomeTableColumns CustomeTableColumns { get; private set; }
    }
}
