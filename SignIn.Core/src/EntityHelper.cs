/*
 * Holds two process-wide static lookups. One is the database folder path, resolved once and then
 * reused. The other is a per-type cache of the property marked with
 * BussinessPrimaryKeyPropertyAttribute, found by reflection under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using SignIn.Entity;
using System.Reflection;
using SignIn.Common.Attributes;

namespace SignIn.Core
{
    public class EntityHelper
    {
        /// <summary>
        /// Backing cache for DbPath; once it is non-null, whether set by DbPath or assigned
        /// directly, it wins over configuration.
        /// </summary>
        public static string _DbPath = null;
        public static string DbPath
        {
            get
            {
                if (_DbPath != null)
                {
                    return _DbPath;
                }
                // Resolution order is the cached value, then the DbPath app setting, then the
                // application base directory, then a fixed fallback path; the result is cached, so
                // later config changes are not seen.
                string path = ConfigurationManager.AppSettings["DbPath"];
                if (string.IsNullOrEmpty(path))
                {
                    path = AppDomain.CurrentDomain.BaseDirectory;
                }
                if (string.IsNullOrEmpty(path))
                {
                    path = "D:/31WallDb";
                }

                _DbPath = path;
                return _DbPath;
            }
        }

        private static readonly IDictionary<Type, PropertyInfo> EntityPrimaryKeyPropertyCache = new Dictionary<Type, PropertyInfo>();

        /// <summary>
        /// 获取实体的业务主键属性
        /// </summary>
        /// <param name="entityType"></param>
        /// <returns></returns>
        public static PropertyInfo GetBusinessProperty(Type entityType)
        {
            if (entityType == null)
            {
                return null;
            }

            // The lock makes the check-then-add on the shared dictionary atomic when several
            // threads ask for the same type at once.
            lock (EntityPrimaryKeyPropertyCache)
            {
                if (!EntityPrimaryKeyPropertyCache.ContainsKey(entityType))
                {
                    // Takes the first public instance property carrying the attribute directly
                    // (inherit is false); when none has it, null is cached and returned for that
                    // type on every later call.
                    var removeProperty = entityType.GetProperties(
                        BindingFlags.GetProperty | BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public)
                        .FirstOrDefault(t => t.IsDefined(typeof(BussinessPrimaryKeyPropertyAttribute), false));

                    EntityPrimaryKeyPropertyCache.Add(entityType, removeProperty);
                }

                return EntityPrimaryKeyPropertyCache[entityType];
            }
        }

        /// <summary>
        /// 获取实体的业务主键属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static PropertyInfo GetBusinessProperty<T>()
            where T : EntityObjectBase
        {
            return GetBusinessProperty(typeof(T));
        }
    }
}
