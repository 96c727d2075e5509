/*
 * Model for join contact records that pushes saved contacts into the event-join model after each
 * save. Single saves, batch saves and SaveAll all end in the same private refresh, which builds
 * its own EventJoinModel and logs failures instead of throwing.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class JoinContactModel : SupportLocalEditModelBase<CLJoinContact>, IJoinContactModel
    {
        public JoinContactModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IJoinContactDataAccess>())
        {
        }

        public virtual IList<CLJoinContact> RefreshByEventId(long eventId)
        {
            return null;
        }

        public override void AddOrUpdate(CLJoinContact contact)
        {
            // A null contact is ignored: nothing is saved and no refresh is made.
            if (contact != null)
            {
                base.AddOrUpdate(contact);
                RefreshJoinContactInfo(new[] {contact});
            }
        }

        public override int AddOrUpdateBatch(IList<CLJoinContact> entities)
        {
            var count = base.AddOrUpdateBatch(entities);
            // The join refresh runs only when the batch save reports at least one written entity;
            // a count of 0 skips it.
            if (count > 0)
            {
                RefreshJoinContactInfo(entities);
            }
            return count;
        }

        public override void SaveAll(IList<CLJoinContact> entities)
        {
            base.SaveAll(entities);
            // Unlike the batch path, the refresh runs regardless of how many entities were saved.
            RefreshJoinContactInfo(entities);
        }

        private void RefreshJoinContactInfo(IList<CLJoinContact> entities)
        {
            try
            {
                // A new EventJoinModel is created here instead of using a BusinessInterfaceVisitor
                // lookup, so this refresh always uses that concrete class.
                var joinInterface = new EventJoinModel();
                joinInterface.RefreshJoinContactInfo(entities);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the contact save that already happened stays
                // in place and the caller sees no exception.
                Logger.Error<JoinContactModel>(ex);
            }
        }

        /// <summary>
        /// 清理内存数据
        /// </summary>
        public override void Clear()
        {
            DataAccess.Clear();
        }

        /// <summary>
        /// 根据时间获取联系人联系人数据
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="lastUpdateTime"></param>
        /// <returns></returns>
        public IList<CLJoinContact> GetJoinContactsByLastUpdateTime(long eid, DateTime lastUpdateTime)
        {
            return null;
        }
    }
}
