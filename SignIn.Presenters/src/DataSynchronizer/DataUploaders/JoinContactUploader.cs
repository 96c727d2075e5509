/*
 * Sends the attendee contacts of one event that the contact model reports as pending. They go
 * through the shared event-data upload call, with every other data slot empty. The upload runs
 * inside an UploadDataLogScope that starts in the success state, and only an exception from the
 * call records an error in it. The contact model and the upload interface are both resolved in the
 * constructor.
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
    /// 联系人上传器。
    /// </summary>
    public class JoinContactUploader : IDataUploader
    {
        private readonly IJoinContactModel _joinContactModel;

        #region IDataUploader 成员

        /// <summary>
        /// 获取需要上传的数据类型。
        /// </summary>
        public Type DataType
        {
            get
            {
                return typeof(CLJoinContact);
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
                return SR.GetResource("联系人");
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
        public JoinContactUploader(long eid)
        {
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            EventId = eid;
            _joinContactModel = BusinessInterfaceVisitor.GetInterface<IJoinContactModel>();
            UploadInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        #endregion Construction

        /// <summary>
        /// 获取需要上传的联系人数据。
        /// </summary>
        /// <returns>需要上传的联系人数据。</returns>
        protected IList<CLJoinContact> GetNeedUploadJoinContacts()
        {
            return _joinContactModel.GetNeedUploadData(EventId);
        }

        /// <summary>
        /// 执行上传。
        /// </summary>
        /// <returns>上传成功的所有数据。</returns>
        public IList Upload()
        {
            var joinContactList = GetNeedUploadJoinContacts();
            // With nothing pending, no scope is opened and no call is made, and an empty list is
            // returned.
            if (joinContactList.Any())
            {
                // The scope is given the list being sent and assumes success by default, so only
                // the catch below changes what it records.
                using (var scope = new UploadDataLogScope<CLJoinContact>(EventId, joinContactList, defaultStateIsSuccess: true))
                {
                    try
                    {
                        // Contacts go in the fourth argument; with empty joins, scan logs and
                        // print logs, this call sends contacts only.
                        UploadInterface.UploadEventData(EventId, EmptyData.EmptyJoins, EmptyData.EmptyScanLogs, joinContactList, EmptyData.EmptyPrintCardLogs);
                    }
                    catch (Exception ex)
                    {
                        scope.RecordError(ex);
                        // Rethrowing after the error is recorded lets the synchronizer see the
                        // failure as well.
                        throw;
                    }
                }
            }

            // Reached only when the upload did not throw or nothing was pending; returns a copy of
            // everything that was selected.
            return joinContactList.ToList();
        }
    }
}
