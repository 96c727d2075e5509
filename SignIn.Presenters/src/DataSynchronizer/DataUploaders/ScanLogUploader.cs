/*
 * Uploads the pending check-in scan logs of one event in fixed-size batches through the scan log
 * model, reporting progress before each batch. The pending logs come from a virtual method. The
 * batch loop runs inside an UploadDataLogScope that defaults to success and records an exception
 * before rethrowing it, so batches sent before a failure stay sent. The event-join upload
 * interface is resolved in the constructor and exposed to subclasses, but the upload here goes
 * through the scan log model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using static SignIn.Framework.ApplicationFramework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.DataSynchronizer.Scopes;

namespace SignIn.Presenters.DataSynchronizer.DataUploaders
{
    /// <summary>
    /// 签到记录上传器。
    /// </summary>
    public class ScanLogUploader : IDataUploader
    {
        private readonly IScanLogModel _scanLogModel;

        #region IDataUploader 成员

        /// <summary>
        /// 获取需要上传的数据类型。
        /// </summary>
        public Type DataType
        {
            get
            {
                return typeof(CLScanLog);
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
                return SR.GetResource("签到记录");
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
        public ScanLogUploader(long eid)
        {
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            EventId = eid;

            _scanLogModel = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();

            UploadInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        #endregion Construction

        /// <summary>
        /// 获取需要上传的签到记录。
        /// </summary>
        /// <returns>需要上传的签到记录。</returns>
        protected virtual IList<CLScanLog> GetNeedUploadScanLogs()
        {
            return _scanLogModel.GetNeedUploadData(EventId);
        }

        /// <summary>
        /// Calls the application-wide progress reporter only when one has been set.
        /// </summary>
        private void ShowProgress(int progress, string userStatus = "")
        {
            if (ApplicationFramework.ProgressReporter != null)
            {
                ApplicationFramework.ProgressReporter(progress, userStatus, true);
            }
        }

        /// <summary>
        /// 执行上传。
        /// </summary>
        /// <returns>上传成功的所有数据。</returns>
        public IList Upload()
        {
            var logList = GetNeedUploadScanLogs();
            // With no pending logs, nothing is uploaded and an empty list is returned.
            if (logList.Any())
            {
                using (var scope = new UploadDataLogScope<CLScanLog>(EventId, logList, defaultStateIsSuccess: true))
                {
                    try
                    {
                        // Number of batches, rounded up: 120 logs with a batch size of 50 give 2
                        // full batches plus 1 for the remaining 20, so 3.
                        var batchCount = logList.Count / Builtin.ImportUploadBatchSize +
                                         (logList.Count % Builtin.ImportUploadBatchSize > 0 ? 1 : 0);
                        int toUploadCounter = 0;
                        for (int i = 0; i < batchCount; i++)
                        {
                            var tempList =
                                logList.Skip(i * Builtin.ImportUploadBatchSize).Take(Builtin.ImportUploadBatchSize).
                                    ToList();
                            // Running total of logs, including the current batch.
                            toUploadCounter += tempList.Count;

                            // In the 120-log example, 50 * 100 / 120 truncates to 41, then 83,
                            // then 100, and each figure is shown before its batch is sent.
                            ShowProgress((int)(toUploadCounter * 100f / logList.Count),
                                string.Format(SR.GetResource("正在上传[{0}]数据..."), DataTypeDescription));

                            // Each batch is sent together with the event ID, unlike the print log
                            // upload.
                            _scanLogModel.UploadLogs(EventId, tempList);
                        }
                    }
                    catch (Exception ex)
                    {
                        scope.RecordError(ex);
                        throw;
                    }
                }
            }

            // Returned only if every batch was sent or nothing was pending.
            return logList.ToList();
        }
    }
}
