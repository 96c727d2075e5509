/*
 * Runs one action on a BackgroundWorker behind the host view's waiting layer, through a fluent
 * chain that must start with Process. Process creates the worker and shows the waiting layer, and
 * Completed and Run then attach to that worker. Run resets the exception flag, runs any PreProcess
 * action synchronously and starts the worker. When the work ends, the Completed action runs
 * through the view's UiInvoke unless told to stop after an exception, then the waiting layer is
 * hidden, then any Finally action runs, in the order they were subscribed. Without a host view
 * nothing is shown and exceptions are dropped.
 */
using System;
using System.ComponentModel;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    public class BackWorkExecuter : IDisposable
    {
        BackgroundWorker _worker;
        readonly IViewBase _hostView;
        Action _finallyAction;
        Action _preProcessAction;
        
        /// <summary>
        /// execption stop the process but not stop finally.
        /// </summary>
        bool _hasExecption;

        public BackWorkExecuter()
        {
            Id = Guid.NewGuid();
        }

        public BackWorkExecuter(IViewBase hostView)
            : this()
        {
            _hostView = hostView;
        }

        public Guid Id { get; private set; }

        public bool IsBusy
        {
            // False before Process has created a worker.
            get { return _worker != null && _worker.IsBusy; }
        }

        void ShowWaiting()
        {
            if (_hostView != null)
            {
                _hostView.ShowWaiting();
            }
        }

        void HideWaiting()
        {
            if (_hostView != null)
            {
                _hostView.HideWaiting();
            }
        }

        void HandleExecption(Exception e)
        {
            if (_hostView != null)
            {
                _hostView.HandleException(e);
            }
        }

        /// <summary>
        /// do something before begining.
        /// </summary>
        /// <param name="preProcessAction"></param>
        /// <returns></returns>
        public BackWorkExecuter PreProcess(Action preProcessAction)
        {
            _preProcessAction = preProcessAction;
            return this;
        }

        /// <summary>
        /// 异步执行的Action
        /// </summary>
        /// <param name="processAction"></param>
        /// <returns></returns>
        public BackWorkExecuter Process(Action processAction)
        {
            ShowWaiting();
            // Each call makes a new worker; handlers attached by earlier Completed calls stay on
            // the old one.
            _worker = new BackgroundWorker();
            _worker.DoWork += (sender, args) =>
                  {
                      try
                      {
                          processAction();
                      }
                      catch (Exception e)
                      {
                          _hasExecption = true;
                          // Runs on the worker thread, not the UI thread.
                          HandleExecption(e);
                      }
                  };
            return this;
        }

        /// <summary>
        /// 当Process()执行完以后需要执行的Action， 这个Action可以执行涉及UI 控件的操作
        /// </summary>
        /// <param name="processResultsAction"></param>
        /// <param name="onExecptionStop"></param>
        /// <returns></returns>
        public BackWorkExecuter Completed(Action processResultsAction, bool onExecptionStop = false)
        {
            //parameter:
            //当为真时，没有异常时，进行核心结果运行，如果有异常，则达到中断结果进行的目的
            _worker.RunWorkerCompleted += (sender, args) =>
                 {
                    try
                    {
                        // With onExecptionStop false, the default, the result action runs even
                        // after a failed Process; true skips it.
                        if (!_hasExecption || !onExecptionStop)
                        {
                            if (_hostView != null)
                            {
                                _hostView.UiInvoke(processResultsAction);
                            }
                            else
                            {
                                processResultsAction();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        HandleExecption(e);
                    }
                    finally
                    {
                        try
                        {
                            HideWaiting();
                        }
                        catch (Exception e)
                        {
                            HandleExecption(e);
                        }
                    }
                 };
            return this;
        }

        /// <summary>
        /// 无论执行是否成功，最后一个执行的Action， 可用于实现安全的资源释放
        /// </summary>
        /// <param name="finallyAction"></param>
        /// <returns></returns>
        public BackWorkExecuter Finally(Action finallyAction)
        {
            _finallyAction = finallyAction;
            return this;
        }

        /// <summary>
        /// 开始执行异步操作
        /// </summary>
        /// <returns></returns>
        public BackWorkExecuter Run()
        {
            if (_finallyAction != null)
            {
                // Subscribed here, after any Completed handler, so the finally action runs last.
                _worker.RunWorkerCompleted += (sender, args) =>
                    {
                        try
                        {
                            _finallyAction();
                        }
                        catch (Exception e)
                        {
                            HandleExecption(e);
                        }
                    };
            }

            // Runs on the caller's thread before the worker starts, so it can touch UI controls
            // when Run is called from the UI thread.
            InnerPreProcess();            
            _worker.RunWorkerAsync();
            return this;
        }

        private void InnerPreProcess()
        {
            _hasExecption = false;
            if (_preProcessAction != null)
                _preProcessAction();
        }

        public void Dispose()
        {
            if (_worker != null)
            {
                _worker.Dispose();
            }
        }
    }
}
