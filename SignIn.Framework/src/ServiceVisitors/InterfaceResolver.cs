/*
 * Resolves interface types through a service container found by reflection, so callers get
 * implementations from an assembly this one refers to only by name. InterfaceResolver keeps one
 * delegate: either the one assigned at start-up, or one built on first read from a static field or
 * property of the named type that calls that container's two-parameter GetInterface.
 * BusinessInterfaceVisitor and RemoteVisitors each wrap their own static InterfaceResolver. The
 * first casts the result to the requested type; the second returns null while the current
 * application parameter reports offline mode.
 */
using System;
using System.Linq;
using System.Reflection;

namespace SignIn.Framework.ServiceVisitors
{
    /// <summary>
    /// Resolves interfaces through a container of an upper layer that this assembly cannot
    /// reference. The start-up sets Resolver; until then the container is looked up once by name
    /// (a static member holding an IInterfaceVisitor of SignIn.Common.ServiceContainer).
    /// </summary>
    internal class InterfaceResolver
    {
        private readonly string _containerTypeName;
        private readonly string _memberName;
        private Func<Type, object> _resolver;

        public InterfaceResolver(string containerTypeName, string memberName)
        {
            _containerTypeName = containerTypeName;
            _memberName = memberName;
        }

        public Func<Type, object> Resolver
        {
            // When FindContainer returns null nothing is cached, so the reflection search runs
            // again on every later read until a container appears or a delegate is assigned.
            get { return _resolver ?? (_resolver = FindContainer()); }
            set { _resolver = value; }
        }

        public object Resolve(Type interfaceType)
        {
            if (interfaceType == null) throw new ArgumentNullException("interfaceType");
            var resolver = Resolver;
            if (resolver == null)
            {
                // Reached when the named type, its static member or a matching GetInterface method
                // could not be found.
                throw new InvalidOperationException(string.Format("No service container for {0}: {1} was not found.", interfaceType.FullName, _containerTypeName));
            }
            return resolver(interfaceType);
        }

        private Func<Type, object> FindContainer()
        {
            // The name is assembly-qualified, and passing false makes a missing type or assembly
            // yield null instead of throwing.
            var type = Type.GetType(_containerTypeName, false);
            if (type == null) return null;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
            var field = type.GetField(_memberName, flags);
            var property = field == null ? type.GetProperty(_memberName, flags) : null;
            // A field wins over a property of the same name, and the property is only looked up
            // when no field exists; GetValue(null) works because both are searched as static.
            var container = field != null ? field.GetValue(null) : property != null ? property.GetValue(null, null) : null;
            if (container == null) return null;
            // The container's interfaces come before its own type, so an interface declaration of
            // GetInterface is taken ahead of the class method, and the first match is used.
            var method = container.GetType().GetInterfaces().Concat(new[] { container.GetType() })
                .SelectMany(t => t.GetMethods())
                .FirstOrDefault(m => m.Name == "GetInterface" && !m.IsGenericMethod && m.GetParameters().Length == 2 && m.GetParameters()[0].ParameterType == typeof(Type));
            if (method == null) return null;
            // The second parameter is taken to be an array; an empty array of its element type is
            // built once here and passed on every call.
            var noOverrides = Array.CreateInstance(method.GetParameters()[1].ParameterType.GetElementType(), 0);
            return t =>
            {
                try
                {
                    return method.Invoke(container, new object[] { t, noOverrides });
                }
                catch (TargetInvocationException ex)
                {
                    // Unwraps the reflection wrapper so callers see the exception thrown by the
                    // container itself.
                    throw ex.InnerException ?? ex;
                }
            };
        }
    }

    /// <summary>
    /// 业务接口访问器（容器在 SignIn.Core：ServiceVisitors.Visitors.BusinessInterfaceVisitor）
    /// </summary>
    public static class BusinessInterfaceVisitor
    {
        private static readonly InterfaceResolver Container = new InterfaceResolver("SignIn.Core.ServiceVisitors.Visitors, SignIn.Core", "BusinessInterfaceVisitor");

        /// <summary>
        /// 设置业务接口容器（启动时）
        /// </summary>
        public static Func<Type, object> Resolver
        {
            get { return Container.Resolver; }
            set { Container.Resolver = value; }
        }

        public static T GetInterface<T>()
        {
            return (T)Container.Resolve(typeof(T));
        }
    }

    /// <summary>
    /// 远程服务访问器（容器在 SignIn.Remote：RemoteInterfaceContainer.Instance）
    /// </summary>
    public static class RemoteVisitors
    {
        /// <summary>
        /// A separate static resolver from BusinessInterfaceVisitor's, so assigning one Resolver
        /// leaves the other untouched.
        /// </summary>
        private static readonly InterfaceResolver Container = new InterfaceResolver("SignIn.Remote.RemoteInterfaceContainer, SignIn.Remote", "Instance");

        /// <summary>
        /// 设置远程服务容器（启动时）
        /// </summary>
        public static Func<Type, object> Resolver
        {
            get { return Container.Resolver; }
            set { Container.Resolver = value; }
        }

        /// <summary>
        /// 离线模式下没有远程服务（返回 null）：[AutoUpload]/[AutoDownload] 只做本地操作
        /// </summary>
        public static object GetService(Type interfaceType)
        {
            var parameter = ApplicationFramework.CurrentParameter;
            // A missing current parameter counts as online, so the container is consulted.
            return parameter != null && parameter.IsOffline ? null : Container.Resolve(interfaceType);
        }
    }
}
