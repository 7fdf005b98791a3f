namespace WTutor1D.DataLayer
{
    using System.Xml.Serialization;

    /// <summary>
    /// The Xml-serializeble language.
    /// </summary>
    [XmlRoot("lang", Namespace = "http://www.wtutor.example/WTutor1D/languages")]
    public class XmlLanguage
    {
        /// <summary>
        /// Gets or sets the name of the language.
        /// </summary>
        [XmlAttribute("header")]
        public string Header { get; set; }

        /// <summary>
        /// Gets or sets the list of translations.
        /// </summary>
        [XmlElement("trans")]
        public XmlTranslation[] Translations { get; set; }
    }

    /// <summary>
    /// The Xml-serializeble translation.
    /// </summary>
    public class XmlTranslation
    {
        /// <summary>
        /// Gets or sets the key of translated string.
        /// </summary>
        [XmlAttribute("key")]
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the translated value.
        /// </summary>
        [XmlAttribute("value")]
        public string Value { get; set; }
    }
}
