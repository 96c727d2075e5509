/*
 * Holds an optional attribute, and HasAttribute reports whether one was given; the default
 * constructor leaves it null.
 */
using System;

namespace SignIn.AOP.Core
{
    public class AttributeTag
    {
        #region Contructors

        public AttributeTag(Attribute attribute = null)
        {
            this.Attribute = attribute;
        }

        #endregion

        #region Properties

        public Attribute Attribute { get; private set; }

        public bool HasAttribute => Attribute != null;

        #endregion
    }
}
