/*
 * Reads enum members and their DescriptionAttribute text through reflection.
 * GetEnumValueDescriptions walks the enum's fields to build a value-to-text map, falling back to
 * the member name. GetEnumDescriptions and GetEnumValueByDescription rebuild and query that map on
 * every call. GetEnumDescription handles a single value, and GetValueCustomAttributes repeats the
 * field walk for any attribute type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Web;

namespace SignIn.Framework.Helper
{
    public sealed class EnumHelper
    {
        /// <summary>
        /// 获取枚举的Description属性
        /// </summary>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static string GetEnumDescription(Enum enumValue)
        {
            string desc = enumValue.ToString();
            // ToString gives the member name, which is then used to look up the matching public
            // static field and read its attributes.
            object[] objAttrs = enumValue.GetType().GetField(desc).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (objAttrs == null || objAttrs.Length == 0)
            {
                return desc;
            }
            else
            {
                DescriptionAttribute da = (DescriptionAttribute)objAttrs[0];
                return da.Description;
            }
        }
        /// <summary>
        /// 获取枚举值对应的描述
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static Dictionary<int, string> GetEnumValueDescriptions(Type enumType)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            Type typeDescription = typeof(DescriptionAttribute);
            FieldInfo[] fields = enumType.GetFields();
            string strText = string.Empty;
            int intValue = 0;
            foreach (FieldInfo field in fields)
            {
                // For an enum, GetFields also returns the instance field that holds the underlying
                // value, and its type is the underlying integer rather than the enum, so this
                // check keeps only the declared members.
                if (field.FieldType.IsEnum)
                {
                    // Reads the static member value and unboxes it to int, which requires an int
                    // underlying type; a long or byte enum throws InvalidCastException here.
                    intValue = (int)enumType.InvokeMember(field.Name, BindingFlags.GetField, null, null, null);
                    object[] arr = field.GetCustomAttributes(typeDescription, true);
                    if (arr.Length > 0)
                    {
                        DescriptionAttribute aa = (DescriptionAttribute)arr[0];
                        strText = aa.Description;
                    }
                    else
                    {
                        strText = field.Name;
                    }
                    // Two members that share one value, such as an alias, make Add throw
                    // ArgumentException for the duplicate key.
                    dic.Add(intValue, strText);
                }
            }
            return dic;
        }

        /// <summary>
        /// 获取枚举值对应的描述值集合
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static List<string> GetEnumDescriptions(Type enumType)
        {
            Dictionary<int, string> _dic = GetEnumValueDescriptions(enumType) ?? new Dictionary<int, string>();

            return _dic.Select(t => t.Value).ToList();
        }
        /// <summary>
        /// 根据描述获取值
        /// </summary>
        /// <returns></returns>
        public static int GetEnumValueByDescription(Type enumType, string description)
        {
            Dictionary<int, string> _dic = GetEnumValueDescriptions(enumType) ?? new Dictionary<int, string>();
            // A description that is not in the map yields the default pair, so the result is 0,
            // the same as for a member whose value is 0.
            return _dic.FirstOrDefault(t => t.Value == description).Key;
        }

        /// <summary>
        /// 获得枚举指定特性的值数组
        /// </summary>
        /// <typeparam name="AttributeT">特性类型</typeparam>
        /// <param name="enumType">枚举类型</param>
        /// <returns>枚举特性的值数组</returns>
        public static Dictionary<int, AttributeT> GetValueCustomAttributes<AttributeT>(Type enumType)
        {
            Dictionary<int, AttributeT> dic = new Dictionary<int, AttributeT>();
            Type typeDescription = typeof(AttributeT);
            FieldInfo[] fields = enumType.GetFields();
            int intValue = 0;
            foreach (FieldInfo field in fields)
            {
                if (field.FieldType.IsEnum)
                {
                    intValue = (int)enumType.InvokeMember(field.Name, BindingFlags.GetField, null, null, null);
                    object[] arr = field.GetCustomAttributes(typeDescription, true);
                    // Members without the attribute are left out rather than given a fallback, and
                    // only the first attribute instance is kept.
                    if (arr.Length > 0)
                    {
                        AttributeT aa = (AttributeT)arr[0];
                        dic.Add(intValue, aa);
                    }
                }
            }
            return dic;
        }
    }
}
