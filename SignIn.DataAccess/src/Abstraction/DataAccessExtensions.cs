using System.Collections.Generic;
using System.Linq;
using SignIn.Common.Filters;
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Abstraction
{
    /// <summary>
    /// Queries every back end answers through IDataAccess&lt;T&gt; alone.
    /// </summary>
    public static class DataAccessExtensions
    {
        /// <summary>
        /// The record of the event updated last, or null when the event has none (as the NDatabase
        /// DAO's own GetLastUpdateEntity).
        /// </summary>
        public static T GetLastUpdateEntity<T>(this IDataAccess<T> dataAccess, long eventId) where T : EntityObjectBase, new()
        {
            var filters = new List<FilterCondition> { FilterCondition.CreateFilterCondition("EventId", eventId) };
            return dataAccess.GetAllByFilters(filters).OrderByDescending(t => t.UpdateTime).FirstOrDefault();
        }
    }
}
