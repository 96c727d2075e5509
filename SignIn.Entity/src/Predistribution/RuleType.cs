/*
 * Direction for predistribution rules, stored as 0 for forward and 1 for reverse.
 */
namespace SignIn.Entity.Predistribution
{
    /// <summary>
    /// 正向、逆向
    /// </summary>
    public enum RuleType
    {
        Forward = 0,
        Reverse = 1
    }
}
