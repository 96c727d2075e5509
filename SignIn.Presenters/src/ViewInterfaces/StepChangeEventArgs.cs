using System;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 步骤改变事件参数
    /// </summary>
    public class StepChangeEventArgs : EventArgs
    {
        /// <summary>
        /// 步骤改变事件参数构造函数
        /// </summary>
        /// <param name="stepId"></param>
        /// <param name="stepView"></param>
        public StepChangeEventArgs(int stepId, SubStep stepView=null)
        {
            // StepView is optional and stays null when no SubStep is given.
            this.StepId = stepId;
            this.StepView = stepView;
        }

        /// <summary>
        /// 改变的步骤索引
        /// </summary>
        public int StepId { get; private set; }
        /// <summary>
        /// 步骤对应的子界面
        /// </summary>
        public SubStep StepView { get; private set; }
    }
}
