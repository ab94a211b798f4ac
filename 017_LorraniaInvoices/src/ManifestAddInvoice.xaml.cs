/*
 * A dialog that attaches an invoice, entered by its number, to a manifest, or builds a new
 * manifest from the invoice when none was passed in. Save runs ValidateSaveData first, which looks
 * the invoice up and stores it in _invoice. CreateManifest, AddInvoiceLines, the drop-location
 * step and CreateActivityLog all read that field. The code then copies each invoice line missing
 * from the manifest into a manifest line. SaveNew persists the manifest through the manifest
 * manager and then writes an activity log. The manager fields are filled in Initialize, so
 * validation and saving depend on it having run.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Cache;
using System.Windows;
using System.Linq;
using System.Windows.Input;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Invoices
{
    public partial class ManifestAddInvoice : LorraniaMaintenanceDialogUserControl
    {
        private IActivityLogManager _activityLogManager;
        private IInvoiceManager _invoiceManager;
        private IInvoiceLineManager _invoiceLineManager;
        private IManifestLineManager _manifestLineManager;
        private IManifestManager _manifestManager;
        private Invoice _invoice;

        /// <summary>
        /// Backed by the base class's WorkingData, so a WorkingData that is not a Manifest reads as
        /// null. A null Manifest makes Save build a new one.
        /// </summary>
        public Manifest Manifest
        {
            get { return WorkingData as Manifest; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// The manifest may be null, in which case saving creates a manifest from the chosen
        /// invoice.
        /// </summary>
        public ManifestAddInvoice(Manifest nanifest)
        {
            Manifest = nanifest;
            InitializeComponent();
        }

        /// <summary>
        /// Resolves every manager from the factory before the base initialization runs.
        /// ValidateSaveData and SaveNew use these fields without null checks.
        /// </summary>
        public override void Initialize()
        {
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();

            _invoiceLineManager = ManagerFactory.GetInstance().GetManager<IInvoiceLineManager>();
            _invoiceManager = ManagerFactory.GetInstance().GetManager<IInvoiceManager>();
            _manifestLineManager = ManagerFactory.GetInstance().GetManager<IManifestLineManager>();
            _manifestManager = ManagerFactory.GetInstance().GetManager<IManifestManager>();

            base.Initialize();
        }

        #region LorraniaMaintenanceDialogUserControl Overrides

        /// <summary>
        /// Puts the cursor in the invoice number box so the user can type and press Return at once.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            invoiceTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// A new manifest is returned as a fresh copy that includes its children, while a saved
        /// manifest is reloaded by Id. The method returns null when the data is not a Manifest, or
        /// when a saved one is asked for before Initialize has set the manifest manager.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnEntity = null;

            var manifest = existData as Manifest;
            if (manifest != null)
            {
                if (manifest.IsNew)
                {
                    var newManifest = new Manifest();
                    newManifest.CopyIncludeChildrenFrom(manifest);
                    returnEntity = newManifest;
                }
                else if (_manifestManager != null)
                {
                    returnEntity = _manifestManager.FindById(manifest.Id);
                }
            }
            return returnEntity;
        }

        protected override void Save()
        {
            // Validation must come first, because it loads _invoice, which every later step reads.
            if (ValidateSaveData())
            {
                if (Manifest == null)
                {
                    CreateManifest();
                }

                AddInvoiceLines();

                // An unsaved manifest is skipped, including one just built by CreateManifest,
                // which already holds the drop location for this address. For a saved manifest, a
                // drop location is added only if none matches the invoice's shipping address.
                if (!Manifest.IsNew)
                {
                    var manifestLines = Manifest.ManifestDropLocationList.Where(md => md.AddressFK == _invoice.ShippingAddressFK).FirstOrDefault();
                    if (manifestLines == null)
                    {
                        var newManifestLine = new ManifestDropLocation();
                        newManifestLine.AddressFK = _invoice.ShippingAddressFK;
                        newManifestLine.CustomerFK = _invoice.CustomerFK;
                        newManifestLine.Manifest = Manifest;
                        Manifest.ManifestDropLocationList.Add(newManifestLine);
                    }
                }

                // When saving fails, the dialog stays open, so the user can try again.
                if (SaveData())
                {
                    EndSaveData();
                    this.DialogResult = DialogResult.OK;
                    CloseWindow();
                }
            }
        }

        protected override bool ValidateSaveData()
        {
            // Loads the invoice whose Id is the number entered. The result is kept in _invoice for
            // the rest of the save.
            _invoice = _invoiceManager.FindById((int)invoiceTextBox.Value);

            if (_invoice == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("ManifestAddInvoice", "InvalidInvoiceDialogMesasgeBox"));
                return false;
            }

            // Only invoices that have a division are checked, so an invoice without one passes
            // this test.
            if (_invoice.Division != null && _invoice.DivisionFK != this.UserContext.CurrentDivision.Id)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("ManifestAddInvoice", "InvalidDivisionDialogMesasgeBox"));
                return false;
            }

            // A different customer is allowed only after the user confirms, and declining stops
            // the save. This check is skipped when there is no manifest yet, since the new one
            // takes the invoice's customer.
            if (Manifest != null && _invoice != null && _invoice.Party1.Id != this.Manifest.Party.Id)
            {
                if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("ManifestAddInvoice", "DifferentCustomerDialogMesasgeBox")))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills a new manifest from the invoice's addresses, division, freight, customer, PO, ship
        /// date and ship via. The invoice number is copied too.
        /// </summary>
        private void CreateManifest()
        {
            Manifest = new Manifest();
            Manifest.BillingAddressFK = _invoice.BillingAddressFK;
            Manifest.ShippingAddressFK = _invoice.ShippingAddressFK;
            Manifest.CreateDate = DateTime.Now;
            Manifest.DivisionFK = _invoice.DivisionFK;
            Manifest.FreightCodeFK = _invoice.FreightCodeFK;
            Manifest.InvoiceNumber = _invoice.InvoiceNumber;
            // The status is picked from the cached list by code. FirstOrDefault leaves it null if
            // no entry has that code.
            Manifest.ManifestStatus = Lorrania.Services.Cache.CachedData.ManifestStatusList.Where(ms => ms.Code == "001").FirstOrDefault();
            Manifest.PartyFK = _invoice.CustomerFK;
            Manifest.PurchaseOrderNumber = _invoice.PurchaseOrderNumber;
            Manifest.ShipDate = _invoice.ShipDate;
            Manifest.ShipViaFK = _invoice.ShipViaFK;
            Manifest.UserDefinedPO = _invoice.UserDefinedPO;

            // Every workflow flag starts as false on a newly built manifest.
            Manifest.AssignedToLoader = false;
            Manifest.Exported = false;
            Manifest.InspectedLoad = false;
            Manifest.InvoicedFreight = false;
            Manifest.PrintTopLevelPackaging = false;
            Manifest.ReleasedToDispatch = false;
            Manifest.ReservedByVendor = false;
            Manifest.Shipped = false;

            var manifestLines = new ManifestDropLocation();
            manifestLines.AddressFK = _invoice.ShippingAddressFK;
            manifestLines.CustomerFK = _invoice.CustomerFK;
            manifestLines.Manifest = Manifest;

            // Replaces the drop-location list with one holding a single entry for the invoice's
            // shipping address and customer.
            Manifest.ManifestDropLocationList = new ObservableCollection<ManifestDropLocation>();
            Manifest.ManifestDropLocationList.Add(manifestLines);
        }

        private void AddInvoiceLines()
        {
            var lines = _invoiceLineManager.FindByInvoiceId(_invoice.Id);
            for (int i = 0; i < lines.Count; i++)
            {
                var manifestLine = Manifest.ManifestLineList.Where(ml => ml.InvoiceLineFK == lines[i].Id).FirstOrDefault();
                if (manifestLine == null)
                {
                    var newManifestLine = new ManifestLine();
                    newManifestLine.Manifest = Manifest;
                    newManifestLine.CustomDescription = lines[i].CustomDescription;
                    newManifestLine.InvoiceLineFK = lines[i].Id;
                    newManifestLine.ItemFK = lines[i].ItemFK;
                    newManifestLine.Notes = lines[i].Notes;
                    newManifestLine.PartNumber = lines[i].PartNumber;
                    // The line's own piece weight wins, and the item's weight is used only when
                    // the line has none.
                    if (lines[i].PieceWeight != null)
                    {
                        newManifestLine.PieceWeight = lines[i].PieceWeight;
                    }
                    else
                    {
                        newManifestLine.PieceWeight = lines[i].Item.Weight;
                    }
                    newManifestLine.PurchaseOrderNumber = lines[i].PurchaseOrderNumber;
                    newManifestLine.Quantity = lines[i].Quantity;
                    newManifestLine.Revision = lines[i].Revision;
                    newManifestLine.ShippingNotes = lines[i].ShippingNotes;
                    newManifestLine.StockLength = lines[i].StockLength;
                    newManifestLine.StockWidth = lines[i].StockWidth;
                    newManifestLine.UnitOfMeasureSetFK = lines[i].UnitOfMeasureSetFK;
                    // Lines go through AddManifestLine rather than a direct list add.
                    Manifest.AddManifestLine(newManifestLine);
                }
            }
        }

        protected override bool SaveData()
        {
            return this.SaveNew();
        }

        #endregion

        #region Save Method

        /// <summary>
        /// Saves new Manifest.
        /// </summary>
        /// <returns>If saving is successful return true, otherwise return false.</returns>
        private bool SaveNew()
        {
            // With no manifest this returns true without saving anything.
            if (Manifest != null)
            {
                this.IsProcessing = true;

                // The log is built before the manifest is saved. That way IsNew still reflects the
                // state before the save when CreateActivityLog picks the log code.
                var activityLog = CreateActivityLog();

                try
                {
                    _manifestManager.Save(Manifest);
                }
                catch (Exception ex)
                {
                    // The error text includes the full exception. The method clears the busy flag
                    // and returns false, so Save keeps the dialog open.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveManifestErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                // ManifestFK is set only after the save, so the log takes the manifest's Id as it
                // stands at that point.
                activityLog.ManifestFK = Manifest.Id;

                // Save the activity log
                _activityLogManager.Save(activityLog);

                // Set IsEdited to false
                this.IsEdit = false;
                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Saves new ManifestLines.
        /// </summary>
        /// <returns>If saving is successful return true, otherwise return false.</returns>
        private bool SaveLines()
        {
            // Saves each manifest line one at a time through the line manager, logging the
            // activity only after all of them succeed. Any exception stops at the failing line and
            // returns false.
            if (Manifest != null)
            {
                this.IsProcessing = true;

                var activityLog = CreateActivityLog();

                try
                {
                    for (int i = 0; i < Manifest.ManifestLineList.Count; i++)
                    {
                        var line = Manifest.ManifestLineList[i];
                        _manifestLineManager.Save(line);
                    }
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                activityLog.ManifestFK = Manifest.Id;

                // Save the activity log
                _activityLogManager.Save(activityLog);

                // Set IsEdited to false
                this.IsEdit = false;
                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Creates new ActivityLog.
        /// </summary>
        private ActivityLog CreateActivityLog()
        {
            ActivityLog activityLog = null;
            // An unsaved manifest gets a creation log with no description. A saved one gets a log
            // whose description names the invoice number.
            if (this.Manifest.IsNew)
            {
                activityLog = LogActivity.CreatedBasicLog("077", string.Empty, string.Empty, string.Empty);
            }
            else
            {
                var description = "Added Invoice #" + _invoice.InvoiceNumber;
                activityLog = LogActivity.CreatedBasicLog("087", string.Empty, string.Empty, description); // 087 - Added Invoice To Manifest
            }

            return activityLog;
        }
        #endregion

        /// <summary>
        /// Pressing Return in the invoice box runs the same Save as the dialog's save action.
        /// </summary>
        private void InvoiceTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                Save();
            }
        }
    }
}
