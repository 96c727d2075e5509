namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 跨多个子界面操作数据视图基接口
    /// </summary>
    public interface ISubStepView
    {
        /// <summary>
        /// 拥有该接口的父级界面
        /// </summary>
        IStepContainerView OwnerStepContainerView { get; }
        /// <summary>
        /// 检查是否能跳出当前步骤到下一步骤
        /// </summary>
        /// <returns></returns>
        bool CanToNextStep();
        /// <summary>
        /// 检查是否能跳出当前步骤到前一步骤
        /// </summary>
        /// <returns></returns>
        bool CanToPrevStep();
    }
}
