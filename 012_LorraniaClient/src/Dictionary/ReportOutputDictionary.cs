/*
 * Maps report output formats to display labels, each label read from the Common section of the GUI
 * text resources.
 */
using System.Collections.Generic;
using static Lorrania.Client.Report.Report;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    public static class ReportOutputDictionary
    {
        public static Dictionary<ReportOutput, string> GetItems()
        {
            // A new dictionary is built on every call, so the labels follow the GUI language in
            // effect at call time, and a caller can change its copy without affecting other
            // callers. It holds nine formats, from Standard through Image.
            return new Dictionary<ReportOutput, string>
            {
                { ReportOutput.Standard, LorraniaGUILanguage.GetGUIText("Common", "StandardReportOutputValue") },
                { ReportOutput.PDF, LorraniaGUILanguage.GetGUIText("Common", "PDFReportOutputValue") },
                { ReportOutput.Excel, LorraniaGUILanguage.GetGUIText("Common", "ExcelReportOutputValue") },
                { ReportOutput.CSV, LorraniaGUILanguage.GetGUIText("Common", "CSVReportOutputValue") },
                { ReportOutput.Word, LorraniaGUILanguage.GetGUIText("Common", "WordReportOutputValue") },
                { ReportOutput.RTF, LorraniaGUILanguage.GetGUIText("Common", "RTFReportOutputValue") },
                { ReportOutput.HTML, LorraniaGUILanguage.GetGUIText("Common", "HTMLReportOutputValue") },
                { ReportOutput.Text, LorraniaGUILanguage.GetGUIText("Common", "TextReportOutputValue") },
                { ReportOutput.Image, LorraniaGUILanguage.GetGUIText("Common", "ImageReportOutputValue") }
            };
        }
    }
}
