/*
 * The accounting export of the records a screen lists (parties, invoices, receivings, general
 * ledger accounts, sales taxes) or of one record (a time card): writes them to a CSV file for the
 * accounting program, one line a record with its table columns.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Resources;

namespace Lorrania.Client.ImportExport
{
    public partial class QBSyncPODialogUserControl : LorraniaMaintenanceDialogUserControl
    {
        private readonly object[] _records;

        public QBSyncPODialogUserControl(object records)
        {
            IEnumerable list = records as IEnumerable;
            _records = list == null ? new[] { records } : list.Cast<object>().ToArray();
            InitializeComponent();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
            recordsLabel.Content = _records.Length + " " + (_records.Length > 0 ? _records[0].GetType().Name : string.Empty);
            exportButton.Content = LorraniaGUILanguage.GetGUIText("ImportExport", "ExportTitle");
            exportButton.IsEnabled = _records.Length > 0;
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            Type recordType = _records[0].GetType();
            string fileName = Util.Util.SaveCustomFileDialog(recordType.Name + ".csv", "*.csv | *.csv");
            if (fileName.Length == 0)
                return;
            try
            {
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    ImportExportUtil.WriteRecords(writer, _records, ImportExportUtil.RecordColumns(recordType));
                }
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ImportExport", "UnableImportExportErrorDialogMessage", ex.Message));
                return;
            }
            CloseWindow();
        }
    }
}
