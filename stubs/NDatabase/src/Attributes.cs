// Stand-in for the NDatabase object database's mapping attributes (NDatabase.Api): markers for the store.
using System;

namespace NDatabase.Api
{
    /// <summary>Marks the field that holds the object id assigned by the store.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class OIDAttribute : Attribute
    {
    }

    /// <summary>Marks a field or property the store does not keep.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class NonPersistentAttribute : Attribute
    {
    }
}
