// Stand-in for Microsoft.Practices.Unity.InterceptionExtension (Unity's interception): interface interception by
// proxies emitted with Reflection.Emit (System.Runtime.Remoting.Proxies.RealProxy where an interface can't be emitted),
// interception behaviors and the attribute-driven call-handler pipeline.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>The container extension that turns on interception for registrations that ask for it.</summary>
    public class Interception : UnityContainerExtension
    {
    }

    /// <summary>
    /// Unity's IParameterCollection is also an IList, with indexers by position and name and
    /// lookups of parameter names; this one offers only Count, GetParameterInfo by position and
    /// CopyTo.
    /// </summary>
    public interface IParameterCollection
    {
        int Count { get; }

        ParameterInfo GetParameterInfo(int index);

        void CopyTo(Array array, int index);
    }

    public interface IMethodInvocation
    {
        IParameterCollection Arguments { get; }

        object Target { get; }

        MethodBase MethodBase { get; }

        IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs);

        IMethodReturn CreateExceptionMethodReturn(Exception ex);
    }

    /// <summary>
    /// Unlike Unity's IMethodReturn, this one has no Outputs collection or invocation context; out
    /// values travel only through the internal MethodReturn.
    /// </summary>
    public interface IMethodReturn
    {
        object ReturnValue { get; set; }

        Exception Exception { get; set; }
    }

    public delegate IMethodReturn InvokeHandlerDelegate(IMethodInvocation input, GetNextHandlerDelegate getNext);

    public delegate InvokeHandlerDelegate GetNextHandlerDelegate();

    public interface ICallHandler
    {
        IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext);

        int Order { get; set; }
    }

    /// <summary>Put on a method (of the interface or of the class) or on a type to run its handler around calls.</summary>
    public abstract class HandlerAttribute : Attribute
    {
        /// <summary>
        /// Unity's HandlerAttribute also carries an Order property, which this stub lacks, so
        /// handler order here comes only from the Order that each CreateHandler sets on its
        /// handler.
        /// </summary>
        public abstract ICallHandler CreateHandler(IUnityContainer container);
    }

    public delegate IMethodReturn InvokeInterceptionBehaviorDelegate(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);

    public delegate InvokeInterceptionBehaviorDelegate GetNextInterceptionBehaviorDelegate();

    public interface IInterceptionBehavior
    {
        IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);

        IEnumerable<Type> GetRequiredInterfaces();

        bool WillExecute { get; }
    }

    /// <summary>Asks the container to wrap the resolved object in an interceptor of type T.</summary>
    public class Interceptor<TInterceptor> : InjectionMember where TInterceptor : InterfaceInterceptor, new()
    {
        /// <summary>
        /// Unity's Interceptor&lt;T&gt; accepts any type or instance interceptor, such as
        /// virtual-method or transparent-proxy interceptors; this constraint admits only
        /// InterfaceInterceptor and its subclasses.
        /// </summary>
        internal override void AddTo(Registration registration) => registration.Interceptor = new TInterceptor();
    }

    /// <summary>Adds a behavior of type T, resolved from the container, to the interception pipeline.</summary>
    public class InterceptionBehavior<TBehavior> : InjectionMember where TBehavior : IInterceptionBehavior
    {
        internal override void AddTo(Registration registration) => registration.BehaviorTypes.Add(typeof(TBehavior));
    }

    /// <summary>Runs the handlers that HandlerAttributes attach to the called method, its class or its interface.</summary>
    public class PolicyInjectionBehavior : IInterceptionBehavior
    {
        private readonly IUnityContainer _container;
        private readonly Dictionary<MethodBase, List<ICallHandler>> _pipelines = new Dictionary<MethodBase, List<ICallHandler>>();

        public PolicyInjectionBehavior(IUnityContainer container)
        {
            _container = container;
        }

        public IEnumerable<Type> GetRequiredInterfaces() => Type.EmptyTypes;

        public bool WillExecute => true;

        /// <summary>
        /// Unity's PolicyInjectionBehavior runs the handlers of every injection policy, including
        /// rule-driven policies added through the Interception extension; this one collects only
        /// the HandlerAttributes on the method, its declaring type and the implementing class.
        /// </summary>
        public IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
        {
            var handlers = GetHandlers(input);
            if (handlers.Count == 0) return getNext()(input, getNext);

            var index = 0;
            GetNextHandlerDelegate next = null;
            next = () =>
            {
                index++;
                if (index < handlers.Count) return handlers[index].Invoke;
                return (i, g) => getNext()(i, getNext);
            };
            return handlers[0].Invoke(input, next);
        }

        /// <summary>
        /// Handlers are made once per method and reused for every later call; those with an Order run first, in
        /// ascending order, then those with none (0).
        /// </summary>
        private List<ICallHandler> GetHandlers(IMethodInvocation input)
        {
            lock (_pipelines)
            {
                List<ICallHandler> handlers;
                if (_pipelines.TryGetValue(input.MethodBase, out handlers)) return handlers;

                var attributes = new List<HandlerAttribute>();
                var method = input.MethodBase;
                attributes.AddRange(method.DeclaringType.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());
                attributes.AddRange(method.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());
                var implementation = FindImplementation(input.Target?.GetType(), method);
                if (implementation != null && implementation != method)
                {
                    attributes.AddRange(implementation.DeclaringType.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());
                    attributes.AddRange(implementation.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<HandlerAttribute>());
                }

                var created = attributes.Select(a => a.CreateHandler(_container)).ToList();
                handlers = created.Where(h => h.Order != 0).OrderBy(h => h.Order)
                    .Concat(created.Where(h => h.Order == 0)).ToList();
                _pipelines[method] = handlers;
                return handlers;
            }
        }

        private static MethodInfo FindImplementation(Type targetType, MethodBase method)
        {
            var declaring = method.DeclaringType;
            if (targetType == null || !declaring.IsInterface || !declaring.IsAssignableFrom(targetType)) return null;
            var map = targetType.GetInterfaceMap(declaring);
            var index = Array.IndexOf(map.InterfaceMethods, method);
            return index < 0 ? null : map.TargetMethods[index];
        }
    }

    /// <summary>Intercepts calls made through one interface of the target, by a remoting transparent proxy.</summary>
    public class InterfaceInterceptor
    {
        internal object CreateProxy(Type interfaceType, object target, IList<IInterceptionBehavior> behaviors)
        {
            var pipeline = new InterceptingRealProxy(interfaceType, target, behaviors);
            // Unity's InterfaceInterceptor emits a proxy class for the interface; here an
            // interface that is not public, or that has generic methods, gets a remoting
            // transparent proxy instead.
            return ProxyEmitter.Create(interfaceType, pipeline) ?? pipeline.GetTransparentProxy();
        }
    }

    internal class InterceptingRealProxy : RealProxy
    {
        private readonly Type _interfaceType;
        private readonly object _target;
        private readonly IList<IInterceptionBehavior> _behaviors;

        public InterceptingRealProxy(Type interfaceType, object target, IList<IInterceptionBehavior> behaviors)
            : base(interfaceType)
        {
            _interfaceType = interfaceType;
            _target = target;
            _behaviors = behaviors;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var result = Run(call.MethodBase, call.Args);
            if (result == null)
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            if (result.Exception != null)
                return new ReturnMessage(result.Exception, call);
            var outputs = ((MethodReturn)result).Outputs;
            return new ReturnMessage(result.ReturnValue, outputs, outputs?.Length ?? 0, call.LogicalCallContext, call);
        }

        internal object Target => _target;

        /// <summary>Runs the behaviors and then the target for one call; args receives the out values.</summary>
        internal IMethodReturn Run(MethodBase method, object[] args)
        {
            var input = new MethodInvocation(_target, Redeclared(method), args);

            IMethodReturn result;
            if (method.DeclaringType == typeof(object))
            {
                result = InvokeTarget(input);
            }
            else
            {
                var index = 0;
                GetNextInterceptionBehaviorDelegate next = null;
                next = () =>
                {
                    if (index < _behaviors.Count) return _behaviors[index++].Invoke;
                    return (i, g) => InvokeTarget(i);
                };
                result = next()(input, next);
            }
            return result;
        }

        /// <summary>
        /// A call made through a base interface runs as the proxied interface's re-declaration ("new") of the
        /// same method, where that interface puts its handler attributes; otherwise the called method itself.
        /// </summary>
        private MethodBase Redeclared(MethodBase method)
        {
            var declaring = method.DeclaringType;
            if (declaring == _interfaceType || !declaring.IsInterface) return method;
            var types = method.GetParameters().Select(p => p.ParameterType).ToArray();
            foreach (var type in new[] { _interfaceType }.Concat(_interfaceType.GetInterfaces()))
            {
                if (type == declaring || !declaring.IsAssignableFrom(type)) continue;
                var redeclared = type.GetMethod(method.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, types, null);
                if (redeclared != null && redeclared.ReturnType == ((MethodInfo)method).ReturnType) return redeclared;
            }
            return method;
        }

        private static IMethodReturn InvokeTarget(IMethodInvocation input)
        {
            var invocation = (MethodInvocation)input;
            var args = invocation.Args;
            try
            {
                var value = input.MethodBase.Invoke(input.Target, args);
                return input.CreateMethodReturn(value, args);
            }
            catch (TargetInvocationException ex)
            {
                return input.CreateExceptionMethodReturn(ex.InnerException);
            }
        }
    }

    /// <summary>
    /// Base of the interface proxies that InterfaceInterceptor emits (a transparent proxy would hand the caller a
    /// serialized copy of every exception under Mono): each interface method packs its arguments and calls Invoke.
    /// </summary>
    public abstract class InterfaceProxyBase
    {
        private InterceptingRealProxy _pipeline;
        private MethodInfo[] _methods;

        internal void Init(InterceptingRealProxy pipeline, MethodInfo[] methods)
        {
            _pipeline = pipeline;
            _methods = methods;
        }

        protected object Invoke(int index, object[] args)
        {
            var method = _methods[index];
            var result = _pipeline.Run(method, args);
            if (result != null && result.Exception != null) ExceptionDispatchInfo.Capture(result.Exception).Throw();
            var outputs = (result as MethodReturn)?.Outputs;
            if (outputs != null && outputs != args) Array.Copy(outputs, args, Math.Min(outputs.Length, args.Length));
            var value = result?.ReturnValue;
            return value == null && method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : value;
        }

        public override string ToString() => _pipeline.Target?.ToString();

        public override bool Equals(object obj) => ReferenceEquals(this, obj) || Equals(_pipeline.Target, obj);

        public override int GetHashCode() => _pipeline.Target?.GetHashCode() ?? 0;
    }

    /// <summary>Emits, once per interface, a public type implementing it (and its bases) over InterfaceProxyBase.</summary>
    internal static class ProxyEmitter
    {
        private static readonly ModuleBuilder Module = AppDomain.CurrentDomain
            .DefineDynamicAssembly(new AssemblyName("Microsoft.Practices.Unity.Proxies"), AssemblyBuilderAccess.Run)
            .DefineDynamicModule("Proxies");
        private static readonly Dictionary<Type, Tuple<Type, MethodInfo[]>> Types = new Dictionary<Type, Tuple<Type, MethodInfo[]>>();

        /// <summary>Null when the interface can't be emitted (not public, or with generic methods).</summary>
        internal static object Create(Type interfaceType, InterceptingRealProxy pipeline)
        {
            Tuple<Type, MethodInfo[]> type;
            lock (Types)
            {
                if (!Types.TryGetValue(interfaceType, out type)) Types[interfaceType] = type = Emit(interfaceType);
            }
            if (type == null) return null;
            var proxy = (InterfaceProxyBase)Activator.CreateInstance(type.Item1);
            proxy.Init(pipeline, type.Item2);
            return proxy;
        }

        private static Tuple<Type, MethodInfo[]> Emit(Type interfaceType)
        {
            var interfaces = new[] { interfaceType }.Concat(interfaceType.GetInterfaces()).ToArray();
            var methods = interfaces.SelectMany(i => i.GetMethods()).ToArray();
            if (interfaces.Any(i => !i.IsVisible) || methods.Any(m => m.IsGenericMethodDefinition)) return null;

            var builder = Module.DefineType("Proxy" + Types.Count + "." + interfaceType.Name, TypeAttributes.Public | TypeAttributes.Sealed, typeof(InterfaceProxyBase), interfaces);
            var invoke = typeof(InterfaceProxyBase).GetMethod("Invoke", BindingFlags.NonPublic | BindingFlags.Instance);
            for (var index = 0; index < methods.Length; index++)
            {
                var method = methods[index];
                var parameters = method.GetParameters();
                var types = parameters.Select(p => p.ParameterType).ToArray();
                var body = builder.DefineMethod(method.DeclaringType.FullName + "." + method.Name,
                    MethodAttributes.Private | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot,
                    method.ReturnType, types);
                var il = body.GetILGenerator();
                var args = il.DeclareLocal(typeof(object[]));
                il.Emit(OpCodes.Ldc_I4, types.Length);
                il.Emit(OpCodes.Newarr, typeof(object));
                il.Emit(OpCodes.Stloc, args);
                for (var i = 0; i < types.Length; i++)
                {
                    var element = types[i].IsByRef ? types[i].GetElementType() : types[i];
                    il.Emit(OpCodes.Ldloc, args);
                    il.Emit(OpCodes.Ldc_I4, i);
                    il.Emit(OpCodes.Ldarg, i + 1);
                    if (types[i].IsByRef) il.Emit(OpCodes.Ldobj, element);
                    if (element.IsValueType) il.Emit(OpCodes.Box, element);
                    il.Emit(OpCodes.Stelem_Ref);
                }
                il.Emit(OpCodes.Ldarg_0);
                il.Emit(OpCodes.Ldc_I4, index);
                il.Emit(OpCodes.Ldloc, args);
                il.Emit(OpCodes.Call, invoke);
                for (var i = 0; i < types.Length; i++)
                {
                    if (!types[i].IsByRef) continue;
                    var element = types[i].GetElementType();
                    il.Emit(OpCodes.Ldarg, i + 1);
                    il.Emit(OpCodes.Ldloc, args);
                    il.Emit(OpCodes.Ldc_I4, i);
                    il.Emit(OpCodes.Ldelem_Ref);
                    il.Emit(OpCodes.Unbox_Any, element);
                    il.Emit(OpCodes.Stobj, element);
                }
                if (method.ReturnType == typeof(void)) il.Emit(OpCodes.Pop);
                else il.Emit(OpCodes.Unbox_Any, method.ReturnType);
                il.Emit(OpCodes.Ret);
                builder.DefineMethodOverride(body, method);
            }
            return Tuple.Create(builder.CreateType(), methods);
        }
    }

    internal class MethodInvocation : IMethodInvocation
    {
        public MethodInvocation(object target, MethodBase method, object[] args)
        {
            Target = target;
            MethodBase = method;
            Args = args;
            Arguments = new ParameterCollection(args, method.GetParameters());
        }

        public object[] Args { get; }

        public IParameterCollection Arguments { get; }

        public object Target { get; }

        public MethodBase MethodBase { get; }

        public IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs)
        {
            return new MethodReturn { ReturnValue = returnValue, Outputs = outputs != null && outputs.Length > 0 ? outputs : Args };
        }

        public IMethodReturn CreateExceptionMethodReturn(Exception ex)
        {
            return new MethodReturn { Exception = ex };
        }
    }

    internal class MethodReturn : IMethodReturn
    {
        public object ReturnValue { get; set; }

        public Exception Exception { get; set; }

        public object[] Outputs { get; set; }
    }

    internal class ParameterCollection : IParameterCollection
    {
        private readonly object[] _values;
        private readonly ParameterInfo[] _parameters;

        public ParameterCollection(object[] values, ParameterInfo[] parameters)
        {
            _values = values;
            _parameters = parameters;
        }

        public int Count => _values.Length;

        public ParameterInfo GetParameterInfo(int index) => _parameters[index];

        public void CopyTo(Array array, int index) => _values.CopyTo(array, index);
    }
}
