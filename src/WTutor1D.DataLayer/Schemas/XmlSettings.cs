namespace WTutor1D.DataLayer.Schemas
{
    using System.Xml.Serialization;

    /// <summary>
    /// The Xml-serializeble collection of settings.
    /// </summary>
    [XmlRoot("settings", Namespace = "http://www.wtutor.example/WTutor1D/settings")]
    public class XmlSettings
    {
        /// <summary>
        /// Gets or sets the list of settings.
        /// </summary>
        [XmlElement("setting")]
        public XmlSetting[] Settings { get; set; }
    }
}
