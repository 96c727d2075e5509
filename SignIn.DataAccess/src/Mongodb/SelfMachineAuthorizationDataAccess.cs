/*
 * Binds SelfMachineUseAuthorizationInfo records to AbstractMongodbDao and its interface; every
 * behaviour comes from the base class.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.SelfServiceMachine;

namespace SignIn.DataAccess.Mongodb
{
    public class SelfMachineAuthorizationDataAccess : AbstractMongodbDao<SelfMachineUseAuthorizationInfo>,ISelfMachineAuthorizationDataAccess
    {
    }
}
