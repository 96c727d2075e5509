/*
 * Uploads the merged attendee edit logs of one event inside a processing context that records the
 * outcome. It holds a resource lock on the logs' GUIDs during the upload. The steps are: begin the
 * context, read the combined logs, lock their distinct GUIDs, upload through the modify-log model,
 * end the context, then release the lock. Any failure, including a lock conflict, marks the
 * context failed, is logged and is rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using SignIn.Core.Interface;
using SignIn.Entity.JoinModifyLogs;
using SignIn.Framework;
using static SignIn.Framework.ApplicationFramework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Common;

namespace SignIn.Presenters.DataSynchronizer.DataUploaders
{
    /// <summary>
    /// 参会者编辑记录上传器（合并记录）
    /// </summary>
    public sealed class Join4CombineModifiedResultUploader : IDataUploader
    {
        public Join4CombineModifiedResultUploader(long eid)
        {
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            EventId = eid;
        }

        #region IDataUploader 成员

        /// <summary>
        /// 获取需要上传的数据类型。
        /// </summary>
        public Type DataType
        {
            get
            {
                return typeof(JoinModifyLog);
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
                return SR.GetResource("参会者修改记录");
            }
        }

        /// <summary>
        /// 获取会议ID。
        /// </summary>
        public long EventId { get; private set; }

        /// <summary>
        /// 执行上传。
        /// </summary>
        /// <returns>上传成功的所有数据。</returns>
        public IList Upload()
        {
            using (var context = new JoinModifyResultUploadContext())
            {
                try
                {
                    context.BeginProcess();
                    var logList = context.GetCombinedModifyLogs();
                    if (logList != null && logList.Any())
                    {
                        // Distinct keeps the locker from being asked for the same GUID twice when
                        // several combined entries share one log.
                        var guidList = logList.Select(t => t.LogGuid).Distinct().ToList();
                        string lockedBy;
                        // If another operation already holds any of these GUIDs, the text
                        // identifying the holder becomes the exception message, and the outer
                        // catch then records the process as failed.
                        if (!ResourceLocker.TryLock("JoinModifyLog", guidList, SR.GetResource("后台上传参会者修改信息操作"), out lockedBy))
                        {
                            throw new SignInBaseException(lockedBy);
                        }

                        try
                        {
                            BusinessInterfaceVisitor.GetInterface<IJoinModifyLogModel>().UploadJoinCombinedMoifyLogs(EventId, logList);
                            // EndProcess is reached only after the upload returns, so a failed
                            // upload never marks the context as ended.
                            context.EndProcess();
                        }
                        finally
                        {
                            // The lock is released whether or not the upload throws, and before
                            // the outer catch runs.
                            ResourceLocker.Release("JoinModifyLog", guidList);
                        }

                        return logList.ToList();
                    }
                }
                catch (Exception ex)
                {
                    context.ProcessFailed(ex);
                    Logger.Error(ex);
                    throw;
                }
                // Reached when there are no combined logs; the context was begun, but EndProcess
                // is not called in this case.
                return new List<JoinModifyLog>();
            }
        }

        #endregion IDataUploader 成员
    }
}
