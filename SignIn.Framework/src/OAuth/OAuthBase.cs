/*
 * Builds OAuth 1.0 HMAC-SHA1 signed URLs for the API server and parses form-encoded token
 * responses. Each public builder resolves an address and hands it to Sign. Sign merges the URL's
 * own query, the caller's pairs and the oauth_ parameters, signs them with the application secret
 * and the token secret, and returns a new URL carrying the signature. Request-token, access-token
 * and service-call addresses differ only in the token, secret and extra pairs they pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using SignIn.Common.Enums;
using SignIn.Framework.Constants;

namespace SignIn.Framework.OAuth
{
    /// <summary>
    /// OAuth 1.0 (HMAC-SHA1) 服务地址：应用(AppKey/AppSecret)与用户令牌签名的API调用地址、请求令牌与访问令牌地址
    /// </summary>
    public static class OAuthBase
    {
        public const string RequestTokenPath = "/oauth/request_token.aspx";
        public const string AccessTokenPath = "/oauth/access_token.aspx";

        /// <summary>
        /// The unreserved set of RFC 3986; UrlEncode leaves exactly these ASCII characters
        /// unchanged.
        /// </summary>
        private const string UnreservedChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-._~";

        /// <summary>
        /// API服务器上的地址
        /// </summary>
        public static Uri BuildUri(string relativeUrl)
        {
            var baseUri = URLHelper.instance.ApiServerBaseUri;
            // An empty configured API server address falls back to the built-in host.
            return Combine(string.IsNullOrEmpty(baseUri) ? Builtin.Application.HostBase : baseUri, relativeUrl);
        }

        /// <summary>
        /// 大屏(墙)API服务器上的地址
        /// </summary>
        public static Uri BuildWUri(string relativeUrl)
        {
            return Combine(URLHelper.instance.WallApiUrl, relativeUrl);
        }

        /// <summary>
        /// 获取请求令牌的地址（仅应用签名）
        /// </summary>
        public static Uri BuildRequestTokenUri()
        {
            // No token or secret is passed here, so the signing key is the encoded application
            // secret followed by "&" with nothing after it, and no oauth_token is sent.
            return Sign(BuildUri(RequestTokenPath), HttpMethod.GET, null, null, null, true);
        }

        /// <summary>
        /// 以授权后的请求令牌与验证码换取访问令牌的地址
        /// </summary>
        public static Uri BuildAccessTokenUri(string token, string tokenSecret, string verifier)
        {
            return Sign(BuildUri(AccessTokenPath), HttpMethod.GET, token, tokenSecret,
                new[] { new KeyValuePair<string, string>(OAuthKey.Verifier, verifier) }, true);
        }

        /// <summary>
        /// Signs a service call with the application and the user's access token. For GET the
        /// pairs go into the query string; for POST they are only signed and the caller sends them
        /// as the form body.
        /// </summary>
        public static Uri BuildServiceCallUri(Uri uri, HttpMethod method, string token, string tokenSecret, params KeyValuePair<string, string>[] pairs)
        {
            // Only GET puts the pairs in the URL; with POST they still enter the signature, so the
            // body has to carry the same pairs for the signature to match.
            return Sign(uri, method, token, tokenSecret, pairs, method == HttpMethod.GET);
        }

        private static Uri Combine(string baseUri, string relativeUrl)
        {
            // An absolute http or https address is used as given and the base is ignored.
            if (relativeUrl != null && (relativeUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || relativeUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
            {
                return new Uri(relativeUrl);
            }
            return new Uri((baseUri ?? "").TrimEnd('/') + "/" + (relativeUrl ?? "").TrimStart('/'));
        }

        private static Uri Sign(Uri uri, HttpMethod method, string token, string tokenSecret, IEnumerable<KeyValuePair<string, string>> pairs, bool pairsInQuery)
        {
            if (uri == null) throw new ArgumentNullException("uri");
            var parameters = new List<KeyValuePair<string, string>>();
            // Parsed here rather than by HttpUtility.ParseQueryString, which starts System.Web's
            // runtime (under Mono that can hide the appSettings of a hosted domain).
            foreach (var part in uri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var index = part.IndexOf('=');
                parameters.Add(new KeyValuePair<string, string>(
                    Uri.UnescapeDataString((index < 0 ? part : part.Substring(0, index)).Replace('+', ' ')),
                    index < 0 ? "" : Uri.UnescapeDataString(part.Substring(index + 1).Replace('+', ' '))));
            }
            // Pairs with an empty key and the pair named requestjson are left out of both the
            // signature and the query.
            var requestParameters = (pairs ?? Enumerable.Empty<KeyValuePair<string, string>>())
                .Where(p => !string.IsNullOrEmpty(p.Key) && p.Key != "requestjson").ToList();
            // Each call gets a fresh nonce (a GUID as 32 hex digits) and a timestamp in whole Unix
            // seconds, truncated.
            var oauthParameters = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("oauth_consumer_key", Builtin.Application.AppKey ?? ""),
                new KeyValuePair<string, string>("oauth_nonce", Guid.NewGuid().ToString("N")),
                new KeyValuePair<string, string>("oauth_signature_method", "HMAC-SHA1"),
                new KeyValuePair<string, string>("oauth_timestamp", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString()),
                new KeyValuePair<string, string>("oauth_version", "1.0")
            };
            // oauth_token is added only when a token is given, so app-only calls omit it rather
            // than sending it empty.
            if (!string.IsNullOrEmpty(token))
            {
                oauthParameters.Add(new KeyValuePair<string, string>(OAuthKey.Token, token));
            }

            // Keys and values are encoded first, then sorted by encoded key and then by encoded
            // value, ordinal; a key present both in the URL and in the pairs keeps both entries,
            // ordered by value.
            var signed = parameters.Concat(requestParameters).Concat(oauthParameters)
                .Select(p => new KeyValuePair<string, string>(UrlEncode(p.Key), UrlEncode(p.Value)))
                .OrderBy(p => p.Key, StringComparer.Ordinal).ThenBy(p => p.Value, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value);
            // The base string uses the URL without query or fragment, because the query parameters
            // are already in the sorted list.
            var normalizedUrl = uri.GetLeftPart(UriPartial.Path);
            // The joined list is encoded a second time, so its "=" and "&" become %3D and %26,
            // giving a shape like GET&http%3A%2F%2Fhost%2Fpath&a%3D1%26oauth_consumer_key%3D...
            var signatureBase = method.ToString() + "&" + UrlEncode(normalizedUrl) + "&" + UrlEncode(string.Join("&", signed));
            var key = UrlEncode(Builtin.Application.AppSecret ?? "") + "&" + UrlEncode(tokenSecret ?? "");
            string signature;
            // After encoding, the key and the base string hold only ASCII characters, so ASCII
            // bytes lose nothing.
            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
            {
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(signatureBase)));
            }
            // The signature is appended only after signing, so it is not part of its own base
            // string.
            oauthParameters.Add(new KeyValuePair<string, string>("oauth_signature", signature));

            var queryParameters = parameters.Concat(pairsInQuery ? requestParameters : Enumerable.Empty<KeyValuePair<string, string>>()).Concat(oauthParameters);
            // The result is rebuilt from the normalized path, so any fragment of the input is
            // dropped and every query value is re-encoded with UrlEncode.
            return new Uri(normalizedUrl + "?" + string.Join("&", queryParameters.Select(p => UrlEncode(p.Key) + "=" + UrlEncode(p.Value))));
        }

        /// <summary>
        /// RFC 3986 percent-encoding of UTF-8 bytes, as OAuth requires.
        /// </summary>
        public static string UrlEncode(string value)
        {
            if (string.IsNullOrEmpty(value)) return "";
            var sb = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(value))
            {
                // Each UTF-8 byte is handled alone: "a b" becomes "a%20b", and "é", two bytes,
                // becomes "%C3%A9"; hex digits are upper case.
                if (b < 128 && UnreservedChars.IndexOf((char)b) >= 0) sb.Append((char)b);
                else sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// OAuth 响应解析
    /// </summary>
    public static class HYOAuth
    {
        /// <summary>
        /// "a=1&amp;b=2" → {a:1, b:2}; values are URL-decoded.
        /// </summary>
        public static Dictionary<string, string> Result2Dict(string result)
        {
            var dict = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(result)) return dict;
            foreach (var part in result.Trim().Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var index = part.IndexOf('=');
                var key = index < 0 ? part : part.Substring(0, index);
                // A later duplicate key replaces the earlier one; a part without "=" maps to an
                // empty value, and "+" is read as a space.
                dict[Uri.UnescapeDataString(key.Replace('+', ' '))] = index < 0 ? "" : Uri.UnescapeDataString(part.Substring(index + 1).Replace('+', ' '));
            }
            return dict;
        }
    }
}
