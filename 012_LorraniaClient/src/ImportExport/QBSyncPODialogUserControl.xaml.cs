/*
 * Sends to QuickBooks the records a screen lists (parties, invoices, receivings, general ledger
 * accounts, sales taxes) or one record (a time card), and shows QuickBooks' answer for each.
 */
using System.Collections;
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
            UIManager.UIManager.ShowInformationMessageBox(string.Join(System.Environment.NewLine,
                _records.Select(record => ImportExportUtil.ExportToQuickBooks(UserContext.CurrentDivision, record))));
            CloseWindow();
        }
    }
}
