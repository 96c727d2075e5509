/*
 * Model for DistributionRule: AddOrUpdate is redeclared with new to carry AutoUpload, and both
 * current-rule reads carry AutoDownload, all naming IDistributionRuleRemoteModel.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity.Predistribution;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IDistributionRuleModel : IModelBase<DistributionRule>
    {
        [AutoUpload(typeof(IDistributionRuleRemoteModel))]
        new void AddOrUpdate(DistributionRule entity);
        [AutoDownload(typeof(IDistributionRuleRemoteModel))]
        DistributionRule GetEventCurrentRule(long eventId);
        /// <summary>
        /// This tag passes an extra true argument that the tag on GetEventCurrentRule does not.
        /// </summary>
        [AutoDownload(typeof(IDistributionRuleRemoteModel), true)]
        DistributionRule RefreshEventCurrentRule(long eventId);
    }
}
