/*
 * Fetches every attendee contact record of one event through the contact business model and
 * returns them as a non-generic IList for the synchronizer. The model is looked up once in the
 * constructor, and each Download call refreshes from it again.
 */
using System;
using System.Collections;
using System.Linq;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Presenters.DataSynchronizer.DataDownloaders
{
    /// <summary>
    /// 联系人下载器。
    /// </summary>
    public class JoinContactDownloader : IDataDownloader<CLJoinContact>
    {
        #region IDataDownloader 成员

        /// <summary>
        /// 获取需要下载的数据类型。
        /// </summary>
        public Type DataType
        {
            get
            {
                return typeof(CLJoinContact);
            }
        }

        /// <summary>
        /// 获取需要下载的数据类型描述。
        /// 描述用于向用户显示，应使用SR来获取本地化支持。
        /// </summary>
        public string DataTypeDescription
        {
            get
            {
                return SR.GetResource("联系人");
            }
        }

        /// <summary>
        /// 获取会议ID。
        /// </summary>
        public long EventId { get; private set; }

        #endregion IDataDownloader 成员

        #region Construction

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="eid">会议ID。</param>
        public JoinContactDownloader(long eid)
        {
            // IDs of zero or below throw InvalidEventException before the model is looked up, so
            // EventId is positive for every constructed instance.
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            EventId = eid;
            JoinContactModel = BusinessInterfaceVisitor.GetInterface<IJoinContactModel>();
        }

        #endregion Construction

        /// <summary>
        /// 获取参会者联系人业务操作对象。
        /// </summary>
        protected IJoinContactModel JoinContactModel { get; private set; }

        /// <summary>
        /// 执行下载。
        /// </summary>
        /// <returns>下载成功的所有数据。</returns>
        public IList Download()
        {
            var list = JoinContactModel.RefreshByEventId(EventId);
            // Unlike the event downloader, a null result is passed on as null rather than turned
            // into an empty list, so callers must handle both cases.
            if (list == null)
            {
                return null;
            }
            // ToList copies the sequence into a List, which implements the non-generic IList that
            // the interface returns.
            return list.ToList();
        }
    }
}
