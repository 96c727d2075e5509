using SignIn.Framework.Helper;
using SignIn.Framework.Resource;

namespace SignIn.Framework.OAuth
{
    /// <summary>
    /// Builds service addresses from one shared instance; self-hosted deployments derive every host
    /// from the configured extra domain.
    /// </summary>
    public class URLHelper
    {
        /// <summary>
        /// Created once, when the class is first used. Its isExtra field is set at that moment and
        /// stays fixed for the life of the instance.
        /// </summary>
        public static readonly URLHelper instance = new URLHelper();

        /// <summary>
        /// 判定是否为第三方部署
        /// </summary>
        private readonly bool isExtra = ConfigHelper.instance.IsExtraApp;

        /// <summary>
        /// 得到第三方域名 
        /// </summary>
        private string getHostDomain()
        {
            // ExtraDomain is inserted into each address as it is, with no trimming, between the
            // host prefix and the rest of the address.
            if (isExtra)
            {
                return ConfigHelper.instance.ExtraDomain;
            }
            // Only reached when not self-hosted; the address getters use resource strings in that
            // case instead.
            return "eventhost.example";
        }

        private string _wallApiUrl;
        /// <summary>
        /// Resource keys do not always match property names: this getter reads
        /// "WallApiServerBaseUri", ExtsWebApiUrl reads "ExtsWebApi" and SsoDomainUri reads
        /// "SsoDomain".
        /// </summary>
        public string WallApiUrl
        {
            get
            {
                // The backing fields below are never assigned in this class, so each getter falls
                // through to the domain or resource value.
                if (!string.IsNullOrEmpty(_wallApiUrl))
                {
                    return _wallApiUrl;
                }
                if (isExtra)
                {
                    return $"http://wallapi.{ getHostDomain() }/";
                }
                return ResourceVisitor.GetString("WallApiServerBaseUri");
            }
        }
        private string _fileUrl;
        public string FileUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(_fileUrl))
                {
                    return _fileUrl;
                }
                if (isExtra)
                {
                    return $"http://file.{ getHostDomain() }/";
                }
                return ResourceVisitor.GetString("FileUrl");
            }
        }
        private string _ExtsWebApiUrl;
        /// <summary>
        /// Self-hosted, this resolves to the "ext4." host. The fallback key is "ExtsWebApi",
        /// without "Url".
        /// </summary>
        public string ExtsWebApiUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(_ExtsWebApiUrl))
                {
                    return _ExtsWebApiUrl;
                }
                if (isExtra)
                {
                    return $"http://ext4.{ getHostDomain() }/";
                }
                return ResourceVisitor.GetString("ExtsWebApi");
            }
        }
        private string _MobileWebUrl;
        public string MobileWebUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(_MobileWebUrl))
                {
                    return _MobileWebUrl;
                }
                if (isExtra)
                {
                    return $"http://m5.{ getHostDomain() }/";
                }
                return ResourceVisitor.GetString("MobileWebUrl");
            }
        }
        private string _RemoteWallBaseUrl;
        /// <summary>
        /// The self-hosted value ends in a page path, "/home/index", rather than a slash. W5WebUrl
        /// appends "?id=" straight after it, so this address must hold no query of its own.
        /// </summary>
        public string RemoteWallBaseUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(_RemoteWallBaseUrl))
                {
                    return _RemoteWallBaseUrl;
                }
                if (isExtra)
                {
                    return $"http://interactive.{ getHostDomain() }/home/index";
                }
                return ResourceVisitor.GetString("RemoteWallBaseUrl");
            }
        }
        private string _ScreenUrl;
        public string ScreenUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(_ScreenUrl))
                {
                    return _ScreenUrl;
                }
                if (isExtra)
                {
                    return $"http://screen4.{ getHostDomain() }/";
                }
                return ResourceVisitor.GetString("ScreenUrl");
            }
        }
        private string _WallStaticUrl;
        public string WallStaticUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(_WallStaticUrl))
                {
                    return _WallStaticUrl;
                }
                if (isExtra)
                {
                    return $"http://s4.{ getHostDomain() }/";
                }
                return ResourceVisitor.GetString("WallStaticUrl");
            }
        }
        private string _ApiServerBaseUri;
        public string ApiServerBaseUri
        {
            get
            {
                if (!string.IsNullOrEmpty(_ApiServerBaseUri))
                {
                    return _ApiServerBaseUri;
                }
                if (isExtra)
                {
                    // Unlike the other self-hosted addresses, this one has no trailing slash;
                    // CheckVersionUrl joins its path with a single slash.
                    return $"http://newapi.{ getHostDomain() }";
                }
                return ResourceVisitor.GetString("ApiServerBaseUri");
            }
        }
        private string _SsoDomainUri;
        /// <summary>
        /// ForgotPasswordUrl and RegisterUrl append "index.html" directly to this value, so it
        /// needs a trailing slash. The self-hosted form has one; the resource value must too.
        /// </summary>
        public string SsoDomainUri
        {
            get
            {
                if (!string.IsNullOrEmpty(_SsoDomainUri))
                {
                    return _SsoDomainUri;
                }
                if (isExtra)
                {
                    return $"http://oauth.{ getHostDomain() }/";
                }
                return ResourceVisitor.GetString("SsoDomain");
            }
        }
        private string _WWWSiteDomain;
        public string WWWSiteDomain
        {
            get
            {
                if (!string.IsNullOrEmpty(_WWWSiteDomain))
                {
                    return _WWWSiteDomain;
                }
                if (isExtra)
                {
                    return $"http://corp.{ getHostDomain() }/";
                }
                return ResourceVisitor.GetString("WWWSiteDomain");
            }
        }
        private string _RewardSiteDomain;
        public string RewardSiteDomain
        {
            get
            {
                if (!string.IsNullOrEmpty(_RewardSiteDomain))
                {
                    return _RewardSiteDomain;
                }
                if (isExtra)
                {
                    return $"http://reward.{ getHostDomain() }/";
                }
                return ResourceVisitor.GetString("RewardSiteDomain");
            }
        }

        private string _W5Url;
        /// <summary>
        /// W5WebUrl does not read this property; it builds its address from RemoteWallBaseUrl.
        /// </summary>
        public string W5Url
        {
            get
            {
                if (!string.IsNullOrEmpty(_W5Url))
                {
                    return _W5Url;
                }
                if (isExtra)
                {
                    return $"http://w5.{ getHostDomain() }/";
                }
                return ResourceVisitor.GetString("W5Url");
            }
        }
        public string ForgotPasswordUrl()
        {
            // Only the SSO host changes with the deployment; the encoded return address after it
            // is fixed.
            return $"{SsoDomainUri}index.html?ReturnUrl"
                + "=%2Fconnect%2Fauthorize%2Fcallback%3Fclient_id%3Dlight%26redirect_uri%3Dhttps%253A%252F%252Flite.eventhost.e"
                + "xample%252Fcallback.html%26response_type%3Dcode%26scope%3Dopenid%2520AppGateway%26state%3D8389b675e74a4fe2"
                + "bef8578223e9c481%26code_challenge%3DgPkyJWxlEZFFBlZTd3v3Z8BA78e7Rsrz78i0Rcq5QBY%26code_challenge_meth"
                + "od%3DS256%26response_mode%3Dquery#/user/findpwd";
        }

        /// <summary>
        /// Builds the same string as ForgotPasswordUrl except for the fragment, which is
        /// "#/user/register" instead of "#/user/findpwd".
        /// </summary>
        public string RegisterUrl()
        {
            return $"{SsoDomainUri}index.html?ReturnUrl"
                + "=%2Fconnect%2Fauthorize%2Fcallback%3Fclient_id%3Dlight%26redirect_uri%3Dhttps%253A%252F%252Flite.eventhost.e"
                + "xample%252Fcallback.html%26response_type%3Dcode%26scope%3Dopenid%2520AppGateway%26state%3D8389b675e74a4fe2"
                + "bef8578223e9c481%26code_challenge%3DgPkyJWxlEZFFBlZTd3v3Z8BA78e7Rsrz78i0Rcq5QBY%26code_challenge_meth"
                + "od%3DS256%26response_mode%3Dquery#/user/register";
        }

        public string CheckVersionUrl()
        {
            // ApiServerBaseUri may or may not end with a slash; exactly one is used to join the path.
            return $"{ApiServerBaseUri.TrimEnd('/')}/EventV5/common/GetUpdateUrlByFileUrl.ashx?name=wallpc_lite";
        }

        /// <summary>
        /// wallId and fromappdata are inserted as given, with no URL encoding, so they must already
        /// be valid in a query string. For example, wallId "7" and fromappdata "x" append
        /// "?id=7&amp;bar=1&amp;app=evos3&amp;_fromappdata=x" to RemoteWallBaseUrl.
        /// </summary>
        public string W5WebUrl(string wallId,string fromappdata)
        {
            // The id is followed by the remaining query parameters, each joined with "&".
            return $"{RemoteWallBaseUrl}?id={wallId}&bar=1&app=evos3&_fromappdata={fromappdata}";
        }
    }
}
