/*
 * Reads a drawing file from disk and passes its full text to DXFAnalyzer, which returns XML. The
 * file then parses that XML into a width, a length and the raw analyzer output.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using DXFAnalyzer;

using System.IO;
using System.Xml;

using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;

using Lorrania.Client.Controls;
using Lorrania.Resources;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// Class DFXAnalyzerUtil.
    /// </summary>
    public class DFXAnalyzerUtil
    {
        public struct DFXData
        {
            public decimal Width;
            public decimal Length;
            public string AnalayzedOutput;
        }

        /// <summary>
        /// Returns null when the analysis succeeded but its XML could not be parsed, and throws
        /// when the file could not be read or analysed.
        /// </summary>
        public static DFXData? AnalyzePart(string path)
        {
            try
            {
                FileInfo fi = new FileInfo(path);
                using (StreamReader stream = fi.OpenText())
                {
                    DXFAnalyzer.DXFAnalyzer w = new DXFAnalyzer.DXFAnalyzer();
                    string oData = w.Analyse(stream.ReadToEnd());

                    return ParseToDFXData(oData);
                }
            }
            catch
            {
                // Any failure to open, read or analyse the file surfaces as this one exception,
                // and the original exception is not attached.
                throw new InvalidOperationException("Error: Fail analyzing DFX file");
            }
        }

        public static DFXData? ParseToDFXData(string analyzedResult)
        {
            try
            {
                DFXData dafxData = new DFXData();
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, loading does not fetch external entities or DTDs.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(analyzedResult);
                // Reads attributes from the document's first node, with Height mapped to Length,
                // and rounds to 5 places, for example 12.3456789 becomes 12.34568.
                dafxData.Width = decimal.Round(decimal.Parse(xmlDoc.FirstChild.Attributes["Width"].Value), 5);
                dafxData.Length = decimal.Round(decimal.Parse(xmlDoc.FirstChild.Attributes["Height"].Value), 5);
                dafxData.AnalayzedOutput = analyzedResult;
                return dafxData;
            }
            catch { }
            // A missing attribute, an unparsable number or malformed XML ends up here as null.
            return null;
        }
    }
}
