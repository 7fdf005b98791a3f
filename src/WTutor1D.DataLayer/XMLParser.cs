/*
 * Static helpers that turn XML into objects: a wavelet family stream is first validated against a
 * schema and then deserialized with XmlSerializer, and each language file becomes a name-to-text
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.IO;

namespace WTutor1D.DataLayer {
    public static class XMLParser {
        public static XmlFamily ParseWaveletFamily(StreamReader familyReader, StreamReader schemaReader) {
            ValidateXML(familyReader, schemaReader);

            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(XmlFamily));
            // XDocument.Load in ValidateXML has already read the stream, so it is rewound before
            // deserializing.
            familyReader.BaseStream.Position = 0;
            return ser.Deserialize(familyReader) as XmlFamily;
        }

        public static List<Dictionary<string, string>> ParseLanguages(string absLangFolder) {
            string[] languageXmlFiles = Directory.GetFiles(absLangFolder, "*.xml");

            List<Dictionary<string, string>> languageDictionaries = new List<Dictionary<string, string>>();

            if (languageXmlFiles.Length == 0)
                throw new ArgumentException("No language was found");

            foreach (var languageFile in languageXmlFiles) {
                XDocument xDoc = XDocument.Load(languageFile);

                // Descendants covers every nested element, keyed by local name. A repeated name
                // makes ToDictionary throw, and a parent element's Value joins the text of all its
                // children.
                languageDictionaries.Add(xDoc.Root.Descendants().ToDictionary(p => p.Name.LocalName, p => p.Value));
            }
            return languageDictionaries;
        }


        public static void ValidateXML(StreamReader xmlReader, StreamReader xsdReader) {
            xsdReader.BaseStream.Position = 0;
            xmlReader.BaseStream.Position = 0;

            XDocument xml = XDocument.Load(xmlReader);
            XmlSchemaSet schemaSet = new XmlSchemaSet();
            schemaSet.Add(null, XmlReader.Create(xsdReader));

            // With no handler given, the first validation error throws
            // XmlSchemaValidationException.
            xml.Validate(schemaSet, null);
        }
    }
}
