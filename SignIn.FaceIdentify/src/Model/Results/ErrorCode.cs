/*
 * Result error codes; Exception and TimeOut reuse HTTP status numbers 500 and 504.
 */
namespace SignIn.FaceIdentify.Model.Results
{
    public enum ErrorCode
    {
        None = 0,

        Exception = 500,

        /// <summary>
        /// TimeOut operation.
        /// </summary>
        TimeOut = 504
    }
}
