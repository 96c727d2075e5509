/*
 * Collects unrelated static extension helpers: a sentinel-date null test, reflection helpers that
 * compare method signatures and search interface hierarchies, a helper that runs actions on a
 * control's UI thread, a lock-guarded cache of per-type default values used by IsDefaultValue, a
 * ContentAlignment-to-StringFormat translation driven by four flag masks, and a DataRow error
 * summary. Apart from the default-value cache and the read-only masks, the methods share no state
 * and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace SignIn.Common.Extensions
{
    public static class CLRExtension
    {
        /// <summary>
        /// Dates on or before this sentinel count as empty, so default(DateTime) and
        /// DateTime.MinValue both test as null.
        /// </summary>
        private static readonly DateTime NullTime = new DateTime(1900, 1, 1);

        public static bool IsNull(this DateTime dt)
        {
            // The comparison is inclusive: exactly 1900-01-01 00:00 gives true, and one second
            // later gives false.
            return dt <= NullTime;
        }

        public static bool IsNull(this DateTime? dt)
        {
            // HasValue is checked first, so Value is never read from an empty nullable.
            return !dt.HasValue || dt.Value <= NullTime;
        }

        /// <summary>
        /// Compares only signatures: the return type when compareReturnType is true, then the
        /// parameter count, then each parameter type by position. Method names, parameter names and
        /// declaring types are ignored.
        /// </summary>
        public static bool IsMatch(this MethodInfo inputMethodInfo, MethodInfo targetMethodInfo, bool compareReturnType = true)
        {
            //类型相同
            if (compareReturnType && !inputMethodInfo.IsMatchReturnType(targetMethodInfo))
            {
                return false;
            }

            // Despite the names, intefaceMethodParameters holds the target method's parameters and
            // targetMethodParameters holds the input method's.
            var intefaceMethodParameters = targetMethodInfo.GetParameters();
            var targetMethodParameters = inputMethodInfo.GetParameters();

            //参数长度相等
            if (intefaceMethodParameters.Length != targetMethodParameters.Length)
            {
                return false;
            }

            //参数类型相同
            for (int i = 0; i < intefaceMethodParameters.Length; i++)
            {
                // Type equality is exact, so a parameter of a derived type does not match one of
                // its base type, and a ref int parameter does not match an int one.
                if (intefaceMethodParameters[i].ParameterType != targetMethodParameters[i].ParameterType)
                {
                    return false;
                }
            }

            return true;
        }
        public static bool IsMatchReturnType(this MethodInfo inputMethodInfo, MethodInfo targetMethodInfo)
        {
            return inputMethodInfo.ReturnType == targetMethodInfo.ReturnType;
        }

        /// <summary>
        /// 判断某类型是否是基本类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsBulitinType(this Type type)
        {
            // Type.GetTypeCode returns Object for every type that is not a primitive, string,
            // decimal, DateTime or DBNull, and an enum reports its underlying type's code. So
            // enums count as builtin, while Guid, TimeSpan and Nullable types do not; object
            // itself is added explicitly.
            return type == typeof(object) || Type.GetTypeCode(type) != TypeCode.Object;
        }

        /// <summary>
        /// 在创建的组件(基于Window句柄)线程上执行委托方法
        /// 如果界面没被初始化，会抛出异常。
        /// </summary>
        /// <param name="control"></param>
        /// <param name="action"></param>
        public static void SafeRunMethod(this Control control, Action action)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }
            // Runs synchronously: from another thread, Control.Invoke blocks until the UI thread
            // has run the action. An ObjectDisposedException, which can occur if the control is
            // disposed after the IsDisposed check, is swallowed. Any other exception, including
            // one thrown by the action itself, is logged and not rethrown, so the caller cannot
            // tell whether the action ran.
            try
            {
                if (control.InvokeRequired)
                {
                    // On the other-thread path, an already disposed control makes the action be
                    // skipped silently.
                    if (!control.IsDisposed)
                    {
                        // The action is wrapped as a MethodInvoker, a parameterless delegate type
                        // that Control.Invoke accepts.
                        MethodInvoker invoker = action.Invoke;
                        control.Invoke(invoker);
                    }
                }
                else
                {
                    //直接执行委托方法
                    action();
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

        }

        /// <summary>
        /// 在创建的组件(基于Window句柄)线程上异步的执行委托方法
        /// 如果界面没被初始化，会抛出异常。
        /// </summary>
        /// <param name="control"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static IAsyncResult SafeRunAsyncMethod(this Control control, Action action)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // Returns null when a control on another thread is disposed; exceptions are not caught
            // here. On the owning thread, the action is queued to run later on the UI thread.
            if (control.InvokeRequired)
            {
                if (!control.IsDisposed)
                {
                    MethodInvoker invoker = action.Invoke;
                    return control.BeginInvoke(invoker);
                }

                return null;
            }
            //直接执行委托方法
            MethodInvoker ownInvoker = action.Invoke;
            // The returned IAsyncResult can be passed to the control's EndInvoke to wait for the
            // action and observe any exception it threw.
            return control.BeginInvoke(ownInvoker);

        }

        /// <summary>
        /// 获取Type类型中可读写的公共属性
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static IDictionary<string, PropertyInfo> GetPublicCanReadWritePropertys(this Type t)
        {
            //获取public实例属性
            var properties = new Dictionary<string, PropertyInfo>();
            foreach (var propertyInfo in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty))
            {
                // CanRead and CanWrite only require a get and a set accessor to exist, whatever
                // their visibility. When two properties share a name, as with a property hidden by
                // new in a derived class, only the first one reflection returns is kept, so no
                // duplicate-key exception occurs.
                if (propertyInfo.CanRead && propertyInfo.CanWrite && !properties.ContainsKey(propertyInfo.Name))
                {
                    properties.Add(propertyInfo.Name, propertyInfo);
                }
            }
            return properties;
        }

        /// <summary>
        /// 深度查找，从Interface的深层子接口中查找符合条件的方法
        /// </summary>
        /// <param name="interfaceType"></param>
        /// <returns></returns>
        public static MethodInfo GetTargetMethodInfo(this Type interfaceType, string methodName, Type[] argsTypes)
        {
            // GetMethod on an interface type does not search the interfaces it inherits. A miss
            // therefore triggers a depth-first search of each inherited interface in GetInterfaces
            // order, returning the first match, or null when none declares a method with this name
            // and these exact parameter types.
            var methodInfo = interfaceType.GetMethod(methodName, argsTypes);
            //如果查找到,则判断方法地址是否为空.如果为空则继续从子级接口中查找
            if (methodInfo == null)
            {
                var subInterfaceTypes = interfaceType.GetInterfaces();
                if (subInterfaceTypes.Any())
                {
                    foreach (var item in subInterfaceTypes)
                    {
                        methodInfo = GetTargetMethodInfo(item, methodName, argsTypes);
                        if (methodInfo != null)
                        {
                            break;
                        }
                    }
                }
            }
            return methodInfo;
        }

        /// <summary>
        /// 是否为默认值
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsDefaultValue(this Type type, object value)
        {
            if (type == null)
            {
                return false;
            }

            // A null value counts as default for every type, value types included.
            if (value == null)
            {
                return true;
            }

            var defValue = type.GetDefaultValue();
            // Only reached for non-string reference types and Nullable types, whose cached default
            // is null, so any non-null value is not the default.
            if (defValue == null)
            {
                return false;
            }

            // Equals compares boxed values, so the runtime types must agree: typeof(int) with a
            // boxed 0 gives true, but with a boxed 0L gives false. For string, the empty string is
            // the default.
            return defValue.Equals(value);
        }

        //类型默认值集合
        private readonly static IDictionary<Type, object> TypeDefaultValues = new Dictionary<Type, object>();

        /// <summary>
        /// 取得类型的默认值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object GetDefaultValue(this Type type)
        {
            if (type == null)
            {
                return null;
            }

            // The lock makes the check and the fill one atomic step, so concurrent callers compute
            // and store each type's default only once.
            lock (TypeDefaultValues)
            {
                if (!TypeDefaultValues.ContainsKey(type))
                {
                    // Value types get a boxed default instance; for a Nullable type,
                    // Activator.CreateInstance returns null. Reference types default to null,
                    // except string, which is overwritten with the empty string so that
                    // IsDefaultValue treats "" as default.
                    TypeDefaultValues[type] = type.IsValueType ? Activator.CreateInstance(type) : null;
                    if (type == typeof(string))
                    {
                        TypeDefaultValues[type] = "";
                    }
                }

                return TypeDefaultValues[type];
            }
        }

        /// <summary>
        /// These masks group the nine ContentAlignment values by column (right, center) and by row
        /// (bottom, middle). Left and top are whatever remains, and they map to Near.
        /// </summary>
        static readonly ContentAlignment anyRight = ContentAlignment.BottomRight | ContentAlignment.MiddleRight | ContentAlignment.TopRight;
        static readonly ContentAlignment anyBottom = ContentAlignment.BottomCenter | ContentAlignment.BottomLeft | ContentAlignment.BottomRight;
        static readonly ContentAlignment anyCenter = ContentAlignment.BottomCenter | ContentAlignment.MiddleCenter | ContentAlignment.TopCenter;
        static readonly ContentAlignment anyMiddle = ContentAlignment.MiddleCenter | ContentAlignment.MiddleLeft | ContentAlignment.MiddleRight;

        public static StringFormat ConvertToStringFormat(this ContentAlignment alignment)
        {
            // Each call returns a new StringFormat, which is IDisposable and owned by the caller.
            // For example, MiddleRight gives Alignment Far and LineAlignment Center.
            return new StringFormat()
            {
                LineAlignment = TranslateLineAlignment(alignment),
                Alignment = TranslateAlignment(alignment),
            };
        }

        internal static StringAlignment TranslateAlignment(ContentAlignment align)
        {
            // Right is tested before center, so a value carrying both a right and a center flag
            // maps to Far.
            if ((align & anyRight) != 0)
            {
                return StringAlignment.Far;
            }

            if ((align & anyCenter) != 0)
            {
                return StringAlignment.Center;
            }

            return StringAlignment.Near;
        }

        internal static StringAlignment TranslateLineAlignment(ContentAlignment align)
        {
            // Bottom is tested before middle, so a value carrying both row flags maps to Far.
            if ((align & anyBottom) != 0)
            {
                return StringAlignment.Far;
            }

            if ((align & anyMiddle) != 0)
            {
                return StringAlignment.Center;
            }

            return StringAlignment.Near;
        }

        /// <summary>
        /// 获取DataRow的所有错误信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static string GetDataRowAllErrors(this DataRow dr)
        {
            var errors = new StringBuilder();
            // The row-level error comes first, then each column error in the order
            // GetColumnsInError returns them, every entry followed by a semicolon: row error bad
            // plus one column error x gives bad;x;. A whitespace-only row error is skipped, and a
            // row with no errors gives an empty string.
            if (!string.IsNullOrWhiteSpace(dr.RowError))
            {
                errors.Append(dr.RowError + ";");
            }
            foreach (DataColumn dc in dr.GetColumnsInError())
            {
                errors.Append(dr.GetColumnError(dc) + ";");
            }

            return errors.ToString();
        }
    }
}
