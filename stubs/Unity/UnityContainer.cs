// Stand-in for Microsoft.Practices.Unity (the old Unity container): registrations, constructor injection,
// lifetime managers and the hook for the interception extension. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer : IDisposable
    {
        IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers);

        object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides);

        IUnityContainer AddExtension(UnityContainerExtension extension);
    }

    /// <summary>Gives a value for a constructor parameter in place of the container's own.</summary>
    public abstract class ResolverOverride
    {
        public abstract bool TryGetValue(ParameterInfo parameter, out object value);
    }

    /// <summary>Something added to a registration, such as an interceptor or a behavior.</summary>
    public abstract class InjectionMember
    {
        internal abstract void AddTo(Registration registration);
    }

    public abstract class UnityContainerExtension
    {
        protected IUnityContainer Container { get; private set; }

        internal void InitializeExtension(IUnityContainer container)
        {
            Container = container;
            Initialize();
        }

        protected virtual void Initialize() { }
    }

    internal class Registration
    {
        public Type MapTo;
        public LifetimeManager Lifetime;
        public InterfaceInterceptor Interceptor;
        public readonly List<Type> BehaviorTypes = new List<Type>();
    }

    public class UnityContainer : IUnityContainer
    {
        private readonly Dictionary<Tuple<Type, string>, Registration> _registrations = new Dictionary<Tuple<Type, string>, Registration>();
        private readonly List<UnityContainerExtension> _extensions = new List<UnityContainerExtension>();

        public IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            if (to == null) throw new ArgumentNullException(nameof(to));
            lock (_registrations)
            {
                var reg = GetRegistration(from ?? to, name, true);
                if (from != null && from != to) reg.MapTo = to;
                // As in Unity, a registration without a lifetime manager keeps the one it already has.
                if (lifetimeManager != null) reg.Lifetime = lifetimeManager;
                foreach (var member in injectionMembers ?? new InjectionMember[0]) member.AddTo(reg);
            }
            return this;
        }

        public IUnityContainer AddExtension(UnityContainerExtension extension)
        {
            _extensions.Add(extension);
            extension.InitializeExtension(this);
            return this;
        }

        public object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides)
        {
            if (t == null) throw new ArgumentNullException(nameof(t));
            var outer = PerResolveLifetimeManager.BeginResolve();
            try
            {
                return Build(t, name, resolverOverrides ?? new ResolverOverride[0]);
            }
            finally
            {
                PerResolveLifetimeManager.EndResolve(outer);
            }
        }

        public void Dispose()
        {
            lock (_registrations)
            {
                foreach (var reg in _registrations.Values)
                    (reg.Lifetime as IDisposable)?.Dispose();
                _registrations.Clear();
            }
        }

        private Registration GetRegistration(Type t, string name, bool create)
        {
            var key = Tuple.Create(t, name);
            Registration reg;
            if (!_registrations.TryGetValue(key, out reg) && create)
                _registrations[key] = reg = new Registration();
            return reg;
        }

        private object Build(Type t, string name, ResolverOverride[] overrides)
        {
            if (t == typeof(IUnityContainer) || t == typeof(UnityContainer)) return this;

            Registration reg;
            lock (_registrations) reg = GetRegistration(t, name, false);
            var lifetime = reg?.Lifetime;
            if (lifetime == null) return Create(t, reg, overrides);

            lock (lifetime)
            {
                var existing = lifetime.GetValue();
                if (existing != null) return existing;
                var created = Create(t, reg, overrides);
                lifetime.SetValue(created);
                return created;
            }
        }

        private object Create(Type t, Registration reg, ResolverOverride[] overrides)
        {
            var implementation = reg?.MapTo ?? t;
            Registration implementationReg = null;
            if (implementation != t)
            {
                lock (_registrations) implementationReg = GetRegistration(implementation, null, false);
                // The mapped type's own lifetime applies when the mapping has none.
                if (reg.Lifetime == null && implementationReg?.Lifetime != null)
                    return Wrap(t, Build(implementation, null, overrides), reg, implementationReg);
            }
            return Wrap(t, Construct(implementation, overrides), reg, implementationReg);
        }

        private object Wrap(Type t, object instance, Registration reg, Registration implementationReg)
        {
            // Interception is set on the mapping or on the implementation type, and needs the extension.
            var source = reg?.Interceptor != null ? reg : implementationReg?.Interceptor != null ? implementationReg : null;
            if (source == null || !t.IsInterface || !_extensions.OfType<Interception>().Any()) return instance;

            var behaviors = source.BehaviorTypes.Select(b => (IInterceptionBehavior)Resolve(b, null))
                .Where(b => b.WillExecute).ToList();
            return source.Interceptor.CreateProxy(t, instance, behaviors);
        }

        private object Construct(Type type, ResolverOverride[] overrides)
        {
            // An unregistered interface or abstract type fails here with InvalidOperationException
            // and is not wrapped in anything. Unity reports such failures as
            // ResolutionFailedException.
            if (type.IsInterface || type.IsAbstract)
                throw new InvalidOperationException($"The type {type.FullName} is not registered and cannot be constructed.");

            // The stub takes the constructor with the most parameters and, on a tie, the first one
            // listed. Unity first honors a constructor marked [InjectionConstructor] and fails
            // when two longest constructors have the same length.
            var ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (ctor == null)
                throw new InvalidOperationException($"The type {type.FullName} has no public constructor.");

            var args = ctor.GetParameters().Select(p =>
            {
                foreach (var o in overrides)
                {
                    object value;
                    if (o.TryGetValue(p, out value)) return value;
                }
                return Build(p.ParameterType, null, overrides);
            }).ToArray();
            return ctor.Invoke(args);
        }
    }

    public static class UnityContainerExtensions
    {
        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), null, null, injectionMembers);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), null, lifetimeManager, injectionMembers);
        }

        public static IUnityContainer RegisterType<T>(this IUnityContainer container, params InjectionMember[] injectionMembers)
        {
            return container.RegisterType(null, typeof(T), null, null, injectionMembers);
        }

        public static T Resolve<T>(this IUnityContainer container, params ResolverOverride[] overrides)
        {
            return (T)container.Resolve(typeof(T), null, overrides);
        }

        public static object Resolve(this IUnityContainer container, Type t, params ResolverOverride[] overrides)
        {
            return container.Resolve(t, null, overrides);
        }

        public static IUnityContainer AddNewExtension<TExtension>(this IUnityContainer container) where TExtension : UnityContainerExtension, new()
        {
            return container.AddExtension(new TExtension());
        }
    }
}
