/*
 * Shows a dialog that lists rows parsed for import, lets the user pick rows, flags rows that
 * already exist and imports the checked ones through the matching manager. On load it builds grid
 * columns from the header triples of the import type, binds the list, then runs the duplicate
 * check, which unchecks matches. The import button counts the checked rows and starts a worker
 * thread. That thread hands each row to the UI dispatcher one at a time and waits for it, while
 * the stop button raises a flag that both sides poll. The import type code picks the item class,
 * headers, lookup and manager in every switch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using System.Threading;
using Lorrania.BusinessObjects.ImportExport;
using System.ComponentModel;
using Lorrania.Client.Controls;
using System.Windows.Threading;

namespace Lorrania.Client.ImportExport
{
    /// <summary>
    /// Interaction logic for ImportConfirmDialogUserControl.xaml
    /// </summary>
    public partial class ImportConfirmDialogUserControl : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Managers are fetched once in the constructor; each switch case uses only the one that
        /// matches the import type code.
        /// </summary>
        private IPartyManager _partyManager;
        private IShipViaManager _shipViaManager;
        private ISalesTaxManager _salesTaxManager;
        private IGeneralLedgerAccountManager _generalLedgerAccountManager;
        private IItemManager _itemManager;
        private ITermManager _termManager;
        /// <summary>
        /// Count of checked rows taken when import starts; it sets the progress bar maximum and the
        /// total shown in the progress and done labels.
        /// </summary>
        private double _totalSelectedRows;
        /// <summary>
        /// Next state for the select button; it starts true, so the first click flips it to false
        /// and unchecks every row.
        /// </summary>
        private bool _toggleSelection = true;
        /// <summary>
        /// Set by the stop button and polled by the worker loop and by each row callback; the
        /// completion callback resets it to false.
        /// </summary>
        private bool _stopImporting;
        /// <summary>
        /// True while DoImport runs; CanClose refuses to close the dialog while it is set.
        /// </summary>
        private bool _isImporting;
        /// <summary>
        /// Held by reference and also used as the list view's ItemsSource, so changes to its items
        /// show after a view refresh. Each element must be of the item class that the import type
        /// code expects, because the foreach loops cast to that class.
        /// </summary>
        private List<object> _dataList;
        /// <summary>
        /// Its Code selects the headers, the duplicate lookup and the import call.
        /// </summary>
        private ImportExportType _importExportType;
        
        #region Constructor

        /// <summary>
        /// Only stores the arguments and fetches managers; the list is shown and checked in the
        /// Loaded handler.
        /// </summary>
        public ImportConfirmDialogUserControl(ImportExportType importExportType, List<object> dataList)
        {
            InitializeComponent();
          
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _shipViaManager = ManagerFactory.GetInstance().GetManager<IShipViaManager>();
            _salesTaxManager = ManagerFactory.GetInstance().GetManager<ISalesTaxManager>();
            _generalLedgerAccountManager = ManagerFactory.GetInstance().GetManager<IGeneralLedgerAccountManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _termManager = ManagerFactory.GetInstance().GetManager<ITermManager>();

            _dataList = dataList;
            _importExportType = importExportType;
        }


        #endregion

        #region Event Handlers

        private void importConfirmDialogUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Columns are added before the items are bound; the duplicate check then marks and
            // unchecks rows that already exist.
            SetupDataListView();
            dataListView.ItemsSource = _dataList;
            CheckDuplicates();
        }
       
        /// <summary>
        /// Override the base class because current this is as dialog window. Then it will open in a new window (OnWindowClosing)
        /// and the base implementantion will not be able to detect whether the list has changed or not (because the form will be closed).
        /// Not overriding this will cause that list to be refreshed all the time.
        /// </summary>
        protected override bool CanClose()
        {
            // Blocks closing while an import runs; the flag is cleared when the worker finishes or
            // the stop button is pressed.
            if (_isImporting)
                return false;

            return true;
        }
        
        #endregion


        #region Helper Function

        private void SetupDataListView()
        {
            // Each header array is a flat run of triples: column title, binding path, width. For
            // example, six entries yield two columns, the second built from entries 3, 4 and 5.
            string[] headers = null;

            switch (_importExportType.Code)
            {
                case "001": // customer party
                case "002": // supplier party
                case "003": // salesperson party                
                    headers = ImportPartyItem.Headers;
                    break;
                case "004": // gl
                    headers = ImportAccountItem.Headers;
                    break;
                case "006": // sales tax
                    headers = ImportTaxCodeItem.Headers;
                    break;
                case "005": // ship via
                    headers = ImportShipViaItem.Headers;
                    break;
                case "008": // item
                    headers = ImportItem.Headers;
                    break;
                case "009": // Term
                    headers = ImportTerm.Headers;
                    break;
            }

            GridView gridView = dataListView.View as GridView;
            

            // Steps by three; the binding path and width are trimmed, and the width text must
            // parse as an integer or int.Parse throws.
            for (int i = 0; i < headers.Length; i += 3)
            {
                gridView.Columns.Add(new GridViewColumn
                {
                    Header = headers[i],
                    DisplayMemberBinding = new System.Windows.Data.Binding(headers[i + 1].Trim()),
                    Width = int.Parse(headers[i + 2].Trim())
                });
            }
            dataListView.View = gridView;
            
        }


        private void CheckDuplicates()
        {
           switch (_importExportType.Code)
            {
                case "001": // customer party
                case "002": // supplier party
                case "003": // salesperson party
                    // Parties and GL accounts load every existing record and let each import item
                    // compare itself against them; a true result from CheckDuplicate ends the
                    // inner loop for that item.
                    List<Party> partyList = _partyManager.FindAll();                   
                    foreach (ImportBaseItem item in _dataList)
                    {
                        foreach (Party party in partyList)
                        {
                            if(item.CheckDuplicate(party))
                                break;
                        }
                    }
                    break;
                case "004": // gl                   
                    List<GeneralLedgerAccount> glList = _generalLedgerAccountManager.FindAll();
                    foreach (ImportBaseItem item in _dataList)
                    {
                        foreach (GeneralLedgerAccount gl in glList)
                        {
                            if (item.CheckDuplicate(gl))
                                break;
                        }
                    }
                    break;
                case "006": // sales tax
                    // The other types look up one existing record by a trimmed key, and rows with
                    // a null key are left as they are.
                    foreach (ImportTaxCodeItem item in _dataList)
                    {
                        if (item.TaxCodeReference != null)
                        {
                            SalesTax salesTax = _salesTaxManager.FindByTaxCodeReference(item.TaxCodeReference.Trim());

                            if (salesTax != null)
                            {
                                // A match marks the row duplicated, unchecks it so import skips it
                                // unless the user checks it again, and copies the existing
                                // record's Id onto the row.
                                item.IsDuplicated = true;
                                item.IsChecked = false;
                                item.Id = salesTax.Id;
                            }
                        }                       
                    }
                    break;
                case "005": // ship via
                    foreach (ImportShipViaItem item in _dataList)
                    {
                        if (item.Description != null)
                        {
                            // Ship via rows use Description as the code to look up.
                            ShipVia shipVia = _shipViaManager.FindByCode(item.Description.Trim());

                            if (shipVia != null)
                            {
                                item.IsDuplicated = true;
                                item.IsChecked = false;
                                item.Id = shipVia.Id;
                            }
                        }
                    }
                    break;
                case "008": // item
                    foreach (ImportItem item in _dataList)
                    {
                        // Item rows look up the part number without trimming or a null check.
                        Item i = _itemManager.FindByPartNumber(item.PartNumber);

                        if (i != null)
                        {
                            item.IsDuplicated = true;
                            item.IsChecked = false;
                            item.Id = i.Id;
                        }
                    }
                    break;
                case "009": // term
                    foreach (ImportTerm item in _dataList)
                    {
                        if (item.Description != null)
                        {
                            // Terms, like ship via, match Description against the code.
                            Term t = _termManager.FindByCode(item.Description.Trim());

                            if (t != null)
                            {
                                item.IsDuplicated = true;
                                item.IsChecked = false;
                                item.Id = t.Id;
                            }
                        }
                    }
                    break;
            }           
        }


        /// <summary>
        /// Runs on the worker thread started by importButton_Click. UI work and manager calls
        /// happen inside a callback posted to the dispatcher for each row, and the worker waits for
        /// that callback to set bDone before it moves on, so rows are handled strictly in order.
        /// </summary>
        private void DoImport()
        {
            _isImporting = true;
            // Counts imported rows; it is a double to match the progress bar value, and the
            // completion callback reads it for the done message.
            double cnt = 0;
            bool bDone;

            SendOrPostCallback SetAllButtonUICallback = null;

            for (int i = 0; i < _dataList.Count; i++)
            {
                bDone = false;

                // The callback reads the shared loop variable i, which stays correct because the
                // worker waits for bDone before incrementing it.
                SetAllButtonUICallback = delegate(object obj)
                {
                    // Selecting index i is how the row object is fetched, and it also highlights
                    // the row being imported.
                    dataListView.SelectedIndex = i;
                    ImportBaseItem bi = dataListView.SelectedItem as ImportBaseItem;

                    if (bi.IsChecked)
                    {
                        // A stop pressed while this callback is queued skips the checked row and
                        // leaves bDone false; the worker sees the stop flag and leaves its wait
                        // anyway.
                        if (_stopImporting)
                        {
                            return;
                        }

                        cnt++;

                        // Progress counts checked rows only; with 3 of 5 rows checked, the bar
                        // goes 1, 2, 3 against a maximum of 3.
                        importingProgressBar.SetValue(ProgressBar.ValueProperty, cnt);

                        switch (_importExportType.Code)
                        {
                            // Party: customer, supplier, SP
                            case "001":
                            case "002":
                            case "003":
                                ImportPartyItem importPartyItem = bi as ImportPartyItem;

                                // Party rows get the current division and its organization from
                                // the cache, plus a role flag from the code: 002 sets IsSupplier
                                // and clears the other two. The label is not updated for parties.
                                importPartyItem.PDivision = Services.Cache.CachedData.DivisionList.Where(d => d.Id == UserContext.CurrentDivision.Id).FirstOrDefault();
                                importPartyItem.POrganization = Services.Cache.CachedData.OrganizationList.Where(d => d.Id == UserContext.CurrentDivision.Organization.Id).FirstOrDefault();

                                importPartyItem.IsSalesPerson = _importExportType.Code.Equals("003");
                                importPartyItem.IsSupplier = _importExportType.Code.Equals("002");
                                importPartyItem.IsCustomer = _importExportType.Code.Equals("001");

                                _partyManager.ImportParty(importPartyItem);
                                break;
                            case "004": // GL
                                // The label shows count, total and the row's key text; the second
                                // of three rows reads "Importing 2/3..." followed by its
                                // description.
                                importingLabel.Content = string.Format("Importing {0}/{1}... {2}", cnt, _totalSelectedRows, (bi as ImportAccountItem).Description);

                                _generalLedgerAccountManager.ImportAccount(bi as ImportAccountItem);
                                break;
                            case "006": // sales tax
                                importingLabel.Content = string.Format("Importing {0}/{1}... {2}", cnt, _totalSelectedRows, (bi as ImportTaxCodeItem).Name);

                                _salesTaxManager.ImportSalesTax(bi as ImportTaxCodeItem);
                                break;
                            case "005": // ship via
                                importingLabel.Content = string.Format("Importing {0}/{1}... {2}", cnt, _totalSelectedRows, (bi as ImportShipViaItem).Description);

                                _shipViaManager.ImportShipVia(bi as ImportShipViaItem);
                                break;
                            case "008": // item
                                ImportItem importItem = bi as ImportItem;

                                importingLabel.Content = string.Format("Importing {0}/{1}... {2}", cnt, _totalSelectedRows, importItem.PartNumber);

                                // Items also get the current division from the cache before
                                // import.
                                importItem.iDivision = Services.Cache.CachedData.DivisionList.Where(d => d.Id == UserContext.CurrentDivision.Id).FirstOrDefault();

                                _itemManager.ImportItem(importItem);
                                break;
                            case "009": // term
                                importingLabel.Content = string.Format("Importing {0}/{1}... {2}", cnt, _totalSelectedRows, (bi as ImportTerm).Description);

                                _termManager.ImportTerm(bi as ImportTerm);
                                break;
                        }
                        // The row is unchecked after import so a second click of import skips it;
                        // the refresh redraws the checkbox state.
                        bi.IsChecked = false;
                        RefreshListViewView();
                    }

                    // Unchecked rows are only scrolled to, then marked done.
                    dataListView.ScrollIntoView(bi);
                    bDone = true;
                };

                // Background priority runs the callback after pending input and rendering; the
                // worker polls every 50 ms until the callback has run or stop is pressed.
                Dispatcher.BeginInvoke(DispatcherPriority.Background, SetAllButtonUICallback, null);

                while (!bDone)
                {
                    if (_stopImporting)
                    {
                        break;
                    }
                    Thread.Sleep(50);
                }

                if (_stopImporting)
                {
                    break;
                }
            }
            // The final UI reset runs on the dispatcher: buttons back on, stop hidden, bar zeroed
            // and a summary such as "Done! 3/3 imported."
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback((a) =>
            {
                _stopImporting = false;
                SetAllButtons(true);
                stopButton.Visibility = Visibility.Hidden;
                importingProgressBar.Value = 0;
                importingLabel.Content = "Done! " + cnt.ToString() + "/" + _totalSelectedRows.ToString() + " imported.";
            }), null);

            _isImporting = false;
        }
        
        #endregion


        #region Buttons

        #region importButton
        /// <summary>
        /// Checked rows are counted before the thread starts, so the maximum is fixed for the run;
        /// 3 checked of 5 gives a maximum of 3.
        /// </summary>
        private void importButton_Click(object sender, RoutedEventArgs e)
        {
            SetAllButtons(false);
            _stopImporting = false;
            stopButton.Visibility = Visibility.Visible;
            _totalSelectedRows = 0;

            foreach (ImportBaseItem be in _dataList)
            {
                if (be.IsChecked)
                    _totalSelectedRows++;
            }
            importingProgressBar.Maximum = _totalSelectedRows;

            // Each click starts a new thread; the dispatcher callbacks inside DoImport do the UI
            // work.
            Thread importThread = new Thread(DoImport);
            importThread.Start();

        }  
        #endregion

        #region selectButton
        private void selectButton_Click(object sender, RoutedEventArgs e)
        {
            // Flips first, then applies, so the stored value is what every row now shows.
            _toggleSelection = !_toggleSelection;

            foreach (ImportBaseItem be in _dataList)
            {
                be.IsChecked = _toggleSelection;
            }
            RefreshListViewView();
        }
         
        private void RefreshListViewView()
        {
            // Refreshing the default view of the shared list makes the list view re-read item
            // properties.
            ICollectionView itemsView = CollectionViewSource.GetDefaultView(dataListView.ItemsSource);
            itemsView.Refresh();
        }

        /// <summary>
        /// Stop is shown and hidden separately, by the import, stop and completion code.
        /// </summary>
        private void SetAllButtons(bool b)
        {
            importButton.IsEnabled = b;
            closeButton.IsEnabled = b;
            selectButton.IsEnabled = b;
        }
        #endregion       

        #region stopImporting
        private void stopButton_Click(object sender, RoutedEventArgs e)
        {
            // Clears the importing flag at once so the dialog can close, and restores the buttons;
            // the worker ends at its next poll, and a queued row callback skips its import.
            _isImporting = false;
            SetAllButtons(true);
            stopButton.Visibility = Visibility.Hidden;
            _stopImporting = true;
            RefreshListViewView();
        } 
        #endregion
       
        #endregion
    }
}
