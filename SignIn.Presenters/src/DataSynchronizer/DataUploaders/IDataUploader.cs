/*
 * Contract for an uploader bound to one data type and event, whose Upload returns an untyped list.
 */
using System;
using System.Collections;

namespace SignIn.Presenters.DataSynchronizer.DataUploaders
{
    public interface IDataUploader 
    {
        Type DataType { get; }
        string DataTypeDescription { get; }
        long EventId { get; }

        IList Upload();
    }
}
