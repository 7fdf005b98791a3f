/*
 * Builds the list of wavelet families when constructed, by reading every .xml file in a "filters"
 * folder under the application base directory and validating each one against a schema. It then
 * holds that list, along with the signal arrays and the current selection, for other code to read
 * and set. The schema is "filters_schema.xsd" from that folder when the file exists; otherwise an
 * embedded default schema is used. Files that fail validation or parsing are logged and skipped.
 * Whenever nothing loads, the embedded default family is added, so the list is never empty once
 * the constructor returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Xml.Schema;
using System.Diagnostics;

namespace WTutor1D.DataLayer {
    public class DataStorage {

        /// <summary>
        /// Any exception other than the ones caught per file escapes from this constructor,
        /// including one thrown while parsing the embedded default.
        /// </summary>
        public DataStorage() {
            // Reading wavelet families from xml files

            string baseDir = AppDomain.CurrentDomain.BaseDirectory;

            string filterFolderName = "filters";

            string xmlSchemaFileName = "filters_schema.xsd";

            string pathToFilterFolder = Path.Combine(baseDir, filterFolderName);

            string pathToXmlSchemaFile = Path.Combine(pathToFilterFolder, xmlSchemaFileName);

            this.XMLWaveletFamilies = new List<XmlFamily>();

            // Both embedded resources get readers up front so every fallback branch can use them.
            // When the schema file is missing, the default schema reader is shared by every filter
            // file, and ValidateXML sets its position back to 0 before each use.
            using (StreamReader schemaStreamReader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(Properties.Resources.DefaultFilterSchema)))) {
                using (StreamReader waveletFamilyStreamReader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(Properties.Resources.DefaultFilter)))) {
                    // With no folder there is nothing to scan, so the list holds just the default
                    // family and the constructor returns.
                    if (!Directory.Exists(pathToFilterFolder)) {
                        Trace.WriteLine(string.Format("Directory containing filters was not found: {0}. Default filter was used.", pathToFilterFolder));
                        XMLWaveletFamilies.Add(XMLParser.ParseWaveletFamily(waveletFamilyStreamReader, schemaStreamReader));
                        //fallback
                        return;
                    }

                    // Only the top folder is searched, and the schema file ends in .xsd, so it is
                    // never picked up as a filter.
                    string[] fileEntries = Directory.GetFiles(pathToFilterFolder, "*.xml");

                    //fallback
                    if (fileEntries.Count() == 0) {
                        // An empty folder is handled the same way as a missing one.
                        Trace.WriteLine(string.Format("No filters were found in directory: {0}. Default filter was used.", pathToFilterFolder));
                        XMLWaveletFamilies.Add(XMLParser.ParseWaveletFamily(waveletFamilyStreamReader, schemaStreamReader));
                        return;
                    }

                    //fallback
                    if (!File.Exists(pathToXmlSchemaFile)) {
                        // Here the filter files are still loaded, but they are checked against the
                        // embedded default schema instead of the missing file.
                        Trace.WriteLine(string.Format("Xml schema file {0} was not found. Default xml schema was used.", pathToXmlSchemaFile));

                        foreach (string fileName in fileEntries) {
                            // Opening the file happens outside the try, so an I/O error here is
                            // not caught.
                            using (StreamReader streamReader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read))) {
                                // A failed file is logged and skipped so one bad filter does not
                                // stop the rest from loading.
                                try {
                                    XMLWaveletFamilies.Add(XMLParser.ParseWaveletFamily(streamReader, schemaStreamReader));
                                }
                                catch (XmlSchemaValidationException) {
                                    Trace.WriteLine(string.Format("Filter file: {0} failed validation against default xml schema.", fileName));
                                }
                                catch (Exception e) when (e is XmlException || e is InvalidOperationException) {
                                    // XmlException comes from malformed XML during loading;
                                    // InvalidOperationException comes from XmlSerializer when the
                                    // document cannot be deserialized into XmlFamily.
                                    Trace.WriteLine(string.Format("Filter file: {0} could not be read: {1}", fileName, e.Message));
                                }
                            }
                        }
                        if (XMLWaveletFamilies.Count == 0) {
                            Trace.WriteLine(string.Format("No filter was loaded properly in directory: {0}. Default filter was used.", pathToFilterFolder));
                            XMLWaveletFamilies.Add(XMLParser.ParseWaveletFamily(waveletFamilyStreamReader, schemaStreamReader));
                        }
                    }
                    else {
                        // The schema file is opened once and shared by all filter files, and
                        // ValidateXML rewinds it before each one.
                        using (StreamReader xmlSchemaStreamReader = new StreamReader(new FileStream(pathToXmlSchemaFile, FileMode.Open, FileAccess.Read))) {
                            foreach (string fileName in fileEntries) {
                                using (StreamReader streamReader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read))) {
                                    try {
                                        XMLWaveletFamilies.Add(XMLParser.ParseWaveletFamily(streamReader, xmlSchemaStreamReader));
                                    }
                                    catch (XmlSchemaValidationException) {
                                        Trace.WriteLine(string.Format("Filter file: {0} failed validation against xml schema: {1}", fileName, pathToXmlSchemaFile));
                                    }
                                    catch (Exception e) when (e is XmlException || e is InvalidOperationException) {
                                        Trace.WriteLine(string.Format("Filter file: {0} could not be read: {1}", fileName, e.Message));
                                    }
                                }
                            }
                        }

                        //fallback
                        if (XMLWaveletFamilies.Count == 0) {
                            // Unlike the branch above, this one returns, so the sort below is
                            // skipped; with a single family there is nothing to order.
                            Trace.WriteLine(string.Format("No filter was loaded properly in directory: {0}. Default filter was used.", pathToFilterFolder));
                            XMLWaveletFamilies.Add(XMLParser.ParseWaveletFamily(waveletFamilyStreamReader, schemaStreamReader));
                            return;
                        }
                    }
                }
            }
            // Families are ordered by Index. OrderBy is stable, so families with equal indexes
            // keep the order in which GetFiles listed their files.
            XMLWaveletFamilies = XMLWaveletFamilies.OrderBy(f => f.Index).ToList<XmlFamily>();
        }

        /// <summary>
        /// The constructor sets none of these, so the arrays and the current family and filter
        /// start null, and Level and CascAlgIterations start at 0, until a caller assigns them.
        /// </summary>
        public double[] OriginalSignal { get; set; }
        public double[] TransformedSignal { get; set; }
        public double[] ReconstructedSignal { get; set; }
        public int[] CoefficientRanges { get; set; }
        public byte Level { get; set; }
        public byte CascAlgIterations { get; set; }

        public List<XmlFamily> XMLWaveletFamilies { get; set; }
        public XmlFamily CurrentFamily { get; set; }
        public XmlFilter CurrentFilter { get; set; }

    }
}
