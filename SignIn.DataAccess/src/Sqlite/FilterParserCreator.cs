/*
 * Same signature as the Mongodb factory, but a distinct delegate type, so the two do not convert
 * implicitly.
 */
namespace SignIn.DataAccess.Sqlite
{
    using SignIn.DataAccess.FilterParsers.Linq;
    using SignIn.DataAccess.Sqlite;
    using SignIn.Entity;

    public delegate Filter2LinqParser<T> FilterParserCreator<T>() where T: EntityObjectBase;
}
