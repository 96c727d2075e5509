/*
 * Runs a repeating background pass that fetches logs flagged for upload and sends them through the
 * business interface. A pass only runs when the client is online, or in auto mode with an external
 * connection. One shared instance owns a 5-second timer, Start and Stop only toggle it, and a
 * monitor lock on the timer object keeps passes from overlapping.
 */
using System;
using System.Linq;
using System.Timers;
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Framework;
using SignIn.Framework.Monitors;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Plugin.OperationLogRecorder
{
    internal class OperationLogUploader
    {
        internal static readonly OperationLogUploader DefaultUploader = new OperationLogUploader();

        private readonly Timer _uploadTimer = new Timer();

        private OperationLogUploader()
        {
            _uploadTimer.Elapsed += _uploadTimer_Elapsed;
            // Ticks fire on thread-pool threads and repeat every 5000 ms until Stop, so a slow
            // upload could overlap the next tick without the lock below.
            _uploadTimer.Interval = 5000;
        }

        private void _uploadTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunningParameter param = ApplicationFramework.CurrentParameter;

            //在线模式或者智能模式下检测到外网连接正常时才执行上传
            if (param.IsOnline
                || (param.IsAuto && NetworkStatusMonitor.DefaultMonitor.HasExtranet))
            {
                //尝试进入锁定
                if (System.Threading.Monitor.TryEnter(_uploadTimer))
                {
                    // A tick that finds the lock already held skips this round rather than waiting
                    // for it.
                    try
                    {
                        //获取操作记录接口
                        IOperationLogModel model = BusinessInterfaceVisitor.GetInterface<IOperationLogModel>();
                        //获取需要上传的操作记录
                        var logs = model.GetAllNeedUploadLogs();
                        //如果存在需要上传的日志，启动上传操作
                        if (logs.Any())
                        {
                            model.UploadLogs(logs);
                        }
                    }
                    catch (Exception exp)
                    {
                        // Errors are only logged, and the timer keeps firing, so later ticks try
                        // again.
                        Logger.Error(exp);
                    }
                    //解除锁定
                    finally
                    {
                        System.Threading.Monitor.Exit(_uploadTimer);
                    }
                }
            }
        }
        public void Start()
        {
            if (!_uploadTimer.Enabled)
            {
                _uploadTimer.Start();
            }
        }
        public void Stop()
        {
            if (_uploadTimer.Enabled)
            {
                _uploadTimer.Stop();
            }
        }
    }
}
