/*
 * Base for remote models that reload every entity of one event. Subclasses supply the handler path
 * and the request parameters.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System.Collections;
using System.Collections.Generic;

namespace SignIn.Remote
{
    public abstract class SupportRefreshByEventIdRemoteBase<TEntity> : BaseRemoteModel<TEntity> where TEntity : EntityObjectBase, new()
    {
        protected abstract KeyValuePair<string,string>[] CreateRefreshByEventIdParameters(long eventId);

        protected abstract string RefreshByEventIdUrl { get; }



        public virtual IList<TEntity> RefreshByEventId(long eventId)
        {
            var parameters = CreateRefreshByEventIdParameters(eventId);
            // The parameters go only into BuildServiceCallUri. GetUrlContent receives an empty
            // array, unlike the other remote calls here, which pass the parameters to both.
            var resultJson = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(RefreshByEventIdUrl), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters), HttpMethod.GET,new KeyValuePair<string,string>[0]);
            // The reply is deserialized directly as a list of TEntity, with no success/data
            // envelope check.
            return JsonConvert.DeserializeObject<List<TEntity>>(resultJson);
        }
    }
}
