/*
 * Base for parsers that turn FilterCondition lists into queries against one entity type. The
 * constructor captures the type's public read-write properties. It turns on extension support only
 * when an ExtraFields property of type Dictionary<string,string> exists. ValidateQueryFilters uses
 * IsInvalid to drop filters that are empty or that, on types without extension support, name a
 * non-property or extension key. Subclasses use IsSystemField to tell property keys from other
 * keys, and ClearSubOrderByCondition to strip ordering from nested filters so only top-level
 * filters sort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;

namespace SignIn.DataAccess.FilterParsers
{
    public abstract class AbstractFilterParser
    {
        /// <summary>
        ///     内部属性名称 扩展字段集合
        /// </summary>
        public const string ExtendFieldName = "ExtraFields";

        /// <summary>
        ///     扩展字段的默认''值
        /// </summary>
        public const string ExtendFieldDefaultEmptyValue = "{null}";

        /// <summary>
        ///     实体可查询属性
        /// </summary>
        protected readonly IDictionary<string, PropertyInfo> CanQueryPropertys;

        /// <summary>
        ///     construct
        /// </summary>
        /// <param name="type">实例化解析器需要查询的实体类</param>
        protected AbstractFilterParser(Type type)
        {
            // Every later lookup depends on the entity type, so a null type is rejected before any
            // state is set.
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            this.EntityObjectType = type;
            this.CanQueryPropertys = new Dictionary<string, PropertyInfo>();
            // CanQueryPropertys maps property names to PropertyInfo. It is the only source used to
            // decide whether a key names a real property.
            this.CanQueryPropertys = this.EntityObjectType.GetPublicCanReadWritePropertys();
            // The type check is exact: a property named ExtraFields of any other type leaves
            // IsSupportExtend false. With extension support off, extension keys are dropped during
            // validation.
            if (this.CanQueryPropertys.ContainsKey(ExtendFieldName) &&
                this.CanQueryPropertys[ExtendFieldName].PropertyType == typeof(Dictionary<string, string>))
            {
                this.IsSupportExtend = true;
            }
        }

        /// <summary>
        ///     解析器的实体类型
        /// </summary>
        public Type EntityObjectType { get; private set; }

        /// <summary>
        ///     是否支持扩展字段
        /// </summary>
        public bool IsSupportExtend { get; private set; }

        /// <summary>
        ///     验证当前筛选条件是否合法，移除所有不合法的查询条件
        /// </summary>
        /// <param name="filters">The filters.</param>
        protected virtual IList<FilterCondition> ValidateQueryFilters(IList<FilterCondition> filters)
        {
            var validateFilters = new List<FilterCondition>();

            if (filters == null)
            {
                // A null list yields an empty list rather than null, so callers can enumerate the
                // result without a check.
                return validateFilters;
            }

            // Removal is done on a copy while the loop walks the original list. This avoids
            // changing the collection that is being enumerated.
            validateFilters = filters.ToList();
            foreach (FilterCondition filter in filters)
            {
                if (this.IsInvalid(filter))
                {
                    // List.Remove takes out the first matching entry, so a filter that appears
                    // twice is removed once per loop pass. Both copies end up gone.
                    validateFilters.Remove(filter);
                }
            }
            return validateFilters;
        }

        /// <summary>
        ///     验证某个筛选条件是否合法
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>是否合法</returns>
        protected virtual bool IsInvalid(FilterCondition filter)
        {
            // Despite the variable name, true here means the filter is to be dropped. An empty
            // filter is always dropped. A named filter is dropped only when extension is
            // unsupported and the key is either flagged as an extension field or not a property.
            // Example: no ExtraFields on the type and KeyName "Foo" not a property gives true. A
            // filter with an empty KeyName passes this test.
            bool isValid = filter.IsEmpty || (!string.IsNullOrEmpty(filter.KeyName) && !this.IsSupportExtend &&
                                              (filter.IsExtendField || !this.CanQueryPropertys.ContainsKey(filter.KeyName)));
            // Sub-filters are checked only when the filter itself passed. The first sub-filter
            // found invalid, at any depth, marks the whole parent invalid.
            if (!isValid && filter.SubFilterConditions.Any())
            {
                foreach (FilterCondition subFilter in filter.SubFilterConditions)
                {
                    isValid = this.IsInvalid(subFilter);
                    if (isValid)
                    {
                        // The loop stops at the first invalid sub-filter. Without the break, a
                        // later valid sub-filter would reset the flag to false.
                        break;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        ///     判断名称是否为实体的属性
        /// </summary>
        /// <param name="name">属性名称</param>
        /// <returns>若为实体的属性，则返回<c>true</c>，否则<c>false</c></returns>
        protected bool IsSystemField(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                // An empty name is treated like null and throws, so callers must only pass filters
                // that have a key.
                throw new ArgumentNullException("name");
            }

            // True only for names of the entity's public read-write properties. Keys held in
            // ExtraFields return false.
            return this.CanQueryPropertys.ContainsKey(name);
        }

        /// <summary>
        ///     子筛选条件只需要主筛选条件加排序，此处清除子项里的排序项
        /// </summary>
        /// <param name="filter">The filter.</param>
        protected void ClearSubOrderByCondition(FilterCondition filter)
        {
            // Only descendants lose their OrderBy; the filter passed in keeps its own. The
            // recursion walks every level of nesting.
            if (filter != null && filter.SubFilterConditions != null && filter.SubFilterConditions.Any())
            {
                foreach (FilterCondition subFilter in filter.SubFilterConditions)
                {
                    subFilter.OrderBy = null;
                    this.ClearSubOrderByCondition(subFilter);
                }
            }
        }
    }
}
