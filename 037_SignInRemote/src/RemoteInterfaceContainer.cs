using SignIn.Common.ServiceContainer;
using SignIn.Remote.Interface;

namespace SignIn.Remote
{
    public class RemoteInterfaceContainer : AbstractBaseVisitor
    {
        /// <summary>
        /// The private constructor leaves Instance as the only container.
        /// </summary>
        private RemoteInterfaceContainer() { }
        public static readonly IInterfaceVisitor Instance = new RemoteInterfaceContainer();
        /// <summary>
        /// Registers the base types first and then maps each remote interface to its concrete
        /// class.
        /// </summary>
        protected override void RegisterAllType()
        {
            base.RegisterAllType();
            RegisterType<IUserRemote, UserRemote>();
            RegisterType<IWallRemote, WallRemoteModel>();
        }
    }
}
