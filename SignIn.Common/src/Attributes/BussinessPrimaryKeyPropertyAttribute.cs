using System;

namespace SignIn.Common.Attributes
{
    /// <summary>
    /// Marks the property that holds an entity's business key (the id the server knows it by).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class BussinessPrimaryKeyPropertyAttribute : Attribute
    {
    }
}
