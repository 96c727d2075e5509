/*
 * Base entity that adds a string-to-string dictionary for extra values, so derived entities can
 * carry added fields without new properties. The dictionary is created on first read and is never
 * returned as null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using IgnoreAttribute = SignIn.SQLite.IgnoreAttribute;

namespace SignIn.Entity
{
    /// <summary>
    /// 支持扩展数据到Ndatabase,这里设计为带扩展NDatabase时用
    /// 设计意图，为了不打断编程体验，保持属性的延续性
    /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]5，
    /// [Version(1.2.0)]
    /// [Version_LastChanged("2017-07-06")]
    /// </summary>
    [Serializable]
    [JsonObject]
    [DataContract]
    public class SupportExtendNDatabaseEntityBase : EntityObjectBase
    {

        [JsonIgnore]
        private Dictionary<string, string> _ExtraFields;

        /// <summary>
        /// 扩展信息（后期添加字段）
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        [DataMember]
        [IgnoreAttribute]
        public Dictionary<string, string> ExtraFields
        {
            // Lazily creates an empty dictionary, so derived classes can write entries by key at
            // once. A null assigned through the setter is replaced on the next read.
            get 
            {
                if (_ExtraFields == null)
                {
                    _ExtraFields = new Dictionary<string, string>();
                }
                return _ExtraFields; 
            }
            set { _ExtraFields = value; }
        }
    }
}
