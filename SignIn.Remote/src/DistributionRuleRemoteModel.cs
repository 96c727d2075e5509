/*
 * Reads and saves an event's pre-distribution rule through the base remote model. Reading sends
 * the event id to the rule handler via the authorised fetch and turns any returned message into a
 * SignInBaseException. Saving hands the rule to the base save routine, whose handler path comes
 * from SaveUrl.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;

namespace SignIn.Remote
{
    public class DistributionRuleRemoteModel : BaseRemoteModel<Entity.Predistribution.DistributionRule>, IDistributionRuleRemoteModel
    {
        public Entity.Predistribution.DistributionRule GetEventCurrentRule(long eventId)
        {
            // Every call is a fresh remote read; nothing is cached here.
            return this.RefreshEventCurrentRule(eventId);
        }
        public void AddOrUpdate(Entity.Predistribution.DistributionRule model)
        {
            string msg;
            var isSucceed = this.SaveModelToRemoteService(model, out msg);
            // A null result or any non-empty message counts as failure, so a save that returns a
            // result together with a message still throws.
            if (isSucceed == null || !String.IsNullOrEmpty(msg))
            {
                throw new SignInBaseException(msg, null);
            }

        }

        protected override string SaveUrl
        {
            get
            {
                return "/EventV5/Predistribute/SaveEventPredistributeRuleHandler.ashx";
            }
        }
        /// <summary>
        /// 刷新获取赛事当前分配规则
        /// </summary>
        public Entity.Predistribution.DistributionRule RefreshEventCurrentRule(long eventId)
        {
            var requestData = new KeyValuePair<string, string>[] { 
                new KeyValuePair<string,string>("eid",eventId.ToString())
            };

            string message;
            var item = GetAuthorizedEntityFromRemote<Entity.Predistribution.DistributionRule>("/EventV5/Predistribute/GetEventPredistributeRuleHandler.ashx", HttpMethod.GET, requestData, out message);

            if (!String.IsNullOrEmpty(message))
            {
                throw new SignInBaseException(message, null);
            }
            return item;

        }
    }
}
