/*
 * Wraps data sync records in the shared model base over the data access from
 * DataAccessInterfaceVisitor, and makes Clear empty that store.
 */
using SignIn.Core.Interface;
using SignIn.DataAccess.Abstraction;
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.Core
{
    public class DataSyncInfoModel : AbstractModelBase<DataSyncInfo>, IDataSyncInfoModel
    {
        public DataSyncInfoModel() : base(DataAccessInterfaceVisitor.Instance.GetInterface<IDataSyncInfoDataAccess>())
        {
        }

        public override void Clear()
        {
            this.DataAccess.Clear();
        }
    }
}
