// Stand-in for the lifetime managers of Microsoft.Practices.Unity: each keeps (or not) the object it was handed.
using System;
using System.Threading;

namespace Microsoft.Practices.Unity
{
    public abstract class LifetimeManager
    {
        public abstract object GetValue();

        public abstract void SetValue(object newValue);

        public abstract void RemoveValue();
    }

    /// <summary>One instance per container, disposed with it.</summary>
    public class ContainerControlledLifetimeManager : LifetimeManager, IDisposable
    {
        private object _value;

        public override object GetValue() => _value;

        public override void SetValue(object newValue) => _value = newValue;

        public override void RemoveValue() => Dispose();

        public void Dispose()
        {
            (_value as IDisposable)?.Dispose();
            _value = null;
        }
    }

    /// <summary>One instance per container; this stand-in has no child containers.</summary>
    public class HierarchicalLifetimeManager : ContainerControlledLifetimeManager
    {
    }

    /// <summary>A new instance on every resolve.</summary>
    public class TransientLifetimeManager : LifetimeManager
    {
        public override object GetValue() => null;

        public override void SetValue(object newValue) { }

        public override void RemoveValue() { }
    }

    /// <summary>One instance per thread.</summary>
    public class PerThreadLifetimeManager : LifetimeManager
    {
        private readonly ThreadLocal<object> _value = new ThreadLocal<object>();

        public override object GetValue() => _value.Value;

        public override void SetValue(object newValue) => _value.Value = newValue;

        public override void RemoveValue() { }
    }

    /// <summary>Keeps only a weak reference: the instance lives as long as someone else holds it.</summary>
    public class ExternallyControlledLifetimeManager : LifetimeManager
    {
        private WeakReference _value = new WeakReference(null);

        public override object GetValue() => _value.Target;

        public override void SetValue(object newValue) => _value = new WeakReference(newValue);

        public override void RemoveValue() { }
    }

    /// <summary>One instance shared within a single outermost Resolve call, a new one for the next.</summary>
    public class PerResolveLifetimeManager : LifetimeManager
    {
        [ThreadStatic] private static object _currentResolve;

        private object _resolve;
        private object _value;

        internal static object BeginResolve()
        {
            var outer = _currentResolve;
            if (outer == null) _currentResolve = new object();
            return outer;
        }

        internal static void EndResolve(object outer)
        {
            _currentResolve = outer;
        }

        public override object GetValue() => _resolve != null && _resolve == _currentResolve ? _value : null;

        public override void SetValue(object newValue)
        {
            _resolve = _currentResolve;
            _value = newValue;
        }

        public override void RemoveValue() => _value = null;
    }
}
