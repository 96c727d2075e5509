namespace SignIn.Core
{
    /// <summary>
    /// Shape of a server error reply: {"Error":{"Code":...,"Message":...}}.
    /// </summary>
    public class RemoteServiceErrorResponse
    {
        /// <summary>
        /// Error details
        /// </summary>
        public RemoteServiceResponseBody Error { get; set; }

        /// <summary>
        /// Parameterless constructor for JSON deserialization.
        /// </summary>
        public RemoteServiceErrorResponse()
        {
        }
    }

    public class RemoteServiceResponseBody
    {
        /// <summary>
        /// Error code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Error message
        /// </summary>
        public string Message { get; set; }
    }
}
