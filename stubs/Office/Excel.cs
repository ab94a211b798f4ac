/*
 * Stand-in for Microsoft Office's Excel COM interop and the Office core language enum: only the
 * members 040's ExcelHelper calls. Excel is a host program and is not rebuilt here, so these are
 * bare interfaces: ExcelHelper gets its Application from COM, and where no object of this type
 * comes back the export ends with the error message the query builder shows.
 */
namespace Microsoft.Office.Interop.Excel
{
    public enum XlWindowState
    {
        xlMaximized,
        xlMinimized,
        xlNormal
    }

    public interface Application
    {
        Microsoft.Office.Core.LanguageSettings LanguageSettings { get; }
        XlWindowState WindowState { get; set; }
        bool Visible { get; set; }
        bool UserControl { get; set; }
        Workbooks Workbooks { get; }
        object ActiveSheet { get; }
    }

    public interface Workbooks
    {
        object Add(object template);
    }

    public interface Worksheet
    {
        Range Cells { get; }
        void Activate();
    }

    public interface Range
    {
        object this[object row, object column] { get; }
        object Value2 { get; set; }
        Range EntireRow { get; }
        Range EntireColumn { get; }
        Font Font { get; }
        object NumberFormat { get; set; }
        object ColumnWidth { get; set; }
        object AutoFit();
    }

    public interface Font
    {
        object Bold { get; set; }
    }
}

namespace Microsoft.Office.Core
{
    public enum MsoAppLanguageID
    {
        msoLanguageIDInstall,
        msoLanguageIDUI
    }

    public interface LanguageSettings
    {
        int get_LanguageID(MsoAppLanguageID id);
    }
}
