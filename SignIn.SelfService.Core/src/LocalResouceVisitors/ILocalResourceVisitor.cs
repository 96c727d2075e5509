/*
 * Contract for reading local files by path: open a stream, give its content type and default
 * encoding, and check support against dot-less, case-insensitive extensions.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Text;

namespace SignIn.SelfService.Core.LocalResouceVisitors {
    public interface ILocalResourceVisitor {        
        Stream GetFileStream(string path);

        string GetFileContentType(string path);

        Encoding DefaultEncoding { get; }
        /// <summary>
        /// 不区分大小写，不带点的后缀，属于支持扩展
        /// </summary>
        ReadOnlyCollection<string> SupportedExtension { get; }
        /// <summary>
        /// 判断是否已经支持
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        bool IsSupportVisit(string path);
    }
}
