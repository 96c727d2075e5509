/*
 * Shared base for per-event image uploaders. The constructor checks the event id and fetches that
 * event's image visitor. Subclasses implement Upload and use GetRealFullPath to decide where a
 * local copy of an uploaded image goes.
 */
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource.EventImages;
using System;
using System.IO;

namespace SignIn.Presenters.EventImageUploaders
{
    public abstract class BaseEventImageUploader : IEventImageUploader
    {
        public abstract string Upload(string srcPath, string copyNewPathToLocalDir = "");

        public long EventId { get; private set; }

        protected IEventImageVisitor EventImageVisitor { get; private set; }

        protected BaseEventImageUploader(long eid)
        {
            // Ids of zero or below throw before any visitor lookup, so every constructed instance
            // has EventImageVisitor set.
            if (eid <= 0)
                throw new InvalidEventException(eid);

            this.EventId = eid;
            this.EventImageVisitor = EventImageVisitorFactory.GetEventImageVisitor(eid);
        }

        /// <summary>
        /// Joins a base folder and a relative path with a single '/'. destDir is used when given,
        /// otherwise the visitor's BasePath. A path starting with http (any case) is first replaced
        /// by the GetMd5 value of the whole URL plus its extension. Example: destDir "/data/img/"
        /// and localPath "\e1\a.jpg" give "/data/img/e1/a.jpg". An empty localPath yields "", which
        /// tells callers to skip copying.
        /// </summary>
        protected string GetRealFullPath(string localPath, string destDir = "")
        {
            if (string.IsNullOrEmpty(localPath))
                return "";

            if(localPath.ToLower().StartsWith("http"))
            {
                var ext = Path.GetExtension(localPath);
                localPath = $"{Common.Security.GetMd5(localPath)}{ext}";
            }

            var basePath = string.IsNullOrEmpty(destDir) ? this.EventImageVisitor.BasePath : destDir;
            // Only the end of the base is trimmed: its leading '/' roots the path on Linux.
            return $"{basePath.TrimEnd('/', '\\') }/{localPath.Trim('/', '\\') }";
        }
    }
}
