using SignIn.Entity.Predistribution;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 添加/更新房间预分配规则
    /// </summary>
    public interface IAddOrUpdateDistributionRuleView : IAddOrUpdateView<DistributionRule>
    {
    }
}
