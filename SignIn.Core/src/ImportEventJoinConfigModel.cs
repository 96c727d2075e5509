/*
 * Model for import configuration records that forwards join imports to the registered event-join
 * model and clears only its own store.
 */
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class ImportEventJoinConfigModel : AbstractModelBase<ImportConfig>, IImportEventJoinConfigModel
    {
        public ImportEventJoinConfigModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IImportEventJoinConfigModelDataAccess>())
        {
        }

        protected IEventModel EventInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventModel>(); }
        }
        /// <summary>
        /// Looked up through BusinessInterfaceVisitor on each access, so the join model must be
        /// registered before ImportEventJoins runs.
        /// </summary>
        protected IEventJoinModel EventJoinInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventJoinModel>(); }
        }

        public void ImportEventJoins(IList<CLEventUserJoin> joins)
        {
            // The joins list is handed over as it is; whatever checks and saving apply are done by
            // the join model's ImportJoins.
            EventJoinInterface.ImportJoins(joins);
        }

        /// <summary>
        /// 清理内存数据
        /// </summary>
        public override void Clear()
        {
            DataAccess.Clear();
        }
    }
}
