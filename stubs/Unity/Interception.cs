// Stand-in for Microsoft.Practices.Unity.InterceptionExtension (Unity's interception): interface interception over
// System.Runtime.Remoting.Proxies.RealProxy, interception behaviors and the attribute-driven call-handler pipeline.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>The container extension that turns on interception for registrations that ask for it.</summary>
    public class Interception : UnityContainerExtension
    {
    }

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
            return new InterceptingRealProxy(interfaceType, target, behaviors).GetTransparentProxy();
        }
    }

    internal class InterceptingRealProxy : RealProxy
    {
        private readonly object _target;
        private readonly IList<IInterceptionBehavior> _behaviors;

        public InterceptingRealProxy(Type interfaceType, object target, IList<IInterceptionBehavior> behaviors)
            : base(interfaceType)
        {
            _target = target;
            _behaviors = behaviors;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var input = new MethodInvocation(_target, call.MethodBase, call.Args);

            IMethodReturn result;
            if (call.MethodBase.DeclaringType == typeof(object))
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

            if (result == null)
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            if (result.Exception != null)
                return new ReturnMessage(result.Exception, call);
            var outputs = ((MethodReturn)result).Outputs;
            return new ReturnMessage(result.ReturnValue, outputs, outputs?.Length ?? 0, call.LogicalCallContext, call);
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
