/*
 * Describes a font and its color for HTML rendering, marked for both DataContract and
 * Newtonsoft.Json serialization. The color is held twice, as an ARGB integer and as an HTML
 * string, and the two are set independently.
 */
using Newtonsoft.Json;

using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace SignIn.ExternalScreen.Services
{
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class HtmlFontInfo
    {
        [DataMember]
        public string FontFamily { get; set; }
        [DataMember]
        public float FontSizePoint { get; set; }

        [DataMember]
        public string FontStyle { get; set; }

        /// <summary>
        /// The FontWeight setter stores the value as it is; no range is checked.
        /// </summary>
        private int _fontWeight;
        [DataMember]
        public int FontWeight
        {
            get { return _fontWeight; }
            set
            {
                _fontWeight = value;
            }
        }
        [DataMember]
        public int ForeColorArgb { get; set; }
        [DataMember]
        public string ForeColorHtml { get; set; }
    }
}
