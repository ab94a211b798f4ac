/*
 * Turns report layouts into LorraniaReport objects and back, and exports, previews, prints or
 * emails finished reports. Layouts move between files, LINQ Binary blobs and in-memory
 * MemoryStreams through LoadLayout and SaveLayout. ProcessReport is the single entry point for
 * output: for file formats it asks for a target path, exports with format-specific options, then
 * either opens the file or hands it to the mail client. Standard output shows an interactive
 * preview or sends the report to a printer. No state is shared between calls; every method works
 * only on its arguments.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Diagnostics;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Lorrania.Controls;
using Lorrania.BusinessObjects;

namespace Lorrania.Client.Report
{
    public static class Report
    {
        #region Enum
        /// <summary>
        /// What ProcessReport does after producing output: Preview opens the result, while every
        /// other value leads to the mail path for exported files or to the preview dialog for
        /// standard output, except Print, which prints.
        /// </summary>
        public enum ReportAction
        {
            Preview,
            Print,
            Email,
            Refresh
        }

        /// <summary>
        /// Target format for ProcessReport; each file format has its own export branch, and None
        /// and Export have no branch of their own, so they fall through to the preview/print path.
        /// </summary>
        public enum ReportOutput
        {
            Standard,
            PDF,
            Excel,
            CSV,
            Word,
            RTF,
            HTML,
            Text,
            Image,
            None,
            Export,
            /// <summary>
            /// Print is an alias with the same underlying value as Standard, so a switch treats
            /// both as one case.
            /// </summary>
            Print = Standard
        }
        #endregion

        #region CreateReport
        /// <summary>
        /// Returns null, not an exception, when the file does not exist or LoadLayout throws, so
        /// callers must null-check the result.
        /// </summary>
        public static LorraniaReport CreateReportFromFile(string fileName)
        {
            LorraniaReport newReport = null;

            if (File.Exists(fileName))
            {
                try
                {
                    // The report is only assigned to the result after LoadLayout succeeds, so a
                    // half-loaded instance is never returned.
                    LorraniaReport report = new LorraniaReport();
                    report.LoadLayout(fileName);
                    newReport = report;
                }
                catch (Exception)
                {

                }
            }
            return newReport;
        }

        /// <summary>
        /// Same contract as CreateReportFromFile: a null blob or any load failure yields null.
        /// </summary>
        public static LorraniaReport CreateReportFromBinary(Binary targetBinary)
        {
            LorraniaReport newReport = null;

            if (targetBinary != null)
            {
                try
                {
                    LorraniaReport report = new LorraniaReport();
                    byte[] blobData = targetBinary.ToArray();
                    MemoryStream ms = new MemoryStream();
                    ms.Write(blobData, 0, blobData.Length);
                    // Write leaves the stream position at the end; without rewinding, LoadLayout
                    // would start reading past the data.
                    ms.Seek(0, SeekOrigin.Begin);
                    report.LoadLayout(ms);
                    newReport = report;
                }
                catch
                {
                }
            }
            return newReport;
        }
        #endregion

        #region LoadReport
        /// <summary>
        /// Loads into an existing instance in place; a missing file leaves the report unchanged,
        /// but unlike the Create methods, exceptions from LoadLayout reach the caller.
        /// </summary>
        public static void LoadReportFromFile(LorraniaReport report, string fileName)
        {
            if (File.Exists(fileName))
            {
                report.LoadLayout(fileName);
            }
        }

        /// <summary>
        /// A null blob leaves the report unchanged; load errors propagate to the caller.
        /// </summary>
        public static void LoadReportFromBinary(LorraniaReport report, Binary targetBinary)
        {
            if (targetBinary != null)
            {
                byte[] blobData = targetBinary.ToArray();
                MemoryStream ms = new MemoryStream();
                ms.Write(blobData, 0, blobData.Length);
                ms.Seek(0, SeekOrigin.Begin);
                report.LoadLayout(ms);
            }
        }
        #endregion

        #region SaveReport
        public static void SaveReportToFile(LorraniaReport report, string fileName)
        {
            report.SaveLayout(fileName);
        }

        /// <summary>
        /// targetBinary is replaced only when report is non-null; otherwise the caller's existing
        /// value stays as it was.
        /// </summary>
        public static void SaveReportToBinary(LorraniaReport report, ref Binary targetBinary)
        {
            if (report != null)
            {
                MemoryStream ms = new MemoryStream();
                report.SaveLayout(ms);
                // Buffer sized to the full serialized layout; for example, a 4,096-byte stream
                // gives a 4,096-byte array.
                byte[] blobData = new byte[ms.Length];
                // SaveLayout leaves the position at the end, so the stream is rewound before
                // copying it out.
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(blobData, 0, blobData.Length);
                targetBinary = new Binary(blobData);
            }
        }
        #endregion

        #region ProcessReport
        /// <summary>
        /// printerName and copyCount are set only when the user picks a printer in the print
        /// dialog; on every other path they keep the empty/zero defaults set below. A null report
        /// does nothing.
        /// </summary>
        public static void ProcessReport(LorraniaReport report, string fileName, ReportOutput reportOutput, ReportAction reportAction, bool useDefaultPrinter, out string printerName, out int copyCount)
        {
            printerName = string.Empty;
            copyCount = 0;
            if (report != null)
            {
                string temporaryFileName = "";

                switch (reportOutput)
                {
                    case ReportOutput.PDF:
                        // An empty path from the save dialog skips both the export and the
                        // follow-up action; each file-format case below repeats this pattern.
                        temporaryFileName = Util.Util.SaveCustomFileDialog(fileName, "*.pdf | *.pdf");
                        if (temporaryFileName.Length > 0)
                        {
                            PdfExportOptions opts = new PdfExportOptions();
                            opts.Compressed = true;
                            opts.ImageQuality = PdfJpegImageQuality.Highest;
                            report.ExportToPdf(temporaryFileName, opts);

                            // Preview opens the exported file; Print, Email and Refresh all go to
                            // the mail path.
                            switch (reportAction)
                            {
                                case ReportAction.Preview:
                                    PreviewReportOutput(temporaryFileName);
                                    break;
                                default:
                                    EmailReportOutput(temporaryFileName);
                                    break;
                            }
                        }
                        break;
                    case ReportOutput.Excel:
                        temporaryFileName = Util.Util.SaveCustomFileDialog(fileName, "*.xls | *.xls");
                        if (temporaryFileName.Length > 0)
                        {
                            XlsExportOptions opts = new XlsExportOptions();
                            opts.TextExportMode = TextExportMode.Value;
                            opts.ShowGridLines = false;
                            report.ExportToXls(temporaryFileName, opts);

                            switch (reportAction)
                            {
                                case ReportAction.Preview:
                                    PreviewReportOutput(temporaryFileName);
                                    break;
                                default:
                                    EmailReportOutput(temporaryFileName);
                                    break;
                            }
                        }
                        break;
                    case ReportOutput.CSV:
                        temporaryFileName = Util.Util.SaveCustomFileDialog(fileName, "*.csv | *.csv");
                        if (temporaryFileName.Length > 0)
                        {
                            CsvExportOptions opts = new CsvExportOptions();
                            opts.Encoding = Encoding.Unicode;
                            opts.QuoteStringsWithSeparators = true;
                            // Tab-separated values written as Unicode (UTF-16) text, with fields
                            // that contain the separator wrapped in quotes.
                            opts.Separator = "\t";
                            report.ExportToCsv(temporaryFileName, opts);

                            switch (reportAction)
                            {
                                case ReportAction.Preview:
                                    PreviewReportOutput(temporaryFileName);
                                    break;
                                default:
                                    EmailReportOutput(temporaryFileName);
                                    break;
                            }
                        }
                        break;
                    case ReportOutput.Word:
                        temporaryFileName = Util.Util.SaveCustomFileDialog(fileName, "*.doc | *.doc");
                        if (temporaryFileName.Length > 0)
                        {
                            // Word output uses the RTF exporter, so the only difference from the
                            // RTF case is the suggested .doc extension.
                            RtfExportOptions opts = new RtfExportOptions();
                            opts.ExportMode = RtfExportMode.SingleFilePageByPage;
                            report.ExportToRtf(temporaryFileName, opts);

                            switch (reportAction)
                            {
                                case ReportAction.Preview:
                                    PreviewReportOutput(temporaryFileName);
                                    break;
                                default:
                                    EmailReportOutput(temporaryFileName);
                                    break;
                            }
                        }
                        break;
                    case ReportOutput.RTF:
                        temporaryFileName = Util.Util.SaveCustomFileDialog(fileName, "*.rtf | *.rtf");
                        if (temporaryFileName.Length > 0)
                        {
                            RtfExportOptions opts = new RtfExportOptions();
                            opts.ExportMode = RtfExportMode.SingleFilePageByPage;
                            report.ExportToRtf(temporaryFileName, opts);

                            switch (reportAction)
                            {
                                case ReportAction.Preview:
                                    PreviewReportOutput(temporaryFileName);
                                    break;
                                default:
                                    EmailReportOutput(temporaryFileName);
                                    break;
                            }
                        }
                        break;
                    case ReportOutput.HTML:
                        temporaryFileName = Util.Util.SaveCustomFileDialog(fileName, "*.html | *.html");
                        if (temporaryFileName.Length > 0)
                        {
                            HtmlExportOptions opts = new HtmlExportOptions();
                            opts.ExportMode = HtmlExportMode.SingleFilePageByPage;
                            opts.CharacterSet = "UTF-8";
                            // The page title is the caller's suggested name, not the path the user
                            // chose.
                            opts.Title = fileName;
                            report.ExportToHtml(temporaryFileName, opts);

                            switch (reportAction)
                            {
                                case ReportAction.Preview:
                                    PreviewReportOutput(temporaryFileName);
                                    break;
                                default:
                                    EmailReportOutput(temporaryFileName);
                                    break;
                            }
                        }
                        break;
                    case ReportOutput.Text:
                        temporaryFileName = Util.Util.SaveCustomFileDialog(fileName, "*.txt | *.txt");
                        if (temporaryFileName.Length > 0)
                        {
                            TextExportOptions opts = new TextExportOptions();
                            opts.Encoding = Encoding.UTF8;
                            opts.QuoteStringsWithSeparators = true;
                            // Unlike the CSV branch, text export uses a comma separator and UTF-8.
                            opts.Separator = ",";
                            report.ExportToText(temporaryFileName, opts);

                            switch (reportAction)
                            {
                                case ReportAction.Preview:
                                    PreviewReportOutput(temporaryFileName);
                                    break;
                                default:
                                    EmailReportOutput(temporaryFileName);
                                    break;
                            }
                        }
                        break;
                    case ReportOutput.Image:
                        temporaryFileName = Util.Util.SaveCustomFileDialog(fileName, "*.jpg | *.jpg");
                        if (temporaryFileName.Length > 0)
                        {
                            ImageExportOptions opts = new ImageExportOptions();
                            opts.Format = ImageFormat.Jpeg;
                            opts.ExportMode = ImageExportMode.SingleFilePageByPage;
                            report.ExportToImage(temporaryFileName, opts);

                            switch (reportAction)
                            {
                                case ReportAction.Preview:
                                    PreviewReportOutput(temporaryFileName);
                                    break;
                                default:
                                    EmailReportOutput(temporaryFileName);
                                    break;
                            }
                        }
                        break;
                    // Standard, Print, None and Export all end up here.
                    default:
                        switch (reportAction)
                        {
                            default:
                                // Any action other than Print shows the preview dialog, with the
                                // parameters panel hidden and no margin warning.
                                ReportPrintTool previewTool = new ReportPrintTool(report);
                                previewTool.AutoShowParametersPanel = false;
                                PrintingSystemBase printingSystemBase = previewTool.PrintingSystem;
                                printingSystemBase.ShowMarginsWarning = false;
                                previewTool.ShowPreviewDialog();
                                break;
                            case ReportAction.Print:
                                // With the default printer the report prints once, with no dialog.
                                if (useDefaultPrinter)
                                {
                                    report.Print();
                                }
                                else
                                {
                                    if (Util.Util.ShowPrintDialog(out printerName, out copyCount))
                                    {
                                        // The report is sent as many separate jobs as the copy
                                        // count from the dialog; for example, a count of 3 calls
                                        // Print three times on the chosen printer.
                                        for (int i = 0; i < copyCount; i++)
                                        {
                                            report.Print(printerName);
                                        }
                                    }
                                }
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Relies on shell execution, the .NET Framework default for Process, so the exported file
        /// opens in whatever application is associated with its extension.
        /// </summary>
        private static void PreviewReportOutput(string fileName)
        {
            Process process = new Process();
            try
            {
                process.StartInfo.FileName = fileName;
                process.Start();
                // Close releases this handle without waiting for the launched application or
                // ending it.
                process.Close();
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
            finally
            {
                process.Dispose();
            }
        }

        private static void EmailReportOutput(string fileName)
        {
            // The default value of this key holds the name of the system's default mail client,
            // which also names the subkey read next.
            Microsoft.Win32.RegistryKey mailKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\Mail");
            string emailClient = mailKey.GetValue(string.Empty).ToString();
            Microsoft.Win32.RegistryKey myKey = mailKey.OpenSubKey(emailClient + @"\shell\open\command");
            string exePath = myKey.GetValue(string.Empty).ToString();
            // Keeps the text between the first two double quotes of the open command; for example,
            // "C:\Mail\client.exe" /x becomes C:\Mail\client.exe.
            if (exePath.Length > 0)
            {
                int quotePos = exePath.IndexOf('\"');
                exePath = exePath.Substring(quotePos + 1);
                quotePos = exePath.IndexOf('\"');
                exePath = exePath.Substring(0, quotePos);
            }
            string emailCommand = "";
            // Only a client registered under exactly this name gets a command; for any other
            // client, emailCommand stays empty and nothing is launched.
            if (emailClient == "Microsoft Outlook")
            {
                // -c IPM.Note asks Outlook for a new mail message, and /a attaches the exported
                // file, quoted so paths with spaces stay one argument.
                emailCommand = emailCommand + " -c IPM.Note /a \"" + fileName + "\"";
            }
            if (emailCommand.Length > 0)
            {
                ExcuteCommand(exePath, emailCommand);
            }
            myKey.Close();
            mailKey.Close();
        }

        /// <summary>
        /// Runs the executable directly, not through the shell, so exePath must point to a program
        /// file; it starts the process without a console window and does not wait for it to finish.
        /// </summary>
        private static void ExcuteCommand(string exePath, string arguments)
        {
            Process process = new Process();
            try
            {
                process.StartInfo.FileName = exePath;
                process.StartInfo.Arguments = arguments;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                process.Start();
                process.Close();
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
            finally
            {
                process.Dispose();
            }
        }
        #endregion
    }
}
