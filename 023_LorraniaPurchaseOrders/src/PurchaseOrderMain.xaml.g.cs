#pragma warning disable 1591

namespace Lorrania.PurchaseOrders {
    using Lorrania.Client.Controls;
    using Lorrania.Controls;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shell;
    
    
    /// <summary>
    /// PurchaseOrderMain
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class PurchaseOrderMain : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl, System.Windows.Markup.IComponentConnector {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.purchaseOrderMainUserControl = ((Lorrania.PurchaseOrders.PurchaseOrderMain)(target));
            return;
            case 2:
            this.mainGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 3:
            this.otherControlsContentControl = ((Lorrania.Controls.LorraniaContentControl)(target));
            return;
            case 4:
            this.otherControlsGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 5:
            this.searchPurchaseOrderStatusLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 6:
            this.searchPurchaseOrderStatusComboBox = ((Lorrania.Controls.LorraniaComboBox)(target));
            return;
            case 7:
            this.searchByLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 8:
            this.searchByComboBox = ((Lorrania.Controls.LorraniaComboBox)(target));
            
            #line 153 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.searchByComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.SearchByComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 9:
            this.searchAtLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 10:
            this.searchAtComboBox = ((Lorrania.Controls.LorraniaComboBox)(target));
            return;
            case 11:
            this.searchValueLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 12:
            this.searchValueTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            
            #line 163 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.searchValueTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(this.SearchTextBox_KeyDown);
            
            #line default
            #line hidden
            return;
            case 13:
            this.searchValueComboBox = ((Lorrania.Controls.LorraniaComboBox)(target));
            return;
            case 14:
            this.searchDateRangeLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 15:
            this.searchDateRangePicker = ((Lorrania.Controls.LorraniaDateRangePicker)(target));
            
            #line 172 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.searchDateRangePicker.StartDateChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.SearchDateRangePicker_StartDateChanged);
            
            #line default
            #line hidden
            
            #line 173 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.searchDateRangePicker.EndDateChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.SearchDateRangePicker_EndDateChanged);
            
            #line default
            #line hidden
            return;
            case 16:
            this.searchButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 175 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.searchButton.Click += new System.Windows.RoutedEventHandler(this.SearchButton_Click);
            
            #line default
            #line hidden
            return;
            case 17:
            this.resetSearchButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 177 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.resetSearchButton.Click += new System.Windows.RoutedEventHandler(this.ResetSearchButton_Click);
            
            #line default
            #line hidden
            return;
            case 18:
            this.firstButton = ((Lorrania.Controls.LorraniaImageSmallButton)(target));
            
            #line 188 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.firstButton.Click += new System.Windows.RoutedEventHandler(this.FirstButton_Click);
            
            #line default
            #line hidden
            return;
            case 19:
            this.previousButton = ((Lorrania.Controls.LorraniaImageSmallButton)(target));
            
            #line 189 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.previousButton.Click += new System.Windows.RoutedEventHandler(this.PreviousButton_Click);
            
            #line default
            #line hidden
            return;
            case 20:
            this.nextButton = ((Lorrania.Controls.LorraniaImageSmallButton)(target));
            
            #line 190 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.nextButton.Click += new System.Windows.RoutedEventHandler(this.NextButton_Click);
            
            #line default
            #line hidden
            return;
            case 21:
            this.lastButton = ((Lorrania.Controls.LorraniaImageSmallButton)(target));
            
            #line 191 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.lastButton.Click += new System.Windows.RoutedEventHandler(this.LastButton_Click);
            
            #line default
            #line hidden
            return;
            case 22:
            this.purchaseOrderListView = ((Lorrania.Controls.LorraniaListView)(target));
            
            #line 195 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.purchaseOrderListView.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.MainListControl_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 23:
            this.otherControlsGridSplitter = ((Lorrania.Controls.LorraniaGridSplitter)(target));
            return;
            case 24:
            this.itemInformationGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 25:
            this.itemInformationTabControl = ((Lorrania.Controls.LorraniaTabControl)(target));
            return;
            case 26:
            this.purchaseOrderTabItem = ((Lorrania.Controls.LorraniaTabItem)(target));
            return;
            case 27:
            this.purchaseOrderInformationGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 28:
            this.headerGroupBox = ((Lorrania.Controls.LorraniaGroupBox)(target));
            return;
            case 29:
            this.headerGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 30:
            this.supplierLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 31:
            this.supplierTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            return;
            case 32:
            this.searchMainSupplierButton = ((Lorrania.Controls.LorraniaImageSmallButton)(target));
            
            #line 251 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.searchMainSupplierButton.Click += new System.Windows.RoutedEventHandler(this.SearchMainSupplierButton_Click);
            
            #line default
            #line hidden
            return;
            case 33:
            this.editMainSupplierButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 252 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.editMainSupplierButton.Click += new System.Windows.RoutedEventHandler(this.EditMainSupplierButton_Click);
            
            #line default
            #line hidden
            return;
            case 34:
            this.purchaseOrderStatusLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 35:
            this.purchaseOrderStatusComboBox = ((Lorrania.Controls.LorraniaComboBox)(target));
            
            #line 258 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.purchaseOrderStatusComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 36:
            this.createdDateLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 37:
            this.createdDateTextBox = ((Lorrania.Controls.LorraniaDateTextBox)(target));
            return;
            case 38:
            this.closedDateLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 39:
            this.closedDateDatePicker = ((Lorrania.Controls.LorraniaDatePicker)(target));
            
            #line 265 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.closedDateDatePicker.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.DatePicker_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 40:
            this.purchaseOrderNumberLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 41:
            this.purchaseOrderNumberTextBox = ((Lorrania.Controls.LorraniaIntegerTextBox)(target));
            return;
            case 42:
            this.confirmingStatementLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 43:
            this.confirmingStatementComboBox = ((Lorrania.Controls.LorraniaMultiColumnComboBox)(target));
            
            #line 280 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.confirmingStatementComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 44:
            this.blanketPurchaseOrderNumberLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 45:
            this.blanketPurchaseOrderNumberTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            
            #line 290 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.blanketPurchaseOrderNumberTextBox.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TextBox_TextChanged);
            
            #line default
            #line hidden
            return;
            case 46:
            this.purchaseOrderPrintedCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            
            #line 297 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.purchaseOrderPrintedCheckBox.Checked += new System.Windows.RoutedEventHandler(this.CheckBox_Checked);
            
            #line default
            #line hidden
            
            #line 298 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.purchaseOrderPrintedCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.CheckBox_Unchecked);
            
            #line default
            #line hidden
            return;
            case 47:
            this.receivingHoldCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            
            #line 299 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.receivingHoldCheckBox.Checked += new System.Windows.RoutedEventHandler(this.CheckBox_Checked);
            
            #line default
            #line hidden
            
            #line 300 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.receivingHoldCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.CheckBox_Unchecked);
            
            #line default
            #line hidden
            return;
            case 48:
            this.showByHomeCurrencyCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            
            #line 302 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.showByHomeCurrencyCheckBox.Checked += new System.Windows.RoutedEventHandler(this.ShowByHomeCurrencyCheckBox_Checked);
            
            #line default
            #line hidden
            
            #line 303 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.showByHomeCurrencyCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.ShowByHomeCurrencyCheckBox_Unchecked);
            
            #line default
            #line hidden
            return;
            case 49:
            this.blanketPurchaseOrderGoodUntilLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 50:
            this.blanketPurchaseOrderGoodUntilDatePicker = ((Lorrania.Controls.LorraniaDatePicker)(target));
            
            #line 307 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.blanketPurchaseOrderGoodUntilDatePicker.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.DatePicker_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 51:
            this.purchaseOrderRejectedCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            
            #line 309 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.purchaseOrderRejectedCheckBox.Checked += new System.Windows.RoutedEventHandler(this.CheckBox_Checked);
            
            #line default
            #line hidden
            
            #line 310 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.purchaseOrderRejectedCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.CheckBox_Unchecked);
            
            #line default
            #line hidden
            return;
            case 52:
            this.purchaseOrderRejectedReferenceLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 53:
            this.purchaseOrderRejectedReferenceTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            
            #line 312 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.purchaseOrderRejectedReferenceTextBox.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TextBox_TextChanged);
            
            #line default
            #line hidden
            return;
            case 54:
            this.weightLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 55:
            this.weightTextBox = ((Lorrania.Controls.LorraniaMeasureTextBox)(target));
            
            #line 317 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.weightTextBox.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.TextBox_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 56:
            this.ContactLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 57:
            this.salesPersonTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            return;
            case 58:
            this.searchSalesPersonButton = ((Lorrania.Controls.LorraniaImageSmallButton)(target));
            
            #line 325 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.searchSalesPersonButton.Click += new System.Windows.RoutedEventHandler(this.SearchSalesPersonButton_Click);
            
            #line default
            #line hidden
            return;
            case 59:
            this.editSalesPersonButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 326 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.editSalesPersonButton.Click += new System.Windows.RoutedEventHandler(this.EditSalesPersonButton_Click);
            
            #line default
            #line hidden
            return;
            case 60:
            this.requisitionerLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 61:
            this.requisitionerTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            return;
            case 62:
            this.searchRequisitionerButton = ((Lorrania.Controls.LorraniaImageSmallButton)(target));
            
            #line 332 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.searchRequisitionerButton.Click += new System.Windows.RoutedEventHandler(this.SearchRequisitionerButton_Click);
            
            #line default
            #line hidden
            return;
            case 63:
            this.editRequisitionerButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 333 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.editRequisitionerButton.Click += new System.Windows.RoutedEventHandler(this.EditRequisitionerButton_Click);
            
            #line default
            #line hidden
            return;
            case 64:
            this.freightOnBoardLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 65:
            this.freightOnBoardTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            
            #line 339 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.freightOnBoardTextBox.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TextBox_TextChanged);
            
            #line default
            #line hidden
            return;
            case 66:
            this.orderByLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 67:
            this.orderByTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            return;
            case 68:
            this.searchOrderByButton = ((Lorrania.Controls.LorraniaImageSmallButton)(target));
            
            #line 344 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.searchOrderByButton.Click += new System.Windows.RoutedEventHandler(this.SearchOrderByButton_Click);
            
            #line default
            #line hidden
            return;
            case 69:
            this.editOrderByButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 345 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.editOrderByButton.Click += new System.Windows.RoutedEventHandler(this.EditOrderByButton_Click);
            
            #line default
            #line hidden
            return;
            case 70:
            this.shipViaLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 71:
            this.shipViaComboBox = ((Lorrania.Controls.LorraniaComboBox)(target));
            
            #line 351 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.shipViaComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 72:
            this.termLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 73:
            this.termComboBox = ((Lorrania.Controls.LorraniaComboBox)(target));
            
            #line 357 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.termComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 74:
            this.freightCodeLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 75:
            this.freightCodeComboBox = ((Lorrania.Controls.LorraniaComboBox)(target));
            
            #line 363 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.freightCodeComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 76:
            this.currencyCodeLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 77:
            this.currencyCodeComboBox = ((Lorrania.Controls.LorraniaComboBox)(target));
            
            #line 373 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.currencyCodeComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.CurrencyCodeComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 78:
            this.conversionValueLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 79:
            this.conversionValueTextBox = ((Lorrania.Controls.LorraniaMeasureTextBox)(target));
            
            #line 380 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.conversionValueTextBox.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.TextBox_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 80:
            this.externalReferenceNumberLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 81:
            this.externalReferenceNumberTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            
            #line 387 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.externalReferenceNumberTextBox.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TextBox_TextChanged);
            
            #line default
            #line hidden
            return;
            case 82:
            this.divisionLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 83:
            this.divisionComboBox = ((Lorrania.Controls.LorraniaComboBox)(target));
            
            #line 397 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.divisionComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 84:
            this.poRequiredDateLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 85:
            this.poDateRequiredPicker = ((Lorrania.Controls.LorraniaDatePicker)(target));
            
            #line 403 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.poDateRequiredPicker.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.DatePicker_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 86:
            this.purchaseOrderLinesGroupBox = ((Lorrania.Controls.LorraniaGroupBox)(target));
            return;
            case 87:
            this.purchaseOrderLinessGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 88:
            this.AddPOButton = ((Lorrania.Controls.LorraniaImageDropDownButton)(target));
            
            #line 409 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.AddPOButton.Click += new System.Windows.RoutedEventHandler(this.AddPOButton_Click);
            
            #line default
            #line hidden
            return;
            case 89:
            this.addPOByWOBomMenuItem = ((Lorrania.Controls.LorraniaMenuItem)(target));
            
            #line 410 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.addPOByWOBomMenuItem.Click += new System.Windows.RoutedEventHandler(this.AddPOByWOBomMenuItem_Click);
            
            #line default
            #line hidden
            return;
            case 90:
            this.purchaseOrderLinesDataGrid = ((Lorrania.Controls.LorraniaDataGrid)(target));
            
            #line 416 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.purchaseOrderLinesDataGrid.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.PurchaseOrderLinesDataGrid_SelectionChanged);
            
            #line default
            #line hidden
            
            #line 417 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.purchaseOrderLinesDataGrid.Edit += new System.Windows.RoutedEventHandler(this.PurchaseOrderLinesDataGrid_Edit);
            
            #line default
            #line hidden
            
            #line 418 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.purchaseOrderLinesDataGrid.Delete += new System.Windows.RoutedEventHandler(this.PurchaseOrderLinesDataGrid_Delete);
            
            #line default
            #line hidden
            return;
            case 91:
            this.totalGroupBox = ((Lorrania.Controls.LorraniaGroupBox)(target));
            return;
            case 92:
            this.totalGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 93:
            this.taxableAmountLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 94:
            this.taxableAmountTextBox = ((Lorrania.Controls.LorraniaStandardCurrencyTextBox)(target));
            return;
            case 95:
            this.nonTaxableAmountLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 96:
            this.nonTaxableAmountTextBox = ((Lorrania.Controls.LorraniaStandardCurrencyTextBox)(target));
            return;
            case 97:
            this.miscellaneousAmountLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 98:
            this.miscellaneousAmountTextBox = ((Lorrania.Controls.LorraniaStandardCurrencyTextBox)(target));
            return;
            case 99:
            this.salesTax1AmountLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 100:
            this.salesTax1AmountTextBox = ((Lorrania.Controls.LorraniaStandardCurrencyTextBox)(target));
            return;
            case 101:
            this.salesTax2AmountLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 102:
            this.salesTax2AmountTextBox = ((Lorrania.Controls.LorraniaStandardCurrencyTextBox)(target));
            return;
            case 103:
            this.freightChargeLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 104:
            this.freightChargeTextBox = ((Lorrania.Controls.LorraniaStandardCurrencyTextBox)(target));
            
            #line 513 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.freightChargeTextBox.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.CalculateTextBox_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 105:
            this.salesTax3AmountLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 106:
            this.salesTax3AmountTextBox = ((Lorrania.Controls.LorraniaStandardCurrencyTextBox)(target));
            return;
            case 107:
            this.salesTax4AmountLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 108:
            this.salesTax4AmountTextBox = ((Lorrania.Controls.LorraniaStandardCurrencyTextBox)(target));
            return;
            case 109:
            this.totalAmountLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 110:
            this.totalAmountTextBox = ((Lorrania.Controls.LorraniaStandardCurrencyTextBox)(target));
            return;
            case 111:
            this.shippingInformationTabItem = ((Lorrania.Controls.LorraniaTabItem)(target));
            return;
            case 112:
            this.shippingInformationGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 113:
            this.shippingSupplierLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 114:
            this.shippingSupplierContentControl = ((Lorrania.Controls.LorraniaContentControl)(target));
            return;
            case 115:
            this.shippingBillToLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 116:
            this.billToComboBox = ((Lorrania.Controls.LorraniaMultiColumnComboBox)(target));
            
            #line 552 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.billToComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.BillToComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 117:
            this.editBillingAddressButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 553 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.editBillingAddressButton.Click += new System.Windows.RoutedEventHandler(this.EditBillingAddressButton_Click);
            
            #line default
            #line hidden
            return;
            case 118:
            this.addBillingAddressButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 554 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.addBillingAddressButton.Click += new System.Windows.RoutedEventHandler(this.AddBillingAddressButton_Click);
            
            #line default
            #line hidden
            return;
            case 119:
            this.billToTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            return;
            case 120:
            this.dropShipmentLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 121:
            this.dropShipmentTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            return;
            case 122:
            this.searchDropShipmentButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 561 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.searchDropShipmentButton.Click += new System.Windows.RoutedEventHandler(this.SearchDropShipmentButton_Click);
            
            #line default
            #line hidden
            return;
            case 123:
            this.resetDropShipmentButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 562 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.resetDropShipmentButton.Click += new System.Windows.RoutedEventHandler(this.ResetDropShipmentButton_Click);
            
            #line default
            #line hidden
            return;
            case 124:
            this.shippingShipToLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 125:
            this.shipToComboBox = ((Lorrania.Controls.LorraniaMultiColumnComboBox)(target));
            
            #line 568 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.shipToComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ShipToComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 126:
            this.editShippingAddressButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 569 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.editShippingAddressButton.Click += new System.Windows.RoutedEventHandler(this.EditShippingAddressButton_Click);
            
            #line default
            #line hidden
            return;
            case 127:
            this.addShippingAddressButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 570 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.addShippingAddressButton.Click += new System.Windows.RoutedEventHandler(this.AddShippingAddressButton_Click);
            
            #line default
            #line hidden
            return;
            case 128:
            this.shipToTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            return;
            case 129:
            this.suppliersInformationTabItem = ((Lorrania.Controls.LorraniaTabItem)(target));
            return;
            case 130:
            this.suppliersInformationGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 131:
            this.suppliersDataGrid = ((Lorrania.Controls.LorraniaDataGrid)(target));
            
            #line 579 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.suppliersDataGrid.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.SuppliersListView_SelectionChanged);
            
            #line default
            #line hidden
            
            #line 580 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.suppliersDataGrid.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.SuppliersListView_MouseDoubleClick);
            
            #line default
            #line hidden
            
            #line 582 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.suppliersDataGrid.CellValueChanged += new System.Windows.RoutedEventHandler(this.QuantitiesDataGrid_CellValueChanged);
            
            #line default
            #line hidden
            return;
            case 132:
            this.suppliersButtonsGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 133:
            this.addSupplierButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 599 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.addSupplierButton.Click += new System.Windows.RoutedEventHandler(this.AddSupplierButton_Click);
            
            #line default
            #line hidden
            return;
            case 134:
            this.editSupplierButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 601 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.editSupplierButton.Click += new System.Windows.RoutedEventHandler(this.EditSupplierButton_Click);
            
            #line default
            #line hidden
            return;
            case 135:
            this.deleteSupplierButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 602 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.deleteSupplierButton.Click += new System.Windows.RoutedEventHandler(this.DeleteSupplierButton_Click);
            
            #line default
            #line hidden
            return;
            case 136:
            this.sendEmailsButton = ((Lorrania.Controls.LorraniaImageDropDownButton)(target));
            
            #line 607 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.sendEmailsButton.Click += new System.Windows.RoutedEventHandler(this.SendEmailsButton_Click);
            
            #line default
            #line hidden
            return;
            case 137:
            this.sendSingleEmailMenuItem = ((Lorrania.Controls.LorraniaMenuItem)(target));
            
            #line 608 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.sendSingleEmailMenuItem.Click += new System.Windows.RoutedEventHandler(this.SendSingleEmailMenuItem_Click);
            
            #line default
            #line hidden
            return;
            case 138:
            this.activityLogTabItem = ((Lorrania.Controls.LorraniaTabItem)(target));
            
            #line 612 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.activityLogTabItem.GotFocus += new System.Windows.RoutedEventHandler(this.ActivityLogTabItem_GotFocus);
            
            #line default
            #line hidden
            return;
            case 139:
            this.activityLogTabGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 140:
            this.activityDateRangeGroupBox = ((Lorrania.Controls.LorraniaGroupBox)(target));
            return;
            case 141:
            this.activityDateRangeLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 142:
            this.activityDateRangePicker = ((Lorrania.Controls.LorraniaDateRangePicker)(target));
            return;
            case 143:
            this.searchActivityButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 620 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.searchActivityButton.Click += new System.Windows.RoutedEventHandler(this.SearchActivityButton_Click);
            
            #line default
            #line hidden
            return;
            case 144:
            this.activityLogsDataGrid = ((Lorrania.Controls.LorraniaDataGrid)(target));
            
            #line 626 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.activityLogsDataGrid.CellValueChanged += new System.Windows.RoutedEventHandler(this.ActivityLogsDataGrid_CellValueChanged);
            
            #line default
            #line hidden
            return;
            case 145:
            this.commentsTabItem = ((Lorrania.Controls.LorraniaTabItem)(target));
            return;
            case 146:
            this.commentsGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 147:
            this.commentTextBoxEditButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 634 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.commentTextBoxEditButton.Click += new System.Windows.RoutedEventHandler(this.CommentTextBoxEditButton_Click);
            
            #line default
            #line hidden
            return;
            case 148:
            this.commentLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 149:
            this.commentTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            
            #line 639 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.commentTextBox.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TextBox_TextChanged);
            
            #line default
            #line hidden
            return;
            case 150:
            this.notifyCommentTextBoxEditButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 640 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.notifyCommentTextBoxEditButton.Click += new System.Windows.RoutedEventHandler(this.NotifyCommentTextBoxEditButton_Click);
            
            #line default
            #line hidden
            return;
            case 151:
            this.notifyCommentLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 152:
            this.popupNotifyCommentCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            
            #line 648 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.popupNotifyCommentCheckBox.Checked += new System.Windows.RoutedEventHandler(this.CheckBox_Checked);
            
            #line default
            #line hidden
            
            #line 649 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.popupNotifyCommentCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.CheckBox_Unchecked);
            
            #line default
            #line hidden
            return;
            case 153:
            this.notifyCommentTextBox = ((Lorrania.Controls.LorraniaTextBox)(target));
            
            #line 653 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.notifyCommentTextBox.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TextBox_TextChanged);
            
            #line default
            #line hidden
            return;
            case 154:
            this.buttonsGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 155:
            this.newButton = ((Lorrania.Controls.LorraniaImageDropDownButton)(target));
            
            #line 662 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.newButton.Click += new System.Windows.RoutedEventHandler(this.NewButton_Click);
            
            #line default
            #line hidden
            return;
            case 156:
            this.newBlanketPurchaseOrderMenuItem = ((Lorrania.Controls.LorraniaMenuItem)(target));
            
            #line 663 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.newBlanketPurchaseOrderMenuItem.Click += new System.Windows.RoutedEventHandler(this.NewBlanketPurchaseOrderMenuItem_Click);
            
            #line default
            #line hidden
            return;
            case 157:
            this.createPOByWOBomMenuItem = ((Lorrania.Controls.LorraniaMenuItem)(target));
            
            #line 664 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.createPOByWOBomMenuItem.Click += new System.Windows.RoutedEventHandler(this.CreatePOByWOBomMenuItem_Click);
            
            #line default
            #line hidden
            return;
            case 158:
            this.createPOReceivingMenuItem = ((Lorrania.Controls.LorraniaMenuItem)(target));
            
            #line 665 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.createPOReceivingMenuItem.Click += new System.Windows.RoutedEventHandler(this.CreatePOReceivingMenuItem_Click);
            
            #line default
            #line hidden
            return;
            case 159:
            this.editButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 668 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.editButton.Click += new System.Windows.RoutedEventHandler(this.EditButton_Click);
            
            #line default
            #line hidden
            return;
            case 160:
            this.saveButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 669 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.saveButton.Click += new System.Windows.RoutedEventHandler(this.SaveButton_Click);
            
            #line default
            #line hidden
            return;
            case 161:
            this.copyButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 670 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.copyButton.Click += new System.Windows.RoutedEventHandler(this.CopyButton_Click);
            
            #line default
            #line hidden
            return;
            case 162:
            this.deleteButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 671 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.deleteButton.Click += new System.Windows.RoutedEventHandler(this.DeleteButton_Click);
            
            #line default
            #line hidden
            return;
            case 163:
            this.resetButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 672 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.resetButton.Click += new System.Windows.RoutedEventHandler(this.ResetButton_Click);
            
            #line default
            #line hidden
            return;
            case 164:
            this.refreshButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 673 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.refreshButton.Click += new System.Windows.RoutedEventHandler(this.RefreshButton_Click);
            
            #line default
            #line hidden
            return;
            case 165:
            this.documentButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 676 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.documentButton.Click += new System.Windows.RoutedEventHandler(this.DocumentButton_Click);
            
            #line default
            #line hidden
            return;
            case 166:
            this.printButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 677 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.printButton.Click += new System.Windows.RoutedEventHandler(this.PrintButton_Click);
            
            #line default
            #line hidden
            return;
            case 167:
            this.closeButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 678 "..\..\..\presentation\PurchaseOrderMain.xaml"
            this.closeButton.Click += new System.Windows.RoutedEventHandler(this.CloseButton_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
