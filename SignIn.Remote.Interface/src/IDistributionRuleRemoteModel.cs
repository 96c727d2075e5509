/*
 * Declares the calls for an event's room pre-distribution rule: reading the current rule by event
 * id, saving a rule, and refreshing the current rule.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Entity.Predistribution;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// The room pre-distribution rule of an event.
    /// </summary>
    public interface IDistributionRuleRemoteModel
    {
        DistributionRule GetEventCurrentRule(long eventId);
        void AddOrUpdate(DistributionRule model);
        DistributionRule RefreshEventCurrentRule(long eventId);
    }
}
