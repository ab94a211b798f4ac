/*
 * Imports from or exports to QuickBooks the records of one import/export type
 * (ImportExportType.Code: 001 customers, 002 suppliers, 004 general ledger accounts, 005 ship vias,
 * 006 sales taxes, 008 items, 009 terms). Import reads QuickBooks' records as import rows and hands
 * them to the import confirmation dialog, which checks them for duplicates and saves the chosen
 * ones through the managers; export sends the type's records from the managers to QuickBooks and
 * shows QuickBooks' answers.
 */
using System.Collections;
using System.Linq;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.ImportExport.Interface;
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
            runButton.Content = LorraniaGUILanguage.GetGUIText("ImportExport", _mode == IEMode.Import ? "ImportTitle" : "ExportTitle");
        }

        private void RunButton_Click(object sender, RoutedEventArgs e)
        {
            if (_mode == IEMode.Import)
            {
                UIManager.UIManager.ShowImportConfirmDialog(_importExportType, ImportExportUtil.ImportFromQuickBooks(new QuickBookInterface(UserContext.CurrentDivision), _importExportTypeCode));
            }
            else
            {
                UIManager.UIManager.ShowInformationMessageBox(string.Join(System.Environment.NewLine,
                    Records().Cast<object>().Select(record => ImportExportUtil.ExportToQuickBooks(UserContext.CurrentDivision, record))));
            }
            CloseWindow();
        }

        private IEnumerable Records()
        {
            switch (_importExportTypeCode)
            {
                case "001": return ManagerFactory.GetInstance().GetManager<IPartyManager>().FindAll().Where(party => party.Customer == true);
                case "002": return ManagerFactory.GetInstance().GetManager<IPartyManager>().FindAll().Where(party => party.Supplier == true);
                case "004": return ManagerFactory.GetInstance().GetManager<IGeneralLedgerAccountManager>().FindAll();
                case "005": return ManagerFactory.GetInstance().GetManager<IShipViaManager>().FindAll();
                case "006": return ManagerFactory.GetInstance().GetManager<ISalesTaxManager>().FindAll();
                default: return new object[0];
            }
        }
    }
}
