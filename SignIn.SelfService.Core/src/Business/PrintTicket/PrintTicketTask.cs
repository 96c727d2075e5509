/*
 * Holds one print request: the join, view HTML, scan log, a new GUID string as TaskId, and success
 * and cancel flags. Completion only goes one way: once either flag is set, IsPrintCompleted stays
 * true, and the engine uses this to release the task.
 */
using SignIn.Entity;
using System;

namespace SignIn.SelfService.Core.Business.PrintTicket {
    public class PrintTicketTask {
        public PrintTicketTask(CLEventUserJoin join, string view, CLScanLog log) {
            if (join==null){
                throw new ArgumentNullException("join");
            }
            this.Join = join;
            TaskId = Guid.NewGuid().ToString();
            this.View = view;
            ScanLog = log;
        }
        public bool IsPrintCompleted {
            get { return IsPrintSuccessed || IsPrintCancelled; }
        }
        public void PrintSuccess(){
            IsPrintSuccessed = true;
        }
        public void PrintCancelled(string cancelMessage) {
            IsPrintCancelled = true;
            Message = cancelMessage;
        }
        public bool IsPrintSuccessed { get; private set; }
        public bool IsPrintCancelled { get;private set; }

        public string Message { get; set; }

        public string TaskId { get; private set; }
        public CLEventUserJoin Join { get; private set; }
        public string View { get; private set; }
        public CLScanLog ScanLog { get; private set; }

        /// <summary>
        /// Only the join is replaced; TaskId, View and ScanLog keep their values.
        /// </summary>
        public void RefreshJoin(CLEventUserJoin join) {
            if (join==null){
                throw new ArgumentNullException("join");
            }
            Join = join;
        }
    }
}
