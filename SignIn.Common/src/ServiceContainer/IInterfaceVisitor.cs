/*
 * Gets a service by its generic type, or by its runtime Type with Unity resolver overrides.
 */
using Microsoft.Practices.Unity;
using System;

namespace SignIn.Common.ServiceContainer
{
    public interface IInterfaceVisitor
    {
        TInterface GetInterface<TInterface>();

        object GetInterface(Type interfaceTypet, params ResolverOverride[] overrides);
    }
}
