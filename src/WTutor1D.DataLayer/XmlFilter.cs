namespace WTutor1D.DataLayer
{
    using System.Xml.Serialization;

    /// <summary>
    /// The Xml-serializeble filter.
    /// </summary>
    public class XmlFilter
    {
        /// <summary>
        /// Gets or sets the name of the filter.
        /// </summary>
        [XmlAttribute(AttributeName = "name")]
        public string FilterName { get; set; }

        /// <summary>
        /// Gets or sets the analysis LowPass filter.
        /// </summary>
        [XmlArray(ElementName = "analysisLowPassFilter")]
        [XmlArrayItem("c")]
        public double[] LowPassDecFilter { get; set; }

        /// <summary>
        /// Gets or sets the analysis HighPass filter.
        /// </summary>
        [XmlArray(ElementName = "analysisHighPassFilter")]
        [XmlArrayItem("c")]
        public double[] HighPassDecFilter { get; set; }

        /// <summary>
        /// Gets or sets the synthesis LowPass filter.
        /// </summary>
        [XmlArray(ElementName = "synthesisLowPassFilter")]
        [XmlArrayItem("c")]
        public double[] LowPassRecFilter { get; set; }

        /// <summary>
        /// Gets or sets the synthesis HighPass filter.
        /// </summary>
        [XmlArray(ElementName = "synthesisHighPassFilter")]
        [XmlArrayItem("c")]
        public double[] HighPassRecFilter { get; set; }
    }
}
