/*
 * Maps local resource paths to ILocalResourceVisitor instances through two case-insensitive
 * tables, one keyed by bare file name and one by extension without its dot. A later registration
 * for the same key replaces the earlier one. Lookup tries the file-name table first, so a visitor
 * registered for a specific file wins over one registered for its extension.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SignIn.SelfService.Core.LocalResouceVisitors
{
    /// <summary>
    /// 本地资源访问器登记：先按文件名（指定文件），再按扩展名找到访问器；都没有时返回 null。
    /// </summary>
    public static class ResourceVisitorMananer
    {
        private static readonly Dictionary<string, ILocalResourceVisitor> ExtVisitors = new Dictionary<string, ILocalResourceVisitor>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, ILocalResourceVisitor> FileVisitors = new Dictionary<string, ILocalResourceVisitor>(StringComparer.OrdinalIgnoreCase);

        public static void RegistResourceVisitor(ILocalResourceVisitor visitor, string[] exts)
        {
            lock (ExtVisitors)
                foreach (var ext in exts)
                    ExtVisitors[ext.TrimStart('.')] = visitor;
        }

        public static void RegistSpecifiedFileResourceVisitor(ILocalResourceVisitor visitor, IEnumerable<string> fileNames)
        {
            lock (FileVisitors)
                foreach (var name in fileNames)
                    FileVisitors[Path.GetFileName(name)] = visitor;
        }

        public static ILocalResourceVisitor GetResourceVisitor(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            ILocalResourceVisitor visitor;
            lock (FileVisitors)
                if (FileVisitors.TryGetValue(Path.GetFileName(path), out visitor))
                    return visitor;
            lock (ExtVisitors)
                return ExtVisitors.TryGetValue(Path.GetExtension(path).TrimStart('.'), out visitor) ? visitor : null;
        }
    }
}
