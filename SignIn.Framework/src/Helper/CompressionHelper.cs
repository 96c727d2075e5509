/*
 * GZip-compresses and decompresses strings through SharpZipLib, and zips or unzips directory
 * contents. The single-argument GZip overloads pass the default encoding from Builtin to the
 * two-argument versions.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using SignIn.Framework.Resource;

namespace SignIn.Framework.Helper {
    /// <summary>
    /// 压缩解压
    /// </summary>
    public class CompressionHelper {
        /// <summary>
        /// 用Gzip压缩string到Stream
        /// </summary>
        /// <param name="str">需要压缩的字符串</param>
        /// <returns></returns>
        public static System.IO.MemoryStream GZipCompression(string str) {
            return GZipCompression(str, Builtin.DefaultValueConstants.DefaultEncoding);
        }

        public static System.IO.MemoryStream GZipCompression(string str, Encoding encoding) {
            var memoryStream = new System.IO.MemoryStream();

            using (var gzipOutputStream = new GZipOutputStream(memoryStream)) {
                // The gzip stream is told not to close memoryStream, so disposing it writes the
                // gzip trailer while leaving the result readable.
                gzipOutputStream.IsStreamOwner = false;
                byte[] bytes = encoding.GetBytes(str);
                gzipOutputStream.Write(bytes, 0, bytes.Length);
            }

            // The stream is rewound so callers can read from the start; the caller owns it and
            // must dispose it.
            memoryStream.Position = 0;
            return memoryStream;
        }

        /// <summary>
        /// GZip解压到字符串
        /// </summary>
        /// <param name="baseStream"></param>
        /// <returns></returns>
        public static string GZipDecompression(System.IO.Stream baseStream) {
            return GZipDecompression(baseStream, Builtin.DefaultValueConstants.DefaultEncoding);
        }

        public static string GZipDecompression(System.IO.Stream baseStream, Encoding encoding) {
            // Disposing the gzip stream also closes baseStream, because IsStreamOwner is left at
            // its default here.
            using (var gzipInputStream = new GZipInputStream(baseStream)) {
                using (StreamReader streamReader = new StreamReader(gzipInputStream, encoding)) {
                    return streamReader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="filesPath">文件目录</param>
        /// <param name="zipFilePath">压缩文件目录</param>
        /// <param name="zipLevel">压缩品质</param>
        /// <param name="password">对压缩文件的密码</param>
        public static void ZipFile(string filesPath, string zipFilePath, int zipLevel = 9, string password = "") {
            // A missing source directory returns without creating a zip. Only files directly in
            // the directory are added; subdirectories are skipped.
            if (!Directory.Exists(filesPath)) return;
            string[] filesName = Directory.GetFiles(filesPath);
            using (ZipOutputStream s = new ZipOutputStream(File.Create(zipFilePath))) {
                s.SetLevel(zipLevel);

                if (!string.IsNullOrEmpty(password)) {
                    s.Password = password;
                }

                byte[] buffer = new byte[4096];
                foreach (string file in filesName) {
                    ZipEntry entry = new ZipEntry(Path.GetFileName(file));
                    // Each entry is stamped with the current time rather than the file's own time.
                    entry.DateTime = DateTime.Now;
                    s.PutNextEntry(entry);
                    using (FileStream fs = File.OpenRead(file)) {
                        int sourceBytes;
                        // The loop ends on a zero-byte read, after one final write of zero bytes.
                        do {
                            sourceBytes = fs.Read(buffer, 0, buffer.Length);
                            s.Write(buffer, 0, sourceBytes);
                        } while (sourceBytes > 0);
                    }
                }
                // Finish writes the zip's central directory before the stream closes.
                s.Finish();
                s.Close();
            }
        }

        /// <summary>
        /// 解压缩文件
        /// </summary>
        /// <param name="zipFilePath"></param>
        /// <param name="unZipDir"></param>
        public static void UnZipFile(string zipFilePath, string unZipDir, string password = "") {
            // Only an empty string throws here. A null path fails the File.Exists check and raises
            // FileNotFoundException instead.
            if (zipFilePath == string.Empty) {
                throw new System.ArgumentNullException("zipFilePath");
            }
            if (!File.Exists(zipFilePath)) {
                throw new FileNotFoundException(SR.GetResource("压缩文件不存在！"));
            }

            if (unZipDir == string.Empty) {
                // With no target directory given, the folder is named after the archive:
                // a\data.zip extracts into a\data.
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            }
            if (!unZipDir.EndsWith("//")) {
                unZipDir += "//";
            }
            if (!Directory.Exists(unZipDir)) {
                Directory.CreateDirectory(unZipDir);
            }
            // The base path is normalised and ends with a separator, so the prefix check below
            // cannot match a sibling folder such as data2.
            string baseDir = Path.GetFullPath(unZipDir);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                baseDir += Path.DirectorySeparatorChar;
            }
            using (var s = new ZipInputStream(File.OpenRead(zipFilePath))) {
                if (!string.IsNullOrEmpty(password)) {
                    s.Password = password;
                }

                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null) {
                    string entryPath = Path.GetFullPath(Path.Combine(baseDir, theEntry.Name));
                    // Entries whose resolved path falls outside the base directory are skipped.
                    if (!entryPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)) {
                        continue;
                    }
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    // Subfolders named in the entry path are created before the file is written.
                    if (!string.IsNullOrEmpty(directoryName) && directoryName.Length > 0) {
                        string tmpDic = Path.GetDirectoryName(entryPath);
                        if (!Directory.Exists(tmpDic)) {
                            Directory.CreateDirectory(tmpDic);
                        }
                    }
                    // Directory entries have an empty file name; they only create folders and
                    // write no file.
                    if (fileName != string.Empty) {
                        using (FileStream fs = File.Create(entryPath)) {
                            int size = 4096;
                            byte[] data = new byte[size];
                            while (true) {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0) {
                                    fs.Write(data, 0, size);
                                } else {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
