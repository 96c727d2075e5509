using System;

namespace SignIn.SelfService.Core.Entites
{
    public class ShowProcessParms
    {
        /// <summary>
        /// 实例化 ShowProcessParms 类的新实例。
        /// </summary>
        /// <param name="progress">进度值</param>
        /// <param name="useState">使用状态</param>
        public ShowProcessParms(int progress, string useState ="",bool showWaittingLayer=true)
        {
            // No range check is made here, so callers decide what values count as valid progress.
            this.Progress = progress;
            // Defaults to empty. ShowWaittingLayer defaults to true, so callers must pass false to
            // hide the waiting layer.
            this.UseState = useState;
            this.ShowWaittingLayer = showWaittingLayer;
        }
        /// <summary>
        /// 进度
        /// </summary>
        public int Progress { get; private set; }
        /// <summary>
        /// 使用状态
        /// </summary>
        public string UseState { get; private set; }
        /// <summary>
        /// 显示等待提示信息层
        /// </summary>
        public bool ShowWaittingLayer { get; private set; }
    }

}
