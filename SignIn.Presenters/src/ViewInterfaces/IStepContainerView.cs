using System;
using System.Collections.Generic;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 跨多个子界面的操作数据视图基接口
    /// </summary>
    public interface IStepContainerView
    {
        /// <summary>
        /// 步骤序号关联的子界面
        /// 此处没有使用字典，而是使用的<see cref="SortedList{TKey,TValue}"/>，是为了使用排序功能
        /// </summary>
        SortedList<int, SubStep> StepViews { get; }
        /// <summary>
        /// 移动到下一步骤
        /// </summary>
        bool ToNextStep();
        /// <summary>
        /// 移动到上一步骤
        /// </summary>
        bool ToPrevStep();
        /// <summary>
        /// 移动到指定步骤
        /// </summary>
        /// <param name="step"></param>
        bool ToStep(int step);
        /// <summary>
        /// 当前步骤
        /// </summary>
        int CurrentStep { get; }
        /// <summary>
        /// 步骤改变事件
        /// </summary>
        event EventHandler<StepChangeEventArgs> OnStepChange;
    }
}
