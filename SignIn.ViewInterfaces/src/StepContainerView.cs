using System;
using System.Collections.Generic;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// A wizard page; the container asks CanToNextStep or CanToPrevStep before leaving it, so
    /// validation belongs there.
    /// </summary>
    public interface ISubStepView
    {
        /// <summary>
        /// 所属ViewContainer
        /// </summary>
        IStepContainerView OwnerStepContainerView { get; }

        /// <summary>
        /// 是否可前往下一个视图
        /// </summary>
        /// <returns></returns>
        bool CanToNextStep();

        /// <summary>
        /// 是否可返回前一个视图
        /// </summary>
        /// <returns></returns>
        bool CanToPrevStep();
    }

    /// <summary>
    /// Hosts the wizard pages keyed by step id; SortedList keeps them in order, and ids must be
    /// unique.
    /// </summary>
    public interface IStepContainerView
    {
        SortedList<int, SubStep> StepViews { get; }

        /// <summary>
        /// 跳转至下一步
        /// </summary>
        bool ToNextStep();
        /// <summary>
        /// Returns false when the move is refused or there is no earlier step.
        /// </summary>
        bool ToPrevStep();
        /// <summary>
        /// 跳转至指定步骤
        /// </summary>
        /// <param name="step"></param>
        bool ToStep(int step);

        /// <summary>
        /// The id of the step now shown, one of the StepViews keys.
        /// </summary>
        int CurrentStep { get; }

        /// <summary>
        /// Raised after the step changes and carries the new step's id and page.
        /// </summary>
        event EventHandler<StepChangeEventArgs> OnStepChange;
    }
}
