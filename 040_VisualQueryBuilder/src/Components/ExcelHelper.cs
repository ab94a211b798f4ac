using System;
using VisualQueryBuilder.Managers;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System.Threading;
using System.Globalization;
using System.Reflection;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Components
{
    /// <summary>
    /// Wrapper for Excel Application
    /// </summary>
    public class ExcelHelper : IDisposable
    {
        private Application _excel = null;
        private CultureInfo oldCI;

        /// <summary>
        /// Instantiates a new Excel instance
        /// </summary>
        public ExcelHelper()
        {
            //make our new application instance  
            _excel = (Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));

            //grab the language version of Excel so we settle it down before going in.
            oldCI = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(_excel.LanguageSettings.get_LanguageID(MsoAppLanguageID.msoLanguageIDUI));
            _excel.WindowState = XlWindowState.xlMinimized;

        }

        public void Dispose()
        {
            //set back to original
            Thread.CurrentThread.CurrentCulture = oldCI;
        }

        public Worksheet Activate_Excel()
        {
            MessagesManager.Create(MessageType.Informal,"Exporting to Excel can take up to several seconds...");
            Worksheet ws;
            try
            {
                this._excel.Visible = true;

                this._excel.UserControl = true;

                Workbooks workbooks;
                workbooks = this._excel.Workbooks;
                workbooks.Add(System.Type.Missing);

                ws = this._excel.ActiveSheet as Worksheet;

                ws.Activate();

                return ws;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles adding a item into a specific Excel worksheet spreadsheet cell location.
        /// </summary>
        public void AddItemToSpreadsheet (int row, int column, Worksheet ws, String item )
        {
                Range range;
                range = ws.Cells[row, column] as Range;
                range.Value2 = item;
        }

        /// <summary>
        /// Handles setting a target row in an Excel worksheet spreadsheet to bold.
        /// </summary>
        public void BoldRow (int row, Worksheet ws)
        {
            Range range;
            range = ws.Cells[row, 1] as Range;

            //bold the column names
            range.EntireRow.Font.Bold = true;
        }

        /// <summary>
        /// Formats a column in the Excel worksheet
        /// </summary>
        /// <param name="ws">Target worksheet</param>
        /// <param name="col">Column number</param>
        /// <param name="format">Format String</param>
        public void FormatColumn(Worksheet ws, int col, string format)
        {
            Range range;
            range = ws.Cells[1, col] as Range;

            //Format the column
            range.EntireColumn.NumberFormat = format;
        }

        /// <summary>
        /// Formats a column in the Excel worksheet to text
        /// </summary>
        /// <param name="ws">Target worksheet</param>
        /// <param name="col">Column number</param>
        public void FormatColumnText (Worksheet ws, int col)
        {
            Range range;
            range = ws.Cells[1, col] as Range;
            range.EntireColumn.NumberFormat = "@";
        }

        /// <summary>
        /// Sets the width of a target column in a Excel document
        /// </summary>
        public void SetColumnWidth (Worksheet ws, int col, int width)
        {
            Range range;
            range = ws.Cells[1, col] as Range;
            range.EntireColumn.ColumnWidth = width;
        }

        /// <summary>
        /// Auto fits a column to best accommodate the data in it
        /// </summary>
        public void AutoFitColumn (Worksheet ws, int col)
        {
            Range range;
            range = ws.Cells[1, col] as Range;
            range.EntireColumn.AutoFit();
        }

    }
}
