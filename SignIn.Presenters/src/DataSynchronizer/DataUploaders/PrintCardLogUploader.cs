/*
 * Uploads the pending card print logs of one event in fixed-size batches and reports progress to
 * the application's progress reporter before each batch. The pending logs come from a virtual
 * method. The whole batch loop runs inside an UploadDataLogScope that defaults to success and
 * records any exception before rethrowing it. A failure in a later batch therefore leaves the
 * earlier batches already sent.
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
    /// 打印记录上传器。
    /// </summary>
    public class PrintCardLogUploader : IDataUploader
    {
        private readonly IPrintCardLogModel _printCardLogModel;

        #region IDataUploader 成员

        /// <summary>
        /// 获取需要上传的数据类型。
        /// </summary>
        public Type DataType
        {
            get
            {
                return typeof(PrintCardLog);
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
                return SR.GetResource("打印记录");
            }
        }

        /// <summary>
        /// 获取会议ID。
        /// </summary>
        public long EventId { get; private set; }

        #endregion IDataUploader 成员

        #region Construction

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="eid">会议ID。</param>
        public PrintCardLogUploader(long eid)
        {
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            EventId = eid;

            _printCardLogModel = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>();
        }

        #endregion Construction

        /// <summary>
        /// 获取需要上传的打印记录。
        /// </summary>
        /// <returns>需要上传的打印记录。</returns>
        protected virtual IList<PrintCardLog> GetNeedUploadPrintCardLogs()
        {
            return _printCardLogModel.GetNeedUploadData(EventId);
        }

        /// <summary>
        /// Progress is reported only when a reporter has been set on ApplicationFramework;
        /// otherwise the call does nothing.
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
            var logList = GetNeedUploadPrintCardLogs();
            // No pending logs means no scope, no progress report and an empty returned list.
            if (logList.Any())
            {
                using (var scope = new UploadDataLogScope<PrintCardLog>(EventId, logList, defaultStateIsSuccess: true))
                {
                    try
                    {
                        // Division rounded up: with a batch size of 100 and 250 logs, 250 / 100 is
                        // 2, and the remainder of 50 adds one more, giving 3 batches of 100, 100
                        // and 50.
                        var batchCount = logList.Count / Builtin.ImportUploadBatchSize +
                                         (logList.Count % Builtin.ImportUploadBatchSize > 0 ? 1 : 0);
                        int toUploadCounter = 0;
                        for (int i = 0; i < batchCount; i++)
                        {
                            var tempList =
                                logList.Skip(i * Builtin.ImportUploadBatchSize).Take(Builtin.ImportUploadBatchSize).
                                    ToList();
                            // Counts the logs up to and including this batch, so the progress
                            // figure covers the batch about to be sent.
                            toUploadCounter += tempList.Count;

                            // The float multiply keeps the fraction until the cast truncates it.
                            // In the 250-log example the reports are 40, 80 and 100, each shown
                            // before its batch is uploaded.
                            ShowProgress((int)(toUploadCounter * 100f / logList.Count),
                                string.Format(SR.GetResource("正在上传[{0}]数据..."), DataTypeDescription));

                            // Each batch goes through the print log model, and no event ID is
                            // passed with it.
                            _printCardLogModel.UploadPrintLogs(tempList);
                        }
                    }
                    catch (Exception ex)
                    {
                        scope.RecordError(ex);
                        throw;
                    }
                }
            }

            return logList.ToList();
        }
    }
}
