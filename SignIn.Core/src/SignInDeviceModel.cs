/*
 * Saves scan devices matched by device code. AddOrUpdate first finds a stored device with the same
 * code through GetDeviceByCode, then calls RestoreUneditableProperties on the incoming entity
 * before the data access layer writes it.
 */
namespace SignIn.Core
{
    using SignIn.Common.Filters;
    using SignIn.Core.Interface;
    using SignIn.DataAccess.Interface;
    using SignIn.Entity;


    /// <summary>
    ///  扫描设备模型
    /// </summary>
    public class SignInDeviceModel : AbstractModelBase<CLSignInDevice>, ISignInDeviceModel
    {
        /// <summary>
        /// 扫描设备模型
        /// </summary>
        public SignInDeviceModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ISignInDeviceDataAccess>())
        {
        }

        public override void AddOrUpdate(CLSignInDevice entity)
        {
            var existEntity = GetDeviceByCode(entity.DeviceCode);
            // A code with no stored match is written as given; otherwise the stored device is
            // passed in before the write, so the lookup must come first.
            if(existEntity!=null)
                entity.RestoreUneditableProperties(existEntity);
            DataAccess.AddOrUpdate(entity);
        }


        /// <summary>
        /// 根据代码获取设备对象
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public CLSignInDevice GetDeviceByCode(string code)
        {
            // When several devices share a code, only the first one returned is used, including by
            // AddOrUpdate.
            FilterCondition filter = FilterCondition.CreateFilterCondition("DeviceCode", code);

            return GetFirstByFilter(filter);
        }
    }
}
