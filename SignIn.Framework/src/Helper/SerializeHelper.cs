/*
 * Converts objects to and from XML strings with XmlSerializer, and reads a BinaryFormatter object
 * graph from a file. XML output declares UTF-8 through a small StringWriter subclass.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;

namespace SignIn.Framework.Helper
{
    /// <summary>
    /// XML / 二进制序列化
    /// </summary>
    public static class SerializeHelper
    {
        public static string XmlSerialize<T>(T obj)
        {
            var serializer = new XmlSerializer(typeof(T));
            // A plain StringWriter makes the XML declaration say utf-16; this writer makes it say
            // utf-8, even though the result is still a .NET string.
            using (var writer = new Utf8StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T XmlDeserialize<T>(string xml)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        public static T DesrializeFromBinFile<T>(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                // The cast throws when the file holds a different type. The using block closes the
                // file either way.
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }

        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding { get { return Encoding.UTF8; } }
        }
    }
}
