/*
 * In-process publish/subscribe dispatcher that stores handlers per key in an EventHandlerList,
 * which combines each key's handlers into one multicast delegate. Notify and NotifySyn look up the
 * key, try the plain EventHandler type first and then EventHandler<T> for the argument's static
 * type. They then call each handler in the invocation list, either on the calling thread or on the
 * thread pool. The key itself is passed as the sender argument.
 */
using System;
using System.ComponentModel;

namespace SignIn.Framework.EventDispatch
{
    internal class DefaultDispatcher : IDispatcher
    {
        /// <summary>
        /// Protected so derived dispatchers share one handler store. Each key should hold only one
        /// delegate type, because combining an EventHandler with an EventHandler&lt;T&gt; under the
        /// same key makes Delegate.Combine throw.
        /// </summary>
        protected readonly EventHandlerList Events = new EventHandlerList();

        #region IDispatcher 接口实现

        /// <summary>
        /// 注册事件处理程序
        /// </summary>
        /// <param name="key">事件键名</param>
        /// <param name="handler">事件处理代码</param>
        public void RegistHandler(object key, EventHandler handler)
        {
            Events.AddHandler(key, handler);
        }

        /// <summary>
        /// 注册事件处理程序
        /// </summary>
        /// <typeparam name="T">参数类型</typeparam>
        /// <param name="key">事件键名</param>
        /// <param name="handler">事件处理代码</param>
        public void RegistHandler<T>(object key, EventHandler<T> handler) where T : System.EventArgs
        {
            Events.AddHandler(key, handler);
        }

        /// <summary>
        /// 解除事件处理程序
        /// </summary>
        /// <param name="key">事件键名</param>
        /// <param name="handler">事件处理代码</param>
        public void UnRegistHandler(object key, EventHandler handler)
        {
            // Removing a handler that was never added, or from an unknown key, leaves the list
            // unchanged.
            Events.RemoveHandler(key, handler);
        }

        /// <summary>
        /// 解除事件处理程序
        /// </summary>
        /// <typeparam name="T">参数类型</typeparam>
        /// <param name="key">事件键名</param>
        /// <param name="handler">事件处理代码</param>
        public void UnRegistHandler<T>(object key, EventHandler<T> handler) where T : System.EventArgs
        {
            Events.RemoveHandler(key, handler);
        }

        /// <summary>
        /// 订阅通知
        /// </summary>
        /// <param name="key">事件键名</param>
        /// <param name="args">传递给事件处理程序的参数</param>
        public void NotifySyn<T>(object key, T args) where T : System.EventArgs
        {
            // The cast yields null both when the key is missing and when the stored delegate is
            // generic; either case moves on to the generic branch.
            var eventHandler = Events[key] as EventHandler;
            if (eventHandler != null)
            {
                // Handlers run in registration order on the calling thread, and an exception from
                // one skips the rest and reaches the caller.
                foreach (EventHandler handler in eventHandler.GetInvocationList())
                {
                    handler(key, args);
                }
            }
            else
            {
                // T comes from the caller's static argument type. A handler stored as
                // EventHandler<CheckUserActionEventArgs> only runs when T is exactly that type, so
                // passing the args typed as System.EventArgs makes this cast fail and no handler
                // runs.
                var returnEventHandler = Events[key] as EventHandler<T>;
                if (returnEventHandler != null)
                {
                    foreach (EventHandler<T> handler in returnEventHandler.GetInvocationList())
                    {
                        handler(key, args);
                    }
                }
            }
        }

        /// <summary>
        /// 订阅通知
        /// </summary>
        /// <param name="key">事件键名</param>
        /// <param name="args">传递给事件处理程序的参数</param>
        public void Notify<T>(object key, T args) where T : System.EventArgs
        {
            var eventHandler = Events[key] as EventHandler;
            if (eventHandler != null)
            {
                // Each delegate is started separately because BeginInvoke accepts only a
                // single-target delegate. The method returns without waiting, and handlers may
                // finish in any order.
                foreach (EventHandler handler in eventHandler.GetInvocationList())
                {
                    //使用BeginInvoke异步调用代理方法，自动从线程池中获取一个线程来执行
                    handler.BeginInvoke(key, args, null, null);
                }
            }
            else
            {
                var returnEventHandler = Events[key] as EventHandler<T>;
                if (returnEventHandler != null)
                {
                    foreach (EventHandler<T> handler in returnEventHandler.GetInvocationList())
                    {
                        handler.BeginInvoke(key, args, null, null);
                    }
                }
            }
        }
        #endregion
    }
}
