/*
 * Delegate type for a parameterless factory returning a Filter2NDatabaseParser over an
 * EntityObjectBase type.
 */
namespace SignIn.DataAccess.NDataBase
{
    using SignIn.DataAccess.FilterParsers.NDatabase;
    using SignIn.Entity;

    public delegate Filter2NDatabaseParser<T> FilterParserCreator<T>() where T: EntityObjectBase;
}
