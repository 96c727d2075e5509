/*
 * Prints attendee chest cards one at a time from a single shared queue. StartPrintNewTaskGroup and
 * PrintSingleUser enqueue per-attendee tasks under _queueLocker and enable a WinForms timer
 * through the view's UiInvoke. Every 3 seconds the tick hands the next task to a BackgroundWorker
 * if it is idle. The worker prints through one shared PrintDocument with the group's cached card
 * style, then UpdateByTask records the outcome on the attendee and group, saves them and
 * broadcasts notifications. StopPrintTaskGroup removes a group's waiting tasks and resets its
 * attendees, and Dispose stops the timer and clears the queue.
 */
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Core.ServiceVisitors.Visitors;
using SignIn.Entity;
using SignIn.Presenters.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Presenters
{
    /// <summary>
    /// 打印任务管理器
    /// </summary>
    public sealed class PrintTaskManager : IDisposable
    {
        /// <summary>
        /// 打印任务管理器实例
        /// </summary>
        public static readonly PrintTaskManager Instance = new PrintTaskManager();
        /// <summary>
        /// 视图接口
        /// </summary>
        public IViewBase ProgressView { get; set; }

        /// <summary>
        /// Guards _waittingPrintQueue. The timer tick, the enqueue and stop methods, UpdateByTask
        /// on the worker thread and Dispose all take it before touching the queue.
        /// </summary>
        private readonly object _queueLocker = new object();
        /// <summary>
        /// Pending per-attendee tasks in FIFO order. It is not readonly because StopPrintTaskGroup
        /// replaces it with a filtered copy.
        /// </summary>
        private Queue<RealPrintTask> _waittingPrintQueue = new Queue<RealPrintTask>();
        /// <summary>
        /// One PrintDocument reused for every card. Print resets its duplex setting and handlers
        /// before each job.
        /// </summary>
        private readonly System.Drawing.Printing.PrintDocument _printDocument = new System.Drawing.Printing.PrintDocument();
        /// <summary>
        /// Card styles parsed from each group's PrintSetting, keyed by group UUId. An entry is
        /// added on the first print of a group and is never removed here.
        /// </summary>
        private readonly IDictionary<string, ChestCardStyle> _groupCardStyles = new Dictionary<string, ChestCardStyle>();
        /// <summary>
        /// Runs one print task at a time. The tick only starts it when IsBusy is false.
        /// </summary>
        private readonly BackgroundWorker _printWorker = new BackgroundWorker();
        /// <summary>
        /// Resolves to the System.Windows.Forms timer through the using directives, so Tick runs on
        /// the UI thread's message loop.
        /// </summary>
        private readonly Timer _timer;
        private readonly IPrintGroupModel _printGroupInterface;
        private readonly IEventJoinModel _eventJoinInterface;

        /// <summary>
        /// Set by Dispose so that the next tick switches the timer off.
        /// </summary>
        private bool _isCancelled;
        /// <summary>
        /// Group of the task the worker is printing, or null when idle. StartPrintNewTaskGroup uses
        /// it to refuse a group that is printing now.
        /// </summary>
        private CLPrintGroup _workingGroup;
        /// <summary>
        /// Page counter for the current card: 1 is the front and 2 the back.
        /// </summary>
        private int _printIndex = 1;
        /// <summary>
        /// Attendee and style of the card being printed, read by the PrintDocument event handlers.
        /// </summary>
        private CLEventUserJoin _printtingJoin;
        private ChestCardStyle _cardStyle;

        /// <summary>
        /// Private, so Instance is the only object. The timer stays disabled until StartScheduler
        /// enables it.
        /// </summary>
        private PrintTaskManager()
        {
            this._timer = new Timer();
            this._timer.Tick += new EventHandler(this._timer_Tick);
            this._timer.Interval = 3000;
            this._printWorker.DoWork += new DoWorkEventHandler(this.backWorker_DoWork);
            this._printGroupInterface = BusinessInterfaceVisitor.GetInterface<IPrintGroupModel>();
            this._eventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        /// <summary>
        /// Dispatches at most one task per tick, and only to an idle worker; while the worker is
        /// busy the queue waits for a later tick. Example: with 3 tasks queued and the worker idle,
        /// the tick dequeues one and leaves 2, and the timer stays on.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            lock (this._queueLocker)
            {
                if (!this._printWorker.IsBusy && this._waittingPrintQueue.Any())
                {
                    this._printWorker.RunWorkerAsync(this._waittingPrintQueue.Dequeue());
                }
                this._timer.Interval = 3000;

                if (this._isCancelled)
                {
                    this._timer.Enabled = false;
                    this._isCancelled = false;
                    return;
                }

                // The last task has already gone to the worker, which runs without the timer.
                // Later enqueues re-enable the timer through StartScheduler.
                if (!this._waittingPrintQueue.Any())
                {
                    this._timer.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Enables the timer through the view's UiInvoke. With no ProgressView set nothing starts,
        /// and queued tasks wait until a later call with a view, or until StopPrintTaskGroup
        /// enables the timer directly.
        /// </summary>
        private void StartScheduler()
        {
            if (this.ProgressView != null)
            {
                this.ProgressView.UiInvoke.Invoke(() =>
                {
                    if (!this._timer.Enabled)
                    {
                        this._timer.Enabled = true;
                    }
                });
            }
        }
        /// <summary>
        /// The argument is the task dequeued by the tick; anything else is ignored. _workingGroup
        /// is set before printing so that duplicate-start checks see the group while it prints.
        /// </summary>
        private void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var groupId = e.Argument as RealPrintTask;

            if (groupId != null)
            {
                this._workingGroup = groupId.Group;
                this.DoPrintTask(groupId);
            }

        }

        /// <summary>
        /// A group task whose attendee is no longer in Process state is dropped without printing,
        /// saving or notifying; single prints ignore the status. Progress moves through 10, 60 and
        /// 80, then 0 clears it.
        /// </summary>
        private void DoPrintTask(RealPrintTask task)
        {
            if (task != null)
            {
                //如果不是单点打印，且user打印状态不等于process状态
                if (!task.IsSinglePrint && task.User.PrintStatus != (int)PrintCardStatus.Process)
                {
                    this._workingGroup = null;
                    return;
                }
                this.ShowProgress(10, string.Format("正在准备打印[{0}]...", task.User.User.RealName));

                try
                {
                    //将打印任务所属组的卡片样式取出
                    if (!this._groupCardStyles.ContainsKey(task.Group.UUId))
                    {
                        // Parsed once per group UUId and then reused. A parse failure lands in the
                        // catch and marks the attendee Error.
                        this._groupCardStyles.Add(task.Group.UUId, task.Group.PrintSetting.ParseStyle());
                    }

                    //从相应队列获取打印任务的卡片样式
                    var chestStyle = this._groupCardStyles[task.Group.UUId];

                    this.ShowProgress(60, string.Format("正在打印[{0}]...", task.User.User.RealName));
                    this.Print(task.User, chestStyle);
                    //打印状态改为：completed
                    task.User.PrintStatus = (int)PrintCardStatus.Completed;
                    task.User.PrintCount += 1;
                    task.Group.AllPrintedCount += 1;
                }
                catch (Exception ex)
                {
                    // Any failure in style parsing or printing is logged and becomes Error status
                    // instead of leaving the worker.
                    Logger.Error(ex);
                    //如果打印过程出错：打印状态改为：error
                    task.User.PrintStatus = (int)PrintCardStatus.Error;
                }
                finally
                {
                    // Runs on success and on failure, so the working slot is cleared and the
                    // outcome is saved and broadcast in both cases.
                    this._workingGroup = null;
                    this._printtingJoin = null;
                    this.ShowProgress(80, "正在更新参会者打印信息...");
                    //打印结束，判断任务类型，如果是组任务，并且组内所有参会者均已打印：任务状态修改为：completed
                    //如果当前任务是单点打印，并且单点打印已完成自动签到：签到数增加
                    this.UpdateByTask(task);
                    this.ShowProgress(0, "");
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread after each attempted print. For a completed print it loads the
        /// stored attendee record by the print user's UUId and raises its PrintCount by one. If the
        /// group has auto sign-in on and the attendee is not yet signed in, it signs them in and
        /// flags the record for upload; EventJoinNumChanged is then raised from a separate
        /// BackgroundWorker. Example: the first card of an unsigned attendee in an auto-sign-in
        /// group ends with IsSignIn true, NeedUpLoad true and one notification.
        /// </summary>
        private void UpdateByTask(RealPrintTask task)
        {
            // Times are stamped even when the print failed.
            task.User.PrintTime = DateTime.Now;
            task.User.User.LastPrintTime = DateTime.Now;

            if (task.User.PrintStatus == (int)PrintCardStatus.Completed)
            {
                var join = this._eventJoinInterface.GetEventJoinByUuid(task.User.UUId);
                if (join != null)
                {
                    //打印次数增加
                    join.PrintCount += 1;
                    var canDispatch = false;
                    //自动签到
                    if (task.Group.AutoSignInChecked
                        && !join.IsSignIn)
                    {
                        join.IsSignIn = true;
                        join.SignInTime = DateTime.Now;
                        join.NeedUpLoad = true;
                        canDispatch = true;
                    }
                    this._eventJoinInterface.AddOrUpdate(join);
                    if (canDispatch)
                    {
                        var bgw = new BackgroundWorker();
                        bgw.DoWork += (sender, args) =>
                        {
                            ApplicationFramework.Notify("EventJoinNumChanged", new EventArgs());
                        };
                        bgw.RunWorkerAsync();
                    }
                }
            }
            //如果不是单点打印
            if (!task.IsSinglePrint)
            {
                //如果分组完全打印完毕(此处应该使用 group.TotalCount，而不应该使用userlist的length，可能会有初始user list中的数据和实际分配参会者人数不一致的问题)
                if (task.Group.UserList.Count(t => t.PrintCount <= 0) <= 0)
                {
                    // Reached only when every attendee in UserList has a PrintCount above zero.
                    // Example: counts 1, 1, 1, 0 keep the group open. Single prints never complete
                    // a group.
                    task.Group.PrintStatu = (int)PrintCardStatus.Completed;
                    task.Group.PrintTime = DateTime.Now;
                }
            }
            // The group is flagged for synchronisation whatever the outcome.
            task.Group.NeedSyn = true;

            // Points waiting tasks of the same group at this task's Group object, and a waiting
            // task for the same attendee at this User object, so later tasks see the updated
            // counts and statuses.
            lock (this._queueLocker)
            {
                foreach (var waitting in this._waittingPrintQueue.ToList())
                {
                    if (waitting.Group.UUId == task.Group.UUId)
                    {
                        waitting.Group = task.Group;
                        if (waitting.User.UUId == task.User.UUId)
                        {
                            waitting.User = task.User;
                        }
                    }
                }
            }

            // Saves the group, then broadcasts PrintSingleEventJoinCompleted with the attendee's
            // final status.
            this._printGroupInterface.AddOrUpdate(task.Group);
            ApplicationFramework.Notify("PrintSingleEventJoinCompleted",
                new OnPrintEventJoinCompletedEventArgs(task.Group, task.User, (PrintCardStatus)task.User.PrintStatus, task.IsSinglePrint));
        }

        /// <summary>
        /// 开始一个新的打印组任务
        /// 按组打印，按组队列打印
        /// </summary>
        /// <param name="group"></param>
        public void StartPrintNewTaskGroup(CLPrintGroup group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            lock (this._queueLocker)
            {
                // Throws if the group is printing now or has any task waiting; a queued single
                // print of the group counts too.
                if ((this._workingGroup != null && group.UUId == this._workingGroup.UUId) || this._waittingPrintQueue.FirstOrDefault(t => t.Group.UUId == group.UUId) != null)
                {
                    throw new Exception(string.Format("打印任务[{0}]已经存在打印队列中！", group.Name));
                }

                // An empty UserList queues nothing and leaves the timer off. A list with no
                // Process attendees still calls StartScheduler, and its first tick finds the queue
                // empty and switches off.
                if (group.UserList.Any())
                {
                    //只打印状态为process的参会者
                    var list = group.UserList.Where(t => t.PrintStatus == (int)PrintCardStatus.Process).ToList();
                    // Index counts only Process attendees. Example: statuses Wait, Process,
                    // Process give indexes 0 and 1.
                    for (var i = 0; i < list.Count; i++)
                    {
                        this._waittingPrintQueue.Enqueue(new RealPrintTask
                        {
                            Group = group,
                            Index = i,
                            User = list[i]
                        });
                    }
                    this.StartScheduler();
                }
            }
        }

        /// <summary>
        /// 开始单条打印任务
        /// </summary>
        /// <param name="group"></param>
        /// <param name="user"></param>
        public void PrintSingleUser(CLPrintGroup group, CLPrintUser user)
        {
            // Ignores null arguments and users that Contains does not find in the group's
            // UserList. There is no duplicate check, so the same attendee can be queued more than
            // once; Index -1 marks a task outside a group run.
            if (group != null && user != null && group.UserList.Contains(user))
            {
                lock (this._queueLocker)
                {
                    this._waittingPrintQueue.Enqueue(new RealPrintTask
                    {
                        Group = group,
                        Index = -1,
                        IsSinglePrint = true,
                        User = user
                    });
                    this.StartScheduler();
                }
            }
        }

        /// <summary>
        /// 终止一个打印任务组（包括执行中的单个打印任务和队列中等待的任务）
        /// </summary>
        /// <param name="group"></param>
        public void StopPrintTaskGroup(CLPrintGroup group)
        {
            // Only waiting tasks of the group are removed here; a task the worker has already
            // dequeued still prints and reports.
            if (group != null)
            {
                lock (this._queueLocker)
                {
                    var filteredItems = this._waittingPrintQueue.Where(t => t.Group.UUId == group.UUId).ToList();
                    var remainItems = this._waittingPrintQueue.Where(t => t.Group.UUId != group.UUId);
                    // Rebuilds the queue from the other groups' tasks, in their original order.
                    this._waittingPrintQueue = new Queue<RealPrintTask>(remainItems);
                    if (filteredItems.Any())
                    {
                        //所有失败的item变成可等待状态
                        foreach (var item in filteredItems)
                        {
                            // Each removed attendee returns to Completed if it was printed before,
                            // otherwise to Wait. Example: PrintCount 2 gives Completed and 0 gives
                            // Wait.
                            var user = group.UserList.FirstOrDefault(t => t.UUId == item.User.UUId);
                            if (user != null)
                            {
                                user.PrintStatus = item.User.PrintCount > 0 ? (int)PrintCardStatus.Completed : (int)PrintCardStatus.Wait;
                            }
                        }
                    }

                    //将任务组状态修改为：主动停止
                    group.PrintStatu = (int)PrintCardStatus.Failure;

                    // The group is marked Failure, saved and broadcast even when none of its tasks
                    // were waiting.
                    this._printGroupInterface.AddOrUpdate(group);
                    ApplicationFramework.Notify("GroupPrintCompleted", new OnPrintGroupCompltedEventArgs(group, PrintCardStatus.Failure));
                    // Restarts the timer directly so that tasks of other groups keep being
                    // dispatched.
                    if (this._waittingPrintQueue.Any() && !this._timer.Enabled)
                    {
                        this._timer.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// 执行实际的参会者打印操作
        /// </summary>
        /// <param name="user"></param>
        /// <param name="style"></param>
        private void Print(CLPrintUser user, ChestCardStyle style)
        {
            // A null user or style prints nothing. A two-sided style uses Horizontal duplex, a
            // one-sided style Simplex. Each handler is removed before it is added, so repeated
            // calls leave one subscription each. Print raises the page events on this worker
            // thread.
            if (user != null && style != null)
            {
                // Resets the page counter so that each card starts at its front.
                this._printIndex = 1;
                this._cardStyle = style;
                if (this._cardStyle.HasSide)
                {
                    this._printDocument.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Horizontal;
                }
                else
                {
                    this._printDocument.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Simplex;
                }
                this._printDocument.BeginPrint -= new System.Drawing.Printing.PrintEventHandler(this._printDocument_BeginPrint);
                this._printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this._printDocument_BeginPrint);
                this._printDocument.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(this._printDocument_PrintPage);
                this._printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this._printDocument_PrintPage);

                // The handlers draw this attendee; DoPrintTask clears it afterwards.
                this._printtingJoin = user.User;
                this._printDocument.Print();
            }
        }

        /// <summary>
        /// Raised once per job before any page, while _printIndex is 1, so the job name takes the
        /// first-side label.
        /// </summary>
        private void _printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            this._printDocument.DocumentName = string.Format("1页[({0}){1}]", this._printtingJoin.RealName,
                                                             this._printIndex == 1 ? "正面" : "反面");
        }

        /// <summary>
        /// Page 1 draws the style's front and page 2 its Side. Two-sided example: page 1 draws the
        /// front, the index becomes 2 and HasMorePages is set; page 2 draws Side, the index becomes
        /// 3 and printing ends. A one-sided style ends after page 1.
        /// </summary>
        private void _printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (this._printIndex == 1)
            {
                this._cardStyle.ParseStyleToPrinter(e.Graphics, this._printtingJoin);
            }
            else if (this._cardStyle.HasSide)
            {
                this._cardStyle.Side.ParseStyleToPrinter(e.Graphics, this._printtingJoin);
            }
            this._printIndex++;
            if (this._cardStyle.HasSide && this._printIndex < 3)
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// 进度提示方法
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="message"></param>
        public void ShowProgress(int progress, string message)
        {
            // Does nothing without a view. DoPrintTask calls it from the worker thread.
            if (this.ProgressView != null)
            {
                this.ProgressView.ShowProgress(progress, message);
            }
        }

        /// <summary>
        /// 释放资源（执行中的任务会被停止，等待队列中任务将清除，这些任务状态将恢复为可等待打印状态）
        /// </summary>
        public void Dispose()
        {
            // Sets the cancel flag before stopping the timer. Waiting groups are marked Failure in
            // memory only, without saving, and their attendees' statuses are left as they are.
            this._isCancelled = true;
            this._timer.Enabled = false;
            this._timer.Dispose();

            lock (this._queueLocker)
            {
                if (this._waittingPrintQueue.Any())
                {
                    foreach (var task in this._waittingPrintQueue)
                    {
                        //只将任务组打印状态改为：failure
                        task.Group.PrintStatu = (int)PrintCardStatus.Failure;
                    }
                    this._waittingPrintQueue.Clear();
                }
            }
        }

        /// <summary>
        /// The finalizer runs the same Dispose, including disposing the timer.
        /// </summary>
        ~PrintTaskManager()
        {
            this.Dispose();
        }

        #region inner
        /// <summary>
        /// One queued unit: an attendee and its group. UpdateByTask reassigns Group and User so
        /// that waiting tasks share the updated objects. Index is the attendee's position in a
        /// group run, or -1 for a single print.
        /// </summary>
        private class RealPrintTask
        {
            public CLPrintGroup Group { get; set; }
            public CLPrintUser User { get; set; }
            public int Index { get; set; }
            public bool IsFirst { get; set; }
            public bool IsLast { get; set; }
            public bool IsSinglePrint { get; set; }
        }
        #endregion
    }
}
