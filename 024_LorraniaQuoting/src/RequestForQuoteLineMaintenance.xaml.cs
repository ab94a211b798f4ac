/*
 * Hosts the dialog that edits one line of a request for quote: its item or quote, assigned
 * estimator, yes/no flags, comment, kit components and a grid of priced quantities. A constructor
 * stores the line as EditData together with its context (the request, a status, an item or a
 * quote, and freight per pound), and Initialize resolves the service managers. For a new line,
 * CreateData builds the line from the item or the quote. The open-existing hooks normalise null
 * flags and reload the quote, vendor pricing and quantities from the database. The fields _item,
 * _quote and _itemVendor are shared across methods and feed Recalculate and the quantity dialogs.
 * IsProcessing is raised around programmatic grid changes so the cell-changed and selection
 * handlers ignore them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;

using WinForm = System.Windows.Forms;

namespace Lorrania.Quoting
{
    public partial class RequestForQuoteLineMaintenance : Client.Controls.LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// The nine managers below stay null until Initialize fills them from ManagerFactory.
        /// CopyQuantityFromQuote, GetData and LoadQuantitiesData test their managers for null and
        /// fall back to a no-op or null result instead of throwing; the other methods call their
        /// managers directly.
        /// </summary>
        private IRequestForQuoteLineManager _requestForQuoteLineManager;
        private IRequestForQuoteLineQuantityManager _requestForQuoteLineQuantityManager;
        private IItemManager _itemManager;
        private IKitManager _kitManager;
        private IItemKitManager _itemKitManager;
        private IQuoteManager _quoteManager;
        private IQuoteAssemblyManager _quoteAssemblyManager;
        private IQuoteAssemblyFormulaVariableManager _quoteAssemblyFormulaVariableManager;
        private IQuoteQuantityManager _quoteQuantityManager;

        /// <summary>
        /// The request that owns this line. CreateData reads its AssignedEstimator as the default
        /// estimator, LoadItemVendorData reads its Customer to find vendor pricing, and
        /// EditQuantity reads the same customer for the quantity dialog.
        /// </summary>
        private RequestForQuote _requestForQuote;
        /// <summary>
        /// Set only by the first constructor; the other two leave it null. A status whose Code is
        /// "003" makes SetControlsStatus lock the form and makes the grid setup hide its add, edit
        /// and delete buttons. A null status never locks anything.
        /// </summary>
        private RequestForQuoteStatus _requestForQuoteStatus;
        /// <summary>
        /// Not used in any calculation here; it is only handed to the add-quantity dialogs in
        /// AddQuantity.
        /// </summary>
        private decimal _freightPerPound;
        /// <summary>
        /// The item currently behind the line, shared by several methods. It is set by the item
        /// constructor, replaced with the reloaded item in CopyFromItem and reloaded again in
        /// SetupControlsForOpenExist. Recalculate, AddQuantity and SetChangeKitComponentsStatus
        /// read it.
        /// </summary>
        private Item _item;
        /// <summary>
        /// The vendor pricing record for the line's item and the request's customer. Only
        /// LoadItemVendorData assigns it, and it may be null. Recalculate passes it to
        /// CopyFromParty, and AddQuantity passes it to the quantity dialogs.
        /// </summary>
        private ItemVendor _itemVendor;
        /// <summary>
        /// The quote behind the line. LoadQuoteData replaces it with a fresh copy from the database
        /// and fills its assemblies and formula variables, which Recalculate then uses for
        /// quote-based pricing.
        /// </summary>
        private Lorrania.BusinessObjects.Quote _quote;

        /// <summary>
        /// Filled in LoadSecurityPermissions. SetControlsStatus reads its AccessPrivilege to decide
        /// whether the Quote Approved checkbox can be ticked.
        /// </summary>
        private SecurityGroupModulePermission _approveRequestForQuotePermission;

        /// <summary>
        /// Typed view of the base class's WorkingData. It returns null when WorkingData holds
        /// something other than a RequestForQuoteLine, and assigning to it replaces WorkingData.
        /// </summary>
        private RequestForQuoteLine RequestForQuoteLine
        {
            get
            {
                return this.WorkingData as RequestForQuoteLine;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        /// <summary>
        /// Use this overload when the request's status is known. It is the only constructor that
        /// sets _requestForQuoteStatus, so only dialogs opened this way can be locked by status.
        /// </summary>
        public RequestForQuoteLineMaintenance(RequestForQuoteLine currentRequestForQuoteLine, RequestForQuote currentRequestForQuote, RequestForQuoteStatus requestForQuoteStatus, decimal currentFreightPerPound)
        {
            this.EditData = currentRequestForQuoteLine;

            this._requestForQuote = currentRequestForQuote;
            this._requestForQuoteStatus = requestForQuoteStatus;
            this._freightPerPound = currentFreightPerPound;

            InitializeComponent();
        }

        /// <summary>
        /// Use this overload when the line comes from a chosen item. CreateData then fills the new
        /// line through CopyFromItem. The status stays null, so the form is never status-locked.
        /// </summary>
        public RequestForQuoteLineMaintenance(RequestForQuoteLine currentRequestForQuoteLine, RequestForQuote currentRequestForQuote, Item currentItem, decimal currentFreightPerPound)
        {
            this.EditData = currentRequestForQuoteLine;

            this._requestForQuote = currentRequestForQuote;
            this._item = currentItem;
            this._freightPerPound = currentFreightPerPound;

            InitializeComponent();
        }

        /// <summary>
        /// Use this overload when the line comes from a quote. CreateData then calls CopyFromQuote,
        /// which also copies the item and the quote's quantities, and marks QuoteRequired as true.
        /// </summary>
        public RequestForQuoteLineMaintenance(RequestForQuoteLine currentRequestForQuoteLine, RequestForQuote currentRequestForQuote, Lorrania.BusinessObjects.Quote currentQuote, decimal currentFreightPerPound)
        {
            this.EditData = currentRequestForQuoteLine;

            this._requestForQuote = currentRequestForQuote;
            this._quote = currentQuote;
            this._freightPerPound = currentFreightPerPound;

            InitializeComponent();
        }

        /// <summary>
        /// The managers are resolved here, before base.Initialize. CreateData, the load methods and
        /// the quantity handlers below all depend on them.
        /// </summary>
        public override void Initialize()
        {
            _requestForQuoteLineManager = ManagerFactory.GetInstance().GetManager<IRequestForQuoteLineManager>();
            _requestForQuoteLineQuantityManager = ManagerFactory.GetInstance().GetManager<IRequestForQuoteLineQuantityManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _kitManager = ManagerFactory.GetInstance().GetManager<IKitManager>();
            _itemKitManager = ManagerFactory.GetInstance().GetManager<IItemKitManager>();
            _quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
            _quoteAssemblyManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyManager>();
            _quoteAssemblyFormulaVariableManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyFormulaVariableManager>();
            _quoteQuantityManager = ManagerFactory.GetInstance().GetManager<IQuoteQuantityManager>();

            // These module and permission codes are the same pair that LoadSecurityPermissions
            // passes when it looks up the approve permission.
            this.MaintenanceModuleCode = "202";
            this.MaintenanceModulePermissionCode = "202002";

            base.Initialize();
        }

        /// <summary>
        /// The permission is looked up for the current user in the current division.
        /// SetControlsStatus needs it, so this must run before that method.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            this._approveRequestForQuotePermission = Client.Security.Security.GetPermission(base.UserContext.CurrentUser, base.UserContext.CurrentDivision, "202", "202002");

            base.LoadSecurityPermissions();
        }

        #region Load Data
        /// <summary>
        /// Fills the unit-of-measure and estimator combo boxes from cached lists before SetBinding
        /// binds their SelectedItem to the line.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadUnitOfMeasureSetComboBoxData();
            LoadUserComboBoxData();

            base.LoadControlsData();
        }

        private void LoadUnitOfMeasureSetComboBoxData()
        {
            // IsProcessing is held true while the combo box fills, so event handlers that check
            // the flag ignore the changes this causes.
            this.IsProcessing = true;

            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, unitOfMeasureSetComboBox);
            // The sort is added to the combo box's item view, so the cached list itself keeps its
            // own order.
            unitOfMeasureSetComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            unitOfMeasureSetComboBox.DisplayMemberPath = "Name";

            this.IsProcessing = false;
        }

        private void LoadUserComboBoxData()
        {
            this.IsProcessing = true;

            // Only users of the current division are offered. The sort by FullName goes through
            // the combo box's own Sort helper.
            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, assignedEstimatorComboBox);
            assignedEstimatorComboBox.DisplayMemberPath = "FullName";
            assignedEstimatorComboBox.Sort("FullName", System.ComponentModel.ListSortDirection.Ascending);

            this.IsProcessing = false;
        }
        #endregion

        #region Implement LorraniaMaintenanceDialogUserControl Abstract Methods
        /// <summary>
        /// Builds a fresh line for the create-new path. Each constructor sets at most one of _item
        /// and _quote, so at most one copy branch runs. A line opened through the status
        /// constructor starts with neither.
        /// </summary>
        protected override void CreateData()
        {
            this.RequestForQuoteLine = new RequestForQuoteLine();

            if (_item != null)
            {
                CopyFromItem(_item);
            }
            else if (_quote != null)
            {
                CopyFromQuote(_quote);
            }

            // The estimator defaults to the one assigned on the parent request, and the user can
            // change it through assignedEstimatorComboBox.
            if (_requestForQuote != null)
            {
                this.RequestForQuoteLine.AssignedEstimator = _requestForQuote.AssignedEstimator;
            }

            // QuoteRequired starts true only when the line is built from a quote. Every other flag
            // is set explicitly to false, so the bound checkboxes start unchecked instead of null.
            // CorrectOpenData does the same for lines that are opened.
            this.RequestForQuoteLine.QuoteRequired = (_quote != null);
            this.RequestForQuoteLine.QuoteCompleted = false;
            this.RequestForQuoteLine.QuoteApproved = false;
            this.RequestForQuoteLine.Capture = false;
            this.RequestForQuoteLine.DidNotGet = false;
            this.RequestForQuoteLine.Taxable = false;
            this.RequestForQuoteLine.Commissionable = false;
            this.RequestForQuoteLine.Discount = false;
        }

        /// <summary>
        /// Points the line at an item, or clears it when given null. The item is reloaded through
        /// _itemManager, and both the line and _item end up holding the reloaded object. VendorUnit
        /// and BaseUnitOfMeasureSet are taken from the argument as passed, not from the reloaded
        /// record.
        /// </summary>
        private void CopyFromItem(Item item)
        {
            this.RequestForQuoteLine.Item = (item != null) ? _itemManager.FindById(item.Id) : null;
            _item = this.RequestForQuoteLine.Item;

            if (item != null)
            {
                this.RequestForQuoteLine.VendorUnit = item.VendorUnit;
                this.RequestForQuoteLine.BaseUnitOfMeasureSet = item.UnitOfMeasureSet;

                // In case of changing Item Type for Kit
                ItemType tempItemType = item.ItemType;
                // Item type code "006" is the code SetChangeKitComponentsStatus treats as a kit.
                // For such items, existing kit entries are removed and GetKitList builds a new
                // list. For items of any other type, KitList is left unchanged.
                if (tempItemType != null)
                {
                    if (tempItemType.Code == "006")
                    {
                        // If previous Item Type is not Kit, kits could be not empty
                        if (this.RequestForQuoteLine.KitList != null)
                        {
                            // Clear kit
                            for (int i = this.RequestForQuoteLine.KitList.Count - 1; i >= 0; i--)
                            {
                                // The loop runs from the last index down. If DeleteKit removes the
                                // entry from KitList, the entries not yet visited keep their
                                // indices.
                                Kit tempKit = this.RequestForQuoteLine.KitList[i];
                                this.RequestForQuoteLine.DeleteKit(tempKit);
                            }
                        }

                        // Get new kits
                        this.RequestForQuoteLine.KitList = GetKitList(item);
                    }
                }
            }
            else
            {
                // A null item clears the vendor unit, the unit-of-measure set and all kit entries,
                // so nothing from the previous item stays on the line.
                this.RequestForQuoteLine.VendorUnit = null;
                this.RequestForQuoteLine.BaseUnitOfMeasureSet = null;

                // Clear kit
                if (this.RequestForQuoteLine.KitList != null)
                {
                    for (int i = this.RequestForQuoteLine.KitList.Count - 1; i >= 0; i--)
                    {
                        Kit tempKit = this.RequestForQuoteLine.KitList[i];
                        this.RequestForQuoteLine.DeleteKit(tempKit);
                    }
                }
            }
        }

        /// <summary>
        /// Attaches a quote to the line in a fixed order. First it reloads the quote and its
        /// assemblies into _quote. Then it sets line.Quote through a separate FindById, copies the
        /// quote's item, and looks up vendor pricing. Vendor pricing must come after CopyFromItem
        /// because it uses the line's item. Finally it offers to copy the quote's quantities. A
        /// null quote leaves everything unchanged.
        /// </summary>
        private void CopyFromQuote(Lorrania.BusinessObjects.Quote quote)
        {
            if (quote != null)
            {
                this._quote = quote;

                LoadQuoteData();

                this.RequestForQuoteLine.Quote = _quoteManager.FindById(this._quote.Id);

                CopyFromItem(this._quote.Item);
                LoadItemVendorData();

                CopyQuantity(this._quote);
            }
        }

        /// <summary>
        /// Refreshes _quote from the database and then loads its assemblies. It does nothing when
        /// no quote is set.
        /// </summary>
        private void LoadQuoteData()
        {
            if (_quote == null)
            {
                return;
            }

            // The object passed in is replaced by the stored copy, so edits held only on that
            // object are dropped.
            _quote = _quoteManager.FindById(this._quote.Id);

            LoadAssembliesData();
        }

        /// <summary>
        /// Gives _quote its assemblies and, for each assembly, its run and setup formula variable
        /// lists. The lists are never left null after this, so Recalculate's call to CopyFromQuote
        /// can iterate them.
        /// </summary>
        private void LoadAssembliesData()
        {
            if (_quote == null)
            {
                return;
            }

            // Get QuoteAssemblyList data from Database
            List<QuoteAssembly> quoteAssemblyList = _quoteAssemblyManager.FindByQuoteId2(_quote.Id);
            if (quoteAssemblyList != null)
            {
                _quote.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>(quoteAssemblyList);
            }

            // Create QuoteAssemblyList if we does not have it from Database
            if (_quote.QuoteAssemblyList == null)
            {
                _quote.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>();
            }

            // Get QuoteAssemblyFormulaVariableList data by QuoteId from Database
            List<QuoteAssemblyFormulaVariable> quoteAssemblyFormulaVariableList = _quoteAssemblyFormulaVariableManager.FindByQuoteId(_quote.Id);
            if (quoteAssemblyFormulaVariableList != null)
            {
                // Set value to each quoteAssembly in QuoteAssemblyList
                int quoteAssemblyListCount = _quote.QuoteAssemblyList.Count;
                for (int i = 0; i < quoteAssemblyListCount; i++)
                {
                    QuoteAssembly currentQuoteAssembly = _quote.QuoteAssemblyList[i];

                    // RunSetupRunQuantityListFormula = true
                    List<QuoteAssemblyFormulaVariable> runQuoteAssemblyFormulaVariableList = quoteAssemblyFormulaVariableList.Where(quoteAssemblyFormulaVariable1 =>
                        quoteAssemblyFormulaVariable1.QuoteAssemblyFK == currentQuoteAssembly.Id &&
                        quoteAssemblyFormulaVariable1.FormulaType == true
                        ).ToList();
                    if (runQuoteAssemblyFormulaVariableList != null)
                    {
                        // A variable whose FormulaType is true goes to the run list; the setup
                        // list below takes the variables whose FormulaType is false.
                        currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>(runQuoteAssemblyFormulaVariableList);
                    }
                    if (currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList == null)
                    {
                        currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                    }

                    // RunSetupRunQuantityListFormula = false
                    List<QuoteAssemblyFormulaVariable> setupQuoteAssemblyFormulaVariableList = quoteAssemblyFormulaVariableList.Where(quoteAssemblyFormulaVariable1 =>
                        quoteAssemblyFormulaVariable1.QuoteAssemblyFK == currentQuoteAssembly.Id &&
                        quoteAssemblyFormulaVariable1.FormulaType == false
                        ).ToList();
                    if (setupQuoteAssemblyFormulaVariableList != null)
                    {
                        currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>(setupQuoteAssemblyFormulaVariableList);
                    }
                    if (currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList == null)
                    {
                        currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the copy and, only when it reports success, rebinds the grid and selects the first
        /// row. Nothing is selected when the grid is empty.
        /// </summary>
        private void CopyQuantity(Lorrania.BusinessObjects.Quote quote)
        {
            bool copyQuantityFromQuoteResult = CopyQuantityFromQuote(quote);

            if (copyQuantityFromQuoteResult == true)
            {
                LoadRequestForQuoteLineQuantitiesDataGridData();

                int requestForQuoteLineQuantityToSelect = -1;
                if (requestForQuoteLineQuantitiesDataGrid.Items.Count > 0)
                {
                    requestForQuoteLineQuantityToSelect = 0;
                }
                requestForQuoteLineQuantitiesDataGrid.SelectedIndex = requestForQuoteLineQuantityToSelect;
                // CurrentItem is set to match SelectedItem, so the focused row and the selected
                // row are the same.
                requestForQuoteLineQuantitiesDataGrid.CurrentItem = requestForQuoteLineQuantitiesDataGrid.SelectedItem;
            }
        }

        /// <summary>
        /// Copies the quote's quantities into the line and returns true when anything was done. It
        /// returns false when the quote or a manager is missing, when the quote has no quantity
        /// list, when no cached price type has code "003", when the user cancels, or when the
        /// database save fails. For a line that is already saved, a successful copy is written to
        /// the database right away.
        /// </summary>
        private bool CopyQuantityFromQuote(Lorrania.BusinessObjects.Quote quote)
        {
            if (quote == null)
            {
                return false;
            }

            if (_requestForQuoteLineManager == null)
            {
                return false;
            }

            if (_quoteQuantityManager == null)
            {
                return false;
            }

            // Load quote quantity
            List<Lorrania.BusinessObjects.QuoteQuantity> quoteQuantityList = _quoteQuantityManager.FindByQuoteId(quote.Id);
            // A null list aborts the copy. An empty list is not treated as an error, but the
            // counts below then leave the result at 0.
            if (quoteQuantityList == null)
            {
                return false;
            }

            // Find PriceType
            PriceType priceType = CachedData.PriceTypeList.Where(priceType1 => priceType1.Code.Equals("003")).FirstOrDefault();
            if (priceType == null)
            {
                return false;
            }

            // Process
            this.IsProcessing = true;

            // Holds the outcome: 0 means nothing was done, and 2 means the line's quantities were
            // replaced by the quote's. The pick-source dialog sets it through the ref parameter.
            // Any other positive value leaves the rows in memory unchanged but still lets the save
            // step below run.
            int showRequestForQuotePickQuantitySourceDialogResult = 0;
            int quoteQuantityListCount = quoteQuantityList.Count;
            // When the line already has quantities, the user chooses the source through a dialog.
            // When it has none, the quote's quantities are copied without asking.
            if (this.RequestForQuoteLine.RequestForQuoteLineQuantityList.Count > 0)
            {
                if (quoteQuantityListCount > 0)
                {
                    WinForm.DialogResult pickQuantitySourceDialogResult = UIManager.UIManager.ShowRequestForQuotePickQuantitySourceDialog(this.RequestForQuoteLine, quote, new ObservableCollection<Lorrania.BusinessObjects.QuoteQuantity>(quoteQuantityList), ref showRequestForQuotePickQuantitySourceDialogResult);
                    // Any dialog result other than OK cancels the whole copy and clears
                    // IsProcessing first.
                    if (pickQuantitySourceDialogResult != WinForm.DialogResult.OK)
                    {
                        this.IsProcessing = false;
                        return false;
                    }

                    if (showRequestForQuotePickQuantitySourceDialogResult == 2)
                    {
                        // The replacement starts from an empty list. The save step later deletes
                        // the rows listed in DeleteRequestForQuoteLineQuantityList.
                        this.RequestForQuoteLine.DeleteAllRequestForQuoteLineQuantity();

                        for (int i = 0; i < quoteQuantityListCount; i++)
                        {
                            Lorrania.BusinessObjects.QuoteQuantity currentQuoteQuantity = quoteQuantityList[i];

                            Lorrania.BusinessObjects.RequestForQuoteLineQuantity newrequestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                            // Scalar fields are copied one to one. The quote's MaterialCost,
                            // HardwareCost and OutsideProcessingCost (and their prices) go into
                            // the line's *Unit* cost and price fields.
                            newrequestForQuoteLineQuantity.Quantity = currentQuoteQuantity.Quantity;
                            newrequestForQuoteLineQuantity.Delivery = currentQuoteQuantity.Delivery;
                            newrequestForQuoteLineQuantity.MarkupPercentage = currentQuoteQuantity.MarkupPercentage;

                            newrequestForQuoteLineQuantity.PriceType = priceType;
                            newrequestForQuoteLineQuantity.Cost = currentQuoteQuantity.Cost;
                            newrequestForQuoteLineQuantity.Price = currentQuoteQuantity.Price;
                            newrequestForQuoteLineQuantity.ExtendedPrice = currentQuoteQuantity.ExtendedPrice;

                            newrequestForQuoteLineQuantity.EstimatedHours = currentQuoteQuantity.EstimatedHours;
                            newrequestForQuoteLineQuantity.SetupTime = currentQuoteQuantity.SetupTime;
                            newrequestForQuoteLineQuantity.SetupLaborCost = currentQuoteQuantity.SetupLaborCost;
                            newrequestForQuoteLineQuantity.SetupEquipmentCharge = currentQuoteQuantity.SetupEquipmentCharge;
                            newrequestForQuoteLineQuantity.SetupCost = currentQuoteQuantity.SetupCost;
                            newrequestForQuoteLineQuantity.SetupPrice = currentQuoteQuantity.SetupPrice;
                            newrequestForQuoteLineQuantity.RunTime = currentQuoteQuantity.RunTime;
                            newrequestForQuoteLineQuantity.RunLaborCost = currentQuoteQuantity.RunLaborCost;
                            newrequestForQuoteLineQuantity.RunEquipmentCharge = currentQuoteQuantity.RunEquipmentCharge;
                            newrequestForQuoteLineQuantity.RunCost = currentQuoteQuantity.RunCost;
                            newrequestForQuoteLineQuantity.RunPrice = currentQuoteQuantity.RunPrice;

                            newrequestForQuoteLineQuantity.MaterialUnitCost = currentQuoteQuantity.MaterialCost;
                            newrequestForQuoteLineQuantity.MaterialUnitPrice = currentQuoteQuantity.MaterialPrice;
                            newrequestForQuoteLineQuantity.HardwareUnitCost = currentQuoteQuantity.HardwareCost;
                            newrequestForQuoteLineQuantity.HardwareUnitPrice = currentQuoteQuantity.HardwarePrice;
                            newrequestForQuoteLineQuantity.OutsideProcessingUnitCost = currentQuoteQuantity.OutsideProcessingCost;
                            newrequestForQuoteLineQuantity.OutsideProcessingUnitPrice = currentQuoteQuantity.OutsideProcessingPrice;
                            newrequestForQuoteLineQuantity.KitCost = currentQuoteQuantity.KitCost;
                            newrequestForQuoteLineQuantity.KitPrice = currentQuoteQuantity.KitPrice;
                            newrequestForQuoteLineQuantity.StandardCost = currentQuoteQuantity.StandardCost;
                            newrequestForQuoteLineQuantity.StandardPrice = currentQuoteQuantity.StandardPrice;
                            newrequestForQuoteLineQuantity.MiscellaneousCost = currentQuoteQuantity.MiscellaneousCost;
                            newrequestForQuoteLineQuantity.MiscellaneousPrice = currentQuoteQuantity.MiscellaneousPrice;

                            // Every copied row starts as not primary, with VendorUnit 1, and
                            // flagged as changed.
                            newrequestForQuoteLineQuantity.PrimaryPrice = false;
                            newrequestForQuoteLineQuantity.VendorUnit = 1;
                            newrequestForQuoteLineQuantity.IsChanged = true;

                            this.RequestForQuoteLine.AddRequestForQuoteLineQuantity(newrequestForQuoteLineQuantity);
                        }
                    }
                }
            }
            else
            {
                // With no existing quantities there is nothing to choose between, so all quote
                // quantities are appended directly.
                if (quoteQuantityListCount > 0)
                {
                    for (int i = 0; i < quoteQuantityListCount; i++)
                    {
                        Lorrania.BusinessObjects.QuoteQuantity currentQuoteQuantity = quoteQuantityList[i];

                        Lorrania.BusinessObjects.RequestForQuoteLineQuantity newrequestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();

                        newrequestForQuoteLineQuantity.Quantity = currentQuoteQuantity.Quantity;
                        newrequestForQuoteLineQuantity.Delivery = currentQuoteQuantity.Delivery;
                        newrequestForQuoteLineQuantity.MarkupPercentage = currentQuoteQuantity.MarkupPercentage;

                        newrequestForQuoteLineQuantity.PriceType = priceType;
                        newrequestForQuoteLineQuantity.Cost = currentQuoteQuantity.Cost;
                        newrequestForQuoteLineQuantity.Price = currentQuoteQuantity.Price;
                        newrequestForQuoteLineQuantity.ExtendedPrice = currentQuoteQuantity.ExtendedPrice;

                        newrequestForQuoteLineQuantity.EstimatedHours = currentQuoteQuantity.EstimatedHours;
                        newrequestForQuoteLineQuantity.SetupTime = currentQuoteQuantity.SetupTime;
                        newrequestForQuoteLineQuantity.SetupLaborCost = currentQuoteQuantity.SetupLaborCost;
                        newrequestForQuoteLineQuantity.SetupEquipmentCharge = currentQuoteQuantity.SetupEquipmentCharge;
                        newrequestForQuoteLineQuantity.SetupCost = currentQuoteQuantity.SetupCost;
                        newrequestForQuoteLineQuantity.SetupPrice = currentQuoteQuantity.SetupPrice;
                        newrequestForQuoteLineQuantity.RunTime = currentQuoteQuantity.RunTime;
                        newrequestForQuoteLineQuantity.RunLaborCost = currentQuoteQuantity.RunLaborCost;
                        newrequestForQuoteLineQuantity.RunEquipmentCharge = currentQuoteQuantity.RunEquipmentCharge;
                        newrequestForQuoteLineQuantity.RunCost = currentQuoteQuantity.RunCost;
                        newrequestForQuoteLineQuantity.RunPrice = currentQuoteQuantity.RunPrice;

                        newrequestForQuoteLineQuantity.MaterialUnitCost = currentQuoteQuantity.MaterialCost;
                        newrequestForQuoteLineQuantity.MaterialUnitPrice = currentQuoteQuantity.MaterialPrice;
                        newrequestForQuoteLineQuantity.HardwareUnitCost = currentQuoteQuantity.HardwareCost;
                        newrequestForQuoteLineQuantity.HardwareUnitPrice = currentQuoteQuantity.HardwarePrice;
                        newrequestForQuoteLineQuantity.OutsideProcessingUnitCost = currentQuoteQuantity.OutsideProcessingCost;
                        newrequestForQuoteLineQuantity.OutsideProcessingUnitPrice = currentQuoteQuantity.OutsideProcessingPrice;
                        newrequestForQuoteLineQuantity.StandardCost = currentQuoteQuantity.StandardCost;
                        newrequestForQuoteLineQuantity.StandardPrice = currentQuoteQuantity.StandardPrice;
                        newrequestForQuoteLineQuantity.MiscellaneousCost = currentQuoteQuantity.MiscellaneousCost;
                        newrequestForQuoteLineQuantity.MiscellaneousPrice = currentQuoteQuantity.MiscellaneousPrice;

                        newrequestForQuoteLineQuantity.PrimaryPrice = false;
                        newrequestForQuoteLineQuantity.VendorUnit = 1;
                        newrequestForQuoteLineQuantity.IsChanged = true;

                        this.RequestForQuoteLine.AddRequestForQuoteLineQuantity(newrequestForQuoteLineQuantity);
                    }
                    // Recorded as a replacement, so a saved line goes through the database step
                    // and the method reports success. If the quote has no quantities, the result
                    // stays 0 and the method returns false.
                    showRequestForQuotePickQuantitySourceDialogResult = 2;
                }
            }

            this.IsProcessing = false;

            // Only lines that already exist in the database are written here. A new line keeps the
            // copied quantities in memory only.
            if (!this.RequestForQuoteLine.IsNew && showRequestForQuotePickQuantitySourceDialogResult > 0)
            {
                #region Update Database
                this.IsProcessing = true;

                try
                {
                    // A fresh copy of the line is loaded and assigned as the parent of each
                    // quantity before it is saved.
                    RequestForQuoteLine savingRequestForQuoteLine = _requestForQuoteLineManager.FindById(this.RequestForQuoteLine.Id);

                    // Deletes and saves share one LorraniaTransaction. trans.Complete is reached
                    // only after every delete and save has returned without throwing.
                    using (LorraniaTransaction trans = new LorraniaTransaction())
                    {
                        int deleteRequestForQuoteLineQuantityListCount = this.RequestForQuoteLine.DeleteRequestForQuoteLineQuantityList.Count;
                        // Rows are deleted only for a replacement. For any other outcome, the
                        // delete list is left alone.
                        if (showRequestForQuotePickQuantitySourceDialogResult == 2 && deleteRequestForQuoteLineQuantityListCount > 0)
                        {
                            for (int i = 0; i < deleteRequestForQuoteLineQuantityListCount; i++)
                            {
                                Lorrania.BusinessObjects.RequestForQuoteLineQuantity deleteInactiveQuantity = this.RequestForQuoteLine.DeleteRequestForQuoteLineQuantityList[i];
                                _requestForQuoteLineQuantityManager.Delete(deleteInactiveQuantity);
                            }
                        }

                        // Every row in the current list is saved, not only the ones flagged as
                        // changed.
                        int saveRequestForQuoteLineQuantityListCount = this.RequestForQuoteLine.RequestForQuoteLineQuantityList.Count;
                        for (int i = 0; i < saveRequestForQuoteLineQuantityListCount; i++)
                        {
                            Lorrania.BusinessObjects.RequestForQuoteLineQuantity saveQuantity = this.RequestForQuoteLine.RequestForQuoteLineQuantityList[i];
                            saveQuantity.RequestForQuoteLine = savingRequestForQuoteLine;

                            _requestForQuoteLineQuantityManager.Save(saveQuantity);
                        }

                        trans.Complete();
                    }
                }
                catch (Exception ex)
                {
                    // The error box shows the full exception text. The in-memory rows changed
                    // above are not restored, and the method returns false, so CopyQuantity does
                    // not rebind the grid.
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteLineMaintenance", "UnableSaveRequestForQuoteLineQuantityErrorDialogMessage", new String[] { ex.ToString() }));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;

                // The rows are reloaded from the database after the save, so the in-memory list
                // holds the stored objects instead of the ones built above.
                LoadQuantitiesData();
                #endregion Update Database
            }

            return (showRequestForQuotePickQuantitySourceDialogResult > 0);
        }

        /// <summary>
        /// Binding paths are relative to the edited line. The part length and width boxes edit the
        /// line's Item directly, so those edits change the item object the line holds.
        /// </summary>
        protected override void SetBinding()
        {
            this.partNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "Item.PartNumber");
            this.revisionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Item.Revision");
            this.descriptionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Item.Description");
            this.drawingNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "Item.DrawingNumber");
            this.drawingRevisionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Item.DrawingRevision");
            this.itemTypeLabel1.SetBinding(LorraniaLabel.ContentProperty, "Item.ItemType.Description");
            this.quoteNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "Quote.QuoteNumber");
            this.unitOfMeasureSetComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "UnitOfMeasureSet1");
            this.assignedEstimatorComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "AssignedEstimator");
            this.quoteRequiredCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "QuoteRequired");
            this.quoteCompletedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "QuoteCompleted");
            this.quoteApprovedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "QuoteApproved");
            this.captureCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Capture");
            this.capturePriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CapturePrice");
            this.captureQuantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CaptureQuantity");
            this.partLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Item.StockLength");
            this.partWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Item.StockWidth");
            this.didNotGetCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "DidNotGet");
            this.taxableCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Taxable");
            this.commissionableCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Commissionable");
            this.discountCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Discount");
            this.commentTextBox.SetBinding(LorraniaTextBox.TextProperty, "Comment");

            // The two dates are not bound. They are written once as short date text in the current
            // culture, so they only refresh when SetBinding runs again, as it does after
            // ChangeKitComponents.
            if (this.RequestForQuoteLine != null && this.RequestForQuoteLine.LastDateUpdated != null)
            {
                lastUpdateDateLabel1.Content = this.RequestForQuoteLine.LastDateUpdated.Value.ToShortDateString();
            }

            if (this.RequestForQuoteLine != null && this.RequestForQuoteLine.QuoteLastUpdateDate != null)
            {
                lastQuoteUpdateDateLabel1.Content = this.RequestForQuoteLine.QuoteLastUpdateDate.Value.ToShortDateString();
            }

            this.customDescriptionTextBox.SetBinding(LorraniaTextBox.TextProperty, "CustomDescription");
        }

        /// <summary>
        /// Create-new path: vendor pricing must be looked up before the add-quantity dialog opens
        /// in SetupControlsForCreateNew. LoadQuantitiesData makes sure the quantity list is
        /// non-null before the grid binds to it.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            LoadItemVendorData();

            LoadQuantitiesData();
            LoadRequestForQuoteLineQuantitiesDataGridData();
        }

        /// <summary>
        /// Finds the vendor price record for the line's item and the request's customer that is
        /// valid today. _itemVendor is reset first, so a missing item or customer leaves it null
        /// instead of keeping the one from a previous item.
        /// </summary>
        private void LoadItemVendorData()
        {
            _itemVendor = null;

            IItemVendorManager itemVendorManager = ManagerFactory.GetInstance().GetManager<IItemVendorManager>();
            if (itemVendorManager != null)
            {
                Party customer = _requestForQuote.Customer;
                if (this.RequestForQuoteLine.Item != null && customer != null)
                {
                    // DateTime.Today supplies the date the record must still be good until, so the
                    // result can change from one day to the next.
                    _itemVendor = itemVendorManager.FindFirstByItemIdAndPartyIdAndGoodUntil(this.RequestForQuoteLine.Item.Id, customer.Id, DateTime.Today);
                }
            }
        }

        /// <summary>
        /// Makes sure the line has a non-null quantity list. A saved line has its list replaced by
        /// the rows stored in the database. A new line keeps its in-memory rows, or gets an empty
        /// collection.
        /// </summary>
        private void LoadQuantitiesData()
        {
            this.IsProcessing = true;

            if (this.RequestForQuoteLine != null)
            {
                #region Load RequestForQuoteLineQuantityList
                if (!this.RequestForQuoteLine.IsNew)
                {
                    // Load RequestForQuoteLineQuantity (Since we do not have this property in RequestForQuote, we have to find)
                    if (_requestForQuoteLineQuantityManager != null)
                    {
                        List<Lorrania.BusinessObjects.RequestForQuoteLineQuantity> requestForQuoteLineQuantityList = _requestForQuoteLineQuantityManager.FindByRequestForQuoteLineId(this.RequestForQuoteLine.Id);

                        // When the lookup returns null, the existing list is kept. The check below
                        // then makes sure it is at least an empty collection.
                        if (requestForQuoteLineQuantityList != null)
                        {
                            this.RequestForQuoteLine.RequestForQuoteLineQuantityList = new ObservableCollection<Lorrania.BusinessObjects.RequestForQuoteLineQuantity>(requestForQuoteLineQuantityList);
                        }
                    }
                }

                if (this.RequestForQuoteLine.RequestForQuoteLineQuantityList == null)
                {
                    this.RequestForQuoteLine.RequestForQuoteLineQuantityList = new ObservableCollection<Lorrania.BusinessObjects.RequestForQuoteLineQuantity>();
                }
                #endregion Load RequestForQuoteLineQuantityList
            }

            this.IsProcessing = false;
        }

        /// <summary>
        /// Rebinds the grid to the line's current quantity list and then rebuilds its columns.
        /// </summary>
        private void LoadRequestForQuoteLineQuantitiesDataGridData()
        {
            this.IsProcessing = true;

            // ItemsSource is set to null first, so the grid rebinds even when the list is the same
            // collection instance it was already showing.
            this.requestForQuoteLineQuantitiesDataGrid.ItemsSource = null;
            this.requestForQuoteLineQuantitiesDataGrid.ItemsSource = this.RequestForQuoteLine.RequestForQuoteLineQuantityList;

            SetupRequestForQuoteLineQuantitiesDataGrid();

            this.IsProcessing = false;
        }

        /// <summary>
        /// The columns are dropped and rebuilt on every rebind. Each column is inserted at a
        /// running index, so the order written here is the default order before user preferences
        /// are applied.
        /// </summary>
        private void SetupRequestForQuoteLineQuantitiesDataGrid()
        {
            requestForQuoteLineQuantitiesDataGrid.Columns.Clear();

            int requestForQuoteLineQuantitiesDataGridColumnIndex = 0;

            #region Quantity
            LorraniaDataGridQuantityColumn quantityDataGridColumn = new LorraniaDataGridQuantityColumn();
            // Column headers hold localized text. SetPriceCellStatus and the cell-changed handler
            // recognise the Price, Markup/Margin and Cost columns by comparing against these same
            // strings, so the header keys must stay in step with those checks.
            quantityDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityDataGridColumn.ColumnMode = ColumnMode.Allow;
            quantityDataGridColumn.Binding = new System.Windows.Data.Binding("Quantity");
            quantityDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, quantityDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion Quantity

            #region Delivery
            LorraniaDataGridQuantityColumn deliveryDataGridColumn = new LorraniaDataGridQuantityColumn();
            deliveryDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Delivery"));
            deliveryDataGridColumn.ColumnMode = ColumnMode.Allow;
            deliveryDataGridColumn.Binding = new System.Windows.Data.Binding("Delivery");
            deliveryDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, deliveryDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion Delivery

            #region PriceType
            LorraniaDataGridComboBoxColumn priceTypeDataGridComboBoxColumn = new LorraniaDataGridComboBoxColumn();
            priceTypeDataGridComboBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PriceType"));
            priceTypeDataGridComboBoxColumn.ColumnMode = ColumnMode.Allow;
            priceTypeDataGridComboBoxColumn.ItemsSource = CachedData.PriceTypeList;
            priceTypeDataGridComboBoxColumn.DisplayMemberPath = "Description";
            priceTypeDataGridComboBoxColumn.Binding = new System.Windows.Data.Binding("PriceType");
            priceTypeDataGridComboBoxColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, priceTypeDataGridComboBoxColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion PriceType

            #region Cost
            LorraniaDataGridCurrencyColumn costDataGridColumn = new LorraniaDataGridCurrencyColumn();
            costDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost"));
            costDataGridColumn.ColumnMode = ColumnMode.Allow;
            costDataGridColumn.Binding = new System.Windows.Data.Binding("Cost");
            costDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, costDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion Cost

            #region Price Percentage
            LorraniaDataGridPercentColumn markupDataGridColumn = new LorraniaDataGridPercentColumn();
            // The header reads Markup or Margin depending on the division's UseMarkup setting.
            // Both versions bind to MarkupPercentage, and the price calculations below switch
            // formula on the same setting.
            if (base.UserContext.CurrentDivision.DivisionParameter.UseMarkup == true)
            {
                markupDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
            }
            else
            {
                markupDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"));
            }
            markupDataGridColumn.ColumnMode = ColumnMode.Allow;
            markupDataGridColumn.Binding = new System.Windows.Data.Binding("MarkupPercentage");
            markupDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, markupDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion Price Percentage

            #region Price
            LorraniaDataGridCurrencyColumn priceDataGridColumn = new LorraniaDataGridCurrencyColumn();
            priceDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
            priceDataGridColumn.ColumnMode = ColumnMode.Allow;
            priceDataGridColumn.Binding = new System.Windows.Data.Binding("Price");
            priceDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, priceDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion Price

            #region Surcharge
            LorraniaDataGridCurrencyColumn surchargeDataGridColumn = new LorraniaDataGridCurrencyColumn();
            surchargeDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Surcharge"));
            surchargeDataGridColumn.ColumnMode = ColumnMode.Allow;
            surchargeDataGridColumn.Binding = new System.Windows.Data.Binding("Surcharge");
            surchargeDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, surchargeDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion Surcharge

            #region Vendor Unit
            LorraniaDataGridUnitColumn vendorUnitDataGridColumn = new LorraniaDataGridUnitColumn();
            vendorUnitDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "VendorUnit"));
            vendorUnitDataGridColumn.ColumnMode = ColumnMode.Allow;
            vendorUnitDataGridColumn.Binding = new System.Windows.Data.Binding("VendorUnit");
            vendorUnitDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, vendorUnitDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion Vendor Unit

            #region Extended Price
            LorraniaDataGridStandardCurrencyColumn extendedPriceDataGridColumn = new LorraniaDataGridStandardCurrencyColumn();
            extendedPriceDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedPrice"));
            // Extended price is view-only. It is recomputed from Price and Quantity when the price
            // changes, and by CalculateExtendedPrice in Recalculate.
            extendedPriceDataGridColumn.ColumnMode = ColumnMode.View;
            extendedPriceDataGridColumn.Binding = new System.Windows.Data.Binding("ExtendedPrice");
            extendedPriceDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, extendedPriceDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion Extended Price

            #region Tooling Charge
            LorraniaDataGridCurrencyColumn toolingChargeDataGridColumn = new LorraniaDataGridCurrencyColumn();
            toolingChargeDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ToolingCharge"));
            toolingChargeDataGridColumn.ColumnMode = ColumnMode.Allow;
            toolingChargeDataGridColumn.Binding = new System.Windows.Data.Binding("ToolingCharge");
            toolingChargeDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, toolingChargeDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion Tooling Charge

            #region PrimaryPrice
            LorraniaDataGridCheckBoxColumn primaryPriceDataGridCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            primaryPriceDataGridCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PrimaryPrice"));
            primaryPriceDataGridCheckBoxColumn.ColumnMode = ColumnMode.Allow;
            primaryPriceDataGridCheckBoxColumn.Binding = new System.Windows.Data.Binding("PrimaryPrice");
            primaryPriceDataGridCheckBoxColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, primaryPriceDataGridCheckBoxColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion PrimaryPrice

            #region TargetPrice
            LorraniaDataGridCurrencyColumn targetPriceDataGridColumn = new LorraniaDataGridCurrencyColumn();
            targetPriceDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TargetPrice"));
            targetPriceDataGridColumn.ColumnMode = ColumnMode.Allow;
            targetPriceDataGridColumn.Binding = new System.Windows.Data.Binding("TargetPrice");
            targetPriceDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, targetPriceDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion TargetPrice

            #region AlternativeUnitOfMeasureSet
            LorraniaDataGridTextColumn alternativeUnitOfMeasureSetDataGridColumn = new LorraniaDataGridTextColumn();
            alternativeUnitOfMeasureSetDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AlternativeUnitOfMeasureSet"));
            // The three alternative columns are view-only and show values already held on each
            // quantity row.
            alternativeUnitOfMeasureSetDataGridColumn.ColumnMode = ColumnMode.View;
            alternativeUnitOfMeasureSetDataGridColumn.Binding = new System.Windows.Data.Binding("UnitOfMeasureSet.Name");
            alternativeUnitOfMeasureSetDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, alternativeUnitOfMeasureSetDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion AlternativeUnitOfMeasureSet

            #region AlternativeQuantity
            LorraniaDataGridQuantityColumn alternativeQuantityDataGridColumn = new LorraniaDataGridQuantityColumn();
            alternativeQuantityDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AlternativeQuantity"));
            alternativeQuantityDataGridColumn.ColumnMode = ColumnMode.View;
            alternativeQuantityDataGridColumn.Binding = new System.Windows.Data.Binding("AlternativeQuantity");
            alternativeQuantityDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, alternativeQuantityDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion AlternativeQuantity

            #region AlternativePrice
            LorraniaDataGridCurrencyColumn alternativePriceDataGridColumn = new LorraniaDataGridCurrencyColumn();
            alternativePriceDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AlternativePrice"));
            alternativePriceDataGridColumn.ColumnMode = ColumnMode.View;
            alternativePriceDataGridColumn.Binding = new System.Windows.Data.Binding("AlternativePrice");
            alternativePriceDataGridColumn.Width = DataGridLength.Auto;
            requestForQuoteLineQuantitiesDataGrid.Columns.Insert(requestForQuoteLineQuantitiesDataGridColumnIndex, alternativePriceDataGridColumn);
            requestForQuoteLineQuantitiesDataGridColumnIndex++;
            #endregion AlternativePrice

            // Status code "003" hides all three grid buttons. SetControlsStatus also disables the
            // grid for the same status.
            if (_requestForQuoteStatus != null && _requestForQuoteStatus.Code == "003")
            {
                this.requestForQuoteLineQuantitiesDataGrid.ShowButtons(false, false, false);
            }
            else
            {
                this.requestForQuoteLineQuantitiesDataGrid.ShowButtons(true, true, true);
            }
            
            // Per-row cell enabling has to wait until row containers exist, because GetCell can
            // only find cells that have been generated. Each rebuild of the grid adds this handler
            // again.
            this.requestForQuoteLineQuantitiesDataGrid.ItemContainerGenerator.StatusChanged += new EventHandler(RequestForQuoteLineQuantitiesDataGridItemContainerGenerator_StatusChanged);
            // Preferences are loaded after the columns are built. Column reordering is saved back
            // through SaveUserPreferences in the ColumnDisplayIndexChanged handler.
            this.requestForQuoteLineQuantitiesDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Once the grid reports ContainersGenerated, it walks every row and sets which price cells
        /// can be edited.
        /// </summary>
        private void RequestForQuoteLineQuantitiesDataGridItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            ItemContainerGenerator itemContainerGenerator = (ItemContainerGenerator)sender;

            if (itemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                int requestForQuoteLineQuantitiesDataGridItemsCount = this.requestForQuoteLineQuantitiesDataGrid.Items.Count;
                for (int i = 0; i < requestForQuoteLineQuantitiesDataGridItemsCount; i++)
                {
                    Lorrania.BusinessObjects.RequestForQuoteLineQuantity currentrequestForQuoteLineQuantity = this.requestForQuoteLineQuantitiesDataGrid.Items[i] as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;
                    SetPriceCellStatus(currentrequestForQuoteLineQuantity);
                }
            }
        }

        /// <summary>
        /// Set price cell status (editable or not)
        /// </summary>
        private void SetPriceCellStatus(Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity)
        {
            // The row's position in the grid selects the cell; the column's position comes from
            // its index within Columns.
            int requestForQuoteLineQuantityItemsIndex = this.requestForQuoteLineQuantitiesDataGrid.Items.IndexOf(requestForQuoteLineQuantity);
            int requestForQuoteLineQuantitiesDataGridColumnsCount = this.requestForQuoteLineQuantitiesDataGrid.Columns.Count;
            for (int i = 0; i < requestForQuoteLineQuantitiesDataGridColumnsCount; i++)
            {
                LorraniaDataGridBoundColumn currentDataGridColumn = this.requestForQuoteLineQuantitiesDataGrid.Columns[i] as LorraniaDataGridBoundColumn;
                LorraniaDataGridColumnHeader currentDataGridColumnHeader = currentDataGridColumn.Header as LorraniaDataGridColumnHeader;
                if (currentDataGridColumnHeader != null)
                {
                    string currentDataGridColumnHeaderContent = currentDataGridColumnHeader.Content.ToString();

                    // Price and Markup/Margin cells are found by header text. Whichever of Markup
                    // or Margin is currently shown matches here.
                    if (currentDataGridColumnHeaderContent.Equals(LorraniaGUILanguage.GetGUIText("Common", "Price")) ||
                        currentDataGridColumnHeaderContent.Equals(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage")) ||
                        currentDataGridColumnHeaderContent.Equals(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage")))
                    {
                        DataGridCell priceDataGridCell = this.requestForQuoteLineQuantitiesDataGrid.GetCell(requestForQuoteLineQuantityItemsIndex, this.requestForQuoteLineQuantitiesDataGrid.Columns.IndexOf(currentDataGridColumn));
                        if (priceDataGridCell != null)
                        {
                            // A cell stays editable when the row or its price type is missing, or
                            // when the price type code is "002". For example, a row with price
                            // type "003" gets its Price and Markup cells disabled, while a "002"
                            // row keeps both editable.
                            bool isEnable = true;
                            if (requestForQuoteLineQuantity != null && requestForQuoteLineQuantity.PriceType != null && requestForQuoteLineQuantity.PriceType.Code.Equals("002") == false)
                            {
                                isEnable = false;
                            }
                            priceDataGridCell.IsEnabled = isEnable;
                        }
                    }
                }
            }
        }
        #endregion Implement LorraniaMaintenanceDialogUserControl Abstract Methods

        #region Controls Events
        /// <summary>
        /// New lines open with no row selected and the kit button set from _item. The add-quantity
        /// dialog then opens immediately.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            this.IsProcessing = true;

            // IsProcessing is raised while the selection changes, so the selection handler skips
            // its button refresh.
            this.requestForQuoteLineQuantitiesDataGrid.SelectedIndex = -1;
            this.requestForQuoteLineQuantitiesDataGrid.CurrentItem = this.requestForQuoteLineQuantitiesDataGrid.SelectedItem;
            SetChangeKitComponentsStatus();

            this.IsProcessing = false;

            AddQuantity();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Sets which controls can be edited for the current status. Whether the line is new or
        /// existing does not matter here.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // The capture fields and the Did Not Get checkbox stay editable in every status,
            // including the locked one.
            this.capturePriceTextBox.IsReadOnly = false;
            this.captureQuantityTextBox.IsReadOnly = false;
            this.captureCheckBox.IsEnabled = true;
            this.didNotGetCheckBox.IsEnabled = true;

            // Status code "003" makes the item, quote and flag controls read-only and disables
            // save, reset and the quantity grid.
            if (_requestForQuoteStatus != null && _requestForQuoteStatus.Code == "003")
            {
                this.commentTextBox.IsReadOnly = true;
                this.drawingNumberTextBox.IsReadOnly = true;
                this.drawingRevisionTextBox.IsReadOnly = true;
                this.partNumberTextBox.IsReadOnly = true;
                this.quoteNumberTextBox.IsReadOnly = true;
                this.revisionTextBox.IsReadOnly = true;

                this.addItemButton.IsEnabled = false;
                this.requestForQuoteLineQuantitiesDataGrid.IsEnabled = false;
                this.resetButton.IsEnabled = false;
                this.saveButton.IsEnabled = false;
                this.searchItemButton.IsEnabled = false;
                this.searchQuoteButton.IsEnabled = false;
                this.unitOfMeasureSetComboBox.IsEnabled = false;
                this.partLengthTextBox.IsEnabled = false;
                this.partWidthTextBox.IsEnabled = false;
                this.commissionableCheckBox.IsEnabled = false;
                this.discountCheckBox.IsEnabled = false;
                this.quoteRequiredCheckBox.IsEnabled = false;
                this.quoteCompletedCheckBox.IsEnabled = false;
                this.quoteApprovedCheckBox.IsEnabled = false;
                this.taxableCheckBox.IsEnabled = false;
            }
            else
            {
                this.commentTextBox.IsReadOnly = false;
                this.drawingNumberTextBox.IsReadOnly = false;
                this.drawingRevisionTextBox.IsReadOnly = false;
                this.partNumberTextBox.IsReadOnly = false;
                this.quoteNumberTextBox.IsReadOnly = false;
                this.revisionTextBox.IsReadOnly = false;

                this.addItemButton.IsEnabled = true;
                this.requestForQuoteLineQuantitiesDataGrid.IsEnabled = true;
                this.resetButton.IsEnabled = true;
                this.saveButton.IsEnabled = true;
                this.searchItemButton.IsEnabled = true;
                this.searchQuoteButton.IsEnabled = true;
                this.unitOfMeasureSetComboBox.IsEnabled = true;
                // Part length and width can be edited only when the item's type code is "002". For
                // every other type they are disabled.
                if (this.RequestForQuoteLine.Item.ItemType.Code == "002")
                {
                    this.partLengthTextBox.IsEnabled = true;
                    this.partWidthTextBox.IsEnabled = true;
                }
                else
                {
                    this.partLengthTextBox.IsEnabled = false;
                    this.partWidthTextBox.IsEnabled = false;
                }
                this.commissionableCheckBox.IsEnabled = true;
                this.discountCheckBox.IsEnabled = true;
                this.quoteRequiredCheckBox.IsEnabled = true;
                this.quoteCompletedCheckBox.IsEnabled = true;
                // Quote Approved can be ticked only when the user's approve permission grants
                // access.
                this.quoteApprovedCheckBox.IsEnabled = (_approveRequestForQuotePermission.AccessPrivilege == true);
                this.taxableCheckBox.IsEnabled = true;
            }
        }

        /// <summary>
        /// Reset is available only while the dialog is editing. Save is handled in
        /// SetControlsStatus.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (this.IsEdit)
            {
                this.resetButton.IsEnabled = true;
            }
            else
            {
                this.resetButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Supplies the copy the dialog works on. A new line is copied into a fresh object through
        /// CopyIncludeChildrenFrom. A saved line is reloaded from the database. The result is null
        /// when the argument is not a line, or when the manager is missing for a saved line.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;

            RequestForQuoteLine requestForQuoteLine = existData as RequestForQuoteLine;

            if (requestForQuoteLine != null)
            {
                if (requestForQuoteLine.IsNew)
                {
                    RequestForQuoteLine newRequestForQuoteLine = new RequestForQuoteLine();
                    newRequestForQuoteLine.CopyIncludeChildrenFrom(requestForQuoteLine);

                    result = newRequestForQuoteLine;
                }
                else
                {
                    if (_requestForQuoteLineManager != null)
                    {
                        result = _requestForQuoteLineManager.FindById(requestForQuoteLine.Id);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Stored lines can have null flags. Each one is set to false, so the checkbox bindings and
        /// later comparisons see false instead of null.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (this.RequestForQuoteLine.QuoteRequired == null)
            {
                this.RequestForQuoteLine.QuoteRequired = false;
            }

            if (this.RequestForQuoteLine.QuoteCompleted == null)
            {
                this.RequestForQuoteLine.QuoteCompleted = false;
            }

            if (this.RequestForQuoteLine.QuoteApproved == null)
            {
                this.RequestForQuoteLine.QuoteApproved = false;
            }

            if (this.RequestForQuoteLine.Capture == null)
            {
                this.RequestForQuoteLine.Capture = false;
            }

            if (this.RequestForQuoteLine.DidNotGet == null)
            {
                this.RequestForQuoteLine.DidNotGet = false;
            }

            if (this.RequestForQuoteLine.Taxable == null)
            {
                this.RequestForQuoteLine.Taxable = false;
            }

            if (this.RequestForQuoteLine.Commissionable == null)
            {
                this.RequestForQuoteLine.Commissionable = false;
            }

            if (this.RequestForQuoteLine.Discount == null)
            {
                this.RequestForQuoteLine.Discount = false;
            }
        }

        /// <summary>
        /// Open-existing path: _quote is taken from the line and then reloaded with its assemblies,
        /// vendor pricing is looked up, and the stored quantities are loaded before the grid binds.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            this._quote = this.RequestForQuoteLine.Quote;

            // Each StartWatch/StopWatch pair shares an id (7, 8 and 9) and times one load step.
            Lorrania.Controls.LorraniaDebug.StartWatch(7, "Load Quote Data");
            LoadQuoteData();
            Lorrania.Controls.LorraniaDebug.StopWatch(7, "Load Quote Data - Total Time:");

            Lorrania.Controls.LorraniaDebug.StartWatch(8, "Load ItemVendor Data");
            LoadItemVendorData();
            Lorrania.Controls.LorraniaDebug.StopWatch(8, "Load ItemVendor Data - Total Time:");

            Lorrania.Controls.LorraniaDebug.StartWatch(9, "Load RequestForQuoteLineQuantity Data");
            LoadQuantitiesData();
            Lorrania.Controls.LorraniaDebug.StopWatch(9, "Load RequestForQuoteLineQuantity Data - Total Time:");

            LoadRequestForQuoteLineQuantitiesDataGridData();
        }

        /// <summary>
        /// Selects the first quantity row if there is one. It then reloads the line's item into
        /// _item and rebuilds the kit list for items with type code "006".
        /// SetChangeKitComponentsStatus reads _item, so it has to run after the reload.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            this.IsProcessing = true;

            this.requestForQuoteLineQuantitiesDataGrid.SelectedIndex = -1;
            if (this.requestForQuoteLineQuantitiesDataGrid.Items.Count > 0)
            {
                this.requestForQuoteLineQuantitiesDataGrid.SelectedIndex = 0;
            }
            this.requestForQuoteLineQuantitiesDataGrid.CurrentItem = this.requestForQuoteLineQuantitiesDataGrid.SelectedItem;

            this.IsProcessing = false;

            this.IsProcessing = true;
            _item = _itemManager.FindById(this.RequestForQuoteLine.Item.Id);
            if (_item.ItemType.Code == "006")
            {
                this.RequestForQuoteLine.KitList = GetKitList(_item);
            }
            SetChangeKitComponentsStatus();
            this.IsProcessing = false;

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// A new line is handed back as this control's WorkingData after CopyIncludeChildrenFrom
        /// from the argument. A saved line is returned as is. Null is returned when the argument is
        /// not a line.
        /// </summary>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            BusinessEntityBase resultEntity = null;

            RequestForQuoteLine requestForQuoteLine = workingData as RequestForQuoteLine;
            if (requestForQuoteLine != null)
            {
                if (requestForQuoteLine.IsNew)
                {
                    RequestForQuoteLine responseRequestForQuoteLine = this.WorkingData as RequestForQuoteLine;
                    responseRequestForQuoteLine.CopyIncludeChildrenFrom(requestForQuoteLine);

                    resultEntity = responseRequestForQuoteLine;
                }
                else
                {
                    resultEntity = requestForQuoteLine;
                }
            }

            return resultEntity;
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            SearchItem();
        }

        /// <summary>
        /// Opens the advanced item search. The ref variables carry the dialog's search state in and
        /// out, and only the chosen item is used afterwards.
        /// </summary>
        private void SearchItem()
        {
            int showItemQuickSearchDialogResult = 0;
            int itemGroupManagerThan = 0;
            int stockLengthLessThan = 0;
            string partNumberSearch = string.Empty;
            bool showAllItemGroups = false;
            // The division setting is compared with != false, so a null setting starts the search
            // showing items from all divisions.
            bool showAllItemsAcrossDivisions = (base.UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions != false);
            Item resultItem = null;
            Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref showItemQuickSearchDialogResult, ref itemGroupManagerThan, ref stockLengthLessThan, ref partNumberSearch, ref showAllItemGroups, ref resultItem, ref showAllItemsAcrossDivisions, false);

            // A chosen item replaces the line's item. Vendor pricing is looked up again for the
            // new item before the line is marked as edited. Cancelling leaves the line unchanged.
            if (resultItem != null)
            {
                CopyFromItem(resultItem);
                LoadItemVendorData();
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Builds the kit list for a kit item. If the line already has Kits, those same objects are
        /// copied into a new collection. Otherwise one Kit is created per ItemKit record of the
        /// item. The result is null when neither source is available, or when the ItemKit lookup
        /// returns null.
        /// </summary>
        private ObservableCollection<Kit> GetKitList(Item item)
        {
            ObservableCollection<Kit> kitList = null;

            if (this.RequestForQuoteLine != null && this.RequestForQuoteLine.Kits != null && this.RequestForQuoteLine.Kits.Count > 0)
            {
                ObservableCollection<Kit> tempKitList = new ObservableCollection<Kit>();
                foreach (Kit tempKit in this.RequestForQuoteLine.Kits)
                {
                    tempKitList.Add(tempKit);
                }

                kitList = tempKitList;
            }
            else if (item != null)
            {
                List<ItemKit> itemKitList = _itemKitManager.FindByItemId(item.Id);
                if (itemKitList != null)
                {
                    ObservableCollection<Kit> results = new ObservableCollection<Kit>();

                    int itemKitListCount = itemKitList.Count;
                    bool useMarkup = false;
                    // Kit prices follow the division's UseMarkup setting. A missing
                    // DivisionParameter counts as false.
                    if (base.UserContext.CurrentDivision.DivisionParameter != null)
                    {
                        useMarkup = (base.UserContext.CurrentDivision.DivisionParameter.UseMarkup == true);
                    }

                    for (int i = 0; i < itemKitListCount; i++)
                    {
                        ItemKit itemKit = itemKitList[i];

                        Kit kit = new Kit();
                        // Every generated kit gets the cached kit type with code "002". It is null
                        // if the cache has no such entry.
                        kit.KitType = CachedData.KitTypeList.Where(kitType1 =>
                                kitType1.Code == "002"
                                ).FirstOrDefault();
                        kit.Component = itemKit.Component;
                        kit.ComponentOptional = itemKit.ComponentOptional;
                        // Cost and price are taken for a quantity of 1 of the component.
                        // ComponentQuantity is stored separately.
                        kit.ComponentCost = ItemPrices.GetItemCosts(itemKit.Component, 1);
                        kit.ComponentPrice = ItemPrices.GetItemPrices(itemKit.Component, 1, useMarkup);
                        kit.ComponentQuantity = itemKit.ComponentQuantity;
                        kit.ComponentSubstitutable = itemKit.ComponentSubstitutable;
                        kit.ItemKit = itemKit.Kit;
                        // New kits start with the component included, not substituted, and with no
                        // original component.
                        kit.IncludeComponent = true;
                        kit.ComponentSubstituted = false;
                        kit.OriginalComponent = null;

                        results.Add(kit);
                    }

                    kitList = results;
                }
            }

            return kitList;
        }

        private void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
            AddItem();
        }

        /// <summary>
        /// Opens the quick-add dialog prefilled with the part number typed so far. An added item
        /// replaces the line's item, and a cancelled dialog changes nothing.
        /// </summary>
        private void AddItem()
        {
            Item addedItem = Client.UIManager.UIManager.ShowItemQuickAddDialog(this.partNumberTextBox.Text);
            if (addedItem != null)
            {
                CopyFromItem(addedItem);
                ChangeEditStatus();
            }
        }

        private void SearchQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            SearchQuote();
        }

        /// <summary>
        /// Opens the quote search. When the line already has an item, the search is preset to its
        /// part number. Otherwise the search-by and method enums start at 0 with an empty search
        /// string.
        /// </summary>
        private void SearchQuote()
        {
            QuoteDictionary.QuoteSearchByEnum searchBy = 0;
            SearchDictionary.SearchAtEnumBasic searchMethod = 0;
            string searchString = string.Empty;

            if (this.RequestForQuoteLine.Item != null)
            {
                searchBy = QuoteDictionary.QuoteSearchByEnum.ByItemPartNumber;
                searchString = this.RequestForQuoteLine.Item.PartNumber;
            }

            Lorrania.BusinessObjects.Quote selectedQuote = null;
            // The current quantities are passed as a new list made by ToList, so the dialog does
            // not receive the line's collection itself.
            Client.UIManager.UIManager.ShowQuoteAdvanceSearchDialog(ref searchBy, ref searchMethod, ref searchString, ref selectedQuote, this.RequestForQuoteLine.Item, this.RequestForQuoteLine.RequestForQuoteLineQuantityList.ToList());
            if (selectedQuote != null)
            {
                // CopyFromQuote rebinds and reselects grid rows. IsProcessing stops the cell and
                // selection handlers from reacting to those changes.
                this.IsProcessing = true;
                CopyFromQuote(selectedQuote);
                this.IsProcessing = false;

                ChangeEditStatus();
            }
        }

        private void UpdateQuantitiesFromQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            UpdateQuantitiesFromQuote();
        }

        /// <summary>
        /// Reloads the quote already attached to the line and runs the same copy-quantity flow as
        /// CopyFromQuote, without changing the line's item or vendor pricing.
        /// </summary>
        private void UpdateQuantitiesFromQuote()
        {
            this.IsProcessing = true;

            _quote = this.RequestForQuoteLine.Quote;
            LoadQuoteData();
            CopyQuantity(_quote);

            this.IsProcessing = false;

            ChangeEditStatus();
        }

        /// <summary>
        /// Reacts to an edit in a quantity grid cell. Changes made while IsProcessing is true come
        /// from code and are ignored. Otherwise the selected row is marked changed and is repriced
        /// according to its price type.
        /// </summary>
        private void RequestForQuoteLineQuantitiesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity = this.requestForQuoteLineQuantitiesDataGrid.SelectedItem as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;
            if (requestForQuoteLineQuantity == null)
            {
                return;
            }

            requestForQuoteLineQuantity.IsChanged = true;

            // Check if this is the Primary Price, uncheck for others
            if (requestForQuoteLineQuantity.PrimaryPrice == true)
            {
                // Only one row may be primary. Ticking PrimaryPrice on the edited row clears it on
                // every other row in the grid's list and marks those rows changed.
                ObservableCollection<Lorrania.BusinessObjects.RequestForQuoteLineQuantity> requestForQuoteLineQuantityList = this.requestForQuoteLineQuantitiesDataGrid.ItemsSource as ObservableCollection<Lorrania.BusinessObjects.RequestForQuoteLineQuantity>;
                int requestForQuoteLineQuantityListCount = requestForQuoteLineQuantityList.Count;
                for (int i = 0; i < requestForQuoteLineQuantityListCount; i++)
                {
                    Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity1 = requestForQuoteLineQuantityList[i];
                    if (requestForQuoteLineQuantity1 != requestForQuoteLineQuantity)
                    {
                        requestForQuoteLineQuantity1.PrimaryPrice = false;
                        requestForQuoteLineQuantity1.IsChanged = true;
                    }
                }
            }

            // Price type
            if (requestForQuoteLineQuantity.PriceType.Code == "002")
            {
                // Use the price as cost when no cost is given
                if (
                    (requestForQuoteLineQuantity.Cost == null || requestForQuoteLineQuantity.Cost == 0) &&
                    (requestForQuoteLineQuantity.Price != null)
                   )
                {
                    // Example: a row with Price 12 and Cost 0 or null gets Cost 12, so the markup
                    // worked out below is 0.
                    requestForQuoteLineQuantity.Cost = requestForQuoteLineQuantity.Price;
                }

                #region Update other data when Cost value is changed
                // The edited column arrives as the event's OriginalSource, and its header text
                // tells which field changed.
                LorraniaDataGridBoundColumn dataGridColumn = e.OriginalSource as LorraniaDataGridBoundColumn;
                LorraniaDataGridColumnHeader dataGridColumnHeader = dataGridColumn.Header as LorraniaDataGridColumnHeader;
                bool useMarkup = base.UserContext.CurrentDivision.DivisionParameter.UseMarkup == true;

                #region Update related others cell value when Price value is changed
                // Derived values are updated only for a positive price. Because of the step above,
                // Cost is non-null whenever Price is.
                if (requestForQuoteLineQuantity.Price != null && requestForQuoteLineQuantity.Price > 0)
                {
                    if (dataGridColumnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage") ||
                        dataGridColumnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"))
                    {
                        // When the markup or margin was edited, CalculatePrice works out the price
                        // from it.
                        requestForQuoteLineQuantity.CalculatePrice(useMarkup);
                    }

                    if (dataGridColumnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "Price"))
                    {
                        // When the price was edited, the percentage is worked back from it.
                        // Example: Price 12, Cost 10 and Quantity 50 give a markup of
                        // (12-10)/10*100 = 20 or a margin of (12-10)/12*100 ≈ 16.67, and an
                        // extended price of 600.
                        requestForQuoteLineQuantity.MarkupPercentage = ((requestForQuoteLineQuantity.Price - requestForQuoteLineQuantity.Cost) / (useMarkup ? requestForQuoteLineQuantity.Cost : requestForQuoteLineQuantity.Price)) * 100;
                        requestForQuoteLineQuantity.ExtendedPrice = (requestForQuoteLineQuantity.Price * requestForQuoteLineQuantity.Quantity);
                    }

                    if (dataGridColumnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "Cost"))
                    {
                        // When the cost was edited, the percentage is recomputed with the same
                        // formula. The extended price is not touched here.
                        requestForQuoteLineQuantity.MarkupPercentage = ((requestForQuoteLineQuantity.Price - requestForQuoteLineQuantity.Cost) / (useMarkup ? requestForQuoteLineQuantity.Cost : requestForQuoteLineQuantity.Price)) * 100;
                    }
                }
                #endregion Update related others cell value when Price value is changed
                #endregion Update other data when Cost value is changed
            }
            else
            {
                // Rows of any other price type are repriced from their source, and then their
                // price cells are enabled or disabled to match the new type.
                Recalculate(requestForQuoteLineQuantity);
                requestForQuoteLineQuantity.IsChanged = true;
                SetPriceCellStatus(requestForQuoteLineQuantity);
            }

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Reprices one row from the source its price type names: code "004" uses the vendor record
        /// (_itemVendor), "001" uses _item, and "003" uses _quote with its assemblies. Price and
        /// extended price are then always recalculated, even for a type that matched none of these
        /// codes.
        /// </summary>
        private void Recalculate(Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity)
        {
            this.IsProcessing = true;

            bool containMarkup = false;
            bool setupChargeInclusiveOfMinimum = false;
            if (base.UserContext.CurrentDivision.DivisionParameter != null)
            {
                containMarkup = (base.UserContext.CurrentDivision.DivisionParameter.UseMarkup == true);
                setupChargeInclusiveOfMinimum = (base.UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum == true);
            }

            // A null quantity is treated as 0 for the copy calls below. The same applies to
            // delivery in the quote branch.
            decimal quantity = 0;
            if (requestForQuoteLineQuantity.Quantity != null)
            {
                quantity = (decimal)requestForQuoteLineQuantity.Quantity;
            }

            PriceType priceType = requestForQuoteLineQuantity.PriceType;

            // Update from Party
            if (priceType != null && priceType.Code == "004")
            {
                // These copies read the shared fields, so _itemVendor, _item and _quote must
                // already be loaded. LoadItemVendorData and LoadQuoteData take care of that.
                requestForQuoteLineQuantity.CopyFromParty(_itemVendor, _item, quantity);
                requestForQuoteLineQuantity.IsChanged = true;
            }
            // Update from Item
            else if (priceType != null && priceType.Code == "001")
            {
                requestForQuoteLineQuantity.CopyFromItem(_item, quantity);
                requestForQuoteLineQuantity.IsChanged = true;
            }
            // Update from Quote
            else if (priceType != null && priceType.Code == "003")
            {
                decimal delivery = 0;
                if (requestForQuoteLineQuantity.Delivery != null)
                {
                    delivery = (decimal)requestForQuoteLineQuantity.Delivery;
                }

                requestForQuoteLineQuantity.CopyFromQuote(_quote, quantity, delivery, CachedData.LookupTableValueList, containMarkup, setupChargeInclusiveOfMinimum);
                requestForQuoteLineQuantity.IsChanged = true;
            }

            // Both calculations run after the copy branches, using the division's markup setting.
            requestForQuoteLineQuantity.CalculatePrice(containMarkup);
            requestForQuoteLineQuantity.CalculateExtendedPrice();

            this.IsProcessing = false;
        }

        private void RequestForQuoteLineQuantitiesDataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            // Saves the grid's user preferences as soon as a column is moved; LoadUserPreferences
            // is applied in the grid setup.
            this.requestForQuoteLineQuantitiesDataGrid.SaveUserPreferences();
        }

        private void RequestForQuoteLineQuantitiesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            // Selection changes from user clicks refresh the main buttons; changes made while
            // IsProcessing is true are skipped.
            SetMainButtonsStatus();
        }

        private void RequestForQuoteLineQuantitiesDataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            EditQuantity();
        }

        /// <summary>
        /// Opens the quantity editor for the selected row and puts the returned object in its
        /// place. A null result, or no row selected, leaves everything unchanged.
        /// </summary>
        private void EditQuantity()
        {
            Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity = this.requestForQuoteLineQuantitiesDataGrid.SelectedItem as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;
            if (requestForQuoteLineQuantity == null)
            {
                return;
            }
            
            // The editor gets the request's customer, the line's item and the line's quote as
            // context for pricing.
            Lorrania.BusinessObjects.RequestForQuoteLineQuantity result = UIManager.UIManager.ShowRequestForQuoteLineQuantityMaintenanceDialog(requestForQuoteLineQuantity, this._requestForQuote.Customer, this.RequestForQuoteLine.Item, this.RequestForQuoteLine.Quote);
            if (result != null)
            {
                this.IsProcessing = true;

                this.RequestForQuoteLine.ReplaceRequestForQuoteLineQuantity(requestForQuoteLineQuantity, result);

                // The returned object is selected, so the grid points at the row that is now in
                // the list.
                this.requestForQuoteLineQuantitiesDataGrid.SelectedItem = result;
                this.requestForQuoteLineQuantitiesDataGrid.CurrentItem = this.requestForQuoteLineQuantitiesDataGrid.SelectedItem;

                // Check if this is the Primary Price, uncheck for others
                if (requestForQuoteLineQuantity.PrimaryPrice == true)
                {
                    ObservableCollection<Lorrania.BusinessObjects.RequestForQuoteLineQuantity> requestForQuoteLineQuantityList = this.requestForQuoteLineQuantitiesDataGrid.ItemsSource as ObservableCollection<Lorrania.BusinessObjects.RequestForQuoteLineQuantity>;
                    int requestForQuoteLineQuantityListCount = requestForQuoteLineQuantityList.Count;
                    for (int i = 0; i < requestForQuoteLineQuantityListCount; i++)
                    {
                        Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity1 = requestForQuoteLineQuantityList[i];
                        if (requestForQuoteLineQuantity1 != requestForQuoteLineQuantity)
                        {
                            requestForQuoteLineQuantity1.PrimaryPrice = false;
                            requestForQuoteLineQuantity1.IsChanged = true;
                        }
                    }
                }

                this.IsProcessing = false;

                ChangeEditStatus();
                SetMainButtonsStatus();
            }
        }

        private void RequestForQuoteLineQuantitiesDataGrid_Add(object sender, RoutedEventArgs e)
        {
            AddQuantity();
        }

        /// <summary>
        /// Opens the dialog that adds a quantity to the line. The custom-price dialog is used when
        /// the item has no price type or its price type code is "002", and the standard dialog is
        /// used for any other code. Both dialogs receive the line, the item, the vendor record, the
        /// quote and the freight per pound.
        /// </summary>
        private void AddQuantity()
        {
            WinForm.DialogResult showAddQuantityDialogResult = WinForm.DialogResult.None;
            if (this._item.PriceType == null || this._item.PriceType.Code == "002")
            {
                UIManager.UIManager.ShowRequestForQuoteLineQuantityCustomPrice(this.RequestForQuoteLine, this._item, this._itemVendor, this._quote, this._freightPerPound);
            }
            else
            {
                UIManager.UIManager.ShowRequestForQuoteLineQuantityDialog(this.RequestForQuoteLine, this._item, this._itemVendor, this._quote, this._freightPerPound);
            }

            if (showAddQuantityDialogResult == WinForm.DialogResult.OK)
            {
                LoadRequestForQuoteLineQuantitiesDataGridData();
                this.IsProcessing = true;
                int requestForQuoteLineItemsLastIndex = requestForQuoteLineQuantitiesDataGrid.Items.Count - 1;
                Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantityToSelect = null;
                if (requestForQuoteLineItemsLastIndex >= 0)
                {
                    requestForQuoteLineQuantityToSelect = requestForQuoteLineQuantitiesDataGrid.Items.GetItemAt(requestForQuoteLineItemsLastIndex) as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;
                }
                requestForQuoteLineQuantitiesDataGrid.CurrentItem = null;
                requestForQuoteLineQuantitiesDataGrid.SelectedItem = requestForQuoteLineQuantityToSelect;
                this.IsProcessing = false;
            }
        }

        private void RequestForQuoteLineQuantitiesDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            EditQuantity();
        }

        private void RequestForQuoteLineQuantitiesDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            DeleteQuantity();
        }

        /// <summary>
        /// Removes the selected row after the user confirms. Selection then moves to a neighbouring
        /// row.
        /// </summary>
        private void DeleteQuantity()
        {
            Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity = this.requestForQuoteLineQuantitiesDataGrid.SelectedItem as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;
            if (requestForQuoteLineQuantity == null)
            {
                return;
            }

            if (ConfirmDeleteQuantity() && ValidateDeleteRequestForQuoteLineQuantityData())
            {
                // The index is taken before the row is removed, because afterwards the row is no
                // longer in Items.
                int requestForQuoteLineItemSelectedIndex = requestForQuoteLineQuantitiesDataGrid.Items.IndexOf(requestForQuoteLineQuantity);
                this.RequestForQuoteLine.DeleteRequestForQuoteLineQuantity(requestForQuoteLineQuantity);

                this.IsProcessing = true;

                #region Set focus again
                // Example: deleting row 3 of 5 selects row 2. Deleting row 0 keeps index 0, which
                // now holds the next row. Deleting the only row clears the selection.
                if (requestForQuoteLineQuantitiesDataGrid.Items.Count > 0)
                {
                    if (requestForQuoteLineItemSelectedIndex > 0)
                    {
                        requestForQuoteLineItemSelectedIndex--;
                    }
                }
                else
                {
                    requestForQuoteLineItemSelectedIndex = -1;
                }

                Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantityToSelect = null;
                if (requestForQuoteLineItemSelectedIndex >= 0)
                {
                    requestForQuoteLineQuantityToSelect = requestForQuoteLineQuantitiesDataGrid.Items.GetItemAt(requestForQuoteLineItemSelectedIndex) as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;
                }
                
                requestForQuoteLineQuantitiesDataGrid.SelectedItem = requestForQuoteLineQuantityToSelect;
                requestForQuoteLineQuantitiesDataGrid.CurrentItem = requestForQuoteLineQuantitiesDataGrid.SelectedItem;
                #endregion Set focus again

                this.IsProcessing = false;

                // A new line is marked as edited. For a saved line, only the main buttons are
                // refreshed.
                if (this.RequestForQuoteLine.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }
        #endregion Controls Events

        #region Confirmation
        /// <summary>
        /// Returns the user's answer to a localized yes/no prompt; DeleteQuantity goes ahead only
        /// when it is true.
        /// </summary>
        private bool ConfirmDeleteQuantity()
        {
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteLineMaintenance", "DeleteRequestForQuoteLineQuantityConfirmationDialogMessage"));
        }
        #endregion Confirmation

        #region Validation
        private bool ValidateDeleteRequestForQuoteLineQuantityData()
        {
            return true;
        }
        #endregion Validation

        #region Kit
        private void ChangeKitComponentsButton_Click(object sender, RoutedEventArgs e)
        {
            ChangeKitComponents();
        }

        /// <summary>
        /// Opens the kit editor on copies made by CopyIncludeChildrenFrom: a copy of the line, of
        /// its primary quantity (or of the first quantity when none is primary) and of its kit
        /// list. When the user cancels, the line keeps its current values.
        /// </summary>
        private void ChangeKitComponents()
        {
            KitInformation kitInformation = new KitInformation();
            // The item is reloaded, so the kit editor works from the stored item and not from the
            // line's own item object.
            kitInformation.Item = _itemManager.FindById(this.RequestForQuoteLine.Item.Id);

            RequestForQuoteLine currentRequestForQuoteLine = new RequestForQuoteLine();
            currentRequestForQuoteLine.CopyIncludeChildrenFrom(this.RequestForQuoteLine);
            kitInformation.RequestForQuoteLine = currentRequestForQuoteLine;

            Lorrania.BusinessObjects.RequestForQuoteLineQuantity quantityToUpdate = this.RequestForQuoteLine.RequestForQuoteLineQuantityList.Where(requestForQuoteLineQuantity1 => requestForQuoteLineQuantity1.PrimaryPrice == true).FirstOrDefault();
            if (quantityToUpdate == null)
            {
                if (this.RequestForQuoteLine.RequestForQuoteLineQuantityList != null && this.RequestForQuoteLine.RequestForQuoteLineQuantityList.Count > 0)
                {
                    quantityToUpdate = this.RequestForQuoteLine.RequestForQuoteLineQuantityList[0];
                }
            }

            if (quantityToUpdate != null)
            {
                kitInformation.RequestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                kitInformation.RequestForQuoteLineQuantity.CopyIncludeChildrenFrom(quantityToUpdate);
            }
            // When the line has no quantities, an empty quantity is passed so the kit editor
            // always receives one.
            if (kitInformation.RequestForQuoteLineQuantity == null)
            {
                kitInformation.RequestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
            }

            kitInformation.KitItems = currentRequestForQuoteLine.KitList;

            KitInformation kitInformationResult = Client.UIManager.UIManager.ShowModifyKitWindow(kitInformation, FileMode.Update);
            if (kitInformationResult != null)
            {
                // On success the line takes back the edited copy, then the edited kit list, then
                // the edited quantity.
                this.RequestForQuoteLine.CopyIncludeChildrenFrom(kitInformationResult.RequestForQuoteLine);
                this.RequestForQuoteLine.KitList = kitInformationResult.KitItems;

                // Copy RequestForQuoteLineQuantity
                if (kitInformationResult.RequestForQuoteLineQuantity != null)
                {
                    // The returned quantity replaces the row it is found at. If it is not found,
                    // it replaces row 0, and with an empty list nothing is replaced. The grid is
                    // rebound only when a row was replaced.
                    int index = this.RequestForQuoteLine.RequestForQuoteLineQuantityList.IndexOf(kitInformationResult.RequestForQuoteLineQuantity);
                    if (index == -1 && this.RequestForQuoteLine.RequestForQuoteLineQuantityList.Count > 0)
                    {
                        index = 0;
                    }
                    if (index > -1)
                    {
                        this.RequestForQuoteLine.RequestForQuoteLineQuantityList.RemoveAt(index);
                        this.RequestForQuoteLine.RequestForQuoteLineQuantityList.Insert(index, kitInformationResult.RequestForQuoteLineQuantity);

                        LoadRequestForQuoteLineQuantitiesDataGridData();
                    }
                }

                // SetBinding runs again, so the dates it writes directly are refreshed as well.
                SetBinding();
            }
        }

        /// <summary>
        /// The kit button is shown only when _item has type code "006". Visibility.Hidden keeps the
        /// button's layout space reserved, unlike Collapsed.
        /// </summary>
        private void SetChangeKitComponentsStatus()
        {
            Visibility kitButtonsVisibility = Visibility.Hidden;

            if (_item != null)
            {
                ItemType itemType = _item.ItemType;
                if (itemType != null && itemType.Code == "006")    // Kit
                {
                    kitButtonsVisibility = Visibility.Visible;
                }
            }

            this.changeKitComponentsButton.Visibility = kitButtonsVisibility;
        }
        #endregion Kit

        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // The popup receives the module code and the current comment text. A null result
            // leaves the comment unchanged. Any other result is written to the line, and the
            // binding then updates the text box.
            string result = Client.UIManager.UIManager.ShowCommentEditorPopup("202", this.commentTextBox.Text);

            if (result != null)
            {
                RequestForQuoteLine.Comment = result;
            }
        }
    }
}
