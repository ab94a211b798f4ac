using System;
using System.Data.Linq;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using System.Windows.Media;
using CysaVio;
using CysaVio.Utilities;
using DevExpress.XtraPrinting;
using Lorrania.BusinessObjects;
using Lorrania.Controls;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// Helpers the screens share: the database server's clock, pictures kept as binaries, the
    /// file and print dialogs, printing of attached documents, e-mailing a report, and the
    /// connection set-up a program runs when it finds no user preferences.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// The date and time of the database server, so that every workstation stamps alike.
        /// </summary>
        public static DateTime GetServerDate()
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                return dataContext.GetServerDate();
            }
        }

        /// <summary>
        /// True for the SQL errors of a server that cannot be reached or a login that is refused, for
        /// which a program's start offers the database connection set-up.
        /// </summary>
        public static bool IsConnectionError(System.Data.SqlClient.SqlException sqlException)
        {
            int number = sqlException.Number;
            return number == -1 || number == 2 || number == 40 || number == 53 ||
                number == 4060 || number == 10060 || number == 10061 || number == 18456;
        }

        /// <summary>
        /// The picture held in binary (as stored in Picture.Photo), or null when there is none.
        /// </summary>
        public static ImageSource GetImageFromBinary(Binary binary)
        {
            return binary == null || binary.Length == 0 ? null : ImageUtil.GetImageFromBinary(binary);
        }

        public static ImageSource GetImageFromFile(string fileName)
        {
            return GetImageFromBinary(new Binary(File.ReadAllBytes(fileName)));
        }

        /// <summary>
        /// The bytes of a picture read by GetImageFromFile or GetImageFromBinary, to store in Picture.Photo.
        /// </summary>
        public static Binary GetBinaryFromImageSource(ImageSource imageSource)
        {
            return ImageUtil.GetBinaryFromImageSource(imageSource);
        }

        /// <summary>
        /// Asks where to save a file; the chosen path, or an empty string when cancelled.
        /// </summary>
        public static string SaveCustomFileDialog(string fileName, string filter)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { FileName = fileName, Filter = filter })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : string.Empty;
            }
        }

        public static string SaveReportFileDialog(string fileName)
        {
            return SaveCustomFileDialog(fileName, REPORT_FILE_FILTER);
        }

        /// <summary>
        /// Asks for a report layout file to import; its path, or an empty string when cancelled.
        /// </summary>
        public static string OpenReportFileDialog()
        {
            return AskFileToOpen(REPORT_FILE_FILTER);
        }

        public static string OpenCVSFileDialog()
        {
            return AskFileToOpen("*.csv | *.csv");
        }

        private const string REPORT_FILE_FILTER = "*.repx | *.repx";

        private static string AskFileToOpen(string filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = filter })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : string.Empty;
            }
        }

        /// <summary>
        /// Asks for a printer and a number of copies; false when cancelled.
        /// </summary>
        public static bool ShowPrintDialog(out string printerName, out int copies)
        {
            using (PrintDialog dialog = new PrintDialog { UseEXDialog = true })
            {
                bool result = dialog.ShowDialog() == DialogResult.OK;
                printerName = dialog.PrinterSettings.PrinterName;
                copies = dialog.PrinterSettings.Copies;
                return result;
            }
        }

        /// <summary>
        /// Prints the document's file (Document.URL) on the default printer with the program that
        /// the file type is registered to.
        /// </summary>
        public static void PrintDocument(Document document)
        {
            Print(new ProcessStartInfo(document.URL) { Verb = "print" });
        }

        public static void PrintDocument(Document document, string printerName)
        {
            Print(new ProcessStartInfo(document.URL) { Verb = "printto", Arguments = "\"" + printerName + "\"" });
        }

        private static void Print(ProcessStartInfo startInfo)
        {
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            using (Process.Start(startInfo))
            {
            }
        }

        /// <summary>
        /// Mails the report as a PDF attachment named attachmentName.pdf through the division's SMTP
        /// server; to is a comma-separated list of addresses.
        /// </summary>
        public static void SendReport(string smtpServer, int smtpPort, bool enableSsl, bool requireAuthentication,
            string userName, string password, string from, string to, string subject, string body,
            string attachmentName, LorraniaReport report)
        {
            string pdf = Path.Combine(Path.GetTempPath(), attachmentName + ".pdf");
            report.ExportToPdf(pdf, new PdfExportOptions());
            using (MailMessage message = new MailMessage(from, to, subject, body))
            using (SmtpClient client = new SmtpClient(smtpServer, smtpPort) { EnableSsl = enableSsl })
            {
                message.Attachments.Add(new Attachment(pdf, "application/pdf"));
                if (requireAuthentication)
                    client.Credentials = new NetworkCredential(userName, password);
                client.Send(message);
            }
        }

        /// <summary>
        /// Run by a program that finds no user-preferences file at start-up (the program then
        /// exits): asks how to set up the connection to the database of the project (1 Trak,
        /// 2 Quoting, 8 Preventive Maintenance) and, unless cancelled, runs the database setup
        /// program, which writes the file the next start reads.
        /// </summary>
        public static void SetTrailConnectionSetup(int project)
        {
            if (UIManager.UIManager.ChooseConnectionSetupDialog() != null)
                ZalteVex.RunDBConnectionSetupApp();
        }
    }
}
