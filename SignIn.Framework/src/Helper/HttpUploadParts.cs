/*
 * Describes a file to upload, the parts of a multipart/form-data body, and the shape of a file
 * server's JSON reply. Each MimePart keeps its own headers. Call GenerateHeaderFooterData with the
 * boundary before reading Header: it writes the boundary line, each header and a blank line as
 * UTF-8 bytes, and returns the part's full size so a caller can size the whole body in advance.
 * StringMimePart holds text as in-memory UTF-8 bytes, while StreamMimePart holds a stream the
 * caller supplies.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web;

namespace SignIn.Framework.Helper
{
    /// <summary>
    /// 上传的文件
    /// </summary>
    public class UploadFile
    {
        /// <summary>
        /// Opens the file for reading and keeps that stream as Data; nothing in this class closes
        /// it. The field name is left null, and the content type is looked up from the file
        /// extension by MimeMapping.
        /// </summary>
        public UploadFile(string path)
            : this(File.OpenRead(path), null, Path.GetFileName(path), MimeMapping.GetMimeMapping(path))
        {
        }

        public UploadFile(Stream data, string fieldName, string fileName, string contentType)
        {
            Data = data;
            FieldName = fieldName;
            FileName = fileName;
            ContentType = contentType;
        }

        public string FieldName { get; set; }

        public string FileName { get; set; }

        public string ContentType { get; set; }

        public Stream Data { get; set; }
    }

    /// <summary>
    /// multipart/form-data 的一个部分：头部（含前导分隔线）与数据
    /// </summary>
    public abstract class MimePart
    {
        private readonly NameValueCollection _headers = new NameValueCollection();

        public NameValueCollection Headers { get { return _headers; } }

        public byte[] Header { get; private set; }

        public abstract Stream Data { get; }

        /// <summary>
        /// Builds the header bytes and returns the size of the whole part: header, data and the
        /// trailing CRLF.
        /// </summary>
        public long GenerateHeaderFooterData(string boundary)
        {
            var sb = new StringBuilder();
            sb.Append("--").Append(boundary).Append("\r\n");
            foreach (string key in _headers.AllKeys)
            {
                sb.Append(key).Append(": ").Append(_headers[key]).Append("\r\n");
            }
            sb.Append("\r\n");
            Header = Encoding.UTF8.GetBytes(sb.ToString());
            // Data must be set before this call, and its Length must be available. For example,
            // boundary "b" with one header "Content-Type: text/plain" gives a header of 5 + 26 + 2
            // = 33 bytes; with 4 data bytes and the closing CRLF the part is 39.
            return Header.Length + Data.Length + 2;
        }
    }

    public class StringMimePart : MimePart
    {
        private Stream _data;

        public string StringData
        {
            // The property is write-only. A null value becomes an empty stream, so Data.Length is
            // 0 rather than failing.
            set { _data = new MemoryStream(Encoding.UTF8.GetBytes(value ?? "")); }
        }

        public override Stream Data { get { return _data; } }
    }

    public class StreamMimePart : MimePart
    {
        private Stream _data;

        public void SetStream(Stream stream)
        {
            // Keeps the caller's stream as given, with no copy and no rewind, so its Length and
            // position are whatever the caller left.
            _data = stream;
        }

        public override Stream Data { get { return _data; } }
    }

    /// <summary>
    /// 文件服务器返回的已上传文件
    /// </summary>
    public class FileNamePath
    {
        public string FileName { get; set; }

        public string Path { get; set; }
    }

    /// <summary>
    /// 文件服务器响应：{ data: ... }
    /// </summary>
    public class RespModel<T>
    {
        /// <summary>
        /// The lower-case names match the keys of the server's JSON reply.
        /// </summary>
        public bool success { get; set; }

        public T data { get; set; }
    }
}
