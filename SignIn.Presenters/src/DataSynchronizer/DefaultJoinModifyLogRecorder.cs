/*
 * Records field-level changes to an event participant as stored modification logs. A single shared
 * instance is created statically. Its constructor resolves the log data-access interface and
 * registers itself as the framework's default recorder. Each Record overload validates its input
 * and asks the current event's JSON-format calculator for the changed fields. Only when that list
 * is non-empty does it build a log from the participant's identity, event, ticket and category, an
 * upload status based on client mode, and the current stack trace, then save it. Errors are
 * logged, never thrown to the caller.
 */
using System;
using System.CodeDom;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;

using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;
using SignIn.Framework;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.DataSynchronizer.JoinModifiedResultCalculators;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;


namespace SignIn.Presenters.DataSynchronizer
{
    /// <summary>
    /// 参会者修改日志记录器
    /// </summary>
    public class DefaultJoinModifyLogRecorder : IJoinModifyLogRecorder
    {
        /// <summary>
        /// 使用此对象记录日志
        /// </summary>
        public static readonly IJoinModifyLogRecorder Instance = new DefaultJoinModifyLogRecorder();
        
        /// <summary>
        /// Persists new logs and answers the query for logs still waiting for upload.
        /// </summary>
        private readonly IJoinModifyLogModel _logDataAccess;
        /// <summary>
        /// Private, so the static Instance is the only object. Building it also sets
        /// ApplicationFramework.DefaultJoinModifiedLogRecorder, so that registration happens only
        /// once the class's static field is first initialised.
        /// </summary>
        private DefaultJoinModifyLogRecorder()
        {
            _logDataAccess = BusinessInterfaceVisitor.GetInterface<IJoinModifyLogModel>();
            ApplicationFramework.DefaultJoinModifiedLogRecorder = this;
        }

        #region Implementation of IJoinModifyLogRecorder

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="oldJoin">原参会者</param>
        /// <param name="newJoin">新参会者</param>
        public void Record(CLEventUserJoin oldJoin, CLEventUserJoin newJoin)
        {
            // The outer catch swallows everything, including the ArgumentExceptions below, so
            // callers never see a failure; it only reaches the console and the logger.
            try
            {
                // With both sides null there is nothing to compare and no identity to record.
                if (oldJoin == null && newJoin == null)
                {
                    throw new ArgumentException(SR.GetResource("无效的数据！"));
                }

                // Both sides present but with different uuids would mix two participants into one
                // log.
                if (oldJoin != null && newJoin != null && oldJoin.uuid != newJoin.uuid)
                {
                    throw new ArgumentException(SR.GetResource("参会者uuid不相同"));
                }

                // The same format is given to the calculator and stored on the log, so whoever
                // reads FieldList knows how it was encoded.
                var format = JoinModifyLogDataFormat.Json;

                var caculator =
                    JoinModifiedResultCalculatorFactory.GetCurrentEventJoinModifiedResultCalculator(format);

                // Either argument may be null here, but not both. A null or empty result means no
                // field differs, and nothing is stored.
                var fieldModifyDetails = caculator.GetModifiedResult(oldJoin, newJoin);
                if (fieldModifyDetails != null && fieldModifyDetails.Any())
                {
                    var modifyLog = new JoinModifyLog();
                    modifyLog.DataFormat = format;
                    // The fallbacks cannot dereference null, because at least one join is
                    // non-null. Example: oldJoin null means uuid, ticket and category come from
                    // newJoin. JoinId instead prefers newJoin.
                    modifyLog.JoinUuid = oldJoin?.uuid ?? newJoin.uuid;
                    modifyLog.JoinId = newJoin?.JoinId ?? oldJoin.JoinId;
                    modifyLog.EventId = caculator.OwnerEvent.EventId;
                    modifyLog.TicketId = oldJoin?.TicketId ?? newJoin.TicketId;
                    modifyLog.JoinCateId = oldJoin?.JoinCateId ?? newJoin.JoinCateId;
                    modifyLog.JoinCateName = oldJoin?.JoinCateName ?? newJoin.JoinCateName;
                    modifyLog.FieldList = fieldModifyDetails;
                    // LAN, online and auto (smart) mode clients queue the log for upload (auto mode
                    // uploads it on its sync timer). Every other mode stores it as NeedNot.
                    modifyLog.Status = (ApplicationFramework.CurrentParameter.IsLanClient ||
                                        ApplicationFramework.CurrentParameter.IsOnline || ApplicationFramework.CurrentParameter.IsAuto)
                        ? UploadStatus.Waited
                        : UploadStatus.NeedNot;
                    // A failure to capture the stack trace is logged but does not stop the log
                    // from being saved.
                    try
                    {
                        modifyLog.FromStackTrace = System.Environment.StackTrace;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        Logger.Error<DefaultJoinModifyLogRecorder>(e);
                    }
                    _logDataAccess.AddOrUpdate(modifyLog);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Logger.Error<DefaultJoinModifyLogRecorder>(e);
            }
          
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="newJoin">新参会者</param>
        /// <param name="changedFields">修改的字段列表</param>
        public void Record(CLEventUserJoin newJoin, IList<string> changedFields)
        {
            // Unlike the first overload, the caller supplies the changed field names, and the
            // calculator builds details from newJoin alone.
            try
            {
                if (newJoin == null)
                {
                    // Caught by the outer catch below, so a null join is only logged.
                    throw new ArgumentNullException(nameof(newJoin));
                }
                var caculator =
                    JoinModifiedResultCalculatorFactory.GetCurrentEventJoinModifiedResultCalculator(
                        JoinModifyLogDataFormat.Json);

                var fieldModifyDetails = caculator.GetModifiedResult(newJoin, changedFields);
                if (fieldModifyDetails != null && fieldModifyDetails.Any())
                {
                    var modifyLog = new JoinModifyLog();
                    // All identity values come from newJoin, since there is no old copy to fall
                    // back on.
                    modifyLog.JoinUuid = newJoin.uuid;
                    modifyLog.JoinId = newJoin.JoinId;
                    modifyLog.EventId = caculator.OwnerEvent.EventId;
                    modifyLog.TicketId = newJoin.TicketId;
                    modifyLog.JoinCateId = newJoin.JoinCateId;
                    modifyLog.JoinCateName = newJoin.JoinCateName;
                    modifyLog.FieldList = fieldModifyDetails;
                    modifyLog.Status = (ApplicationFramework.CurrentParameter.IsLanClient ||
                                        ApplicationFramework.CurrentParameter.IsOnline || ApplicationFramework.CurrentParameter.IsAuto)
                        ? UploadStatus.Waited
                        : UploadStatus.NeedNot;
                    try
                    {
                        modifyLog.FromStackTrace = System.Environment.StackTrace;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        Logger.Error<DefaultJoinModifyLogRecorder>(e);
                    }
                    _logDataAccess.AddOrUpdate(modifyLog);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Logger.Error<DefaultJoinModifyLogRecorder>(e);
            }
            
        }

        /// <summary>
        /// Reads back logs the data layer reports as waiting for upload for event eid; Record marks
        /// logs as Waited only in LAN, online or auto mode.
        /// </summary>
        public IList<JoinModifyLog> GetNeedUploadJoinModifyLogs(long eid)
        {
            return _logDataAccess.GetWaitUploadLogs(eid);
        }
        #endregion
        
    }
}
