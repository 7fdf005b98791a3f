namespace WTutor1D.DataLayer.Accessors
{
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.IO;

    /// <summary>
    /// Simple XML validator and serializer/deserializer.
    /// </summary>
    internal static class XmlHelper
    {
        /// <summary>
        /// Validates that xmlFileContent is valid according to xsdFileContent.
        /// </summary>
        /// <param name="xmlFileContent">XML file content.</param>
        /// <param name="xsdFileContent">XSD file content.</param>
        private static void ValidateXML(string xmlFileContent, string xsdFileContent)
        {
            using (var xsdReader = new StringReader(xsdFileContent))
            using (var xmlReader = new StringReader(xmlFileContent))
            {
                XmlSchema schema = XmlSchema.Read(xsdReader, null);

                var xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Schemas.Add(schema);
                xmlDoc.Load(xmlReader);

                if (schema.TargetNamespace == xmlDoc.DocumentElement.NamespaceURI)
                {
                    xmlDoc.Validate(null);
                    return;
                }

                throw new XmlSchemaValidationException("Xml file has not the same target namespace as schema.");
            }
        }

        /// <summary>
        /// Deserialize Xml file content.
        /// </summary>
        /// <typeparam name="T">Type.</typeparam>
        /// <param name="content">Xml file content.</param>
        /// <returns>Object.</returns>
        public static T Deserialize<T>(string content)
            where T : class
        {
            if (content == null)
            {
                return null;
            }

            try
            {
                using (var stringReader = new StringReader(content))
                {
                    return new XmlSerializer(typeof(T)).Deserialize(stringReader) as T;
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Deserialize Xml file content.
        /// Validates XML file content against XSD file content.
        /// </summary>
        /// <param name="xmlContent">Xml file content.</param>
        /// <param name="xsdContent">Xsd file content.</param>
        /// <typeparam name="T">Type.</typeparam>
        /// <returns>Object.</returns>
        public static T Deserialize<T>(string xmlContent, string xsdContent)
            where T : class
        {
            if (xmlContent == null || xsdContent == null)
            {
                return null;
            }

            try
            {
                ValidateXML(xmlContent, xsdContent);
                return Deserialize<T>(xmlContent);
            }
            catch (XmlException)
            {
                // There is no XML in the file.
            }
            catch (XmlSchemaValidationException)
            {
                // Xml is not valid against XSD
            }

            return null;
        }

        /// <summary>
        /// Serialize object.
        /// See https://support.microsoft.com/en-us/kb/815813/en-us
        /// </summary>
        /// <param name="obj">Object which should be serialized.</param>
        /// <typeparam name="T">Type of object.</typeparam>
        /// <returns>Serialized object.</returns>
        public static string Serialize<T>(T obj)
        {
            if (obj == null)
            {
                return null;
            }

            using (var stringWriter = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(stringWriter, obj);
                return stringWriter.ToString();
            }
        }
    }
}
