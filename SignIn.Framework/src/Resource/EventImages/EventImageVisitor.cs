using System;
using System.Drawing;
using System.IO;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Interface;

namespace SignIn.Framework.Resource.EventImages
{
    /// <summary>
    /// 会议图片的本地存放：参会者图片在会议图片目录下，胸卡设计图片在其设计子目录下
    /// </summary>
    internal class EventImageVisitor : IEventImageVisitor
    {
        public EventImageVisitor(long eventId)
        {
            EventId = eventId;
        }

        public long EventId { get; private set; }

        public string BasePath { get { return EventExt.GetEventImageBaseDirectory(EventId); } }

        public string CardDesignBasePath { get { return EventExt.GetEventCardDesignImageBaseDirectory(EventId); } }

        /// <summary>
        /// Relative and "/Uploads/..." paths are placed under the folder of the type; web URLs map
        /// to their cache file; an existing local file outside that folder is returned as it is.
        /// </summary>
        public string GetFullPath(EventImageType type, string path)
        {
            if (string.IsNullOrEmpty(path)) return path;
            if (!path.IsWebFile() && !path.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase)
                && Path.IsPathRooted(path) && File.Exists(path))
            {
                return path;
            }
            var relative = EventJoinExt.GetPhotoRealPath(path).Trim('/', '\\').Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar);
            switch (type)
            {
                case EventImageType.CardDesign:
                    return Path.Combine(CardDesignBasePath, relative);
                case EventImageType.CardDesignCover:
                    return Path.Combine(EventId.GetEventCardDesignCoverImageBaseDirectory(), relative);
                default:
                    return Path.Combine(BasePath, relative);
            }
        }

        /// <summary>
        /// A file missing on disk is taken from the database file store when one is set. Returns
        /// null when the image is nowhere.
        /// </summary>
        public Image GetImage(EventImageType type, string path)
        {
            var fullPath = GetFullPath(type, path);
            if (string.IsNullOrEmpty(fullPath)) return null;
            if (!File.Exists(fullPath))
            {
                var repository = EventImageVisitorFactory.DbFileRepository;
                if (repository == null || !repository.Exist(path)) return null;
                var dir = Path.GetDirectoryName(fullPath);
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                repository.Download(fullPath, path);
                if (!File.Exists(fullPath)) return null;
            }
            // Read into memory so that the file is not locked while the image is in use.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(fullPath)));
        }

        public bool TryGetImage(EventImageType type, string path, out Image img)
        {
            img = null;
            try
            {
                img = GetImage(type, path);
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
            return img != null;
        }

        public bool Exist(EventImageType type, string path)
        {
            var fullPath = GetFullPath(type, path);
            if (string.IsNullOrEmpty(fullPath)) return false;
            if (File.Exists(fullPath)) return true;
            var repository = EventImageVisitorFactory.DbFileRepository;
            return repository != null && repository.Exist(path);
        }
    }
}
