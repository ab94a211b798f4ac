/*
 * Stand-in for XtraReport, ReportPrintTool and calculated fields of the DevExpress report library
 * (not served by any registry). The vendor engine renders reports; this plain stand-in holds the
 * layout and data the code gives it. Building the document raises each control's BeforePrint and
 * takes the texts of each band as one line. Exports write those lines to a plain text file (the
 * text and CSV options give the separator and encoding); printing, the preview and the designer
 * show nothing. Layouts are saved and loaded as plain XML of the named controls' texts and places.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : XtraReportBase
    {
        private readonly ParameterCollection _parameters = new ParameterCollection();
        private readonly CalculatedFieldCollection _calculatedFields = new CalculatedFieldCollection();
        private readonly PrintingSystemBase _printingSystem = new PrintingSystemBase();
        private readonly List<string[]> _document = new List<string[]>();

        public ParameterCollection Parameters { get { return _parameters; } }
        public CalculatedFieldCollection CalculatedFields { get { return _calculatedFields; } }
        public PrintingSystemBase PrintingSystem { get { return _printingSystem; } }
        public Margins Margins { get; set; }
        public int PageWidth { get; set; }
        public int PageHeight { get; set; }
        public bool Landscape { get; set; }
        public string Version { get; set; }
        public bool RequestParameters { get; set; }

        public XRControl FindControl(string name, bool ignoreCase)
        {
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return Descendants(this).FirstOrDefault(c => string.Equals(c.Name, name, comparison));
        }

        /// <summary>Raises BeforePrint on every control, then takes the texts of each band as a line.</summary>
        public void CreateDocument(bool buildPagesInBackground)
        {
            _document.Clear();
            // A handler that sets Cancel in BeforePrint still leaves its control's text in the
            // document here, whereas DevExpress leaves a cancelled control out of the printed
            // output.
            foreach (XRControl control in Descendants(this).ToList())
                control.RaiseBeforePrint();
            foreach (Band band in Descendants(this).OfType<Band>().Where(b => !(b is XtraReportBase)))
                _document.Add(Descendants(band).Where(c => c.Children.Count == 0).Select(c => c.Text ?? string.Empty).ToArray());
        }

        /// <summary>
        /// Only builds the text document and sends nothing to a printer, unlike DevExpress, where
        /// Print sends the report to the default printer; the overload below also ignores
        /// printerName.
        /// </summary>
        public void Print()
        {
            CreateDocument(false);
        }

        public void Print(string printerName)
        {
            CreateDocument(false);
        }

        /// <summary>
        /// Opens nothing here, whereas DevExpress shows the end-user report designer.
        /// </summary>
        public void ShowDesignerDialog()
        {
        }

        /// <summary>
        /// These exports ignore their options and write tab-separated text, not the PDF, Excel,
        /// RTF, HTML or image files that DevExpress writes.
        /// </summary>
        public void ExportToPdf(string path, PdfExportOptions options) { WriteDocument(path, "\t", false, Encoding.UTF8); }
        public void ExportToXls(string path, XlsExportOptions options) { WriteDocument(path, "\t", false, Encoding.UTF8); }
        public void ExportToRtf(string path, RtfExportOptions options) { WriteDocument(path, "\t", false, Encoding.UTF8); }
        public void ExportToHtml(string path, HtmlExportOptions options) { WriteDocument(path, "\t", false, Encoding.UTF8); }
        public void ExportToImage(string path, ImageExportOptions options) { WriteDocument(path, "\t", false, Encoding.UTF8); }

        public void ExportToCsv(string path, CsvExportOptions options)
        {
            ExportToText(path, options);
        }

        public void ExportToText(string path, TextExportOptions options)
        {
            WriteDocument(path, options.Separator ?? "\t", options.QuoteStringsWithSeparators, options.Encoding ?? Encoding.UTF8);
        }

        public void SaveLayout(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
                SaveLayout(stream);
        }

        public void SaveLayout(Stream stream)
        {
            XElement root = new XElement("XtraReport", new XAttribute("Landscape", Landscape));
            foreach (XRControl control in Descendants(this).Where(c => !string.IsNullOrEmpty(c.Name)))
                root.Add(new XElement("Control",
                    new XAttribute("Name", control.Name),
                    new XAttribute("Text", control.Text ?? string.Empty),
                    new XAttribute("Bounds", string.Join(",", new[] { control.LeftF, control.LocationFloat.Y, control.WidthF, control.HeightF }.Select(f => f.ToString(CultureInfo.InvariantCulture))))));
            root.Save(stream);
        }

        public void LoadLayout(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
                LoadLayout(stream);
        }

        /// <summary>Gives the controls of this report that a saved layout names their saved texts and places.</summary>
        public void LoadLayout(Stream stream)
        {
            // Only updates controls already in the report by name and skips names it cannot find,
            // whereas DevExpress restores the whole saved report definition.
            XElement root = XElement.Load(stream);
            Landscape = (bool)root.Attribute("Landscape");
            foreach (XElement element in root.Elements("Control"))
            {
                XRControl control = FindControl((string)element.Attribute("Name"), false);
                if (control == null)
                    continue;
                float[] bounds = ((string)element.Attribute("Bounds")).Split(',').Select(f => float.Parse(f, CultureInfo.InvariantCulture)).ToArray();
                control.Text = (string)element.Attribute("Text");
                control.LocationFloat = new DevExpress.Utils.PointFloat(bounds[0], bounds[1]);
                control.SizeF = new SizeF(bounds[2], bounds[3]);
            }
        }

        private void WriteDocument(string path, string separator, bool quote, Encoding encoding)
        {
            CreateDocument(false);
            IEnumerable<string> lines = _document.Select(texts => string.Join(separator,
                texts.Select(t => quote && t.Contains(separator) ? "\"" + t.Replace("\"", "\"\"") + "\"" : t)));
            File.WriteAllLines(path, lines, encoding);
        }

        private static IEnumerable<XRControl> Descendants(XRControl control)
        {
            foreach (XRControl child in control.Children)
            {
                yield return child;
                foreach (XRControl descendant in Descendants(child))
                    yield return descendant;
            }
        }
    }

    /// <summary>Previews or prints a report; the stand-in preview shows nothing.</summary>
    public class ReportPrintTool
    {
        public ReportPrintTool(XtraReport report)
        {
            Report = report;
        }

        public XtraReport Report { get; private set; }
        public bool AutoShowParametersPanel { get; set; }

        public PrintingSystemBase PrintingSystem
        {
            get { return Report.PrintingSystem; }
        }

        public void ShowPreviewDialog()
        {
            Report.CreateDocument(false);
        }
    }

    public enum FieldType { Decimal }

    public class CalculatedField
    {
        public string Name { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string Expression { get; set; }
        public FieldType FieldType { get; set; }
    }

    public class CalculatedFieldCollection : List<CalculatedField>
    {
    }
}
