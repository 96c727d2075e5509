/*
 * Puts a UI-facing layer over PrintTaskEngine. When the engine promotes a task, the task is stored
 * in App.DefaultCache under its TaskId and ShowingPrintTaskConfirmView is raised with that id.
 * Later calls use the id to look the task up in the cache, read its view HTML or join, or mark it
 * finished. Marking it finished through Remove is what lets the engine's timer move on to the next
 * queued task.
 */
using SignIn.Entity;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.EventArgs;
using System;
using System.Windows.Forms;

namespace SignIn.SelfService.Core.Business.PrintTicket {    
    public class PrintTicketManager {
        private readonly PrintTaskEngine _printEngine = new PrintTaskEngine();

        public PrintTicketManager() {            
            _printEngine.PrintTaskChanged += _printEngine_PrintTaskChanged;
        }
        void _printEngine_PrintTaskChanged(object sender, PrintTaskChangedEventArgs e) {
            // The cache is the only way the id-based methods find a task, so a task that is still
            // queued and not yet promoted cannot be found by its id.
            App.DefaultCache.AddOrUpdate(e.Task.TaskId, e.Task);
            OnShowPrintTaskConfirmView(new ShowingPrintTaskConfirmViewEventArgs(e.Task.TaskId));
        }

        public event EventHandler<ShowingPrintTaskConfirmViewEventArgs> ShowingPrintTaskConfirmView;

        protected virtual void OnShowPrintTaskConfirmView(ShowingPrintTaskConfirmViewEventArgs args) {
            if (ShowingPrintTaskConfirmView != null) {
                ShowingPrintTaskConfirmView(this, args);
            }
        }
             

        public string Add(CLEventUserJoin join, string view, CLScanLog log) {
            return _printEngine.Add(join, view, log);
        }
        /// <summary>
        /// A null or empty msg marks the task successful; any other text cancels it with that
        /// message. An unknown id changes nothing and returns null.
        /// </summary>
        public PrintTicketTask Remove(string taskId, string msg) {
            PrintTicketTask task = null;
            if (App.DefaultCache.TryGetValue(taskId, out task)) {
                if (string.IsNullOrEmpty(msg)) {
                    task.PrintSuccess();
                }
                else {
                    task.PrintCancelled(msg);
                }
            }
            return task;
        }

        public string GetPrintJoinConfirmViewHtml(string taskId) {
            PrintTicketTask task = null; ;
            if (App.DefaultCache.TryGetValue(taskId, out task)) {                
                return task.View;
            }
            // Reached when the id is not in the cache.
            throw new InvalidOperationException(SR.GetResource("无效的打印任务，请确认是否已经被打印完成！"));
        }

        public CLEventUserJoin GetPrintJoinInfo(string taskId) {
            PrintTicketTask task = null; ;
            if (App.DefaultCache.TryGetValue(taskId, out task)) {
                return task.Join;
            }
            throw new InvalidOperationException(SR.GetResource("无效的打印任务，请确认是否已经被打印完成！"));
        }
    }
}
