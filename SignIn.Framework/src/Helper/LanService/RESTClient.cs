using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using SignIn.Common.Enums;
using SignIn.Framework.OAuth;

namespace SignIn.Framework.Helper.LanService
{
    /// <summary>
    /// Client of the local REST services (e.g. the card external screen's cardScreen/): POSTs one object and reads the
    /// JSON answer as T. Used by plug-in 032.
    /// </summary>
    public static class RESTClient
    {
        /// <summary>
        /// POST of data as the JSON body (json = true) or as the form field "data" (json = false). Json.NET, as callers
        /// pass anonymous objects (which the DataContract serializer refuses); dates in the form WCF services read.
        /// </summary>
        public static T PostRequest<T>(string url, object data, bool json)
        {
            var body = JsonConvert.SerializeObject(data, new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat, ContractResolver = new WcfDateResolver() });
            var content = HttpHelper.GetUrlContent(new Uri(url), HttpMethod.POST,
                new KeyValuePair<string, string>(json ? "" : "data", body));
            return string.IsNullOrEmpty(content) ? default(T) : JsonConvert.DeserializeObject<T>(content);
        }

        /// <summary>
        /// The entities' own ISO date converters give way to the settings' dates, the only form the services read.
        /// </summary>
        private class WcfDateResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?)) property.Converter = null;
                return property;
            }
        }
    }
}
