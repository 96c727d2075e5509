/*
 * Queues print-ticket tasks and shows them one at a time. Add either queues a new task for a join
 * or updates the join on a task for the same uuid that is already shown or queued. A 100 ms timer
 * drops the shown task once it is complete, then dequeues the next task and raises
 * PrintTaskChanged with it. The queue object is the lock for both the queue and the shown-task
 * field.
 */
using SignIn.Common;
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.EventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Timers;

namespace SignIn.SelfService.Core.Business.PrintTicket
{
    public class PrintTaskEngine
    {
        /// <summary>
        /// The task currently shown. It is null when none is shown, and only the timer handler sets
        /// it.
        /// </summary>
        private PrintTicketTask _displayedTask = null;        
        private readonly Queue<PrintTicketTask> _waittingPrintTasks = new Queue<PrintTicketTask>();
        /// <summary>
        /// System.Timers.Timer raises Elapsed on thread-pool threads, so ticks can overlap.
        /// </summary>
        private readonly System.Timers.Timer _showToWaitPrintTimer = new System.Timers.Timer(100);

        public PrintTaskEngine()
        {
            _showToWaitPrintTimer.Elapsed += _showToWaitPrintTimer_Elapsed;
            _showToWaitPrintTimer.Enabled = true;
        }

        void _showToWaitPrintTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // TryEnter is used instead of lock so a tick that finds the lock held is skipped
            // rather than left waiting, and overlapping ticks do not pile up.
            if (Monitor.TryEnter(_waittingPrintTasks)) {
                bool hasLock = true;
                try {
                    FinishTaskAndRecordLog();
                    if (_displayedTask == null || _displayedTask.IsPrintCompleted) {
                        if (_waittingPrintTasks.Any()) {
                            _displayedTask = _waittingPrintTasks.Dequeue();
                            // The lock is released before the event is raised so Add calls from
                            // other threads are not blocked while handlers run; clearing hasLock
                            // keeps the finally block from exiting a second time.
                            Monitor.Exit(_waittingPrintTasks);
                            hasLock = false;
                            OnPrintTaskChanged(new PrintTaskChangedEventArgs(_displayedTask));                         
                        }
                    }
                }
                finally {
                    if (hasLock) {
                        Monitor.Exit(_waittingPrintTasks);
                    }
                }  
            }
            
        }
        /// <summary>
        /// Clearing a completed task here lets the same tick promote the next queued task.
        /// </summary>
        private void FinishTaskAndRecordLog(){
            if (_displayedTask !=null && _displayedTask.IsPrintCompleted){
                _displayedTask = null;
            }
        }
        



        public event EventHandler<PrintTaskChangedEventArgs> PrintTaskChanged;

        protected virtual void OnPrintTaskChanged(PrintTaskChangedEventArgs args) {
            if (PrintTaskChanged != null) {
                PrintTaskChanged(this, args);
            }
        }

        public string Add(CLEventUserJoin join, string view, CLScanLog log) {
            if (join==null){
                throw new ArgumentNullException("join");
            }
            lock (_waittingPrintTasks) {
                PrintTicketTask task;
                // A second Add for the same join uuid returns the existing TaskId and refreshes
                // its join instead of creating a duplicate task.
                if (TryGetProcessingJoinTask(join, out task) && task!=null) {
                    task.RefreshJoin(join);
                    return task.TaskId;
                }
                task = new PrintTicketTask(join, view, log);
                _waittingPrintTasks.Enqueue(task);
                return task.TaskId;
            }
        }

        private bool TryGetProcessingJoinTask(CLEventUserJoin join, out PrintTicketTask task) {
            // Monitor is reentrant, so taking the lock again on the thread that already holds it
            // from Add does not block.
            lock (_waittingPrintTasks) {
                if (_displayedTask != null && _displayedTask.Join.uuid == join.uuid) {
                    task = _displayedTask;
                    return true;
                }
                task= _waittingPrintTasks.FirstOrDefault(t => t.Join.uuid == join.uuid);
                return task != null;
            }
        }
    }
}
