/*
 * Reports a failed attempt to lock a resource, identified by a type label and an id, with a
 * message and an optional inner exception.
 */
using SignIn.Common.Enums;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;
using System;

namespace SignIn.Framework.Exceptions
{
    public class LockResourceFailedException : SignInBaseException
    {
        /// <summary>
        /// With exactly three arguments the compiler picks this overload over the one with an
        /// optional parameter, and it forwards a null inner exception.
        /// </summary>
        public LockResourceFailedException(string resourceType, string resourceId, string message)
            : this(resourceType, resourceId, message, null)
        {

        }
        public LockResourceFailedException(string resourceType, string resourceId, string message, System.Exception ex = null)
            : base(message, ex)
        {
            this.ResourceType = resourceType;
            this.ResourceId = resourceId;
        }

        public string ResourceType { get; private set; }
        public string ResourceId { get; private set; }
    }
}
