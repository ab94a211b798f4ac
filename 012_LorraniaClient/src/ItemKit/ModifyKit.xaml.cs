/*
 * A dialog for reviewing and editing the components of a kit that belongs to a sales order line, a
 * request-for-quote line or an invoice line, all reached through KitInformation. A grid bound to
 * KitInformation.KitItems lists the components, and radio buttons choose how the components are
 * shown on the document. A price box, together with the cost held in costHiddenValue, carries the
 * kit's cost and price back to the document line. Buttons recompute the price from the included
 * components, rebuild the component list from the item's stored kit definition, and accept the
 * choices. Grid edits reach the kit rows through SetCells, which captures the edited row's cell
 * controls in fields that the per-column handlers then read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;

namespace Lorrania.Client.ItemKit
{
    public partial class ModifyKit
    {
        #region Properties
        /// <summary>
        /// The kit being edited and the document lines it belongs to. Every handler reads and
        /// writes through this object, and UpdateKitComponents replaces its KitItems collection
        /// with rows reloaded from storage.
        /// </summary>
        public KitInformation KitInformation { get; set; }
        #endregion

        #region Variables
        /// <summary>
        /// Obtained in Initialize and null until then, so any method that uses these managers
        /// before Initialize runs throws a NullReferenceException.
        /// </summary>
        private IItemKitManager _itemKitManager;
        private IItemManager _itemManager;
        private IKitManager _kitManager;
        /// <summary>
        /// Kit cost that is not shown on screen. SetupControls seeds it from the document line,
        /// CalculatePriceButton_Click recomputes it, and PriceTextBox_ValueChanged writes it back
        /// beside the price, turning null into 0. CostDataGridChanged copies it into a component
        /// row.
        /// </summary>
        private decimal? costHiddenValue = 0;
        /// <summary>
        /// Add makes the quantity, price, include and substitute columns and the dialog's buttons
        /// editable; any other value makes them read-only.
        /// </summary>
        private Lorrania.BusinessObjects.Enums.FileMode _mode;
        /// <summary>
        /// These four fields hold the cell controls of the row being edited. SetCells fills them,
        /// and a control whose cell is not found keeps the control from an earlier row.
        /// </summary>
        private LorraniaStandardCurrencyTextBox _priceTextBox;
        private LorraniaQuantityTextBox _quantityTextBox;
        private LorraniaCheckBox _includeCheckBox;
        private LorraniaCheckBox _substituteCheckBox;
        /// <summary>
        /// Row index of the last grid row handled, taken from DataGridRow.GetIndex; -1 means no
        /// row.
        /// </summary>
        private int _index = -1;
        #endregion

        #region Constructors
        /// <summary>
        /// The mode is stored here because SetupMainListControl and SetControlsStatus decide
        /// editability from it.
        /// </summary>
        public ModifyKit(KitInformation kitInformation, FileMode mode)
        {
            KitInformation = kitInformation;
            _mode = mode;

            InitializeComponent();
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// The managers are resolved before base.Initialize so they are ready for the handlers that
        /// load items and save kits.
        /// </summary>
        public override void Initialize()
        {
            _itemKitManager = ManagerFactory.GetInstance().GetManager<IItemKitManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _kitManager = ManagerFactory.GetInstance().GetManager<IKitManager>();
             
            base.Initialize();
        }
        #endregion

        #region Methods
        
        #region MainListControl Related

        /// <summary>
        /// Loads data from the BusinessObjects to the MainListControl.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // The grid binds straight to the KitItems collection, so cell edits change the Kit
            // objects themselves. Replacing KitItems needs this method to run again, as
            // UpdateKitComponents does, or the grid keeps showing the old collection.
            IsProcessing = true;

            componentsDataGrid.ItemsSource = KitInformation.KitItems;

            IsProcessing = false;

            base.LoadMainListControlData();
        }

        /// <summary>
        /// This is an inherited method used to configure the MainListControl's behavior.
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Clearing first keeps a repeated setup from adding the columns twice. The cell-change
            // handlers and SetCells find columns by their header text, not by position, so a
            // header key changed here must change there too.
            componentsDataGrid.Columns.Clear();

            int iIndex = 0;
            // The three key columns are bound but hidden with zero width and are read-only; they
            // never take user input.
            LorraniaDataGridIntegerColumn lorraniaDataGridColumn0_0 = new LorraniaDataGridIntegerColumn();
            lorraniaDataGridColumn0_0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("ModifyKit", "ItemKitPK"));
            lorraniaDataGridColumn0_0.Binding = new Binding("ItemKitPK");
            lorraniaDataGridColumn0_0.Width = 0;
            lorraniaDataGridColumn0_0.Visibility = Visibility.Hidden;
            lorraniaDataGridColumn0_0.ColumnMode = ColumnMode.ReadOnly;
            componentsDataGrid.Columns.Insert(iIndex, lorraniaDataGridColumn0_0);
            ++iIndex;

            LorraniaDataGridIntegerColumn lorraniaDataGridColumn0_1 = new LorraniaDataGridIntegerColumn();
            lorraniaDataGridColumn0_1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("ModifyKit", "KitFK"));
            lorraniaDataGridColumn0_1.Binding = new Binding("KitFK");
            lorraniaDataGridColumn0_1.Width = 0;
            lorraniaDataGridColumn0_1.Visibility = Visibility.Hidden;
            lorraniaDataGridColumn0_1.ColumnMode = ColumnMode.ReadOnly;
            componentsDataGrid.Columns.Insert(iIndex, lorraniaDataGridColumn0_1);
            ++iIndex;

            LorraniaDataGridIntegerColumn lorraniaDataGridColumn0_2 = new LorraniaDataGridIntegerColumn();
            lorraniaDataGridColumn0_2.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("ModifyKit", "ComponentFK"));
            lorraniaDataGridColumn0_2.Binding = new Binding("ComponentFK");
            lorraniaDataGridColumn0_2.Width = 0;
            lorraniaDataGridColumn0_2.ColumnMode = ColumnMode.ReadOnly;
            lorraniaDataGridColumn0_2.Visibility = Visibility.Hidden;
            componentsDataGrid.Columns.Insert(iIndex, lorraniaDataGridColumn0_2);
            ++iIndex;

            // Shows the component's part number through a nested binding path; it is read-only in
            // every mode.
            LorraniaDataGridTextColumn lorraniaDataGridColumn3 = new LorraniaDataGridTextColumn();
            lorraniaDataGridColumn3.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Component"));
            lorraniaDataGridColumn3.Binding = new Binding("Component.PartNumber");
            lorraniaDataGridColumn3.Width = DataGridLength.Auto;
            lorraniaDataGridColumn3.ColumnMode = ColumnMode.ReadOnly;
            componentsDataGrid.Columns.Insert(iIndex, lorraniaDataGridColumn3);
            ++iIndex;

            // Quantity is editable only in Add mode. Edits reach the row through
            // QuantityDataGridChanged.
            LorraniaDataGridQuantityColumn lorraniaDataGridColumn4 = new LorraniaDataGridQuantityColumn();
            lorraniaDataGridColumn4.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            lorraniaDataGridColumn4.Binding = new Binding("ComponentQuantity");

            if (_mode == FileMode.Add)
            {
                lorraniaDataGridColumn4.ColumnMode = ColumnMode.Optional;
            }
            else
            {
                lorraniaDataGridColumn4.ColumnMode = ColumnMode.ReadOnly;
            }

            lorraniaDataGridColumn4.Width = DataGridLength.Auto;
            componentsDataGrid.Columns.Insert(iIndex, lorraniaDataGridColumn4);
            ++iIndex;

            // Cost is read-only in every mode. The kit-level cost is kept separately in
            // costHiddenValue.
            LorraniaDataGridStandardCurrencyColumn lorraniaDataGridColumn5 = new LorraniaDataGridStandardCurrencyColumn();
            lorraniaDataGridColumn5.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost"));
            lorraniaDataGridColumn5.Binding = new Binding("ComponentCost");
            lorraniaDataGridColumn5.ColumnMode = ColumnMode.ReadOnly;
            lorraniaDataGridColumn5.Width = DataGridLength.Auto;
            componentsDataGrid.Columns.Insert(iIndex, lorraniaDataGridColumn5);
            ++iIndex;

            // Price is editable only in Add mode; PriceDataGridChanged copies the typed value into
            // the row.
            LorraniaDataGridStandardCurrencyColumn lorraniaDataGridColumn6 = new LorraniaDataGridStandardCurrencyColumn();
            lorraniaDataGridColumn6.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
            lorraniaDataGridColumn6.Binding = new Binding("ComponentPrice");

            if (_mode == FileMode.Add)
            {
                lorraniaDataGridColumn6.ColumnMode = ColumnMode.Optional;
            }
            else
            {
                lorraniaDataGridColumn6.ColumnMode = ColumnMode.ReadOnly;
            }

            lorraniaDataGridColumn6.Width = DataGridLength.Auto;
            componentsDataGrid.Columns.Insert(iIndex, lorraniaDataGridColumn6);
            ++iIndex;

            // Only rows whose include box is ticked (true, not null) enter the totals in
            // CalculatePriceButton_Click.
            LorraniaDataGridCheckBoxColumn lorraniaDataGridColumn7 = new LorraniaDataGridCheckBoxColumn();
            lorraniaDataGridColumn7.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("ModifyKit", "IncludeDataColumnHeader"));

            if (_mode == FileMode.Add)
            {
                lorraniaDataGridColumn7.ColumnMode = ColumnMode.Optional;
            }
            else
            {
                lorraniaDataGridColumn7.ColumnMode = ColumnMode.ReadOnly;
            }

            lorraniaDataGridColumn7.Binding = new Binding("IncludeComponent");
            lorraniaDataGridColumn7.Width = DataGridLength.Auto;
            componentsDataGrid.Columns.Insert(iIndex, lorraniaDataGridColumn7);
            ++iIndex;

            // In Add mode, ticking this box opens the substitute picker and clearing it restores
            // the original component; see the cell-change handler.
            LorraniaDataGridCheckBoxColumn lorraniaDataGridColumn8 = new LorraniaDataGridCheckBoxColumn();
            lorraniaDataGridColumn8.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SubstituteItem"));

            if (_mode == FileMode.Add)
            {
                lorraniaDataGridColumn8.ColumnMode = ColumnMode.Optional;
            }
            else
            {
                lorraniaDataGridColumn8.ColumnMode = ColumnMode.ReadOnly;
            }

            lorraniaDataGridColumn8.Binding = new Binding("ComponentSubstituted");
            lorraniaDataGridColumn8.Width = DataGridLength.Auto;
            componentsDataGrid.Columns.Insert(iIndex, lorraniaDataGridColumn8);
            ++iIndex;

            componentsDataGrid.Name = "componentsDataGrid";

            // Saved column preferences are applied after every column has been inserted, so they
            // act on the full column set.
            componentsDataGrid.LoadUserPreferences();
            componentsDataGrid.Focus();

        }

        #endregion

        #region Controls Related

        /// <summary>
        /// This method is used to provide SetupControl's 
        /// functionality used to initially setup controls.
        /// </summary>
        protected override void SetupControls()
        {
            // Shows the kit item's part number at the top of the dialog.
            kitTextBox.Text = KitInformation.Item.PartNumber;

            // The display choice comes from the first source that has one: the sales order line,
            // then the request-for-quote line, then the division default. If none has a choice,
            // "do not show pricing" is used. In each source, code "001" selects show pricing,
            // "003" selects hide components, and any other code selects do not show pricing. For
            // example, with no sales order line and a quote line coded "003", the hide-components
            // button is checked.
            if (KitInformation.SalesOrderLine != null && KitInformation.SalesOrderLine.KitComponentsShowType != null)
            {
                switch (KitInformation.SalesOrderLine.KitComponentsShowType.Code)
                {
                    case "001":
                        showPricingRadioButton.IsChecked = true;
                        break;
                    case "003":
                        doNotShowKitsComponentsRadioButton.IsChecked = true;
                        break;
                    default:
                        doNotShowPricingRadioButton.IsChecked = true;
                        break;
                }
            }
            else if (KitInformation.RequestForQuoteLine != null && KitInformation.RequestForQuoteLine.KitComponentsShowType != null)
            {
                switch (KitInformation.RequestForQuoteLine.KitComponentsShowType.Code)
                {
                    case "001":
                        showPricingRadioButton.IsChecked = true;
                        break;
                    case "003":
                        doNotShowKitsComponentsRadioButton.IsChecked = true;
                        break;
                    default:
                        doNotShowPricingRadioButton.IsChecked = true;
                        break;
                }
            }
            else if (UserContext.CurrentDivision.DivisionParameter != null &&
                UserContext.CurrentDivision.DivisionParameter.KitComponentsShowType != null)
            {
                switch (UserContext.CurrentDivision.DivisionParameter.KitComponentsShowType.Code)
                {
                    case "001":
                        showPricingRadioButton.IsChecked = true;
                        break;
                    case "003":
                        doNotShowKitsComponentsRadioButton.IsChecked = true;
                        break;
                    default:
                        doNotShowPricingRadioButton.IsChecked = true;
                        break;
                }
            }
            else
            {
                doNotShowPricingRadioButton.IsChecked = true;
            }

            // Cost, price and quantity are seeded from the first present of the sales order line,
            // the request-for-quote line quantity or the invoice line. If none is present,
            // costHiddenValue stays 0 and both boxes keep their current values.
            if (KitInformation.SalesOrderLine != null)
            {
                costHiddenValue = KitInformation.SalesOrderLine.Cost;
                priceTextBox.Value = KitInformation.SalesOrderLine.Price;
                quantityTextBox.Value = KitInformation.SalesOrderLine.QuantityOrdered;
            }
            else if (KitInformation.RequestForQuoteLineQuantity != null)
            {
                costHiddenValue = KitInformation.RequestForQuoteLineQuantity.Cost;
                priceTextBox.Value = KitInformation.RequestForQuoteLineQuantity.Price;
                quantityTextBox.Value = KitInformation.RequestForQuoteLineQuantity.Quantity;
            }
            else if (KitInformation.InvoiceLine != null)
            {
                costHiddenValue = KitInformation.InvoiceLine.Cost;
                priceTextBox.Value = KitInformation.InvoiceLine.Price;
                quantityTextBox.Value = KitInformation.InvoiceLine.Quantity;
            }

            base.SetupControls();
        }

        /// <summary>
        /// This method is used to provide 
        /// functionality used to configure controls' status 
        /// (such as readonly, enable, disable).
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Only Add mode enables editing. Every other mode turns the dialog into a read-only
            // view, with OK also disabled, so the show type cannot be changed.
            if (_mode == FileMode.Add)
            {
                doNotShowKitsComponentsRadioButton.IsEnabled = true;
                doNotShowPricingRadioButton.IsEnabled = true;
                showPricingRadioButton.IsEnabled = true;
                priceTextBox.IsReadOnly = false;
                calculatePriceButton.IsEnabled = true;
                okButton.IsEnabled = true;
                resetButton.IsEnabled = true;
                updateKitButton.IsEnabled = true;
            }
            else
            {
                doNotShowKitsComponentsRadioButton.IsEnabled = false;
                doNotShowPricingRadioButton.IsEnabled = false;
                showPricingRadioButton.IsEnabled = false;
                priceTextBox.IsReadOnly = true;
                calculatePriceButton.IsEnabled = false;
                okButton.IsEnabled = false;
                resetButton.IsEnabled = false;
                updateKitButton.IsEnabled = false;
            }
        }

        #endregion

        #region Button Clicks

        /// <summary>
        /// When primary button is clicked, close the dialog
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Each checked radio button maps to show-type code "001", "002" or "003" in the cached
            // list; FirstOrDefault gives null when the code is missing. The sales order line gets
            // only the show type here and is not flagged as changed.
            if (KitInformation.SalesOrderLine != null)
            {
                if (showPricingRadioButton.IsChecked == true)
                {
                    KitInformation.SalesOrderLine.KitComponentsShowType =
                        CachedData.KitComponentsShowTypeList.Where(
                        ikcst => ikcst.Code == "001").
                        FirstOrDefault();
                }
                if (doNotShowPricingRadioButton.IsChecked == true)
                {
                    KitInformation.SalesOrderLine.KitComponentsShowType =
                        CachedData.KitComponentsShowTypeList.Where(
                        ikcst => ikcst.Code == "002").
                        FirstOrDefault();
                }
                if (doNotShowKitsComponentsRadioButton.IsChecked == true)
                {
                    KitInformation.SalesOrderLine.KitComponentsShowType =
                        CachedData.KitComponentsShowTypeList.Where(
                        ikcst => ikcst.Code == "003").
                        FirstOrDefault();
                }
            }

            // For a quote line, the line is always flagged as changed. If a quantity row with a
            // quantity exists, it takes the line's Cost and KitPrice, an extended price of
            // KitPrice times Quantity, and price type "001". For example, KitPrice 12.50 and
            // Quantity 4 give ExtendedPrice 50.00.
            if (KitInformation.RequestForQuoteLine != null)
            {
                if (showPricingRadioButton.IsChecked == true)
                {
                    KitInformation.RequestForQuoteLine.KitComponentsShowType =
                        CachedData.KitComponentsShowTypeList.Where(
                        ikcst => ikcst.Code == "001").
                        FirstOrDefault();
                }
                if (doNotShowPricingRadioButton.IsChecked == true)
                {
                    KitInformation.RequestForQuoteLine.KitComponentsShowType =
                        CachedData.KitComponentsShowTypeList.Where(
                        ikcst => ikcst.Code == "002").
                        FirstOrDefault();
                }
                if (doNotShowKitsComponentsRadioButton.IsChecked == true)
                {
                    KitInformation.RequestForQuoteLine.KitComponentsShowType =
                        CachedData.KitComponentsShowTypeList.Where(
                        ikcst => ikcst.Code == "003").
                        FirstOrDefault();
                }

                KitInformation.RequestForQuoteLine.IsChanged = true;

                if (KitInformation.RequestForQuoteLineQuantity != null &&
                    KitInformation.RequestForQuoteLineQuantity.Quantity != null)
                {
                    KitInformation.RequestForQuoteLineQuantity.IsChanged = true;
                    KitInformation.RequestForQuoteLineQuantity.Cost = KitInformation.RequestForQuoteLine.Cost;
                    KitInformation.RequestForQuoteLineQuantity.Price = KitInformation.RequestForQuoteLine.KitPrice;
                    KitInformation.RequestForQuoteLineQuantity.ExtendedPrice =
                        KitInformation.RequestForQuoteLine.KitPrice *
                        KitInformation.RequestForQuoteLineQuantity.Quantity;
                    KitInformation.RequestForQuoteLineQuantity.PriceType =
                        CachedData.PriceTypeList.Where(
                        pt => pt.Code == "001").
                        FirstOrDefault();
                }
            }

            // Sets the Windows Forms DialogResult, then closes through the close-button handler
            // with no sender or event arguments.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            CloseButton_Click(null, null);
        }

        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Totals price and cost over the included rows as unit value times component quantity. For
        /// example, included rows with price 10 × 2 and 5 × 3 give 35, and excluded rows add
        /// nothing. The totals go to the price box and costHiddenValue, then to one document line
        /// only.
        /// </summary>
        private void CalculatePriceButton_Click(object sender, RoutedEventArgs e)
        {
            decimal? Price = 0;
            decimal? Cost = 0;
            foreach (Kit apKit in KitInformation.KitItems)
            {
                if (apKit.IncludeComponent == true)
                {
                    // A missing cost, price or quantity becomes 0 so that it zeroes only this
                    // row's term. Nullable arithmetic would otherwise turn the whole running total
                    // into null.
                    decimal? dCost = apKit.ComponentCost != null ? (decimal)apKit.ComponentCost : 0;
                    decimal? dPrice = apKit.ComponentPrice != null ? (decimal)apKit.ComponentPrice : 0;
                    decimal? dQuantity = apKit.ComponentQuantity != null ? (decimal)apKit.ComponentQuantity : 0;

                    Price += (dPrice * dQuantity);
                    Cost += (dCost * dQuantity);
                }   
            }
            priceTextBox.Value = Price;
            costHiddenValue = Cost;

            // The else-if chain updates only the first line present, checking the sales order line
            // first. The quote line receives Price here, not the KitPrice that
            // PriceTextBox_ValueChanged and OKButton_Click use.
            if (KitInformation.SalesOrderLine != null)
            {
                KitInformation.SalesOrderLine.Cost = Cost;
                KitInformation.SalesOrderLine.Price = Price;
                KitInformation.SalesOrderLine.IsChanged = true;
            }
            else if (KitInformation.RequestForQuoteLine != null)
            {
                KitInformation.RequestForQuoteLine.Cost = Cost;
                KitInformation.RequestForQuoteLine.Price = Price;
                KitInformation.RequestForQuoteLine.IsChanged = true;
            }
            else if (KitInformation.InvoiceLine != null)
            {
                KitInformation.InvoiceLine.Cost = Cost;
                KitInformation.InvoiceLine.Price = Price;
                KitInformation.InvoiceLine.IsChanged = true;
            }
            
        }

        /// <summary>
        /// Writes the typed price and the hidden cost back to a document line. The sales order
        /// branch needs a non-null price. Otherwise, including when the price is null but a sales
        /// order line exists, the quote line branch runs if a quote line exists. Failing that, the
        /// invoice line is updated only for a non-null price.
        /// </summary>
        private void PriceTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (priceTextBox.Value != null && KitInformation.SalesOrderLine != null)
            {

                if (costHiddenValue.HasValue)
                {
                    KitInformation.SalesOrderLine.Cost = costHiddenValue.Value;
                }
                else
                {
                    KitInformation.SalesOrderLine.Cost = 0;
                }
                KitInformation.SalesOrderLine.Price = (decimal)priceTextBox.Value;
                KitInformation.SalesOrderLine.IsChanged = true;
            }
            else
            {
                // On a quote line, a null price becomes a KitPrice of 0. The quantity row takes
                // the same price with price type "002" and an extended price of price times
                // Quantity. For example, 20 × 3 gives 60.
                if (KitInformation.RequestForQuoteLine != null)
                {
                    KitInformation.RequestForQuoteLine.IsChanged = true;
                    if (costHiddenValue.HasValue)
                    {
                        KitInformation.RequestForQuoteLine.Cost = costHiddenValue.Value;
                    }
                    else
                    {
                        KitInformation.RequestForQuoteLine.Cost = 0;
                    }
                    if (priceTextBox.Value == null)
                    {
                        KitInformation.RequestForQuoteLine.KitPrice = 0;
                    }
                    else
                    {
                        KitInformation.RequestForQuoteLine.KitPrice = (decimal)priceTextBox.Value;
                    }
                    if (KitInformation.RequestForQuoteLineQuantity != null)
                    {
                        KitInformation.RequestForQuoteLineQuantity.IsChanged = true;
                        KitInformation.RequestForQuoteLineQuantity.Cost = costHiddenValue.HasValue ? costHiddenValue.Value : 0;
                        KitInformation.RequestForQuoteLineQuantity.PriceType =
                            CachedData.PriceTypeList.Where(
                            pt => pt.Code == "002").
                            FirstOrDefault();
                        if (priceTextBox.Value == null)
                        {
                            KitInformation.RequestForQuoteLineQuantity.Price = 0;
                            KitInformation.RequestForQuoteLineQuantity.ExtendedPrice = 0;
                        }
                        else
                        {
                            KitInformation.RequestForQuoteLineQuantity.Price = (decimal)priceTextBox.Value;
                            KitInformation.RequestForQuoteLineQuantity.ExtendedPrice = (decimal)priceTextBox.Value * KitInformation.RequestForQuoteLineQuantity.Quantity;
                        }
                    }
                }
                else
                {
                    // An invoice line is touched only when a price is present, so clearing the box
                    // leaves its stored price unchanged.
                    if (priceTextBox.Value != null && KitInformation.InvoiceLine != null)
                    {

                        if (costHiddenValue.HasValue)
                        {
                            KitInformation.InvoiceLine.Cost = costHiddenValue.Value;
                        }
                        else
                        {
                            KitInformation.InvoiceLine.Cost = 0;
                        }
                        KitInformation.InvoiceLine.Price = (decimal)priceTextBox.Value;
                        KitInformation.InvoiceLine.IsChanged = true;
                    }
                }
            }
        }

        private void UpdateKitButton_Click(object sender, RoutedEventArgs e)
        {
            // Discards the current component rows and rebuilds them from the item's kit
            // definition.
            UpdateKitComponents();
        }

        #endregion

        #region Handlers

        /// <summary>
        /// The item comes from the document line's ItemFK. When several lines are set, the later
        /// check (invoice line over quote line over sales order line) wins. The method returns
        /// without changes if there is no KitInformation, no item or no kit definition.
        /// </summary>
        private void UpdateKitComponents()
        {
            var kitList = new ObservableCollection<Kit>();
            List<Lorrania.BusinessObjects.ItemKit> itemKitList = null;
            Item item = null;

            if (KitInformation == null)
            {
                return;
            }

            if (KitInformation.SalesOrderLine != null)
            {
                if (KitInformation.SalesOrderLine.ItemFK != null)
                {
                    // FindById's result is dereferenced directly for the item id.
                    item = _itemManager.FindById((int)KitInformation.SalesOrderLine.ItemFK);
                    itemKitList = _itemKitManager.FindByItemId(item.Id);
                }
            }
            if (KitInformation.RequestForQuoteLine != null)
            {
                if (KitInformation.RequestForQuoteLine.ItemFK != null)
                {
                    item = _itemManager.FindById((int)KitInformation.RequestForQuoteLine.ItemFK);
                    itemKitList = _itemKitManager.FindByItemId(item.Id);
                }
            }
            if (KitInformation.InvoiceLine != null)
            {
                if (KitInformation.InvoiceLine.ItemFK != null)
                {
                    item = _itemManager.FindById((int)KitInformation.InvoiceLine.ItemFK);
                    itemKitList = _itemKitManager.FindByItemId(item.Id);
                }
            }
            if (item == null || itemKitList == null)
                return;

            // Markup is used only when the division parameter's UseMarkup is true; null or false
            // means no markup.
            bool useMarkupValue = false;

            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                useMarkupValue = UserContext.CurrentDivision.DivisionParameter.UseMarkup == true;
            }

            foreach (Lorrania.BusinessObjects.ItemKit itemKit in itemKitList)
            {
                // Each definition entry becomes a new row of kit type "001". The row is included,
                // not substituted, has no original component, and is linked to all three document
                // lines; the absent ones stay null.
                var kit = new Kit();
                kit.KitType = CachedData.KitTypeList.Where(kitType1 => kitType1.Code == "001").FirstOrDefault();
                kit.Component = itemKit.Component;
                kit.ComponentOptional = itemKit.ComponentOptional;
                // Cost and price are looked up for a quantity of 1, because
                // CalculatePriceButton_Click multiplies them by ComponentQuantity later.
                kit.ComponentCost = ItemPrices.GetItemCosts(itemKit.Component, 1);
                kit.ComponentPrice = ItemPrices.GetItemPrices(itemKit.Component, 1, useMarkupValue);
                kit.ComponentQuantity = itemKit.ComponentQuantity;
                kit.ComponentSubstitutable = itemKit.ComponentSubstitutable;
                kit.ComponentSubstituted = false;
                kit.ItemKit = item;
                kit.IncludeComponent = true;
                kit.OriginalComponent = null;
                kit.SalesOrderLine = KitInformation.SalesOrderLine;
                kit.RequestForQuoteLine = KitInformation.RequestForQuoteLine;
                kit.InvoiceLine = KitInformation.InvoiceLine;
                kitList.Add(kit);
            }

            // The deletes and saves run in one LorraniaTransaction, and Complete is reached only
            // when every call succeeded. On an exception the user sees the error, and KitItems and
            // the grid stay as they were.
            try
            {
                using (LorraniaTransaction te = new LorraniaTransaction())
                {
                    if (KitInformation.KitItems != null)
                    {
                        // The old rows are deleted before the new ones are saved, so the line ends
                        // up holding only the rebuilt set.
                        _kitManager.DeleteMultipleKits(KitInformation.KitItems.ToList());
                    }

                    for (var iCount = 0; iCount < kitList.Count; iCount++)
                    {
                        var kit = kitList[iCount];
                        _kitManager.Save(kit);
                    }

                    te.Complete();
                }
            }
            catch (Exception oException)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", oException.ToString()));
                return;
            }

            // Reloads the saved rows from whichever line is set, with later checks overwriting
            // earlier ones. LoadMainListControlData then rebinds the grid to the new collection,
            // since ItemsSource still points at the old one.
            if (KitInformation.SalesOrderLine != null)
            {
                KitInformation.KitItems = new ObservableCollection<Kit>(_kitManager.FindBySalesOrderLineId(KitInformation.SalesOrderLine.Id));
            }

            if (KitInformation.RequestForQuoteLine != null)
            {
                KitInformation.KitItems = new ObservableCollection<Kit>(_kitManager.FindByRequestForQuoteLineId(KitInformation.RequestForQuoteLine.Id));
            }

            if (KitInformation.InvoiceLine != null)
            {
                KitInformation.KitItems = new ObservableCollection<Kit>(_kitManager.FindByInvoiceLineId(KitInformation.InvoiceLine.Id));
            }

            LoadMainListControlData();
        }

        /// <summary>
        /// Only cell changes raised by a Lorrania bound column with a Lorrania header are handled.
        /// The row is taken from the grid's CurrentItem.
        /// </summary>
        private void ComponentsDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            var dataGridColumn = e.OriginalSource as LorraniaDataGridBoundColumn;
            if (dataGridColumn != null)
            {
                var header = dataGridColumn.Header as LorraniaDataGridColumnHeader;
                if (header != null)
                {
                    var selectedRow = componentsDataGrid.ItemContainerGenerator.ContainerFromItem(componentsDataGrid.CurrentItem) as DataGridRow;
                    if (selectedRow != null)
                    {
                        // SetCells runs first so the handlers below read this row's cell controls
                        // and not those of a row edited earlier.
                        SetCells(selectedRow);
                        
                        // The column is identified by comparing its header text with the same
                        // localized texts used in SetupMainListControl; each check is independent.
                        if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("ModifyKit", "IncludeDataColumnHeader"))
                        {
                            IncludeDataGridCheckBoxColumn(selectedRow);
                        }
                        if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "Cost"))
                        {
                            CostDataGridChanged(selectedRow);
                        }
                        if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "Price"))
                        {
                            PriceDataGridChanged(selectedRow);
                        }
                        if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "Quantity"))
                        {
                            QuantityDataGridChanged(selectedRow);
                        }
                        if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "SubstituteItem"))
                        {
                            // The checkbox state after the edit decides: checked opens
                            // substitution, unchecked undoes it, and a null state does neither.
                            if (_substituteCheckBox.IsChecked == true)
                            {
                                SubstituteGridCheckBoxColumnChecked(selectedRow);
                            }
                            if (_substituteCheckBox.IsChecked == false)
                            {
                                SubstituteGridCheckBoxColumnUnChecked(selectedRow);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Finds the include, substitute, price and quantity cells by header text and keeps their
        /// controls. A cell that is not found leaves its field holding the previous control.
        /// </summary>
        private void SetCells(DataGridRow row)
        {
            if (row != null)
            {
                var cell = DataBaseUtility.GetNearestContainer(row, LorraniaGUILanguage.GetGUIText("ModifyKit", "IncludeDataColumnHeader"));
                if (cell != null)
                    _includeCheckBox = cell.Content as LorraniaCheckBox;

                cell = DataBaseUtility.GetNearestContainer(row, LorraniaGUILanguage.GetGUIText("Common", "SubstituteItem"));
                if (cell != null)
                    _substituteCheckBox = cell.Content as LorraniaCheckBox;

                cell = DataBaseUtility.GetNearestContainer(row, LorraniaGUILanguage.GetGUIText("Common", "Price"));
                if (cell != null)
                    _priceTextBox = cell.Content as LorraniaStandardCurrencyTextBox;

                cell = DataBaseUtility.GetNearestContainer(row, LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
                if (cell != null)
                    _quantityTextBox = cell.Content as LorraniaQuantityTextBox;
            }
        }

        /// <summary>
        /// Only flags the row as changed; a row index of -1 means the row is not in the list and
        /// nothing is done.
        /// </summary>
        private void IncludeDataGridCheckBoxColumn(DataGridRow row)
        {
            _index = row.GetIndex();

            if (_index == -1)
            {
                return;
            }

            KitInformation.KitItems[_index].IsChanged = true;
        }

        /// <summary>
        /// Copies the kit-level hidden cost into the row and selects it again; when costHiddenValue
        /// is null the row is left untouched.
        /// </summary>
        private void CostDataGridChanged(DataGridRow row)
        {
            _index = row.GetIndex();

            if (costHiddenValue == null)
            {
                return;
            }
            KitInformation.KitItems[_index].ComponentCost = costHiddenValue;
            KitInformation.KitItems[_index].IsChanged = true;
            componentsDataGrid.SelectedIndex = _index;
            IsProcessing = false;
        }

        /// <summary>
        /// Copies the price typed in the row's price cell into the kit row; a missing control or
        /// empty value leaves the row unchanged.
        /// </summary>
        private void PriceDataGridChanged(DataGridRow row)
        {
            _index = row.GetIndex();

            if (_priceTextBox == null || _priceTextBox.Value == null)
            {
                return;
            }

            KitInformation.KitItems[_index].ComponentPrice = (decimal)_priceTextBox.Value;
            KitInformation.KitItems[_index].IsChanged = true;
            componentsDataGrid.SelectedIndex = _index;
            IsProcessing = false;
        }

        /// <summary>
        /// Copies the quantity typed in the row's quantity cell into the kit row; a missing control
        /// or empty value leaves the row unchanged.
        /// </summary>
        private void QuantityDataGridChanged(DataGridRow row)
        {
            _index = row.GetIndex();

            if (_quantityTextBox == null || _quantityTextBox.Value == null)
            {
                return;
            }

            KitInformation.KitItems[_index].ComponentQuantity = (decimal)_quantityTextBox.Value;
            KitInformation.KitItems[_index].IsChanged = true;
            componentsDataGrid.SelectedIndex = _index;
            IsProcessing = false;
        }

        /// <summary>
        /// Opens the substitute picker for the row's component. On a pick, the row is replaced by a
        /// copy whose OriginalComponent is the reloaded current component and whose Component is
        /// the reloaded pick, marked substituted. For example, row 2 holding A with B picked
        /// becomes Component B, OriginalComponent A. On cancel, only the substituted flag is
        /// cleared.
        /// </summary>
        private void SubstituteGridCheckBoxColumnChecked(DataGridRow row)
        {
            _index = row.GetIndex();

            if (_index == -1)
            {
                return;
            }

            Kit selectedKit = KitInformation.KitItems[_index];

            // Open the dialog
            Item component = UIManager.UIManager.ShowSubstituteItemWindows(selectedKit.Component);

            // If the user picked an item then substitute it
            if (component != null)
            {
                IsProcessing = true;

                Kit kit = new Kit();
                kit.CopyIncludeChildrenFrom(selectedKit);
                if (kit.Component != null)
                {
                    kit.OriginalComponent = _itemManager.FindById(kit.Component.Id);
                }
                else
                {
                    kit.OriginalComponent = null;
                }
                kit.ComponentSubstitutable = true;
                kit.ComponentSubstituted = true;

                if (component != null)
                {
                    kit.Component = _itemManager.FindById(component.Id);
                }
                else
                {
                    kit.Component = null;
                }
                kit.IsChanged = true;

                // RemoveAt and Insert at the same index put a new object into the observable
                // collection, so the grid shows the replacement row in place.
                KitInformation.KitItems.RemoveAt(_index);
                KitInformation.KitItems.Insert(_index, kit);

                IsProcessing = false;
            } // If the user clicks cancel then clear the DataGridCheckBox
            else
            {
                IsProcessing = true;

                KitInformation.KitItems[_index].ComponentSubstituted = false;

                IsProcessing = false;
            }
        }

        /// <summary>
        /// Undoes a substitution by replacing the row with a copy whose Component is the original
        /// reloaded by id, then clearing OriginalComponent. For example, B with original A becomes
        /// A with no original; a row without an original ends with no component.
        /// </summary>
        private void SubstituteGridCheckBoxColumnUnChecked(DataGridRow e)
        {
            _index = e.GetIndex();

            if (_index == -1)
            {
                return;
            }

            Kit selectedKit = KitInformation.KitItems[_index];

            Kit kit = new Kit();
            kit.CopyIncludeChildrenFrom(selectedKit);
            kit.ComponentSubstitutable = true;
            kit.ComponentSubstituted = false;
            if (kit.OriginalComponent != null)
            {
                kit.Component = _itemManager.FindById(kit.OriginalComponent.Id);
            }
            else
            {
                kit.Component = null;
            }
            kit.OriginalComponent = null;
            kit.IsChanged = true;

            KitInformation.KitItems.RemoveAt(_index);
            KitInformation.KitItems.Insert(_index, kit);
        }
        
        #endregion

        #endregion
    }
}
