using SignIn.FaceIdentify.Model.Results;

namespace SignIn.FaceIdentify.Model
{
    /// <summary>
    /// Person group training status.
    /// </summary>
    public static class PersonGroupTrainingStatus
    {
        /// <summary>
        /// "notstarted"
        /// </summary>
        public const string Notstarted = "notstarted";

        /// <summary>
        /// "running"
        /// </summary>
        public const string Running = "running";

        /// <summary>
        /// "succeeded"
        /// </summary>
        public const string Succeeded = "succeeded";

        /// <summary>
        /// "failed"
        /// </summary>
        public const string Failed = "failed";
    }
}
