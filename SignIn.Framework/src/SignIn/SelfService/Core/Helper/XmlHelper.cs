/*
 * Saves one object of type T as the whole content of an XML file and reads it back, with
 * SerializeHelper doing the conversion in both directions. Save creates a skeleton file when none
 * exists, then replaces its entire content with the serialized object.
 */
using System;
using System.IO;
using System.Xml;

namespace SignIn.SelfService.Core.Helper
{
    public class XmlHelper
    {
        /// <summary>
        /// 创建xml文档。
        /// </summary>
        /// <param name="fileName">文件名。</param>
        /// <param name="rootName">根节点名称。</param>
        /// <param name="encode">编码格式(UTF-8/gb2312/unicode)。</param>
        private static XmlDocument CreateXmlDocument(string fileName, string rootName, string encode)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlDeclaration declaretion = doc.CreateXmlDeclaration("1.0", encode, null);
                doc.AppendChild(declaretion);

                XmlElement root = doc.CreateElement("", rootName, "");
                doc.AppendChild(root);

                doc.Save(fileName);
                return doc;
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        private static XmlDocument GetXmlDocument(string xmlFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFile);

            return doc;
        }

        /// <summary>
        ///  保存实体类到xml
        /// </summary>
        public static void Save<T>(string xmlFile, T model) where T : class
        {
            XmlDocument doc = new XmlDocument();
            if (!File.Exists(xmlFile))
            {
                // The skeleton's declaration and root element, named after T, are overwritten
                // below by InnerXml.
                CreateXmlDocument(xmlFile, typeof(T).Name, "UTF-8");
            }
            doc = GetXmlDocument(xmlFile);
            string str = Framework.Helper.SerializeHelper.XmlSerialize<T>(model);
            // Assigning InnerXml replaces the whole document, so nothing from the earlier file
            // content is kept.
            doc.InnerXml = str;
            doc.Save(xmlFile);
        }

        /// <summary>
        /// 获取实体类
        /// </summary>
        /// <param name="xmlFile">xml文件路径</param>
        public static T Get<T>(string xmlFile) where T : class
        {
            // A missing file yields null instead of an exception, so callers must handle null.
            if (!File.Exists(xmlFile))
                return (T)null;
            return Framework.Helper.SerializeHelper.XmlDeserialize<T>(GetXmlDocument(xmlFile).InnerXml);
        }
    }
}
