/*
 * Serves local files by extension. Each visitor holds a case-insensitive map from an extension
 * without its dot to a MIME type, treats a path as visitable when its extension is in the map, and
 * opens the file for reading or returns null when the file is missing. The subclasses differ in
 * their maps, and the template visitor also reads the whole file into memory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;

namespace SignIn.SelfService.Core.LocalResouceVisitors
{
    /// <summary>
    /// 按扩展名读本地文件的访问器；文件不存在时 GetFileStream 返回 null。
    /// </summary>
    public abstract class LocalFilesVisitorBase : ILocalResourceVisitor
    {
        private readonly Dictionary<string, string> _contentTypes;

        protected LocalFilesVisitorBase(Dictionary<string, string> contentTypes)
        {
            // The copy uses an ignore-case comparer, so "JPG" and "jpg" map alike.
            _contentTypes = new Dictionary<string, string>(contentTypes, StringComparer.OrdinalIgnoreCase);
            SupportedExtension = new ReadOnlyCollection<string>(new List<string>(_contentTypes.Keys));
        }

        public virtual Encoding DefaultEncoding => Encoding.UTF8;

        public ReadOnlyCollection<string> SupportedExtension { get; private set; }

        public virtual Stream GetFileStream(string path)
        {
            // FileShare.ReadWrite lets the file be opened while another process writes it; the
            // caller disposes the returned stream.
            return File.Exists(path) ? new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite) : null;
        }

        public string GetFileContentType(string path)
        {
            // For example, "a/B.PNG" gives ".PNG", trimmed to "PNG", then image/png; no extension
            // or a null path gives null.
            return _contentTypes.TryGetValue(Path.GetExtension(path ?? "").TrimStart('.'), out var type) ? type : null;
        }

        public virtual bool IsSupportVisit(string path)
        {
            // Checks only the extension, not whether the file exists.
            return GetFileContentType(path) != null;
        }
    }

    /// <summary>
    /// 文本文件（html、js、css）
    /// </summary>
    public class DefaultTextFilesVisitor : LocalFilesVisitorBase
    {
        public DefaultTextFilesVisitor() : base(new Dictionary<string, string>
        {
            { "html", "text/html; charset=utf-8" }, { "htm", "text/html; charset=utf-8" },
            { "js", "application/javascript; charset=utf-8" }, { "css", "text/css; charset=utf-8" }
        })
        {
        }
    }

    /// <summary>
    /// 图片、字体、声音文件
    /// </summary>
    public class DefaultImageFilesVisitor : LocalFilesVisitorBase
    {
        public DefaultImageFilesVisitor() : base(new Dictionary<string, string>
        {
            { "jpg", "image/jpeg" }, { "png", "image/png" }, { "gif", "image/gif" }, { "woff", "font/woff" },
            { "ttf", "font/ttf" }, { "svg", "image/svg+xml" }, { "mp3", "audio/mpeg" }
        })
        {
        }
    }

    /// <summary>
    /// 运行时生成的模板页（TemplateFileNames.AllTemplateNames），每次都从磁盘读最新生成的内容，不缓存。
    /// </summary>
    public class TemplateFilesVisitor : LocalFilesVisitorBase
    {
        public TemplateFilesVisitor() : base(new Dictionary<string, string>
        {
            { "html", "text/html; charset=utf-8" }, { "htm", "text/html; charset=utf-8" }
        })
        {
        }

        public override Stream GetFileStream(string path)
        {
            // Reading all the bytes closes the file at once, so the file is not held open while
            // the returned stream is used.
            return File.Exists(path) ? new MemoryStream(File.ReadAllBytes(path)) : null;
        }
    }
}
