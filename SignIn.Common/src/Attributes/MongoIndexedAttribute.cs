using System;

namespace SignIn.Common.Attributes
{
    /// <summary>
    /// Marks an entity property that the Mongo store indexes (read by the Mongo DAOs when they build
    /// their indexes).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class MongoIndexedAttribute : Attribute
    {
        public MongoIndexedAttribute()
        {
        }

        public MongoIndexedAttribute(string name, bool descending, bool unique, bool sparse)
        {
            Name = name;
            Descending = descending;
            Unique = unique;
            Sparse = sparse;
        }

        public string Name { get; set; }

        public bool Descending { get; set; }

        public bool Unique { get; set; }

        public bool Sparse { get; set; }
    }
}
