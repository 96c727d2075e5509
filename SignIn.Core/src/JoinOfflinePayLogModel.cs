/*
 * Model for offline payment logs; its upload step clears each log's NeedUpload flag and writes the
 * batch back to the data store.
 */
using System.Collections.Generic;
using System.Linq;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class JoinOfflinePayLogModel : SupportLocalEditModelBase<JoinOfflinePayLog>, IJoinOfflinePayLogModel
    {
        public JoinOfflinePayLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IJoinOfflinePayLogDataAccess>())
        {
        }

        /// <summary>
        /// 离线缴费日志
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        public IList<JoinOfflinePayLog> RefreshByEventId(long eventId)
        {
            return null;
        }

        /// <summary>
        /// 上传离线缴费日志
        /// </summary>
        public void UploadLogs(long eventId, IList<JoinOfflinePayLog> logs)
        {
            // A null or empty list leaves the store untouched.
            if (logs != null && logs.Any())
            {
                foreach (var log in logs)
                {
                    // The flag is cleared on the caller's own objects before saving, so they show
                    // the new state after the method returns.
                    log.NeedUpload = false;
                }

                // Saved through DataAccess directly, not through this model's AddOrUpdateBatch.
                DataAccess.AddOrUpdateBatch(logs);
            }
        }
    }
}
