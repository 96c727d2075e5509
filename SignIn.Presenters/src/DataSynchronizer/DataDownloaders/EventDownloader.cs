/*
 * Downloads the single event identified by a positive ID through the event business model. It
 * hands the event back as a one-element list, so callers of IDataDownloader can treat it like the
 * downloaders that return many records. The model is resolved once in the constructor, and
 * Download may be called any number of times afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Presenters.DataSynchronizer.DataDownloaders
{
    /// <summary>
    /// 会议下载。
    /// </summary>
    public class EventDownloader : IDataDownloader<CLEvent>
    {
        #region IDataDownloader 成员

        /// <summary>
        /// 获取需要下载的数据类型。
        /// </summary>
        public Type DataType
        {
            get
            {
                return typeof(CLEvent);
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
                return SR.GetResource("会议数据");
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
        public EventDownloader(long eid)
        {
            // Zero and negative IDs are rejected before any model is resolved, so every
            // constructed instance carries a positive event ID.
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            EventId = eid;
            EventModel = BusinessInterfaceVisitor.GetInterface<IEventModel>();
        }

        #endregion Construction

        /// <summary>
        /// 获取会议操作业务对象。
        /// </summary>
        protected IEventModel EventModel { get; private set; }

        /// <summary>
        /// 执行下载。
        /// </summary>
        /// <returns>下载成功的所有数据。</returns>
        public IList Download()
        {
            var lst = new List<CLEvent>();
            // A null result from the refresh gives an empty list rather than null, so callers
            // always get a list with zero or one element.
            var evt = EventModel.RefrshEventInfo(this.EventId);
            if (evt != null)
            {
                lst.Add(evt);
            }
            return lst;
        }
    }
}
