/*
 * Writes print-card log entries through one shared instance, created when the type is first used.
 * Each RecordLog overload builds a PrintCardLog from the current event and user name plus the
 * given spot or design, registration, operation type and remark. It then stores the entry with
 * AddOrUpdate. AbstractPrinter calls it from a background thread after a non-preview print.
 */
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Presenters.Print
{
    /// <summary>
    /// 单例模式实现的打印日志记录
    /// </summary>
    public class PrintCardLogRecorder
    {
        public static readonly PrintCardLogRecorder DefaultRecorder = new PrintCardLogRecorder();
        private readonly IPrintCardLogModel _printCardLogModel;

        private PrintCardLogRecorder()
        {
            // Resolved once here and reused for every call made while CurrentParameter.IsAuto is
            // false.
            _printCardLogModel = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>();
        }

        /// <summary>
        /// 记录自定义日志信息(用户角度，而非业务数据)
        /// </summary>
        public void RecordLog(CLSpot spot, CLEventUserJoin join, string operationType, string remark, bool needUpload = true)
        {
            // When CurrentParameter.IsAuto is set, a new PrintCardLogModel is created for each
            // entry instead of the cached interface. needUpload defaults to true and is passed
            // into the entry.
            var log = PrintCardLog.CreateNew(ApplicationFramework.CurrentEvent, spot, join,
                                             ApplicationFramework.CurrentUser.UserName, operationType, remark, needUpload);
            
            (ApplicationFramework.CurrentParameter.IsAuto ? new PrintCardLogModel() : _printCardLogModel).AddOrUpdate(log);
        }

        /// <summary>
        /// Design-based variant; the spot is optional here and is passed to CreateNew after the
        /// remark.
        /// </summary>
        public void RecordLog(ChestCardDesign design, CLEventUserJoin join, string operationType, string remark, bool needUpload = true,CLSpot spot =null)
        {
            var log = PrintCardLog.CreateNew(ApplicationFramework.CurrentEvent,design, join,
                                             ApplicationFramework.CurrentUser.UserName, operationType, remark, spot,needUpload);

            (ApplicationFramework.CurrentParameter.IsAuto ? new PrintCardLogModel() : _printCardLogModel).AddOrUpdate(log);
        }
    }
}
