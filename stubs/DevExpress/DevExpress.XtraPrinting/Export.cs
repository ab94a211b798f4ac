/*
 * Stand-in for the export options of the DevExpress printing library (not served by any
 * registry): they carry the settings the product gives each export; the stand-in report engine
 * uses the text encoding and separator, the rest is held.
 */
using System.Drawing.Imaging;
using System.Text;

namespace DevExpress.XtraPrinting
{
    public enum PdfJpegImageQuality { Highest }
    public enum TextExportMode { Value }
    public enum RtfExportMode { SingleFilePageByPage }
    public enum HtmlExportMode { SingleFilePageByPage }
    public enum ImageExportMode { SingleFilePageByPage }

    public class PdfExportOptions
    {
        public bool Compressed { get; set; }
        public PdfJpegImageQuality ImageQuality { get; set; }
    }

    public class XlsExportOptions
    {
        public TextExportMode TextExportMode { get; set; }
        public bool ShowGridLines { get; set; }
    }

    public class TextExportOptions
    {
        public Encoding Encoding { get; set; }
        public bool QuoteStringsWithSeparators { get; set; }
        public string Separator { get; set; }
    }

    public class CsvExportOptions : TextExportOptions
    {
    }

    public class RtfExportOptions
    {
        public RtfExportMode ExportMode { get; set; }
    }

    public class HtmlExportOptions
    {
        public HtmlExportMode ExportMode { get; set; }
        public string CharacterSet { get; set; }
        public string Title { get; set; }
    }

    public class ImageExportOptions
    {
        public ImageFormat Format { get; set; }
        public ImageExportMode ExportMode { get; set; }
    }
}
