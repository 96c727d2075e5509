/*
 * Keeps the event passed at construction, readable through Event, and runs the column set-up step
 * once while the instance is built.
 */
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework.Resource;


namespace SignIn.Framework.EventAuth
{
    /// <summary>
    /// 参会者TableColumn管理器
    /// </summary>
    public class UserEventJoinListTableColumnsManager
    {
        public UserEventJoinListTableColumnsManager(CLEvent e)
        {
            this.Event = e;
            InitTableColumns();
        }

        private void InitTableColumns()
        {
            
        }

        public CLEvent Event { get; private set; }
    }
}
