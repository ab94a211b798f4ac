/*
 * Imports or exports the records of one import/export type (ImportExportType.Code: 001 customers,
 * 002 suppliers, 003 salespersons, 004 general ledger accounts, 005 ship vias, 006 sales taxes,
 * 008 items, 009 terms) as a CSV file whose columns are those of the type's import rows.
 * Import reads the file into rows and hands them to the import confirmation dialog, which
 * checks them for duplicates and saves the chosen ones through the managers; export writes
 * the type's records from the managers in the same columns.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.ImportExport
{
    public partial class ImportExportDialogUserControl : LorraniaMaintenanceDialogUserControl
    {
        private readonly string _importExportTypeCode;
        private readonly IEMode _mode;
        private ImportExportType _importExportType;

        public ImportExportDialogUserControl(string importExportTypeCode, IEMode mode)
        {
            _importExportTypeCode = importExportTypeCode;
            _mode = mode;
            InitializeComponent();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
            _importExportType = CachedData.ImportExportTypeList.FirstOrDefault(type => type.Code == _importExportTypeCode);
            typeLabel.Content = _importExportType == null ? _importExportTypeCode : _importExportType.Name;
            fileButton.Content = LorraniaGUILanguage.GetGUIText("ImportExport", _mode == IEMode.Import ? "ImportTitle" : "ExportTitle");
        }

        private void FileButton_Click(object sender, RoutedEventArgs e)
        {
            Type itemType = ImportExportUtil.ImportItemType(_importExportTypeCode);
            try
            {
                if (_mode == IEMode.Import)
                {
                    string fileName = Util.Util.OpenCVSFileDialog();
                    if (fileName.Length == 0)
                        return;
                    using (StreamReader reader = new StreamReader(fileName))
                    {
                        UIManager.UIManager.ShowImportConfirmDialog(_importExportType, ImportExportUtil.ReadImportItems(reader, itemType));
                    }
                }
                else
                {
                    string fileName = Util.Util.SaveCustomFileDialog(typeLabel.Content + ".csv", "*.csv | *.csv");
                    if (fileName.Length == 0)
                        return;
                    using (StreamWriter writer = new StreamWriter(fileName))
                    {
                        ImportExportUtil.WriteRecords(writer, Records(), ImportExportUtil.ImportColumns(itemType));
                    }
                }
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ImportExport", "UnableImportExportErrorDialogMessage", ex.Message));
                return;
            }
            CloseWindow();
        }

        private IEnumerable Records()
        {
            switch (_importExportTypeCode)
            {
                case "001": return ManagerFactory.GetInstance().GetManager<IPartyManager>().FindAll().Where(party => party.Customer == true);
                case "002": return ManagerFactory.GetInstance().GetManager<IPartyManager>().FindAll().Where(party => party.Supplier == true);
                case "003": return ManagerFactory.GetInstance().GetManager<IPartyManager>().FindAll().Where(party => party.Salesperson == true);
                case "004": return ManagerFactory.GetInstance().GetManager<IGeneralLedgerAccountManager>().FindAll();
                case "005": return ManagerFactory.GetInstance().GetManager<IShipViaManager>().FindAll();
                case "006": return ManagerFactory.GetInstance().GetManager<ISalesTaxManager>().FindAll();
                case "008": return ManagerFactory.GetInstance().GetManager<IItemManager>().FindAll();
                default: return ManagerFactory.GetInstance().GetManager<ITermManager>().FindAll();
            }
        }
    }
}
