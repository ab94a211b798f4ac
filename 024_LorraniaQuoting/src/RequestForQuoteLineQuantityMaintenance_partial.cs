/*
 * Edits one RequestForQuoteLineQuantity record in a dialog whose lifecycle the base maintenance
 * class drives through the overrides below. Loading first fetches the item-vendor record for the
 * item and customer. It then reloads the quote with its assemblies and their setup and run formula
 * variables, and fills the price type and unit-of-measure combo boxes. Editing happens on a
 * separate working instance: GetData builds it from the edited record, SetBinding ties the text
 * boxes to its properties, and GetReturnData copies it back onto EditData. Value-change handlers
 * recompute prices through the record's own calculation methods. They share the IsProcessing flag
 * so that values written during a recalculation do not trigger another one.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

#endregion

namespace Lorrania.Quoting {
    public partial class RequestForQuoteLineQuantityMaintenance : LorraniaMaintenanceDialogUserControl {
        #region properties

        /// <summary>
        /// Typed view of the base class's WorkingData; it yields null whenever WorkingData holds
        /// some other type, so every method that dereferences it assumes a
        /// RequestForQuoteLineQuantity is loaded.
        /// </summary>
        private Lorrania.BusinessObjects.RequestForQuoteLineQuantity RequestForQuoteLineQuantity {
            get { return WorkingData as Lorrania.BusinessObjects.RequestForQuoteLineQuantity; }
            set { WorkingData = value; }
        }

        #endregion

        #region general

        /// <summary>
        /// EditData and the three context objects are stored before InitializeComponent runs.
        /// _quote is replaced by a reloaded copy in LoadQuoteData.
        /// </summary>
        public RequestForQuoteLineQuantityMaintenance(Lorrania.BusinessObjects.RequestForQuoteLineQuantity currentRequestForQuoteLineQuantity, Party currentCustomer, Item currentItem, Lorrania.BusinessObjects.Quote currentQuote) {
            EditData = currentRequestForQuoteLineQuantity;
            _customer = currentCustomer;
            _item = currentItem;
            _quote = currentQuote;
            InitializeComponent();
        }

        #endregion

        #region override

        /// <summary>
        /// Resolves the managers that the load methods use; they stay null until this runs, and
        /// LoadQuoteData and LoadAssembliesData call theirs without null checks.
        /// </summary>
        public override void Initialize() {
            _requestForQuoteLineQuantityManager = ManagerFactory.GetInstance().GetManager<IRequestForQuoteLineQuantityManager>();
            _itemVendorManager = ManagerFactory.GetInstance().GetManager<IItemVendorManager>();
            _quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
            _quoteAssemblyManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyManager>();
            _quoteAssemblyFormulaVariableManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyFormulaVariableManager>();

            base.Initialize();
        }

        /// <summary>
        /// Vendor and quote data load before the combo boxes. _itemVendor, set here, later chooses
        /// the default price type in CreateData and feeds contract pricing in Recalculate.
        /// </summary>
        protected override void LoadControlsData() {
            LoadItemVendorData();
            LoadQuoteData();
            LoadPriceTypeComboBoxData();
            LoadUnitOfMeasureSetComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Resetting _itemVendor to null first means a missing manager, item or customer leaves no
        /// stale record behind. The lookup uses today's date, so the result depends on the day the
        /// dialog opens.
        /// </summary>
        private void LoadItemVendorData() {
            _itemVendor = null;

            if ((_itemVendorManager != null) && (_item != null) && (_customer != null)) {
                _itemVendor = _itemVendorManager.FindFirstByItemIdAndPartyIdAndGoodUntil(_item.Id, _customer.Id, DateTime.Today);
            }
        }

        /// <summary>
        /// Swaps the quote given to the constructor for one fetched by Id, so pricing uses stored
        /// quote values. A null quote skips the fetch, and LoadAssembliesData then returns at once.
        /// </summary>
        private void LoadQuoteData() {
            if (_quote != null) {
                _quote = _quoteManager.FindById(_quote.Id);
            }

            LoadAssembliesData();
        }

        /// <summary>
        /// Attaches the quote's assemblies and, for each assembly, its formula variables, split by
        /// FormulaType: true goes to the run list and false to the setup list.
        /// </summary>
        private void LoadAssembliesData() {
            if (_quote == null) {
                return;
            }

            var quoteAssemblyList = _quoteAssemblyManager.FindByQuoteId(_quote.Id);

            if (quoteAssemblyList != null) {
                _quote.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>(quoteAssemblyList);
            }

            // When the manager returns null, any existing list is kept, and an empty collection is
            // created only if there is none, so later code can iterate without a null check.
            if (_quote.QuoteAssemblyList == null) {
                _quote.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>();
            }

            // Variables for the whole quote are fetched in one call and filtered in memory by
            // QuoteAssemblyFK; for example, an assembly with Id 7 receives only variables whose
            // QuoteAssemblyFK is 7. If this call returns null, the per-assembly lists are left
            // untouched.
            var quoteAssemblyFormulaVariableList = _quoteAssemblyFormulaVariableManager.FindByQuoteId(_quote.Id);

            if (quoteAssemblyFormulaVariableList != null) {
                for (int i = 0, iCount = _quote.QuoteAssemblyList.Count; i < iCount; i++) {
                    QuoteAssembly currentQuoteAssembly = _quote.QuoteAssemblyList[i];
                    List<QuoteAssemblyFormulaVariable> runQuoteAssemblyFormulaVariableList = quoteAssemblyFormulaVariableList.Where(quoteAssemblyFormulaVariable1 => ((quoteAssemblyFormulaVariable1.QuoteAssemblyFK == currentQuoteAssembly.Id) && (quoteAssemblyFormulaVariable1.FormulaType == true))).ToList();

                    if (runQuoteAssemblyFormulaVariableList != null) {
                        currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>(runQuoteAssemblyFormulaVariableList);
                    }

                    if (currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList == null) {
                        currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                    }

                    List<QuoteAssemblyFormulaVariable> setupQuoteAssemblyFormulaVariableList = quoteAssemblyFormulaVariableList.Where(quoteAssemblyFormulaVariable1 => ((quoteAssemblyFormulaVariable1.QuoteAssemblyFK == currentQuoteAssembly.Id) && (quoteAssemblyFormulaVariable1.FormulaType == false))).ToList();

                    if (setupQuoteAssemblyFormulaVariableList != null) {
                        currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>(setupQuoteAssemblyFormulaVariableList);
                    }

                    if (currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList == null) {
                        currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                    }
                }
            }
        }

        private void LoadPriceTypeComboBoxData() {
            // IsProcessing stays raised while the box is filled and sorted, so handlers that check
            // the flag, such as the SelectionChanged handlers, return early instead of
            // recalculating.
            IsProcessing = true;

            GenericUtil<PriceType>.LoadComboBoxCachedData(CachedData.PriceTypeList, priceTypeComboBox);

            priceTypeComboBox.Sort("Description", ListSortDirection.Ascending);
            priceTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadUnitOfMeasureSetComboBoxData() {
            IsProcessing = true;
            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, alternativeUnitOfMeasureSetComboBox);
            // Unlike the price type box, this one is sorted through the Items view's
            // SortDescriptions, by Name rather than Description.
            alternativeUnitOfMeasureSetComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            alternativeUnitOfMeasureSetComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        /// <summary>
        /// A new record starts with PrimaryPrice false, and its default price type depends on
        /// whether an item-vendor record was found: code 004 when one exists, otherwise 001.
        /// </summary>
        protected override void CreateData() {
            RequestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
            RequestForQuoteLineQuantity.PrimaryPrice = false;

            if (_itemVendor != null) {
                // FirstOrDefault leaves PriceType null when no cached entry has code 004, while
                // First in the other branch throws if no entry has code 001.
                RequestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => priceType1.Code == "004").FirstOrDefault(); //Contract Price
            }
            else {
                RequestForQuoteLineQuantity.PriceType = CachedData.PriceTypeList.Where(priceType1 => priceType1.Code == "001").First(); //Item Price
            }
        }

        /// <summary>
        /// Each path names a property on the bound record, and WPF reports a misspelled path only
        /// as a runtime binding error, not a compile error. Note that the tooling box binds to
        /// ToolingCharge.
        /// </summary>
        protected override void SetBinding() {
            quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");
            deliveryTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Delivery");
            priceTypeComboBox.SetBinding(Selector.SelectedItemProperty, "PriceType");
            primaryPriceCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "PrimaryPrice");
            costTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Cost");
            markupPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MarkupPercentage");
            surchargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Surcharge");
            vendorUnitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "VendorUnit");
            priceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Price");
            extendedPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ExtendedPrice");
            targetPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TargetPrice");
            materialUnitCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MaterialUnitCost");
            materialUnitPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MaterialUnitPrice");
            hardwareUnitCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "HardwareUnitCost");
            hardwareUnitPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "HardwareUnitPrice");
            outsideProcessingUnitCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OutsideProcessingUnitCost");
            outsideProcessingUnitPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OutsideProcessingUnitPrice");
            kitCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "KitCost");
            kitPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "KitPrice");
            standardCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StandardCost");
            standardPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StandardPrice");
            MiscellaneousCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MiscellaneousCost");
            MiscellaneousPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MiscellaneousPrice");
            toolingCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ToolingCharge");
            estimatedHoursTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EstimatedHours");
            setupLaborCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupLaborCost");
            setupEquipmentChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupEquipmentCharge");
            setupCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupCost");
            setupPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupPrice");
            runLaborCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunLaborCost");
            runEquipmentChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunEquipmentCharge");
            runCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunCost");
            runPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunPrice");
            alternativeUnitOfMeasureSetComboBox.SetBinding(Selector.SelectedItemProperty, "UnitOfMeasureSet");
            alternativeQuantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "AlternativeQuantity");
            alternativePriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "AlternativePrice");
        }

        protected override void SetMainButtonsStatus() {
            // Reset is enabled only while an existing record is being edited (IsEdit true).
            if (IsEdit == false) {
                resetButton.IsEnabled = false;
            }
            else {
                resetButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Builds a new instance filled through CopyIncludeChildrenFrom, so the dialog works on an
        /// object separate from EditData until GetReturnData copies the values back. Input of any
        /// other type yields null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData) {
            BusinessEntityBase result = null;
            var requestForQuoteLineQuantity = existData as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;

            if (requestForQuoteLineQuantity != null) {
                var workingRequestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                workingRequestForQuoteLineQuantity.CopyIncludeChildrenFrom(requestForQuoteLineQuantity);
                result = workingRequestForQuoteLineQuantity;
            }

            return result;
        }

        protected override void CorrectOpenData() {
            // A null PrimaryPrice becomes false, so the check box bound to it gets a definite
            // value when an existing record opens.
            if (RequestForQuoteLineQuantity.PrimaryPrice.HasValue == false) {
                RequestForQuoteLineQuantity.PrimaryPrice = false;
            }
        }

        /// <summary>
        /// The label follows the division's UseMarkup setting, and with no DivisionParameter it
        /// falls back to the margin wording. The same flag picks the formula used in the
        /// editable-price handlers.
        /// </summary>
        protected override void SetupControls() {
            bool useMarkup = false;

            if (UserContext.CurrentDivision.DivisionParameter != null) {
                useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup == true;
            }

            markupPercentageLabel.Content = useMarkup ? LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage") : LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage");
        }

        protected override void SetupControlsForOpenExist() {
            quantityTextBox.Focus();
            SetPriceTextBoxStatus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Price and percentage are typed by hand only when no price type is selected or the code
        /// is 002. For every other code the values are computed, so both boxes are locked.
        /// </summary>
        protected void SetPriceTextBoxStatus() {
            var priceType = priceTypeComboBox.SelectedItem as PriceType;

            if ((priceType != null) && (priceType.Code != "002")) {
                priceTextBox.IsReadOnly = true;
                markupPercentageTextBox.IsReadOnly = true;
            }
            else {
                priceTextBox.IsReadOnly = false;
                markupPercentageTextBox.IsReadOnly = false;
            }
        }

        /// <summary>
        /// Checks run in order: quantity present, delivery present, delivery above zero. The first
        /// failure shows a warning, focuses the box and returns false. A quantity of 0 passes
        /// because only null is rejected, while a delivery of 0 fails the third check.
        /// </summary>
        protected override bool ValidateSaveData() {
            if (quantityTextBox.Value == null) {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "QuantityBlankValidationDialogMessage"));
                quantityTextBox.Focus();

                return false;
            }

            if (deliveryTextBox.Value == null) {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteLineQuantityMaintenance", "DelieveryBlankValidationDialogMessage"));
                deliveryTextBox.Focus();

                return false;
            }

            // The cast is safe here because the null case returned above.
            var delivery = (decimal)deliveryTextBox.Value;

            if (delivery <= 0) {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeliveryMustBeLargerThenZeroValidationDialogMessage"));
                deliveryTextBox.Focus();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the working values back onto the caller's EditData object and marks it IsChanged,
        /// so the caller sees the edits on the instance it passed in. EditData is assumed to be a
        /// RequestForQuoteLineQuantity, since its cast result is used without a check.
        /// </summary>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData) {
            BusinessEntityBase result = null;
            var workingRequestForQuoteLineQuantity = workingData as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;

            if (workingRequestForQuoteLineQuantity != null) {
                var editRequestForQuoteLineQuantity = EditData as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;
                editRequestForQuoteLineQuantity.CopyIncludeChildrenFrom(workingRequestForQuoteLineQuantity);
                editRequestForQuoteLineQuantity.IsChanged = true;
                result = editRequestForQuoteLineQuantity;
            }

            return result;
        }

        #endregion

        #region event handler

        private void CalculateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            // Recalculate writes bound properties, which raise ValueChanged on the text boxes
            // again; this guard stops that from recursing.
            if (IsProcessing) {
                return;
            }

            Recalculate();
            ChangeEditStatus();
        }

        /// <summary>
        /// Refills cost and price from the source chosen by price type: code 004 uses the
        /// item-vendor record, 001 the item, and 003 the quote with its assemblies, delivery and
        /// lookup values. Any other code, including 002, keeps the typed values and only recomputes
        /// the derived prices.
        /// </summary>
        private void Recalculate() {
            IsProcessing = true;
            var useMarkup = false;
            var setupChargeInclusiveOfMinimum = false;

            if (UserContext.CurrentDivision.DivisionParameter != null) {
                useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup == true;
                setupChargeInclusiveOfMinimum = UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum == true;
            }

            // A null quantity or delivery is passed on as 0 rather than skipping the
            // recalculation.
            decimal quantity = 0;

            if (RequestForQuoteLineQuantity.Quantity != null) {
                quantity = (decimal)RequestForQuoteLineQuantity.Quantity;
            }

            var priceType = priceTypeComboBox.SelectedItem as PriceType;

            if (priceType != null) {
                if (priceType.Code == "004") {
                    //Contract Price
                    RequestForQuoteLineQuantity.CopyFromParty(_itemVendor, _item, quantity);
                }
                else if (priceType.Code == "001") {
                    //Item Price
                    RequestForQuoteLineQuantity.CopyFromItem(_item, quantity);
                }
                else if (priceType.Code == "003") {
                    //Quote Price
                    decimal delivery = 0;

                    if (RequestForQuoteLineQuantity.Delivery != null) {
                        delivery = (decimal)RequestForQuoteLineQuantity.Delivery;
                    }

                    RequestForQuoteLineQuantity.CopyFromQuote(_quote, quantity, delivery, CachedData.LookupTableValueList, useMarkup, setupChargeInclusiveOfMinimum);
                }
            }

            // Extended and alternative prices are recomputed after every source copy, whichever
            // branch ran.
            RequestForQuoteLineQuantity.CalculateExtendedPrice();
            RequestForQuoteLineQuantity.CalculateAlternativePrice();
            IsProcessing = false;
        }

        private void PriceTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (IsProcessing) {
                return;
            }

            // Recalculation runs before the read-only state is refreshed, so the locked boxes
            // already show the new type's values.
            Recalculate();
            SetPriceTextBoxStatus();
            ChangeEditStatus();
        }

        /// <summary>
        /// Under price type 002, the exact runtime type of the sender tells which side was typed. A
        /// currency box means the price changed, so the percentage is derived from it. A percent
        /// box means the percentage changed, so the price is derived from it.
        /// </summary>
        private void Calculate2TextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (IsProcessing) {
                return;
            }

            IsProcessing = true;

            if (RequestForQuoteLineQuantity.PriceType.Code == "002") {
                //Editable Price
                bool useMarkup = (UserContext.CurrentDivision.DivisionParameter != null) && (UserContext.CurrentDivision.DivisionParameter.UseMarkup == true);

                if ((sender.GetType() == typeof(LorraniaCurrencyTextBox)) && useMarkup && (RequestForQuoteLineQuantity.Cost != 0)) {
                    // Markup is taken over cost; for example, cost 80 and price 100 give (100 -
                    // 80) / 80 * 100 = 25. A zero cost skips the update, which avoids dividing by
                    // zero.
                    RequestForQuoteLineQuantity.MarkupPercentage = ((RequestForQuoteLineQuantity.Price - RequestForQuoteLineQuantity.Cost) / RequestForQuoteLineQuantity.Cost) * 100;
                }
                else if ((sender.GetType() == typeof(LorraniaCurrencyTextBox)) && !useMarkup && (RequestForQuoteLineQuantity.Price != 0)) {
                    // Margin is taken over price; the same cost 80 and price 100 give (100 - 80) /
                    // 100 * 100 = 20. A zero price skips the update.
                    RequestForQuoteLineQuantity.MarkupPercentage = ((RequestForQuoteLineQuantity.Price - RequestForQuoteLineQuantity.Cost) / RequestForQuoteLineQuantity.Price) * 100;
                }

                if (sender.GetType() == typeof(LorraniaPercentTextBox)) {
                    //markupPercentage
                    if (useMarkup) {
                        // Inverse of markup: 25 percent on cost 80 gives 80 + 0.25 * 80 = 100.
                        RequestForQuoteLineQuantity.Price = RequestForQuoteLineQuantity.Cost + ((RequestForQuoteLineQuantity.MarkupPercentage / 100) * RequestForQuoteLineQuantity.Cost);
                    }
                    else if (RequestForQuoteLineQuantity.MarkupPercentage != 100) {
                        // Inverse of margin: 20 percent on cost 80 gives 80 / (1 - 0.2) = 100. A
                        // margin of exactly 100 would divide by zero, so the price is then left
                        // unchanged.
                        RequestForQuoteLineQuantity.Price = RequestForQuoteLineQuantity.Cost / (1 - (RequestForQuoteLineQuantity.MarkupPercentage / 100));
                    }
                }
            }
            else {
                // For computed price types, the record derives the price from its cost components
                // using the division's markup or margin setting, then refreshes the alternative
                // price.
                bool useMarkup = false;

                if (UserContext.CurrentDivision.DivisionParameter != null) {
                    useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup == true;
                }

                RequestForQuoteLineQuantity.CalculatePrice(useMarkup);
                RequestForQuoteLineQuantity.CalculateAlternativePrice();
            }

            // The extended price is refreshed in both branches, and IsProcessing is cleared before
            // ChangeEditStatus runs.
            RequestForQuoteLineQuantity.CalculateExtendedPrice();
            IsProcessing = false;
            ChangeEditStatus();
        }

        /// <summary>
        /// Like Calculate2TextBox_ValueChanged, but in editable mode it only reacts to the box
        /// named priceTextBox, recomputing the percentage with the same markup or margin formulas.
        /// Under other price types it only refreshes the alternative price.
        /// </summary>
        private void Calculate3TextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (IsProcessing) {
                return;
            }

            IsProcessing = true;

            if (RequestForQuoteLineQuantity.PriceType.Code == "002") {
                //Editable Price
                if (sender.GetType() == typeof(LorraniaCurrencyTextBox)) {
                    var sourceTextBox = sender as LorraniaCurrencyTextBox;

                    if (sourceTextBox != null) {
                        bool useMarkup = (UserContext.CurrentDivision.DivisionParameter != null) && (UserContext.CurrentDivision.DivisionParameter.UseMarkup == true);
                        // The sender is identified by its Name string, so renaming the price box
                        // in markup would silently stop this branch from running.
                        if ((sourceTextBox.Name == "priceTextBox") && useMarkup && (RequestForQuoteLineQuantity.Cost != 0)) {
                            //price
                            RequestForQuoteLineQuantity.MarkupPercentage = ((RequestForQuoteLineQuantity.Price - RequestForQuoteLineQuantity.Cost) / RequestForQuoteLineQuantity.Cost) * 100;
                        }
                        else if ((sourceTextBox.Name == "priceTextBox") && !useMarkup && (RequestForQuoteLineQuantity.Price != 0)) {
                            RequestForQuoteLineQuantity.MarkupPercentage = ((RequestForQuoteLineQuantity.Price - RequestForQuoteLineQuantity.Cost) / RequestForQuoteLineQuantity.Price) * 100;
                        }
                    }
                }
            }
            else {
                RequestForQuoteLineQuantity.CalculateAlternativePrice();
            }

            RequestForQuoteLineQuantity.CalculateExtendedPrice();
            IsProcessing = false;
            ChangeEditStatus();
        }

        /// <summary>
        /// Changing the alternative unit-of-measure set only recomputes the alternative price;
        /// cost, price and extended price are left as they are.
        /// </summary>
        private void AlternativeUnitOfMeasureSetComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (IsProcessing) {
                return;
            }

            IsProcessing = true;
            RequestForQuoteLineQuantity.CalculateAlternativePrice();
            IsProcessing = false;
            ChangeEditStatus();
        }

        #endregion
    }
}
