using System;
using System.Collections;

namespace SignIn.Presenters.DataSynchronizer.DataDownloaders
{
    /// <summary>
    /// Contract for a one-shot download of one data type for one event.
    /// </summary>
    public interface IDataDownloader
    {
        Type DataType { get; }
        string DataTypeDescription { get; }
        long EventId { get; }

        IList Download();
    }

    /// <summary>
    /// Downloader of one entity type; Download returns items of T.
    /// </summary>
    public interface IDataDownloader<T> : IDataDownloader
    {
    }
}
