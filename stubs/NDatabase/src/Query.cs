// Stand-in for the NDatabase object database (not served by any registry): its query API (fields reached
// by Descend, constraints combined with And/Or, sorting and paging), answered over the stored objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace NDatabase.Api.Query
{
    public interface IQuery
    {
        IQuery Descend(string attributeName);
        IConstraint Constrain(object value);
        IObjectSet<T> Execute<T>();
        IObjectSet<T> Execute<T>(bool inMemory);
        /// <summary>Matches from startIndex (inclusive) to endIndex (exclusive).</summary>
        IObjectSet<T> Execute<T>(bool inMemory, int startIndex, int endIndex);
        long Count();
        IQuery OrderAscending();
        IQuery OrderDescending();
    }

    public interface IConstraint
    {
        IConstraint And(IConstraint with);
        IConstraint Or(IConstraint with);
        IConstraint Equal();
        IConstraint Greater();
        IConstraint Smaller();
        /// <summary>Contains, ignoring case; '%' stands for any text.</summary>
        IConstraint Like();
        IConstraint StartsWith(bool caseSensitive);
        IConstraint EndsWith(bool caseSensitive);
        IConstraint Not();
    }

    /// <summary>
    /// The query of one type. Every constraint made on it counts (all must match) until And/Or
    /// folds it into a combined one.
    /// </summary>
    internal class SodaQuery<TQ> : IQuery where TQ : class
    {
        private readonly LiteOdb _odb;
        private readonly List<Constraint> _constraints = new List<Constraint>();
        private readonly List<KeyValuePair<string, bool>> _orders = new List<KeyValuePair<string, bool>>();

        public SodaQuery(LiteOdb odb)
        {
            _odb = odb;
        }

        internal void Add(Constraint c) { _constraints.Add(c); }
        internal void Remove(Constraint c) { _constraints.Remove(c); }
        internal void AddOrder(string field, bool ascending) { _orders.Add(new KeyValuePair<string, bool>(field, ascending)); }

        public IQuery Descend(string attributeName) { return new PathQuery(this, attributeName); }
        public IConstraint Constrain(object value) { throw new NotSupportedException("Constrain a field reached by Descend."); }
        public IQuery OrderAscending() { throw new NotSupportedException("Order by a field reached by Descend."); }
        public IQuery OrderDescending() { throw new NotSupportedException("Order by a field reached by Descend."); }

        private List<TQ> Matches()
        {
            IEnumerable<TQ> items = _odb.LoadAll<TQ>().Where(o => _constraints.All(c => c.Match(o)));
            IOrderedEnumerable<TQ> sorted = null;
            foreach (var order in _orders)
            {
                Func<TQ, object> key = o => Members.Get(o, order.Key);
                sorted = sorted == null
                    ? (order.Value ? items.OrderBy(key, Members.Comparer) : items.OrderByDescending(key, Members.Comparer))
                    : (order.Value ? sorted.ThenBy(key, Members.Comparer) : sorted.ThenByDescending(key, Members.Comparer));
            }
            return (sorted ?? items).ToList();
        }

        public IObjectSet<T> Execute<T>() { return new ObjectSet<T>(Matches().Cast<T>()); }
        /// <summary>
        /// The inMemory flag is ignored in this stub, which always loads and builds every match at
        /// once, unlike NDatabase, which loads the objects lazily as the result is read when the
        /// flag is false.
        /// </summary>
        public IObjectSet<T> Execute<T>(bool inMemory) { return Execute<T>(); }
        public IObjectSet<T> Execute<T>(bool inMemory, int startIndex, int endIndex)
        {
            return new ObjectSet<T>(Matches().Skip(startIndex).Take(endIndex - startIndex).Cast<T>());
        }
        public long Count() { return Matches().Count; }

        /// <summary>A field of the queried type.</summary>
        private class PathQuery : IQuery
        {
            private readonly SodaQuery<TQ> _root;
            private readonly string _field;

            public PathQuery(SodaQuery<TQ> root, string field)
            {
                _root = root;
                _field = field;
            }

            public IQuery Descend(string attributeName) { return new PathQuery(_root, _field + "." + attributeName); }
            public IConstraint Constrain(object value) { return new FieldConstraint(r => _root.Remove(r), _field, value).Register(_root.Add); }
            public IObjectSet<T> Execute<T>() { return _root.Execute<T>(); }
            public IObjectSet<T> Execute<T>(bool inMemory) { return _root.Execute<T>(inMemory); }
            public IObjectSet<T> Execute<T>(bool inMemory, int startIndex, int endIndex) { return _root.Execute<T>(inMemory, startIndex, endIndex); }
            public long Count() { return _root.Count(); }
            public IQuery OrderAscending() { _root.AddOrder(_field, true); return this; }
            public IQuery OrderDescending() { _root.AddOrder(_field, false); return this; }
        }
    }

    internal abstract class Constraint : IConstraint
    {
        private readonly Action<Constraint> _unregister;
        private Action<Constraint> _register;
        protected bool Negated;

        protected Constraint(Action<Constraint> unregister)
        {
            _unregister = unregister;
        }

        internal Constraint Register(Action<Constraint> register)
        {
            _register = register;
            register(this);
            return this;
        }

        public abstract bool Test(object obj);
        public bool Match(object obj) { return Test(obj) != Negated; }

        private IConstraint Combine(IConstraint with, bool and)
        {
            var other = (Constraint)with;
            _unregister(this);
            _unregister(other);
            return new Combined(_unregister, this, other, and).Register(_register);
        }

        public IConstraint And(IConstraint with) { return Combine(with, true); }
        public IConstraint Or(IConstraint with) { return Combine(with, false); }
        public IConstraint Not() { Negated = !Negated; return this; }
        public virtual IConstraint Equal() { return this; }
        public virtual IConstraint Greater() { return this; }
        public virtual IConstraint Smaller() { return this; }
        public virtual IConstraint Like() { return this; }
        public virtual IConstraint StartsWith(bool caseSensitive) { return this; }
        public virtual IConstraint EndsWith(bool caseSensitive) { return this; }
    }

    internal class Combined : Constraint
    {
        private readonly Constraint _a, _b;
        private readonly bool _and;

        public Combined(Action<Constraint> unregister, Constraint a, Constraint b, bool and) : base(unregister)
        {
            _a = a;
            _b = b;
            _and = and;
        }

        public override bool Test(object obj) { return _and ? _a.Match(obj) && _b.Match(obj) : _a.Match(obj) || _b.Match(obj); }
    }

    /// <summary>
    /// A field compared with a value: equal by default; Greater/Smaller with Equal make >= and &lt;=.
    /// </summary>
    internal class FieldConstraint : Constraint
    {
        private readonly string _field;
        private readonly object _value;
        private bool _equal, _greater, _smaller, _like, _starts, _ends, _caseSensitive;

        public FieldConstraint(Action<Constraint> unregister, string field, object value) : base(unregister)
        {
            _field = field;
            _value = value;
        }

        public override IConstraint Equal() { _equal = true; return this; }
        public override IConstraint Greater() { _greater = true; return this; }
        public override IConstraint Smaller() { _smaller = true; return this; }
        public override IConstraint Like() { _like = true; return this; }
        public override IConstraint StartsWith(bool caseSensitive) { _starts = true; _caseSensitive = caseSensitive; return this; }
        public override IConstraint EndsWith(bool caseSensitive) { _ends = true; _caseSensitive = caseSensitive; return this; }

        public override bool Test(object obj)
        {
            var actual = Members.Get(obj, _field);
            if (_like || _starts || _ends)
            {
                if (actual == null || _value == null) return false;
                string text = actual.ToString(), part = _value.ToString();
                var comparison = _caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                if (_starts) return text.StartsWith(part, comparison);
                if (_ends) return text.EndsWith(part, comparison);
                return part.Contains("%")
                    ? Regex.IsMatch(text, "^" + Regex.Escape(part).Replace("%", ".*") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline)
                    : text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
            }
            var cmp = Members.Compare(actual, _value);
            if (_greater || _smaller)
            {
                return cmp.HasValue && ((_greater && cmp > 0) || (_smaller && cmp < 0) || (_equal && cmp == 0));
            }
            return cmp == 0;
        }
    }

    /// <summary>Reads a stored member by name and compares values of related types.</summary>
    internal static class Members
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<string, Func<object, object>> Getters = new Dictionary<string, Func<object, object>>();
        public static readonly IComparer<object> Comparer = Comparer<object>.Create((a, b) => Compare(a, b) ?? 0);

        /// <summary>A field of that name, else a property, else a property's backing field; any case last.</summary>
        public static object Get(object obj, string path)
        {
            foreach (var name in path.Split('.'))
            {
                if (obj == null) return null;
                var key = obj.GetType().FullName + "|" + name;
                Func<object, object> getter;
                lock (Getters)
                {
                    if (!Getters.TryGetValue(key, out getter)) Getters.Add(key, getter = Find(obj.GetType(), name));
                }
                obj = getter(obj);
            }
            return obj;
        }

        private static Func<object, object> Find(Type type, string name)
        {
            foreach (var comparison in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
            {
                for (var t = type; t != null; t = t.BaseType)
                {
                    var field = t.GetFields(Flags | BindingFlags.DeclaredOnly).FirstOrDefault(f => string.Equals(f.Name, name, comparison)
                        || string.Equals(f.Name, "<" + name + ">k__BackingField", comparison));
                    if (field != null) return field.GetValue;
                    var property = t.GetProperties(Flags | BindingFlags.DeclaredOnly).FirstOrDefault(p => string.Equals(p.Name, name, comparison)
                        && p.CanRead && p.GetIndexParameters().Length == 0);
                    if (property != null) return o => property.GetValue(o, null);
                }
            }
            return o => null;
        }

        private static bool IsNumber(object o)
        {
            if (o == null || o is Enum) return false;
            var code = Type.GetTypeCode(o.GetType());
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }

        /// <summary>Null when the two values can't be ordered.</summary>
        public static int? Compare(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null ? 0 : (a == null ? -1 : 1);
            if ((a is Enum || b is Enum) && (a is string || b is string)) return string.CompareOrdinal(a.ToString(), b.ToString());
            if ((a is Enum || IsNumber(a)) && (b is Enum || IsNumber(b)))
                return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is string || b is string) return string.CompareOrdinal(a.ToString(), b.ToString());
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return a.Equals(b) ? 0 : (int?)null;
        }
    }
}
