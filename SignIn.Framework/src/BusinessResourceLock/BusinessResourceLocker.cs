/*
 * Checks a non-empty list of T entities, finds the named public instance property of T by
 * reflection and keeps an operation label, and can sit in a using block.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SignIn.Entity;
using SignIn.Framework.Resource;

namespace SignIn.Framework.BusinessResourceLock
{
    public class BusinessResourceLocker<T> : IDisposable where T : EntityObjectBase, new()
    {
        private readonly IList<T> _entities;

        public Type ResourceFromType { get; private set; }

        private readonly IList<string> _needLockIds = new List<string>();

        private readonly PropertyInfo _resouceIdProperty;

        private readonly string _fromOperate;

        /// <summary>
        /// A null or empty list throws ArgumentNullException, as does a null or empty idFieldName;
        /// fromOperate is stored without any check.
        /// </summary>
        public BusinessResourceLocker(IList<T> entities, string idFieldName, string fromOperate)
        {
            if (entities == null || entities.Count <= 0)
            {
                throw new ArgumentNullException("entities");
            }

            if (string.IsNullOrEmpty(idFieldName))
            {
                throw new ArgumentNullException("idFieldName");
            }

            ResourceFromType = typeof(T);
            // The property lookup is case-sensitive, so "id" will not find "Id".
            _resouceIdProperty = ResourceFromType.GetProperty(idFieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.GetField);
            if (_resouceIdProperty == null)
            {
                throw new ArgumentException(SR.GetResource("无效的id字段名称！"));
            }

            _fromOperate = fromOperate;
        }

        public void Dispose()
        {
        }
    }
}
