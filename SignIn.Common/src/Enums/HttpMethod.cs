namespace SignIn.Common.Enums
{
    public enum HttpMethod
    {
        /// <summary>
        /// GET = 0 is what an unset field defaults to.
        /// </summary>
        GET = 0,
        POST = 1,

        // Names other parts use for the values above.
        Get = GET,
        Post = POST,
    }
}
