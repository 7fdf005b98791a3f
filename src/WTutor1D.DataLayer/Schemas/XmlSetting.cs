namespace WTutor1D.DataLayer.Schemas
{
    using System.Xml.Serialization;

    /// <summary>
    /// The Xml-serializeble setting.
    /// </summary>
    public class XmlSetting
    {
        /// <summary>
        /// Gets or sets the setting key value.
        /// </summary>
        [XmlAttribute("key")]
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the setting stringified value.
        /// </summary>
        [XmlAttribute("value")]
        public string Value { get; set; }
    }
}
