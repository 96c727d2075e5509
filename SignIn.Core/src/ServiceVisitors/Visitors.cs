/*
 * Exposes the shared visitor singletons that callers use to reach business and data-access
 * services.
 */
using static SignIn.Common.Logger;
using SignIn.DataAccess.Interface;
using SignIn.Core.Interface;
using SignIn.Common.ServiceContainer;

namespace SignIn.Core.ServiceVisitors
{
    public static class Visitors
    {
        /// <summary>
        /// The getter always returns null.
        /// </summary>
        internal static IInterfaceVisitor RemoteInterfaceVisitor { get { return null; } }
        public static readonly IInterfaceVisitor BusinessInterfaceVisitor = BusinessInterfaceContainer.Instance;
        internal static readonly IInterfaceVisitor DataAccessInterfaceVisitor = DataAccessInterfaceContainer.Instance;
    }
}
