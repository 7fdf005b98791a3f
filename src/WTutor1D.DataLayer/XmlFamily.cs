namespace WTutor1D.DataLayer
{
    using System.Xml.Serialization;

    /// <summary>
    /// The Xml-serializeble family.
    /// </summary>
    [XmlRoot("waveletFamily", Namespace = "http://www.wtutor.example/WTutor1D/filters")]
    public class XmlFamily
    {
        /// <summary>
        /// Gets or sets the name of the family.
        /// </summary>
        [XmlAttribute("name")]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the list of filters.
        /// </summary>
        [XmlElement("waveletFilter")]
        public XmlFilter[] Filters { get; set; }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        [XmlAttribute("index")]
        public int Index { get; set; }
    }
}
