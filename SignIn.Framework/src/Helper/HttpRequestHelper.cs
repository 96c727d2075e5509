/*
 * Declares an HTTP request helper class that has no members.
 */
namespace SignIn.Framework.Helper
{
    public class HttpRequestHelper
    {
    }
}
