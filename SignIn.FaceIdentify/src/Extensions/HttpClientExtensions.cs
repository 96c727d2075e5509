/*
 * Adds PATCH overloads to HttpClient: each builds an HttpRequestMessage with the PATCH verb and
 * the given content and then sends it through SendAsync, so headers, the base address and the
 * handler pipeline come from the client.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace SignIn.FaceIdentify.Extensions
{
    /// <summary>
    /// HttpClient扩展方法
    /// </summary>
    public static class HttpClientExtensions
    {
        /// <summary>
        /// The overloads differ only in whether the URI is a string or a System.Uri and whether a
        /// CancellationToken is passed to SendAsync.
        /// </summary>
        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent content)
        {
            var request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri)
            {
                Content = content
            };

            return await client.SendAsync(request);
        }

        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, System.Uri requestUri, HttpContent content)
        {
            var request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri)
            {
                Content = content
            };

            return await client.SendAsync(request);
        }

        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent content, CancellationToken cancellationToken)
        {
            var request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri)
            {
                Content = content
            };

            // Cancelling the token cancels the pending send, and the returned task ends as
            // cancelled.
            return await client.SendAsync(request, cancellationToken);
        }

        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, System.Uri requestUri, HttpContent content, CancellationToken cancellationToken)
        {
            var request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri)
            {
                Content = content
            };

            return await client.SendAsync(request, cancellationToken);
        }
    }
}
