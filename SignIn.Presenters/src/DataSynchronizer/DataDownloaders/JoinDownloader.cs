/*
 * Retrieves the attendee records of one event through the join business model and returns them as
 * a non-generic IList. The model is resolved in the constructor. Download is virtual, so a
 * subclass can change how the records are obtained while keeping the ID check and the model
 * lookup.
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
    /// 参会者下载器。
    /// </summary>
    public class JoinDownloader : IDataDownloader<CLEventUserJoin>
    {
        #region IDataDownloader 成员

        /// <summary>
        /// 获取需要下载的数据类型。
        /// </summary>
        public Type DataType
        {
            get
            {
                return typeof(CLEventUserJoin);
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
                return SR.GetResource("参会者");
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
        public JoinDownloader(long eid)
        {
            // Zero or negative IDs throw before the model is looked up.
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            EventId = eid;
            JoinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        #endregion Construction

        /// <summary>
        /// 获取参会者操作业务对象。
        /// </summary>
        protected IEventJoinModel JoinModel { get; private set; }

        /// <summary>
        /// 执行下载。
        /// </summary>
        /// <returns>下载成功的所有数据。</returns>
        public virtual IList Download()
        {
            var list = JoinModel.RefreshEventJoins(EventId);
            // A null result is returned as null, not as an empty list; otherwise the records are
            // copied into a List so the caller gets a concrete IList.
            if (list == null)
            {
                return null;
            }
            return list.ToList();
        }
    }
}
