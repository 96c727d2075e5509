/*
 * Model for import match log records that also relays field additions and join imports to the
 * event and event-join models found through BusinessInterfaceVisitor.
 */
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity.Import;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class ImportEventJoinMatchLogModel : AbstractModelBase<ImportEventJoinMatchLog>, IImportEventJoinMatchLogModel
    {
        public ImportEventJoinMatchLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IImportEventJoinMatchLogModelDataAccess>())
        {
        }

        protected IEventModel EventInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventModel>(); }
        }
        protected IEventJoinModel EventJoinInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventJoinModel>(); }
        }

        public CLEvent AddEventNewField(long eventId, long cateId, string filedName, string displayName)
        {
            // The result of AddEventNewField is discarded and the event is read again by business
            // id, so the caller gets whatever the event model holds after the call, or null if no
            // such event exists.
            EventInterface.AddEventNewField(eventId, cateId, filedName, displayName);
            return EventInterface.GetModelByBusinessId(eventId);
        }

        public void ImportEventJoins(IList<CLEventUserJoin> joins)
        {
            // Forwards the list unchanged to ImportJoins on the registered join model.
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
