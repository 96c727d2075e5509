/*
 * Uploads the pending attendee records of one event in a single call to the event-data upload,
 * with the scan-log, contact and print-log slots empty. The pending list comes from a virtual
 * method, so a subclass can change what is selected while keeping the scope and the error
 * handling. The upload is wrapped in an UploadDataLogScope that defaults to success and records
 * any exception before rethrowing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.DataSynchronizer.Scopes;

namespace SignIn.Presenters.DataSynchronizer.DataUploaders
{
    /// <summary>
    /// 参会者上传器。
    /// </summary>
    public class JoinUploader : IDataUploader
    {
        #region IDataUploader 成员

        /// <summary>
        /// 获取需要上传的数据类型。
        /// </summary>
        public Type DataType
        {
            get
            {
                return typeof(CLEventUserJoin);
            }
        }

        /// <summary>
        /// 获取需要上传的数据类型描述。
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

        /// <summary>
        /// 获取上传接口
        /// </summary>
        protected IEventJoinModel UploadInterface { get; private set; }

        #endregion IDataUploader 成员

        #region Construction

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="eid">会议ID。</param>
        public JoinUploader(long eid)
        {
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            EventId = eid;
            UploadInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        #endregion Construction

        /// <summary>
        /// 获取需要上传的参会者数据。
        /// </summary>
        /// <returns>需要上传的参会者数据。</returns>
        protected virtual IList<CLEventUserJoin> GetNeedUploadJoins()
        {
            return UploadInterface.GetNeedUploadData(EventId);
        }

        /// <summary>
        /// 执行上传。
        /// </summary>
        /// <returns>上传成功的所有数据。</returns>
        public IList Upload()
        {
            var joinList = GetNeedUploadJoins();
            // An empty pending list skips both the scope and the upload, and an empty list is
            // returned.
            if (joinList.Any())
            {
                using (var scope = new UploadDataLogScope<CLEventUserJoin>(EventId, joinList, defaultStateIsSuccess: true))
                {
                    try
                    {
                        // All pending joins go in one call, unlike the print and scan log
                        // uploaders, which split their data into batches.
                        UploadInterface.UploadEventData(EventId, joinList, EmptyData.EmptyScanLogs, EmptyData.EmptyJoinContacts, EmptyData.EmptyPrintCardLogs);
                    }
                    catch (Exception ex)
                    {
                        scope.RecordError(ex);
                        throw;
                    }
                }
            }

            // Reached only after a successful upload or when nothing was pending; returns a copy
            // of the selected joins.
            return joinList.ToList();
        }
    }
}
