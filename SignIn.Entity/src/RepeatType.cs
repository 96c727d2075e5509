/*
 * Identifies a kind of duplicate by a string key, with equality based on that key so instances can
 * serve as dictionary keys.
 */
using System;

namespace SignIn.Entity
{
    public class RepeatType
    {
        public string RepeatKey { get; set; }

        public int RepeatTypeId { get; set; }

        /// <summary>
        /// Equal only for the same reference, or for objects of exactly the same type whose keys
        /// are both non-empty and match ordinally. RepeatTypeId is ignored, and two different
        /// instances with empty keys are never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            var target = obj as RepeatType;
            if (target == null)
            {
                return false;
            }

            if (!Equals(GetType(), target.GetType()))
            {
                return false;
            }

            if (string.IsNullOrEmpty(RepeatKey) || string.IsNullOrEmpty(target.RepeatKey))
            {
                return false;
            }

            if (!string.Equals(RepeatKey, target.RepeatKey, StringComparison.Ordinal))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the reference hash when the key is empty, in line with Equals. Otherwise it adds 37
        /// XOR the key hash to the type hash, so equal keys always give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();

            if (!string.IsNullOrEmpty(RepeatKey))
            {
                hashCode = GetType().GetHashCode();

                hashCode += 37 ^ RepeatKey.GetHashCode();
            }

            return hashCode;
        }
    }
}
