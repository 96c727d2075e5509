/*
 * Keeps the item that failed to upload, as an untyped object, with a label for its data type,
 * alongside the localized base message.
 */
using SignIn.Framework.Resource;

namespace SignIn.Framework.Exceptions
{
    public class UploadFailedException : SignInBaseException
    {
        public UploadFailedException(object failedData, string dataType, string message, System.Exception inneException = null)
            : base(message, inneException)
        {
            this.FailedData = failedData;
            this.DataType = dataType;
        }

        public object FailedData { get; private set; }

        public string DataType { get; private set; }
    }
}
