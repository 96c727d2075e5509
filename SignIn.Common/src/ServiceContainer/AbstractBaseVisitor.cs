/*
 * Base class for service locators backed by a Unity container that each instance owns. The
 * constructor adds the Interception extension and then calls RegisterAllType, where subclasses
 * register interface-to-implementation mappings through RegisterType, and GetInterface resolves
 * them. Each registered implementation is also set up for interface interception with policy
 * injection, so resolving through the interface can yield an intercepting proxy rather than the
 * implementation itself.
 */
using System;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace SignIn.Common.ServiceContainer
{
    public abstract class AbstractBaseVisitor : IInterfaceVisitor
    {
        protected IUnityContainer Container
        {
            get { return _container; }
        }

        private readonly IUnityContainer _container = new UnityContainer();

        /// <summary>
        /// RegisterAllType is virtual and runs from this constructor before any subclass
        /// constructor body has run, so an override cannot rely on fields that the subclass
        /// constructor sets.
        /// </summary>
        protected AbstractBaseVisitor()
        {
            InitContainer();
        }

        public TInterface GetInterface<TInterface>()
        {
            return _container.Resolve<TInterface>();
        }

        public object GetInterface(Type interfaceType, params ResolverOverride[] overrides)
        {
            return _container.Resolve(interfaceType, overrides);
        }

        private void InitContainer()
        {
            // Interception is added before registration because RegisterType configures
            // interceptors that need this extension.
            _container.AddNewExtension<Interception>();
            RegisterAllType();
        }

        protected virtual void RegisterAllType() {}


        protected void RegisterType<TFrom, TTo>(LifetimeManagerType lifetimeManagerType = LifetimeManagerType.ContainerControlled)
            where TTo : TFrom
        {
            var lifetimeManager = GetLifetimeManager(lifetimeManagerType);

            // The lifetime manager is attached to the TFrom-to-TTo mapping; the second
            // registration only adds interception settings to TTo.
            _container.RegisterType<TFrom, TTo>(lifetimeManager);

            //添加对象拦截
            _container.RegisterType<TTo>(
                new Interceptor<InterfaceInterceptor>(),
                new InterceptionBehavior<PolicyInjectionBehavior>()
                );
        }

        /// <summary>
        /// Returns a new manager on each call. Any value not matched, including
        /// ContainerControlled, yields a ContainerControlledLifetimeManager, which keeps one
        /// instance per container.
        /// </summary>
        protected LifetimeManager GetLifetimeManager(LifetimeManagerType type)
        {
            if (type == LifetimeManagerType.Transient)
            {
                return new TransientLifetimeManager();
            }
            else if (type == LifetimeManagerType.Hierarchical)
            {
                return new HierarchicalLifetimeManager();
            }
            else if (type == LifetimeManagerType.PerResolve)
            {
                return new PerResolveLifetimeManager();
            }
            else if (type == LifetimeManagerType.PerThread)
            {
                return new PerThreadLifetimeManager();
            }
            else if (type == LifetimeManagerType.ExternallyControlled)
            {
                return new ExternallyControlledLifetimeManager();
            }
            else
            {
                return new ContainerControlledLifetimeManager();
            }
        }
    }
}
