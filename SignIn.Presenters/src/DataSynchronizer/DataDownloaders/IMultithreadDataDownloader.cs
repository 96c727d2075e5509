/*
 * Adds to a typed downloader the paged data model it reads from, a progress event and a ClearOld
 * flag.
 */
using System.ComponentModel;
using SignIn.Core.Interface;
using SignIn.Entity;

namespace SignIn.Presenters.DataSynchronizer.DataDownloaders
{
    public interface IMultithreadDataDownloader<T> : IDataDownloader<T>
        where T : EntityObjectBase, new()
    {
        ISupportRefreshByPageModelBase<T> RefreshDataModel { get; }
        event ProgressChangedEventHandler ProgressChanged;
        bool ClearOld { get; set; }
    }
}
