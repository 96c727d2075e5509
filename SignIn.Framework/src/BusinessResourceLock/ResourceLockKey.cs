/*
 * Identifies a locked resource by type and id, with value equality so that separately built keys
 * for the same pair match in the locker's dictionary.
 */
using System;

namespace SignIn.Framework.BusinessResourceLock
{
    internal class ResourceLockKey
    {
        public ResourceLockKey(string resourceType, string resourceId)
        {
            ResourceType = resourceType;
            ResourceId = resourceId;
        }

        public string ResourceType { get; private set; }

        public string ResourceId { get; private set; }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            var o = obj as ResourceLockKey;
            if (o == null)
            {
                return false;
            }
            if (this.ResourceType != o.ResourceType)
            {
                return false;
            }
            if (!string.Equals(this.ResourceId, o.ResourceId, StringComparison.InvariantCulture))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Both strings must be non-null or GetHashCode throws; ResourceLocker rejects null or
            // empty values before it builds a key.
            return this.ResourceType.GetHashCode() + (37 ^ this.ResourceId.GetHashCode());
        }
    }
}
