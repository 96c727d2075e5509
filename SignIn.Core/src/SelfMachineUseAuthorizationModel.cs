/*
 * Looks up self-service machine use authorizations through the authorization data access passed to
 * AbstractModelBase.
 */
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Common.Filters;

namespace SignIn.Core
{
    public class SelfMachineUseAuthorizationModel : AbstractModelBase<SelfMachineUseAuthorizationInfo>, ISelfMachineUseAuthorizationModel
    {
        public SelfMachineUseAuthorizationModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ISelfMachineAuthorizationDataAccess>())
        {

        }

        /// <summary>
        /// Builds one filter matching the Code property to the given code and returns the first
        /// record GetFirstByFilter finds for it.
        /// </summary>
        public SelfMachineUseAuthorizationInfo LoginByAuthAccessCode(string code, string machineCode)
        {
            FilterCondition f1 = FilterCondition.CreateFilterCondition(SelfMachineUseAuthorizationInfo.PropertyName.Code, code, SignIn.Common.Enums.FilterCompareType.Equal, SignIn.Common.Enums.FilterLogicType.Or);
            return this.GetFirstByFilter(f1);
        }

        public SelfMachineUseAuthorizationInfo RefreshUseAuthorizationInfo(string code, string machineCode)
        {
            return null;
        }
    }
}
