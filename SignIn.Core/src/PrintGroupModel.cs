/*
 * Model for print groups, each identified by a UUId string that Create fills with a new GUID.
 * Groups can be found or deleted by that UUId, listed by event, and have their print status saved.
 */
using System.Collections.Generic;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class PrintGroupModel : SupportLocalEditModelBase<CLPrintGroup>, IPrintGroupModel
    {
        public PrintGroupModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IPrintGroupDataAccess>())
        {
        }

        public override CLPrintGroup Create()
        {
            var group = base.Create();
            // Set after base.Create, so every group made here gets a fresh GUID string as its
            // UUId.
            group.UUId = System.Guid.NewGuid().ToString();
            return group;
        }

        public CLPrintGroup GetModelByUuid(string uuid)
        {
            var filter = FilterCondition.CreateFilterCondition("UUId", uuid, FilterCompareType.Equal);
            // If several groups share a UUId, only the first match is used.
            return GetFirstByFilter(filter);
        }

        public bool Delete(string uuid)
        {
            var model = GetModelByUuid(uuid);
            if (model != null)
            {
                return Delete(model);
            }

            // An unknown uuid returns false without touching the store.
            return false;
        }

        public void UpdatePrintStatus(CLPrintGroup group, PrintCardStatus status)
        {
            // The status enum is stored as its integer value and saved right away; group must not
            // be null.
            group.PrintStatu = (int)status;
            AddOrUpdate(group);
        }

        /// <summary>
        /// 获取活动下所有打印组
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        public IList<CLPrintGroup> GetEventAllPrintGroups(long eventId)
        {
            var filter = FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal);
            return GetAllByFilter(filter);
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public override void Clear()
        {
            DataAccess.Clear();
        }
    }
}
