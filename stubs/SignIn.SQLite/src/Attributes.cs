// Stand-in for the column attributes of the product's own sqlite-net copy (namespace SignIn.SQLite): each derives from
// the served sqlite-net-pcl attribute, which sqlite-net also finds through subclasses. PrimaryKey and AutoIncrement are
// matched by sqlite-net by exact type, so SignIn.Entity binds those two names to the sqlite-net types themselves
// (global using aliases in its csproj) instead of to subclasses here.
using System;

namespace SignIn.SQLite
{
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreAttribute : global::SQLite.IgnoreAttribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class IndexedAttribute : global::SQLite.IndexedAttribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class UniqueAttribute : global::SQLite.UniqueAttribute
    {
    }
}
