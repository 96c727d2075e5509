/*
 * Delegate type for a parameterless factory returning a Filter2LinqParser over an EntityObjectBase
 * type.
 */
namespace SignIn.DataAccess.Mongodb
{
    using SignIn.DataAccess.FilterParsers.Linq;
    using SignIn.Entity;

    public delegate Filter2LinqParser<T> FilterParserCreator<T>() where T: EntityObjectBase;
}
