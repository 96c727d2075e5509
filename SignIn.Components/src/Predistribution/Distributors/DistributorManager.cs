/*
 * Runs room distribution for a list of predistribution joins under one rule. The constructor
 * builds one DistributeResult from the joins and rule, then passes that same instance to all three
 * distributors, so they share it. DoDistribution then runs them in a fixed order: single-bed
 * rooms, then partners, then double or multiple-bed rooms.
 */
using System.Collections.Generic;
using SignIn.Entity.Predistribution;

namespace SignIn.Components.Predistribution.Distributors
{
    public class DistributorManager
    {
        #region Field

        private readonly IList<PredistributionJoin> _srcJoins;
        private readonly DistributionRule _distributionRule;

        #endregion

        #region Constructor

        public DistributorManager(IList<PredistributionJoin> srcJoins, DistributionRule rule)
        {
            _srcJoins = srcJoins;
            _distributionRule = rule;

            DistributeResult = new DistributeResult(srcJoins, rule);
            SingleBedRoomDistributor = new SingleBedRoomDistributor(DistributeResult);
            PartnerDistributor = new PartnerDistributor(DistributeResult);
            DoubleOrMoreDistributor = new DefaultDoubleOrMultipleBedRoomDistributor(DistributeResult);
        }

        #endregion

        #region Property

        public DistributeResult DistributeResult { get; private set; }

        protected IDistributor SingleBedRoomDistributor { get; private set; }

        protected IDistributor PartnerDistributor { get; private set; }

        protected IDistributor DoubleOrMoreDistributor { get; private set; }

        #endregion

        #region Public Method

        /// <summary>
        /// Callers read the outcome from the DistributeResult property once this returns, since
        /// every distributor was handed that object.
        /// </summary>
        public void DoDistribution()
        {
            SingleBedRoomDistributor.Distribution();
            PartnerDistributor.Distribution();
            DoubleOrMoreDistributor.Distribution();
        }

        #endregion
    }
}
