// ValidatedResult, IValidator: what the room validators share (missing in the first commit), written from their callers.
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity.Predistribution;

namespace SignIn.Components.Predistribution.Validators
{
    public interface IValidator
    {
        void DoValidate();
    }

    /// <summary>
    /// 验证结果：全部参会人员（各自带着验证消息）与验证所用的规则
    /// </summary>
    public class ValidatedResult
    {
        private readonly IList<PredistributionJoin> _joins;

        public ValidatedResult(IList<PredistributionJoin> joins, DistributionRule rule)
        {
            _joins = joins;
            ValidateRule = rule;
        }

        public DistributionRule ValidateRule { get; private set; }

        public IList<PredistributionJoin> GetAllJoins()
        {
            return _joins;
        }

        /// <summary>
        /// 要验证的参会人员：不参与分房的除外
        /// </summary>
        public IList<PredistributionJoin> GetNeedValidateJoins()
        {
            return _joins.Where(t => !t.IsNotDistribute).ToList();
        }
    }
}
