/*
 * Runs one process-wide queue of card print jobs, which a 3-second timer drains one task at a
 * time. Callers add work through StartPrintNewTaskGroup (every user of a group in the 等待打印 status)
 * or PrintSingleUser (one user), and StopPrintTaskGroup takes a group's pending tasks back out.
 * Each tick dequeues a task and prints it with either a chest-card design printer or a spot-based
 * printer. It then logs the print, updates the user's join record and the stored group, and raises
 * notifications. Callers and the timer thread share the queue under _queueLocker, and the timer
 * switches itself off after more than five empty ticks until new work turns it back on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Timers;
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using Timer = System.Timers.Timer;

namespace SignIn.Presenters.Print
{
    public sealed class PrintTaskManager : IDisposable
    {
        /// <summary>
        /// The constructor is private, so every caller shares this one queue, timer and
        /// working-group state.
        /// </summary>
        public static readonly PrintTaskManager Instance = new PrintTaskManager();

        /// <summary>
        /// Both the public enqueue and remove methods and the timer thread lock on this object.
        /// They lock it rather than the queue because StopPrintTaskGroup replaces the queue
        /// instance.
        /// </summary>
        private readonly object _queueLocker = new object();
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on thread-pool threads, so ticks can overlap. The
        /// handler serializes them with Monitor.TryEnter on this timer.
        /// </summary>
        private readonly Timer _timer;
        /// <summary>
        /// Remote models come from BusinessInterfaceVisitor and local ones are built directly. Each
        /// write picks one by checking ApplicationFramework.CurrentParameter flags at the moment of
        /// the write.
        /// </summary>
        private readonly IPrintGroupModel _remotePrintGroupModel;
        private readonly IPrintGroupModel _localPrintGroupModel;
        private readonly IEventJoinModel _remoteEventJoinInterface;
        private readonly IEventJoinModel _localEventJoinModel;
        private readonly IPrintCardLogModel _remotePrintCardLogModel;
        private readonly IPrintCardLogModel _localPrintCardLogModel;
        private Queue<RealPrintTask> _waittingPrintQueue = new Queue<RealPrintTask>();
        private readonly PrintDocument _printDocument = new PrintDocument();
        private readonly ISpotModel _spotModel = new SpotModel();
        /// <summary>
        /// Set by Dispose. The next tick that sees it disables the timer and clears the flag again.
        /// </summary>
        private bool _isCancelled;
        /// <summary>
        /// Holds the group of the task being printed, or null between tasks. StartPrintNewTaskGroup
        /// reads it to refuse a group that is still printing.
        /// </summary>
        private CLPrintGroup _workingGroup;
        /// <summary>
        /// Counts consecutive ticks that found no task. It resets to zero only when a task is
        /// dequeued.
        /// </summary>
        private int _emptyCount;
        private readonly IDictionary<string, ChestCardStyle> _groupCardStyles = new Dictionary<string, ChestCardStyle>();

        /// <summary>
        /// Optional; when it is null, ShowProgress does nothing.
        /// </summary>
        public IViewBase ProgressView { get; set; }

        private PrintTaskManager()
        {
            _timer = new Timer();
            _timer.Elapsed += _timer_Elapsed;
            // At 3000 ms and a limit of more than five empty ticks, an idle timer stops on its
            // sixth empty tick, about 18 seconds after the last task.
            _timer.Interval = 3000;
            _remotePrintGroupModel = BusinessInterfaceVisitor.GetInterface<IPrintGroupModel>();
            _localPrintGroupModel = new PrintGroupModel();
            _remoteEventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _localEventJoinModel = new EventJoinModel();
            _remotePrintCardLogModel = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>();
            _localPrintCardLogModel = new PrintCardLogModel();
            _printDocument.PrintController = new StandardPrintController();
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // TryEnter does not block. If the previous tick is still printing, this tick returns
            // at once instead of waiting behind it, so at most one task prints at a time.
            if (Monitor.TryEnter(_timer))
            {
                try
                {
                    RealPrintTask task;
                    if (this.TryGetNewTask(out task))
                    {
                        _emptyCount = 0;
                        _workingGroup = task.Group;
                        this.DoPrintTask(task);
                    }
                    else
                    {
                        _emptyCount++;
                        if (_emptyCount > 5)
                        {
                            _timer.Enabled = false;
                        }
                    }
                    // Checked after the task has run, so a Dispose during printing takes effect
                    // only once the current task finishes.
                    if (_isCancelled)
                    {
                        _timer.Enabled = false;
                        _isCancelled = false;
                    }
                }
                finally
                {
                    Monitor.Exit(_timer);
                }
            }
        }

        private bool TryGetNewTask(out RealPrintTask task)
        {
            task = null;
            // If an enqueue or stop currently holds the lock, this reports no task rather than
            // waiting. The tick then counts as empty.
            if (Monitor.TryEnter(_queueLocker))
            {
                try
                {
                    if (_waittingPrintQueue.Any())
                    {
                        task = _waittingPrintQueue.Dequeue();
                        return true;
                    }
                }
                finally
                {
                    Monitor.Exit(_queueLocker);
                }
            }
            return false;
        }

        private void StartScheduler()
        {
            // Only switches the timer on. Calling it while the timer is running leaves the running
            // schedule alone.
            if (!_timer.Enabled)
            {
                _timer.Enabled = true;
            }
        }

        private CLEventUserJoin GetPrintRealJoin(CLPrintUser user)
        {
            // Always reads the local join store, whatever the online flags say.
            return _localEventJoinModel.GetEventJoinByUuid(user.UUId, true);
        }

        private void DoPrintTask(RealPrintTask task)
        {
            if (task != null)
            {
                // Group tasks are queued only for users in 等待打印, but a user's status can change
                // while its task waits. A group task whose user no longer has that status is
                // dropped with no print, log or update. Single prints skip this check.
                if (!task.IsSinglePrint && task.User.PrintStatus != (int)PrintCardStatus.等待打印)
                {
                    _workingGroup = null;
                    return;
                }
                this.ShowProgress(10, string.Format(Resource.SR.GetResource("正在准备打印[{0}]..."), task.User.JoinName));
                try
                {
                    this.ShowProgress(60, string.Format(Resource.SR.GetResource("正在打印[{0}]..."), task.User.JoinName));
                    CLEventUserJoin join = this.GetPrintRealJoin(task.User);
                    task.Join = join;
                    // A group with a ChestCardDesign prints through the design printer. Any other
                    // group prints through a printer chosen from the group's spot.
                    if (task.Group.ChestCardDesign != null)
                    {
                        CardDesign.DesignPrinterFactory.GetDesignPrinter(task.Group.ChestCardDesign, null).PrintToPrinter(join);
                    }
                    else
                    {
                        var printer = GetPrinter(task);
                        printer.PrintToPrinter(join);
                    }
                    // These counters and the log run only when PrintToPrinter returns normally. An
                    // exception jumps to the catch, marks the user 打印失败 and leaves the counts
                    // unchanged.
                    task.User.PrintStatus = (int)PrintCardStatus.打印完成;
                    task.User.PrintCount++;
                    task.Group.AllPrintedCount++;

                    this.RecordPrintCardLog(task);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    task.User.PrintStatus = (int)PrintCardStatus.打印失败;
                }
                finally
                {
                    _workingGroup = null;
                    this.ShowProgress(80, Resource.SR.GetResource("正在更新参会者打印信息..."));
                    this.UpdateByTask(task);
                    this.ShowProgress(0, "");
                }
            }
        }

        /// <summary>
        /// Throws SignInBaseException when the group's spot cannot be found, and DoPrintTask turns
        /// that into a failed print. IsRecordPrintLog is switched off because RecordPrintCardLog
        /// writes the log itself.
        /// </summary>
        private ISupportPrintView GetPrinter(RealPrintTask task)
        {
            var spot = _spotModel.GetModelByBusinessId(task.Group.SpotId);
            if (spot == null)
            {
                throw new SignInBaseException(Resource.SR.GetResource("无效的签到点！"), null);
            }
            var printer = PrinterFactory.GetPrinter(spot, "", "", false);
            printer.IsRecordPrintLog = false;
            return printer;
        }

        /// <summary>
        /// An empty Operator, OperationType or Remark falls back to the current user's name,
        /// PrintTypes.BatchPrint or PrintTypeRemarks.BatchPrint. Exceptions are logged and
        /// swallowed, so a failed log write never marks the print as failed.
        /// </summary>
        private void RecordPrintCardLog(RealPrintTask task)
        {
            try
            {
                var log = PrintCardLog.CreateNew(task.Group.EventId, task.Group.SpotId, task.Group.SpotName, task.Group.PrintSetting,
                    task.User.JoinId, task.User.UUId, task.User.JoinName, task.User.JoinMobile, task.User.JoinEmail,
                    string.IsNullOrEmpty(task.Operator) ? ApplicationFramework.CurrentUser.UserName : task.Operator,
                    string.IsNullOrEmpty(task.OperationType) ? PrintTypes.BatchPrint : task.OperationType,
                    string.IsNullOrEmpty(task.Remark) ? PrintTypeRemarks.BatchPrint : task.Remark, true);
                if (task.Group.ChestCardDesign != null)
                {
                    log.DesignId = task.Group.ChestCardDesign.DesignId;
                    log.DesignTitle = task.Group.ChestCardDesign.Title;
                }
                // Logs go to the remote model when server sync is allowed or this is a LAN client.
                // Otherwise they go to the local model.
                if (ApplicationFramework.CurrentParameter.IsAllowSyncServerData || ApplicationFramework.CurrentParameter.IsLanClient)
                {
                    _remotePrintCardLogModel.AddOrUpdate(log);
                }
                else
                {
                    _localPrintCardLogModel.AddOrUpdate(log);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// The join is updated only after a successful print. It reuses the join fetched during
        /// printing and falls back to a lookup by UUID. The group update below runs in every case.
        /// </summary>
        private void UpdateByTask(RealPrintTask task)
        {
            if (task.User.PrintStatus == (int)PrintCardStatus.打印完成)
            {
                var join = task.Join ?? _localEventJoinModel.GetEventJoinByUuid(task.User.UUId, true);
                if (join != null)
                {
                    if (task.Join == null)
                    {
                        task.Join = join;
                    }
                    this.UpdateJoinByTask(join, task.Group.AutoSignInChecked);
                }
            }
            this.UpdatePrintGroup(task);
        }

        /// <summary>
        /// Adds one to PrintCount. Auto sign-in happens only when the group asks for it and the
        /// user is not yet signed in. When it does, IsSignIn and SignInTime are pushed as well.
        /// Online, only the listed fields are sent remotely; offline, the whole record is saved
        /// locally.
        /// </summary>
        private void UpdateJoinByTask(CLEventUserJoin join, bool autoSignIn)
        {
            join.PrintCount = join.PrintCount + 1;
            join.NeedUpload = true;
            var needSync = false;
            if (autoSignIn && !join.IsSignIn)
            {
                join.IsSignIn = true;
                join.SignInTime = DateTime.Now;
                join.NeedUpload = true;
                needSync = true;
            }
            if (ApplicationFramework.CurrentParameter.IsOnline)
            {
                var fields = new List<CLEventUserJoinField>
                {
                    new CLEventUserJoinField {FieldName = "PrintCount"}
                };
                if (needSync)
                {
                    fields.Add(new CLEventUserJoinField { FieldName = "IsSignIn" });
                    fields.Add(new CLEventUserJoinField { FieldName = "SignInTime" });
                }
                _remoteEventJoinInterface.BatchEditJoinsByFields(join.EventId, new[] { join }, fields, true);
            }
            else
            {
                _localEventJoinModel.AddOrUpdate(join);
            }
            // DoWork runs on a thread-pool thread, so the print thread does not wait on
            // EventJoinNumChanged handlers. The event is raised only when a sign-in was added.
            if (needSync)
            {
                var eventTask = new BackgroundWorker();
                eventTask.DoWork += delegate { ApplicationFramework.Notify("EventJoinNumChanged", new EventArgs()); };
                eventTask.RunWorkerAsync();
            }
        }

        private void UpdatePrintGroup(RealPrintTask task)
        {
            task.User.PrintTime = DateTime.Now;
            task.User.JoinLastPrintTime = DateTime.Now;
            if (!task.IsSinglePrint)
            {
                // The group becomes 打印完成 once no user in UserList has PrintCount <= 0. For
                // example, with counts 1, 1, 0 the group stays as it is. When the third user
                // prints, the count of such users drops to 0 and the status changes.
                if (task.Group.UserList.Count(t => t.PrintCount <= 0) <= 0)
                {
                    task.Group.PrintStatu = (int)PrintCardStatus.打印完成;
                    task.Group.PrintTime = DateTime.Now;
                }
            }
            task.Group.NeedUpload = true;
            // Points every queued task of the same group UUID at this group object, and a queued
            // task for the same user at this user object. Later tasks then see the updated counts
            // and status.
            lock (_queueLocker)
            {
                foreach (
                    var pr in _waittingPrintQueue.Where(pr => pr.Group.UUId == task.Group.UUId).ToList())
                {
                    pr.Group = task.Group;
                    if (pr.User.UUId == task.User.UUId)
                    {
                        pr.User = task.User;
                    }
                }
            }
            // The group is saved remotely when online or a LAN client, which is a different
            // condition from the one that chooses where logs go.
            var printModel = ApplicationFramework.CurrentParameter.IsOnline ||
                             ApplicationFramework.CurrentParameter.IsLanClient
                ? _remotePrintGroupModel
                : _localPrintGroupModel;
            printModel.AddOrUpdate(task.Group);
            // The event args carry the user's final status, so listeners can tell 打印完成 from 打印失败.
            ApplicationFramework.Notify("PrintSingleEventJoinCompleted",
                new OnPrintEventJoinCompletedEventArgs(task.Group, task.User, (PrintCardStatus) task.User.PrintStatus, task.IsSinglePrint));
        }

        /// <summary>
        /// Throws if this group UUID is printing or already has any queued task, including
        /// single-print tasks. Only users in 等待打印 are enqueued, with Index 0..n-1 in UserList
        /// order. An empty UserList queues nothing and leaves the timer as it is.
        /// </summary>
        public void StartPrintNewTaskGroup(CLPrintGroup group, string operatorName = "", string operationType = "", string remark = "")
        {
            if (group == null) throw new ArgumentNullException("group");

            lock (_queueLocker)
            {
                if ((_workingGroup != null && group.UUId == _workingGroup.UUId)
                    || _waittingPrintQueue.FirstOrDefault(t => t.Group.UUId == group.UUId) != null)
                {
                    throw new Exception(string.Format(Resource.SR.GetResource("打印任务[{0}]已经存在打印队列中！"), group.Name));
                }
                if (group.UserList.Any())
                {
                    var addedList = group.UserList.Where(t => t.PrintStatus == (int)PrintCardStatus.等待打印).ToList();
                    for (var i = 0; i < addedList.Count; i++)
                    {
                        _waittingPrintQueue.Enqueue(new RealPrintTask { Group = group, Index = i, User = addedList[i] ,Operator = operatorName,
                            OperationType = operationType, Remark = remark});
                    }
                    StartScheduler();
                }
            }
        }

        /// <summary>
        /// Returns silently when group or user is null, or when the user is not in the group's
        /// UserList. There is no duplicate check, and Index -1 with IsSinglePrint makes DoPrintTask
        /// skip the status check and UpdatePrintGroup skip the group-completion check.
        /// </summary>
        public void PrintSingleUser(CLPrintGroup group, CLPrintUser user, string operatorName = "", string operationType = "", string remark = "")
        {
            if (group != null && user != null && group.UserList.Contains(user))
            {
                lock (_queueLocker)
                {
                    _waittingPrintQueue.Enqueue(new RealPrintTask
                    {
                        Group = group,
                        Index = -1,
                        IsSinglePrint = true,
                        User = user,
                        Operator = operatorName,
                        OperationType = operationType,
                        Remark = remark
                    });
                    StartScheduler();
                }
            }
        }

        /// <summary>
        /// Rebuilds the queue without this group's tasks, keeping the order of the rest. A task
        /// already dequeued and printing is not affected. The group is set to 等待打印, saved, and
        /// GroupPrintCompleted is raised even when nothing was removed.
        /// </summary>
        public void StopPrintTaskGroup(CLPrintGroup group)
        {
            if (group != null)
            {
                lock (_queueLocker)
                {
                    var removedTasks = _waittingPrintQueue.Where(t => t.Group.UUId == group.UUId).ToList();
                    var retained = _waittingPrintQueue.Where(t => t.Group.UUId != group.UUId);
                    _waittingPrintQueue = new Queue<RealPrintTask>(retained);
                    if (removedTasks.Any())
                    {
                        foreach (var item in removedTasks)
                        {
                            var user = group.UserList.FirstOrDefault(t => t.UUId == item.User.UUId);
                            if (user != null)
                            {
                                // The choice depends on the queued user's PrintCount. For example,
                                // a user printed once before and queued again returns to 打印完成, and
                                // one never printed returns to 未打印.
                                user.PrintStatus = item.User.PrintCount > 0
                                    ? (int) PrintCardStatus.打印完成
                                    : (int) PrintCardStatus.未打印;
                            }
                        }
                    }
                    group.PrintStatu = (int)PrintCardStatus.等待打印;
                    var printModel = ApplicationFramework.CurrentParameter.IsOnline ||
                                     ApplicationFramework.CurrentParameter.IsLanClient
                        ? _remotePrintGroupModel
                        : _localPrintGroupModel;
                    printModel.AddOrUpdate(group);
                    ApplicationFramework.Notify("GroupPrintCompleted",
                        new OnPrintGroupCompltedEventArgs(group, PrintCardStatus.等待打印));
                    // Restarts the timer if other groups still have queued tasks.
                    if (_waittingPrintQueue.Any() && !_timer.Enabled)
                    {
                        _timer.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// The values passed in from this class range from 0 to 100, and 0 with an empty message
        /// clears the view.
        /// </summary>
        public void ShowProgress(int progress, string message)
        {
            if (ProgressView != null)
            {
                ProgressView.ShowProgress(progress, message, false);
            }
        }

        /// <summary>
        /// Queued groups are reset to 等待打印 only in memory; nothing is saved and no notification is
        /// raised. The timer is disposed here as well.
        /// </summary>
        public void Dispose()
        {
            _isCancelled = true;
            _timer.Enabled = false;
            _timer.Dispose();
            lock (_queueLocker)
            {
                if (_waittingPrintQueue.Any())
                {
                    foreach (var group in _waittingPrintQueue)
                    {
                        group.Group.PrintStatu = (int) PrintCardStatus.等待打印;
                    }
                    _waittingPrintQueue.Clear();
                }
            }
        }

        ~PrintTaskManager()
        {
            this.Dispose();
        }

        /// <summary>
        /// One unit of queued work: a user of a group, plus the operator details that
        /// RecordPrintCardLog writes. Join is filled in while printing, and Index is -1 for single
        /// prints.
        /// </summary>
        private class RealPrintTask
        {
            public CLPrintGroup Group { get; set; }

            public CLPrintUser User { get; set; }

            public CLEventUserJoin Join { get; set; }

            public int Index { get; set; }

            public bool IsFirst { get; set; }

            public bool IsLast { get; set; }

            public bool IsSinglePrint { get; set; }

            public string Operator { get; set; }

            public string OperationType { get; set; }

            public string Remark { get; set; }
        }
    }
}
