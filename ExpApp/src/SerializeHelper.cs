/*
 * Turns objects into indented UTF-8 XML text and back with XmlSerializer, and saves or loads them
 * as binary files in the application's startup folder with BinaryFormatter. The three file methods
 * all build their path from the same "{0}.bin" template, so the name given to SerializeToFile is
 * the same name that DesrializeFromFile and FileContentValid expect. Saving and loading log their
 * errors instead of throwing them. FileContentValid compares two saved files by their hashes.
 */
using ExpApp.Classes;
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace ExpApp
{
    public class SerializeHelper
    {
        /// <summary>
        /// 把对象序列成xml字符串
        /// </summary>
        /// <param name="obj">对象实体</param>
        /// <returns>得到的xml字符串</returns>
        public static string Serialize(object obj)
        {
            // The type comes from the object's own runtime type, so a null obj throws here.
            var serializer = new XmlSerializer(obj.GetType());
            using (var msStream = new MemoryStream())
            {
                var xw = new XmlTextWriter(msStream, Encoding.UTF8) { Formatting = Formatting.Indented };
                serializer.Serialize(xw, obj);
                // Rewinds to the start so that ReadToEnd returns the whole document and not an
                // empty string read from the end of the stream.
                msStream.Seek(0, SeekOrigin.Begin);
                using (var sr = new StreamReader(msStream))
                {
                    string str = sr.ReadToEnd();
                    xw.Close();
                    msStream.Close();
                    return str;
                }
            }
        }

        /// <summary>
        /// This works like the overload above, except that the caller chooses the serializer type
        /// instead of obj's runtime type.
        /// </summary>
        public static string Serialize(object obj, Type type)
        {
            var serializer = new XmlSerializer(type);
            using (var msStream = new MemoryStream())
            {
                var xw = new XmlTextWriter(msStream, Encoding.UTF8) { Formatting = Formatting.Indented };
                serializer.Serialize(xw, obj);
                msStream.Seek(0, SeekOrigin.Begin);
                using (var sr = new StreamReader(msStream))
                {
                    string str = sr.ReadToEnd();
                    xw.Close();
                    msStream.Close();
                    return str;
                }
            }
        }

        /// <summary>
        /// 把xml转换成一个对象
        /// </summary>
        /// <param name="xml">字符串/xml文件名</param>
        /// <param name="type">类的类型，使用typeof</param>
        /// <returns>转换后的类的实体</returns>
        public static object Desrialize(string xml, Type type)
        {
            object obj = null;
            var serializer = new XmlSerializer(type);
            // The argument is read as a file path when a file with that name exists, and as XML
            // text otherwise.
            using (TextReader textReader = File.Exists(xml) ? (TextReader)new StreamReader(xml) : new StringReader(xml))
            {
                obj = serializer.Deserialize(textReader);
            }
            return obj;
        }

        /// <summary>
        /// Path template: for example, the name "style" becomes "style.bin" in the startup folder.
        /// </summary>
        private static readonly string serializePath = System.IO.Path.Combine(Application.StartupPath, "{0}.bin"); 

        /// <summary>
        /// 将对象保存到文件中
        /// </summary>
        /// <param name="obj">对象实例</param>
        /// <param name="fileName">文件名</param>
        public static void SerializeToFile(object obj, string fileName)
        {
            try
            {
                var formatter = new BinaryFormatter();
                var path = string.Format(serializePath, fileName);
                // FileMode.Create replaces any existing file that has the same name.
                using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    formatter.Serialize(stream, obj);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the caller gets no sign that the save failed.
                Logger.WriteLog("序列化样式信息时出错！", ex);
            }
        }

        /// <summary>
        /// 从文件中加载对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="fileName">对象文件路径</param>
        /// <returns>对象实例</returns>
        public static T DesrializeFromFile<T>(string fileName) where T : new()
        {
            // A new default instance is made first so it can be returned when the file is missing
            // or cannot be read.
            var item = new T();
            try
            {
                var formatter = new BinaryFormatter();
                var path = string.Format(serializePath, fileName);
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // If the stored object is not a T, the cast throws, and the catch below logs
                    // it and returns the default instance.
                    item = (T)formatter.Deserialize(stream);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog("反序列化样式信息时出错！", ex);
            }
            return item;
        }

        /// <summary>
        /// 比较文件一是否和文件二相同
        /// </summary>
        /// <param name="fileName1">文件一</param>
        /// <param name="fileName2">文件二</param>
        /// <returns></returns>
        public static bool FileContentValid(string fileName1, string fileName2)
        {
            var path1 = string.Format(serializePath, fileName1);
            var path2 = string.Format(serializePath, fileName2);
            // Both whole files are hashed with the same algorithm instance, so equal hash strings
            // mean the contents are treated as equal. A missing file throws here, because nothing
            // in this method catches it.
            using (var hash = HashAlgorithm.Create())
            {
                using (var file1Stream = new FileStream(path1, FileMode.Open))
                {
                    using (var file2Stream = new FileStream(path2, FileMode.Open))
                    {
                        var hash1 = hash.ComputeHash(file1Stream);
                        var hash2 = hash.ComputeHash(file2Stream);
                        // BitConverter.ToString produces dash-separated hex pairs such as "0A-1B",
                        // and these strings are compared directly.
                        var hashText1 = BitConverter.ToString(hash1);
                        var hashText2 = BitConverter.ToString(hash2);
                        return hashText1 == hashText2;
                    }
                }
            }
        }
    }
}
