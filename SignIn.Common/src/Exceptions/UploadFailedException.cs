/*
 * Exception for a failed upload that keeps the rejected data and a label naming its type.
 */
using System;

namespace SignIn.Common.Exceptions
{
    public class UploadFailedException:SignInBaseException
    {
        public UploadFailedException(object failedData,string dataType,string message,Exception inneException=null):base(message,inneException)
        {
            // Stored as object with no type check; DataType is free text that describes it.
            FailedData = failedData;
            DataType = dataType;
        }

        public object FailedData { get; private set; }
        public string DataType { get; private set; }
    }
}
