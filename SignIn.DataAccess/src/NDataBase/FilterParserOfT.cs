/*
 * Binds FilterParser to entity type T by passing typeof(T) to the base constructor.
 */
using SignIn.Entity;

namespace SignIn.DataAccess.NDataBase
{
    public class FilterParser<T> : FilterParser where T : EntityObjectBase
    {
        public FilterParser()
            : base(typeof(T))
        {
        }
    }
}
