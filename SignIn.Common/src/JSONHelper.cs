/*
 * Converts objects to and from JSON text with DataContractJsonSerializer over UTF-8 MemoryStreams.
 * Serialize builds its serializer from the runtime type of obj, so a null obj throws
 * NullReferenceException. Deserialize builds its serializer from the declared T, and ReadObject
 * throws on text that is not valid JSON for T.
 */
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace SignIn.Common
{
    public class JSONHelper
    {
        /// <summary>
        /// JSON序列化
        /// </summary>
        public static string Serialize<T>(T obj)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
        /// <summary>
        /// JSON反序列化
        /// </summary>
        public static T Deserialize<T>(string json)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                T jsonDeserialized = (T)new DataContractJsonSerializer(typeof(T)).ReadObject(ms);
                ms.Close();
                return jsonDeserialized;
            }
        }
    }
}
