/*
 * Runs work on a BackgroundWorker and delivers either its result or its exception to callbacks
 * from RunWorkerCompleted. That event is raised through the starting thread's synchronization
 * context, such as the UI thread's. RunExFun instead runs synchronously and swaps any exception
 * for a fallback value.
 */
using System;
using System.ComponentModel;

namespace SignIn.SelfService.Core.Helper
{
    /// <summary>
    /// 页面接口的执行辅助：后台执行耗时操作，完成或出错时回到创建线程回调。
    /// </summary>
    public static class ViewHelper
    {
        public static void RunBackgroundWorker(Action<DoWorkEventArgs> doWork, Action<object> completed, Action<Exception> onException)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (s, e) => doWork(e);
            worker.RunWorkerCompleted += (s, e) =>
            {
                // Errors are logged and passed to onException, and completed then does not run;
                // either callback may be null, but doWork may not.
                if (e.Error != null)
                {
                    Common.Logger.Error(e.Error);
                    onException?.Invoke(e.Error);
                }
                else
                {
                    completed?.Invoke(e.Result);
                }
                worker.Dispose();
            };
            worker.RunWorkerAsync();
        }

        public static void RunBackgroundWorker(Action doWork, Action completed, Action<Exception> onException)
        {
            RunBackgroundWorker(e => doWork(), completed == null ? (Action<object>)null : r => completed(), onException);
        }

        /// <summary>
        /// 执行并返回结果；出错时记录日志并返回 onError
        /// </summary>
        public static T RunExFun<T>(Func<T> fun, T onError)
        {
            try
            {
                return fun();
            }
            catch (Exception ex)
            {
                // For example, RunExFun(() => int.Parse("x"), -1) logs the exception and returns
                // -1.
                Common.Logger.Error(ex);
                return onError;
            }
        }
    }
}
