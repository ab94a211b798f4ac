using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Client.Controls;

namespace Lorrania.Quoting {
	public partial class RequestForQuoteMaintenance : LorraniaMaintenanceWindowUserControl {
		#region Layout

		internal RequestForQuoteMaintenance requestForQuoteMaintenanceUserControl;
		internal LorraniaGrid mainGrid;
		internal LorraniaContentControl otherControlsContentControl;
		internal LorraniaGrid otherControlsGrid;
		internal LorraniaGrid requestForQuoteGrid;
		internal LorraniaLabel searchRequestForQuoteStatusLabel;
		internal LorraniaComboBox searchRequestForQuoteStatusComboBox;
		internal LorraniaLabel searchByLabel;
		internal LorraniaComboBox searchByComboBox;
		internal LorraniaLabel searchValueLabel;
		internal LorraniaTextBox searchValueTextBox;
		internal LorraniaComboBox searchValueComboBox;
		internal LorraniaLabel searchDateRangeLabel;
		internal LorraniaDateRangePicker searchDateRangePicker;
		internal LorraniaTextBox searchProjectAgencyTextBox;
		internal LorraniaTextBox searchPrimaryContractorNameTextBox;
		internal LorraniaImageButton searchButton;
		internal LorraniaLabel requestForQuoteLabel;
		internal LorraniaListView requestForQuoteListListView;
		internal LorraniaGridSplitter otherControlsGridSplitter;
		internal LorraniaGrid requestForQuoteInformationGrid;
		internal LorraniaGrid headerInformationGrid;
		internal LorraniaLabel customerLabel;
		internal LorraniaAdvTextBox customerTextBox;
		internal LorraniaImageSmallButton searchCustomerButton;
		internal LorraniaImageSmallButton showCustomerSummaryButton;
		internal LorraniaLabel requestForQuoteNumberLabel;
		internal LorraniaTextBox requestForQuoteNumberTextBox;
		internal LorraniaLabel phoneLabel;
		internal LorraniaTextBox phoneTextBox;
		internal LorraniaLabel faxLabel;
		internal LorraniaTextBox faxTextBox;
		internal LorraniaLabel requestForQuoteStatusLabel;
		internal LorraniaTextBox requestForQuoteStatusTextBox;
		internal LorraniaLabel emailLabel;
		internal LorraniaTextBox emailTextBox;
		internal LorraniaLabel customerRequestForQuoteNumberLabel;
		internal LorraniaTextBox customerRequestForQuoteNumberTextBox;
		internal LorraniaLabel discountLabel;
		internal LorraniaComboBox discountComboBox;
		internal LorraniaLabel currencyCodeLabel;
		internal LorraniaComboBox currencyCodeComboBox;
		internal LorraniaLabel externalReferenceNumberLabel;
		internal LorraniaTextBox externalReferenceNumberTextBox;
		internal LorraniaLabel createDateLabel;
		internal LorraniaDateTextBox createDateTextBox;
		internal LorraniaLabel dueDateLabel;
		internal LorraniaDatePicker dueDateDatePicker;
		internal LorraniaLabel inquiryDateLabel;
		internal LorraniaDatePicker inquiryDateDatePicker;
		internal LorraniaLabel closeDateLabel;
		internal LorraniaDatePicker closeDateDatePicker;
		internal LorraniaLabel followUpDateLabel;
		internal LorraniaDatePicker followUpDateDatePicker;
		internal LorraniaLabel receiveDateLabel;
		internal LorraniaDatePicker receiveDateDatePicker;
		internal LorraniaLabel purchaseOrderNumberLabel;
		internal LorraniaTextBox purchaseOrderNumberTextBox;
		internal LorraniaCheckBox receivePurchaseOrderCheckBox;
		internal LorraniaLabel approvalDateLabel;
		internal LorraniaDateTextBox approvalDateTextBox;
		internal LorraniaLabel salespersonLabel;
		internal LorraniaTextBox salespersonTextBox;
		internal LorraniaImageSmallButton searchSalespersonButton;
		internal LorraniaImageButton editSalespersonButton;
		internal LorraniaLabel salespersonCommissionPercentageLabel;
		internal LorraniaPercentTextBox salespersonCommissionPercentageTextBox;
		internal LorraniaLabel divisionCodeLabel;
		internal LorraniaComboBox divisionComboBox;
		internal LorraniaLabel freightPerPoundLabel;
		internal LorraniaCurrencyTextBox freightPerPoundTextBox;
		internal LorraniaLabel projectLabel;
		internal LorraniaTextBox projectTextBox;
		internal LorraniaImageSmallButton projectViewButton;
		internal LorraniaImageSmallButton projectFindButton;
		internal LorraniaImageSmallButton projectCreateButton;
		internal LorraniaLabel freightAmountLabel;
		internal LorraniaStandardCurrencyTextBox freightAmountTextBox;
		internal LorraniaGrid statusButtonsGrid;
		internal LorraniaGrid statusButtonsGridDetail;
		internal LorraniaImageButton approveRequestForQuoteButton;
		internal LorraniaImageButton submitRequestForQuoteButton;
		internal LorraniaImageButton closeRequestForQuoteButton;
		internal LorraniaImageButton draftRequestForQuoteButton;
		internal LorraniaImageButton createSalesOrderButton;
		internal LorraniaTabControl requestForQuoteInformationTabControl;
		internal LorraniaTabItem detailsInformationTabItem;
		internal LorraniaGrid detailsInformationGrid;
		internal LorraniaLabel billToLabel;
		internal LorraniaMultiColumnComboBox billToComboBox;
		internal LorraniaLabel shipToLabel;
		internal LorraniaMultiColumnComboBox shipToComboBox;
		internal LorraniaTextBox billToTextBox;
		internal LorraniaTextBox shipToTextBox;
		internal LorraniaLabel buyerLabel;
		internal LorraniaTextBox buyerTextBox;
		internal LorraniaImageSmallButton searchBuyerButton;
		internal LorraniaImageButton editBuyerButton;
		internal LorraniaLabel deliveryLabel;
		internal LorraniaTextBox deliveryTextBox;
		internal LorraniaLabel shipViaLabel;
		internal LorraniaComboBox shipViaComboBox;
		internal LorraniaLabel daysValidLabel;
		internal LorraniaIntegerQuantityTextBox daysValidTextBox;
		internal LorraniaLabel termLabel;
		internal LorraniaComboBox termComboBox;
		internal LorraniaLabel freightOnBoardLabel;
		internal LorraniaTextBox freightOnBoardTextBox;
		internal LorraniaLabel assignedEstimatorLabel;
		internal LorraniaComboBox assignedEstimatorComboBox;
		internal LorraniaLabel prepaidOrCollectionLabel;
		internal LorraniaTextBox prepaidOrCollectionTextBox;
		internal LorraniaLabel approvedByLabel;
		internal LorraniaLabel approvedByLabel1;
		internal LorraniaLabel faxDateLabel;
		internal LorraniaDatePicker faxDateDatePicker;
		internal LorraniaLabel approvedDateLabel;
		internal LorraniaLabel approvedDateLabel1;
		internal LorraniaCheckBox didNotGetCheckBox;
		internal LorraniaCheckBox lorraniaExchangeCheckBox;
		internal LorraniaCheckBox nobidCheckBox;
		internal LorraniaLabel commentsLabel;
		internal LorraniaImageButton commentTextBoxEditButton;
		internal LorraniaTextBox commentsTextBox;
		internal LorraniaTabItem notesTabItem;
		internal LorraniaGrid notesInformationGrid;
		internal LorraniaLabel followUpLabel;
		internal LorraniaTextBox followUpTextBox;
		internal LorraniaLabel greetingLabel;
		internal LorraniaTextBox greetingTextBox;
		internal LorraniaLabel salutationLabel;
		internal LorraniaTextBox salutationTextBox;
		internal LorraniaTabItem linesInformationTabItem;
		internal LorraniaGrid lineItemsInformationGrid;
		internal LorraniaDataGrid requestForQuoteLinesDataGrid;
		internal LorraniaImageButton addLineByItemButton;
		internal LorraniaImageButton addLineByQuoteButton;
		internal LorraniaImageDropDownButton approveLineButton;
		internal LorraniaMenuItem approveAllLineMenuItem;
		internal LorraniaImageButton documentItemButton;
		internal LorraniaImageButton openQuoteButton;
		internal LorraniaImageButton updateQuantitiesFromQuoteButton;
		internal LorraniaGrid summaryGrid;
		internal LorraniaGrid summaryGridDetail;
		internal LorraniaLabel totalCostLabel;
		internal LorraniaStandardCurrencyTextBox totalCostTextBox;
		internal LorraniaLabel taxRateLabel;
		internal LorraniaPercentTextBox taxRateTextBox;
		internal LorraniaLabel totalCommissionLabel;
		internal LorraniaStandardCurrencyTextBox totalCommissionTextBox;
		internal LorraniaLabel freightLabel;
		internal LorraniaStandardCurrencyTextBox freightTextBox;
		internal LorraniaLabel totalAmountLabel;
		internal LorraniaStandardCurrencyTextBox totalAmountTextBox;
		internal LorraniaLabel totalTaxLabel;
		internal LorraniaStandardCurrencyTextBox totalTaxTextBox;
		internal LorraniaLabel totalWeightLabel;
		internal LorraniaWeightTextBox totalWeightTextBox;
		internal LorraniaGrid buttonsGrid;
		internal LorraniaImageButton newButton;
		internal LorraniaImageButton saveButton;
		internal LorraniaImageButton deleteButton;
		internal LorraniaImageButton resetButton;
		internal LorraniaImageButton documentButton;
		internal LorraniaImageButton printButton;
		internal LorraniaImageButton closeButton;

		private static void AddChildren(Panel panel, params UIElement[] children) {
			foreach (UIElement child in children) {
				panel.Children.Add(child);
			}
		}

		private void InitializeComponent() {
			requestForQuoteMaintenanceUserControl = this;
			Name = "requestForQuoteMaintenanceUserControl";

			mainGrid = new LorraniaGrid { Name = "mainGrid" };
			otherControlsContentControl = new LorraniaContentControl { Name = "otherControlsContentControl" };
			otherControlsGrid = new LorraniaGrid { Name = "otherControlsGrid" };
			requestForQuoteGrid = new LorraniaGrid { Name = "requestForQuoteGrid" };
			searchRequestForQuoteStatusLabel = new LorraniaLabel { Name = "searchRequestForQuoteStatusLabel" };
			searchRequestForQuoteStatusComboBox = new LorraniaComboBox { Name = "searchRequestForQuoteStatusComboBox" };
			searchByLabel = new LorraniaLabel { Name = "searchByLabel" };
			searchByComboBox = new LorraniaComboBox { Name = "searchByComboBox" };
			searchValueLabel = new LorraniaLabel { Name = "searchValueLabel" };
			searchValueTextBox = new LorraniaTextBox { Name = "searchValueTextBox" };
			searchValueComboBox = new LorraniaComboBox { Name = "searchValueComboBox" };
			searchDateRangeLabel = new LorraniaLabel { Name = "searchDateRangeLabel" };
			searchDateRangePicker = new LorraniaDateRangePicker { Name = "searchDateRangePicker" };
			searchProjectAgencyTextBox = new LorraniaTextBox { Name = "searchProjectAgencyTextBox" };
			searchPrimaryContractorNameTextBox = new LorraniaTextBox { Name = "searchPrimaryContractorNameTextBox" };
			searchButton = new LorraniaImageButton { Name = "searchButton" };
			requestForQuoteLabel = new LorraniaLabel { Name = "requestForQuoteLabel" };
			requestForQuoteListListView = new LorraniaListView { Name = "requestForQuoteListListView" };
			otherControlsGridSplitter = new LorraniaGridSplitter { Name = "otherControlsGridSplitter" };
			requestForQuoteInformationGrid = new LorraniaGrid { Name = "requestForQuoteInformationGrid" };
			headerInformationGrid = new LorraniaGrid { Name = "headerInformationGrid" };
			customerLabel = new LorraniaLabel { Name = "customerLabel" };
			customerTextBox = new LorraniaAdvTextBox { Name = "customerTextBox" };
			searchCustomerButton = new LorraniaImageSmallButton { Name = "searchCustomerButton" };
			showCustomerSummaryButton = new LorraniaImageSmallButton { Name = "showCustomerSummaryButton" };
			requestForQuoteNumberLabel = new LorraniaLabel { Name = "requestForQuoteNumberLabel" };
			requestForQuoteNumberTextBox = new LorraniaTextBox { Name = "requestForQuoteNumberTextBox" };
			phoneLabel = new LorraniaLabel { Name = "phoneLabel" };
			phoneTextBox = new LorraniaTextBox { Name = "phoneTextBox" };
			faxLabel = new LorraniaLabel { Name = "faxLabel" };
			faxTextBox = new LorraniaTextBox { Name = "faxTextBox" };
			requestForQuoteStatusLabel = new LorraniaLabel { Name = "requestForQuoteStatusLabel" };
			requestForQuoteStatusTextBox = new LorraniaTextBox { Name = "requestForQuoteStatusTextBox" };
			emailLabel = new LorraniaLabel { Name = "emailLabel" };
			emailTextBox = new LorraniaTextBox { Name = "emailTextBox" };
			customerRequestForQuoteNumberLabel = new LorraniaLabel { Name = "customerRequestForQuoteNumberLabel" };
			customerRequestForQuoteNumberTextBox = new LorraniaTextBox { Name = "customerRequestForQuoteNumberTextBox" };
			discountLabel = new LorraniaLabel { Name = "discountLabel" };
			discountComboBox = new LorraniaComboBox { Name = "discountComboBox" };
			currencyCodeLabel = new LorraniaLabel { Name = "currencyCodeLabel" };
			currencyCodeComboBox = new LorraniaComboBox { Name = "currencyCodeComboBox" };
			externalReferenceNumberLabel = new LorraniaLabel { Name = "externalReferenceNumberLabel" };
			externalReferenceNumberTextBox = new LorraniaTextBox { Name = "externalReferenceNumberTextBox" };
			createDateLabel = new LorraniaLabel { Name = "createDateLabel" };
			createDateTextBox = new LorraniaDateTextBox { Name = "createDateTextBox" };
			dueDateLabel = new LorraniaLabel { Name = "dueDateLabel" };
			dueDateDatePicker = new LorraniaDatePicker { Name = "dueDateDatePicker" };
			inquiryDateLabel = new LorraniaLabel { Name = "inquiryDateLabel" };
			inquiryDateDatePicker = new LorraniaDatePicker { Name = "inquiryDateDatePicker" };
			closeDateLabel = new LorraniaLabel { Name = "closeDateLabel" };
			closeDateDatePicker = new LorraniaDatePicker { Name = "closeDateDatePicker" };
			followUpDateLabel = new LorraniaLabel { Name = "followUpDateLabel" };
			followUpDateDatePicker = new LorraniaDatePicker { Name = "followUpDateDatePicker" };
			receiveDateLabel = new LorraniaLabel { Name = "receiveDateLabel" };
			receiveDateDatePicker = new LorraniaDatePicker { Name = "receiveDateDatePicker" };
			purchaseOrderNumberLabel = new LorraniaLabel { Name = "purchaseOrderNumberLabel" };
			purchaseOrderNumberTextBox = new LorraniaTextBox { Name = "purchaseOrderNumberTextBox" };
			receivePurchaseOrderCheckBox = new LorraniaCheckBox { Name = "receivePurchaseOrderCheckBox" };
			approvalDateLabel = new LorraniaLabel { Name = "approvalDateLabel" };
			approvalDateTextBox = new LorraniaDateTextBox { Name = "approvalDateTextBox" };
			salespersonLabel = new LorraniaLabel { Name = "salespersonLabel" };
			salespersonTextBox = new LorraniaTextBox { Name = "salespersonTextBox" };
			searchSalespersonButton = new LorraniaImageSmallButton { Name = "searchSalespersonButton" };
			editSalespersonButton = new LorraniaImageButton { Name = "editSalespersonButton" };
			salespersonCommissionPercentageLabel = new LorraniaLabel { Name = "salespersonCommissionPercentageLabel" };
			salespersonCommissionPercentageTextBox = new LorraniaPercentTextBox { Name = "salespersonCommissionPercentageTextBox" };
			divisionCodeLabel = new LorraniaLabel { Name = "divisionCodeLabel" };
			divisionComboBox = new LorraniaComboBox { Name = "divisionComboBox" };
			freightPerPoundLabel = new LorraniaLabel { Name = "freightPerPoundLabel" };
			freightPerPoundTextBox = new LorraniaCurrencyTextBox { Name = "freightPerPoundTextBox" };
			projectLabel = new LorraniaLabel { Name = "projectLabel" };
			projectTextBox = new LorraniaTextBox { Name = "projectTextBox" };
			projectViewButton = new LorraniaImageSmallButton { Name = "projectViewButton" };
			projectFindButton = new LorraniaImageSmallButton { Name = "projectFindButton" };
			projectCreateButton = new LorraniaImageSmallButton { Name = "projectCreateButton" };
			freightAmountLabel = new LorraniaLabel { Name = "freightAmountLabel" };
			freightAmountTextBox = new LorraniaStandardCurrencyTextBox { Name = "freightAmountTextBox" };
			statusButtonsGrid = new LorraniaGrid { Name = "statusButtonsGrid" };
			statusButtonsGridDetail = new LorraniaGrid { Name = "statusButtonsGridDetail" };
			approveRequestForQuoteButton = new LorraniaImageButton { Name = "approveRequestForQuoteButton" };
			submitRequestForQuoteButton = new LorraniaImageButton { Name = "submitRequestForQuoteButton" };
			closeRequestForQuoteButton = new LorraniaImageButton { Name = "closeRequestForQuoteButton" };
			draftRequestForQuoteButton = new LorraniaImageButton { Name = "draftRequestForQuoteButton" };
			createSalesOrderButton = new LorraniaImageButton { Name = "createSalesOrderButton" };
			requestForQuoteInformationTabControl = new LorraniaTabControl { Name = "requestForQuoteInformationTabControl" };
			detailsInformationTabItem = new LorraniaTabItem { Name = "detailsInformationTabItem" };
			detailsInformationGrid = new LorraniaGrid { Name = "detailsInformationGrid" };
			billToLabel = new LorraniaLabel { Name = "billToLabel" };
			billToComboBox = new LorraniaMultiColumnComboBox { Name = "billToComboBox" };
			shipToLabel = new LorraniaLabel { Name = "shipToLabel" };
			shipToComboBox = new LorraniaMultiColumnComboBox { Name = "shipToComboBox" };
			billToTextBox = new LorraniaTextBox { Name = "billToTextBox" };
			shipToTextBox = new LorraniaTextBox { Name = "shipToTextBox" };
			buyerLabel = new LorraniaLabel { Name = "buyerLabel" };
			buyerTextBox = new LorraniaTextBox { Name = "buyerTextBox" };
			searchBuyerButton = new LorraniaImageSmallButton { Name = "searchBuyerButton" };
			editBuyerButton = new LorraniaImageButton { Name = "editBuyerButton" };
			deliveryLabel = new LorraniaLabel { Name = "deliveryLabel" };
			deliveryTextBox = new LorraniaTextBox { Name = "deliveryTextBox" };
			shipViaLabel = new LorraniaLabel { Name = "shipViaLabel" };
			shipViaComboBox = new LorraniaComboBox { Name = "shipViaComboBox" };
			daysValidLabel = new LorraniaLabel { Name = "daysValidLabel" };
			daysValidTextBox = new LorraniaIntegerQuantityTextBox { Name = "daysValidTextBox" };
			termLabel = new LorraniaLabel { Name = "termLabel" };
			termComboBox = new LorraniaComboBox { Name = "termComboBox" };
			freightOnBoardLabel = new LorraniaLabel { Name = "freightOnBoardLabel" };
			freightOnBoardTextBox = new LorraniaTextBox { Name = "freightOnBoardTextBox" };
			assignedEstimatorLabel = new LorraniaLabel { Name = "assignedEstimatorLabel" };
			assignedEstimatorComboBox = new LorraniaComboBox { Name = "assignedEstimatorComboBox" };
			prepaidOrCollectionLabel = new LorraniaLabel { Name = "prepaidOrCollectionLabel" };
			prepaidOrCollectionTextBox = new LorraniaTextBox { Name = "prepaidOrCollectionTextBox" };
			approvedByLabel = new LorraniaLabel { Name = "approvedByLabel" };
			approvedByLabel1 = new LorraniaLabel { Name = "approvedByLabel1" };
			faxDateLabel = new LorraniaLabel { Name = "faxDateLabel" };
			faxDateDatePicker = new LorraniaDatePicker { Name = "faxDateDatePicker" };
			approvedDateLabel = new LorraniaLabel { Name = "approvedDateLabel" };
			approvedDateLabel1 = new LorraniaLabel { Name = "approvedDateLabel1" };
			didNotGetCheckBox = new LorraniaCheckBox { Name = "didNotGetCheckBox" };
			lorraniaExchangeCheckBox = new LorraniaCheckBox { Name = "lorraniaExchangeCheckBox" };
			nobidCheckBox = new LorraniaCheckBox { Name = "nobidCheckBox" };
			commentsLabel = new LorraniaLabel { Name = "commentsLabel" };
			commentTextBoxEditButton = new LorraniaImageButton { Name = "commentTextBoxEditButton" };
			commentsTextBox = new LorraniaTextBox { Name = "commentsTextBox" };
			notesTabItem = new LorraniaTabItem { Name = "notesTabItem" };
			notesInformationGrid = new LorraniaGrid { Name = "notesInformationGrid" };
			followUpLabel = new LorraniaLabel { Name = "followUpLabel" };
			followUpTextBox = new LorraniaTextBox { Name = "followUpTextBox" };
			greetingLabel = new LorraniaLabel { Name = "greetingLabel" };
			greetingTextBox = new LorraniaTextBox { Name = "greetingTextBox" };
			salutationLabel = new LorraniaLabel { Name = "salutationLabel" };
			salutationTextBox = new LorraniaTextBox { Name = "salutationTextBox" };
			linesInformationTabItem = new LorraniaTabItem { Name = "linesInformationTabItem" };
			lineItemsInformationGrid = new LorraniaGrid { Name = "lineItemsInformationGrid" };
			requestForQuoteLinesDataGrid = new LorraniaDataGrid { Name = "requestForQuoteLinesDataGrid" };
			addLineByItemButton = new LorraniaImageButton { Name = "addLineByItemButton" };
			addLineByQuoteButton = new LorraniaImageButton { Name = "addLineByQuoteButton" };
			approveLineButton = new LorraniaImageDropDownButton { Name = "approveLineButton" };
			approveAllLineMenuItem = new LorraniaMenuItem { Name = "approveAllLineMenuItem" };
			documentItemButton = new LorraniaImageButton { Name = "documentItemButton" };
			openQuoteButton = new LorraniaImageButton { Name = "openQuoteButton" };
			updateQuantitiesFromQuoteButton = new LorraniaImageButton { Name = "updateQuantitiesFromQuoteButton" };
			summaryGrid = new LorraniaGrid { Name = "summaryGrid" };
			summaryGridDetail = new LorraniaGrid { Name = "summaryGridDetail" };
			totalCostLabel = new LorraniaLabel { Name = "totalCostLabel" };
			totalCostTextBox = new LorraniaStandardCurrencyTextBox { Name = "totalCostTextBox" };
			taxRateLabel = new LorraniaLabel { Name = "taxRateLabel" };
			taxRateTextBox = new LorraniaPercentTextBox { Name = "taxRateTextBox" };
			totalCommissionLabel = new LorraniaLabel { Name = "totalCommissionLabel" };
			totalCommissionTextBox = new LorraniaStandardCurrencyTextBox { Name = "totalCommissionTextBox" };
			freightLabel = new LorraniaLabel { Name = "freightLabel" };
			freightTextBox = new LorraniaStandardCurrencyTextBox { Name = "freightTextBox" };
			totalAmountLabel = new LorraniaLabel { Name = "totalAmountLabel" };
			totalAmountTextBox = new LorraniaStandardCurrencyTextBox { Name = "totalAmountTextBox" };
			totalTaxLabel = new LorraniaLabel { Name = "totalTaxLabel" };
			totalTaxTextBox = new LorraniaStandardCurrencyTextBox { Name = "totalTaxTextBox" };
			totalWeightLabel = new LorraniaLabel { Name = "totalWeightLabel" };
			totalWeightTextBox = new LorraniaWeightTextBox { Name = "totalWeightTextBox" };
			buttonsGrid = new LorraniaGrid { Name = "buttonsGrid" };
			newButton = new LorraniaImageButton { Name = "newButton" };
			saveButton = new LorraniaImageButton { Name = "saveButton" };
			deleteButton = new LorraniaImageButton { Name = "deleteButton" };
			resetButton = new LorraniaImageButton { Name = "resetButton" };
			documentButton = new LorraniaImageButton { Name = "documentButton" };
			printButton = new LorraniaImageButton { Name = "printButton" };
			closeButton = new LorraniaImageButton { Name = "closeButton" };

			Content = mainGrid;
			AddChildren(mainGrid, otherControlsContentControl, otherControlsGridSplitter, requestForQuoteInformationGrid, summaryGrid, buttonsGrid);
			otherControlsContentControl.Content = otherControlsGrid;
			AddChildren(otherControlsGrid, requestForQuoteGrid, requestForQuoteLabel, requestForQuoteListListView);
			AddChildren(requestForQuoteGrid,
				searchRequestForQuoteStatusLabel, searchRequestForQuoteStatusComboBox,
				searchByLabel, searchByComboBox,
				searchValueLabel, searchValueTextBox, searchValueComboBox,
				searchDateRangeLabel, searchDateRangePicker,
				searchProjectAgencyTextBox, searchPrimaryContractorNameTextBox,
				searchButton);
			AddChildren(requestForQuoteInformationGrid, headerInformationGrid, statusButtonsGrid, requestForQuoteInformationTabControl);
			AddChildren(headerInformationGrid,
				customerLabel, customerTextBox, searchCustomerButton, showCustomerSummaryButton,
				requestForQuoteNumberLabel, requestForQuoteNumberTextBox,
				phoneLabel, phoneTextBox,
				faxLabel, faxTextBox,
				requestForQuoteStatusLabel, requestForQuoteStatusTextBox,
				emailLabel, emailTextBox,
				customerRequestForQuoteNumberLabel, customerRequestForQuoteNumberTextBox,
				discountLabel, discountComboBox,
				currencyCodeLabel, currencyCodeComboBox,
				externalReferenceNumberLabel, externalReferenceNumberTextBox,
				createDateLabel, createDateTextBox,
				dueDateLabel, dueDateDatePicker,
				inquiryDateLabel, inquiryDateDatePicker,
				closeDateLabel, closeDateDatePicker,
				followUpDateLabel, followUpDateDatePicker,
				receiveDateLabel, receiveDateDatePicker,
				purchaseOrderNumberLabel, purchaseOrderNumberTextBox, receivePurchaseOrderCheckBox,
				approvalDateLabel, approvalDateTextBox,
				salespersonLabel, salespersonTextBox, searchSalespersonButton, editSalespersonButton,
				salespersonCommissionPercentageLabel, salespersonCommissionPercentageTextBox,
				divisionCodeLabel, divisionComboBox,
				freightPerPoundLabel, freightPerPoundTextBox,
				projectLabel, projectTextBox, projectViewButton, projectFindButton, projectCreateButton,
				freightAmountLabel, freightAmountTextBox);
			AddChildren(statusButtonsGrid, statusButtonsGridDetail);
			AddChildren(statusButtonsGridDetail,
				approveRequestForQuoteButton, submitRequestForQuoteButton, closeRequestForQuoteButton,
				draftRequestForQuoteButton, createSalesOrderButton);
			requestForQuoteInformationTabControl.Items.Add(detailsInformationTabItem);
			requestForQuoteInformationTabControl.Items.Add(notesTabItem);
			requestForQuoteInformationTabControl.Items.Add(linesInformationTabItem);
			detailsInformationTabItem.Content = detailsInformationGrid;
			AddChildren(detailsInformationGrid,
				billToLabel, billToComboBox,
				shipToLabel, shipToComboBox,
				billToTextBox, shipToTextBox,
				buyerLabel, buyerTextBox, searchBuyerButton, editBuyerButton,
				deliveryLabel, deliveryTextBox,
				shipViaLabel, shipViaComboBox,
				daysValidLabel, daysValidTextBox,
				termLabel, termComboBox,
				freightOnBoardLabel, freightOnBoardTextBox,
				assignedEstimatorLabel, assignedEstimatorComboBox,
				prepaidOrCollectionLabel, prepaidOrCollectionTextBox,
				approvedByLabel, approvedByLabel1,
				faxDateLabel, faxDateDatePicker,
				approvedDateLabel, approvedDateLabel1,
				didNotGetCheckBox, lorraniaExchangeCheckBox, nobidCheckBox,
				commentsLabel, commentTextBoxEditButton, commentsTextBox);
			notesTabItem.Content = notesInformationGrid;
			AddChildren(notesInformationGrid,
				followUpLabel, followUpTextBox,
				greetingLabel, greetingTextBox,
				salutationLabel, salutationTextBox);
			linesInformationTabItem.Content = lineItemsInformationGrid;
			AddChildren(lineItemsInformationGrid,
				requestForQuoteLinesDataGrid,
				addLineByItemButton, addLineByQuoteButton, approveLineButton,
				documentItemButton, openQuoteButton, updateQuantitiesFromQuoteButton);
			approveLineButton.ContextMenu = new ContextMenu();
			approveLineButton.ContextMenu.Items.Add(approveAllLineMenuItem);
			AddChildren(summaryGrid, summaryGridDetail);
			AddChildren(summaryGridDetail,
				totalCostLabel, totalCostTextBox,
				taxRateLabel, taxRateTextBox,
				totalCommissionLabel, totalCommissionTextBox,
				freightLabel, freightTextBox,
				totalAmountLabel, totalAmountTextBox,
				totalTaxLabel, totalTaxTextBox,
				totalWeightLabel, totalWeightTextBox);
			AddChildren(buttonsGrid, newButton, saveButton, deleteButton, resetButton, documentButton, printButton, closeButton);

			searchRequestForQuoteStatusComboBox.SelectionChanged += SearchRequestForQuoteStatusComboBox_SelectionChanged;
			searchByComboBox.SelectionChanged += SearchByComboBox_SelectionChanged;
			searchValueTextBox.TextChanged += SearchValueTextBox_TextChanged;
			searchValueTextBox.KeyDown += SearchTextBox_KeyDown;
			searchValueComboBox.SelectionChanged += SearchValueComboBox_SelectionChanged;
			searchDateRangePicker.StartDateChanged += SearchDateRangePicker_StartDateChanged;
			searchDateRangePicker.EndDateChanged += SearchDateRangePicker_EndDateChanged;
			searchProjectAgencyTextBox.KeyDown += SearchTextBox_KeyDown;
			searchPrimaryContractorNameTextBox.KeyDown += SearchTextBox_KeyDown;
			searchButton.Click += SearchButton_Click;
			requestForQuoteListListView.SelectionChanged += MainListControl_SelectionChanged;
			customerTextBox.LookUp += CustomerTextBox_LookUp;
			searchCustomerButton.Click += SearchCustomerButton_Click;
			showCustomerSummaryButton.Click += ShowCustomerSummaryButton_Click;
			customerRequestForQuoteNumberTextBox.TextChanged += TextBox_TextChanged;
			discountComboBox.SelectionChanged += ComboBox_SelectionChanged;
			currencyCodeComboBox.SelectionChanged += ComboBox_SelectionChanged;
			externalReferenceNumberTextBox.TextChanged += TextBox_TextChanged;
			dueDateDatePicker.ValueChanged += DatePicker_ValueChanged;
			inquiryDateDatePicker.ValueChanged += DatePicker_ValueChanged;
			closeDateDatePicker.ValueChanged += DatePicker_ValueChanged;
			followUpDateDatePicker.ValueChanged += DatePicker_ValueChanged;
			receiveDateDatePicker.ValueChanged += DatePicker_ValueChanged;
			purchaseOrderNumberTextBox.TextChanged += TextBox_TextChanged;
			receivePurchaseOrderCheckBox.Checked += CheckBox_Checked;
			receivePurchaseOrderCheckBox.Unchecked += CheckBox_Unchecked;
			searchSalespersonButton.Click += SearchSalespersonButton_Click;
			editSalespersonButton.Click += EditSalespersonButton_Click;
			salespersonCommissionPercentageTextBox.ValueChanged += TextBox_ValueChanged;
			divisionComboBox.SelectionChanged += ComboBox_SelectionChanged;
			freightPerPoundTextBox.ValueChanged += TextBox_ValueChanged;
			freightPerPoundTextBox.GotFocus += FreightPerPoundTextBox_GotFocus;
			freightPerPoundTextBox.LostFocus += FreightPerPoundTextBox_LostFocus;
			projectViewButton.Click += ProjectViewButton_Click;
			projectFindButton.Click += ProjectFindButton_Click;
			projectCreateButton.Click += ProjectCreateButton_Click;
			freightAmountTextBox.ValueChanged += TextBox_ValueChanged;
			freightAmountTextBox.GotFocus += FreightAmountTextBox_GotFocus;
			freightAmountTextBox.LostFocus += FreightAmountTextBox_LostFocus;
			approveRequestForQuoteButton.Click += ApproveRequestForQuoteButton_Click;
			submitRequestForQuoteButton.Click += SubmitRequestForQuoteButton_Click;
			closeRequestForQuoteButton.Click += CloseRequestForQuoteButton_Click;
			draftRequestForQuoteButton.Click += DraftRequestForQuoteButton_Click;
			createSalesOrderButton.Click += CreateSalesOrderButton_Click;
			billToComboBox.SelectionChanged += BillToComboBox_SelectionChanged;
			shipToComboBox.SelectionChanged += ShipToComboBox_SelectionChanged;
			searchBuyerButton.Click += SearchBuyerButton_Click;
			editBuyerButton.Click += EditBuyerButton_Click;
			deliveryTextBox.TextChanged += TextBox_TextChanged;
			shipViaComboBox.SelectionChanged += ComboBox_SelectionChanged;
			daysValidTextBox.ValueChanged += TextBox_ValueChanged;
			termComboBox.SelectionChanged += ComboBox_SelectionChanged;
			freightOnBoardTextBox.TextChanged += TextBox_TextChanged;
			assignedEstimatorComboBox.SelectionChanged += ComboBox_SelectionChanged;
			prepaidOrCollectionTextBox.TextChanged += TextBox_TextChanged;
			faxDateDatePicker.ValueChanged += DatePicker_ValueChanged;
			didNotGetCheckBox.Checked += CheckBox_Checked;
			didNotGetCheckBox.Unchecked += CheckBox_Unchecked;
			lorraniaExchangeCheckBox.Checked += CheckBox_Checked;
			lorraniaExchangeCheckBox.Unchecked += CheckBox_Unchecked;
			nobidCheckBox.Checked += CheckBox_Checked;
			nobidCheckBox.Unchecked += CheckBox_Unchecked;
			commentTextBoxEditButton.Click += CommentTextBoxEditButton_Click;
			commentsTextBox.TextChanged += TextBox_TextChanged;
			followUpTextBox.TextChanged += TextBox_TextChanged;
			greetingTextBox.TextChanged += TextBox_TextChanged;
			salutationTextBox.TextChanged += TextBox_TextChanged;
			requestForQuoteLinesDataGrid.ColumnDisplayIndexChanged += RequestForQuoteLinesDataGrid_ColumnDisplayIndexChanged;
			requestForQuoteLinesDataGrid.SelectionChanged += RequestForQuoteLinesDataGrid_SelectionChanged;
			requestForQuoteLinesDataGrid.Edit += RequestForQuoteLinesDataGrid_Edit;
			requestForQuoteLinesDataGrid.Delete += RequestForQuoteLinesDataGrid_Delete;
			addLineByItemButton.Click += AddLineByItemButton_Click;
			addLineByQuoteButton.Click += AddLineByQuoteButton_Click;
			approveLineButton.Click += ApproveLineButton_Click;
			approveAllLineMenuItem.Click += ApproveAllLineMenuItem_Click;
			documentItemButton.Click += DocumentItemButton_Click;
			openQuoteButton.Click += OpenQuoteButton_Click;
			updateQuantitiesFromQuoteButton.Click += UpdateQuantitiesFromQuoteButton_Click;
			newButton.Click += NewButton_Click;
			saveButton.Click += SaveButton_Click;
			deleteButton.Click += DeleteButton_Click;
			resetButton.Click += ResetButton_Click;
			documentButton.Click += DocumentButton_Click;
			printButton.Click += PrintButton_Click;
			closeButton.Click += CloseButton_Click;
		}

		#endregion

// A second data and handler layer over a view model and types that exist nowhere (RequestForQuoteListViewModel,
// PickUpTicket, CustomerOrProspect, Service.Cache); each handler it repeats is built from the
// OpenSaveAndReport, StatusAndLines and ProjectAndQuoteTab pieces.
#if FOREIGN_VIEW_MODEL_LAYER
		#region Data Access

		private RequestForQuote initialRequestForQuoteData;
		private RequestForQuote requestForQuoteData;
		private RequestForQuote RequestForQuoteData {
			get {
				return requestForQuoteData;
			}
			set {
				initialRequestForQuoteData = value.GeneratedCopy();
				requestForQuoteData = value;
				RequestForQuoteListViewModel.ListObject = RequestForQuoteListObject;
				requestForQuoteInformationGrid.DataContext = requestForQuoteData;
				lineItemsInformationGrid.DataContext = requestForQuoteData;
				summaryGrid.DataContext = requestForQuoteData;
				RequestForQuoteRefreshFields();
			}
		}

		private RequestForQuote requestForQuoteListObject;
		private RequestForQuote RequestForQuoteListObject {
			get {
				if (requestForQuoteListObject == null) {
					requestForQuoteListObject = new RequestForQuote {
						Key = requestForQuoteData.Key,
						RequestForQuoteNumber = requestForQuoteData.RequestForQuoteNumber,
						RequestForQuoteDetail = requestForQuoteData.RequestForQuoteDetail,
					};
				} else {
					requestForQuoteListObject.Key = requestForQuoteData.Key;
					requestForQuoteListObject.RequestForQuoteNumber = requestForQuoteData.RequestForQuoteNumber;
					requestForQuoteListObject.RequestForQuoteDetail = requestForQuoteData.RequestForQuoteDetail;
				}
				return requestForQuoteListObject;
			}
		}

		private RequestForQuoteListViewModel requestForQuoteListViewModel;
		private RequestForQuoteListViewModel RequestForQuoteListViewModel {
			get {
				if (requestForQuoteListViewModel == null) {
					requestForQuoteListViewModel = new RequestForQuoteListViewModel(requestForQuoteListObject);
					requestForQuoteListViewModel.Columns = new List<String> {
						"Key",
						"RequestForQuoteNumber",
						"RequestForQuoteDetail.CustomerOrProspectKey",
						"RequestForQuoteDetail.CustomerRequestForQuoteNumber",
						"RequestForQuoteDetail.CreateDate",
						"RequestForQuoteDetail.RequestForQuoteStatus",
						"RequestForQuoteDetail.BillToBuyerKey",
						"RequestForQuoteDetail.SalespersonKey",
						"RequestForQuoteDetail.SalespersonCommissionPercentage",
						"RequestForQuoteDetail.DivisionCode",
						"RequestForQuoteDetail.ShipToPlantKey",
						"RequestForQuoteDetail.ProjectKey",
					};
					requestForQuoteListViewModel.Results = new List<List<object>>();
				}
				return requestForQuoteListViewModel;
			}
		}

		RequestForQuoteSearchRequest Search {
			get {
				RequestForQuoteSearchRequest req = new RequestForQuoteSearchRequest();
				req.CustomerOrProspectKey = searchCustomerButton.Tag as string;
				req.RequestForQuoteStatus = ((RequestForQuoteSearchComboBoxItem)searchRequestForQuoteStatusComboBox.SelectedItem).Value;

				return req;
			}
		}

		PickUpTicket PickUpTicketFilter {
			get {
				PickUpTicket pickUpTicket = new PickUpTicket();
				pickUpTicket.RequestForQuoteDetail = Data;

				return pickUpTicket;
			}
		}

		PickUpTicketDetail PickUpTicketDetailFilter {
			get {
				PickUpTicketDetail pickUpTicketDetail = new PickUpTicketDetail();
				pickUpTicketDetail.RequestForQuoteLineBalance = TotalRequestForQuoteBalance;

				return pickUpTicketDetail;
			}
		}

		private void RefreshPickUpTickets() {
			requestForQuoteLinesDataGrid.ClearInput();
			requestForQuoteLinesDataGrid.Select(RequestForQuoteLinesDataGrid.PickUpTicket.Key);
			requestForQuoteLinesDataGrid.ItemsSource = Service.Cache.GetList<PickUpTicket>(PickUpTicketFilter, "Key");
		}

		void RequestForQuoteRefreshFields() {
			List<CustomerOrProspect> customerOrProspectList = Service.Cache.GetList<CustomerOrProspect>();
			customerTextBox.ItemsSource = customerOrProspectList;
			if (requestForQuoteData.IsNew) {
				followUpDateDatePicker.SelectedDate = DateTime.Now.ToDateTime().Date.AddDays(14);
			}
			foreach (var statusComboBoxItem in searchRequestForQuoteStatusComboBox.Items) {
				RequestForQuoteSearchComboBoxItem searchRequestForQuoteStatusComboBoxItem
					= statusComboBoxItem as RequestForQuoteSearchComboBoxItem;
				searchRequestForQuoteStatusComboBoxItem.DataAccess = Data;
			}
		}

		#endregion

		#region Event Handlers

		#region Window Events

		protected override void MaintenanceWindowUserControl_GotFocus(object sender, RoutedEventArgs e) {
			base.MaintenanceWindowUserControl_GotFocus(sender, e);
			ButtonsGrid = buttonsGrid;
			ViewButtonsPermission = "OpenRequestForQuote";
			EditButtonsPermission = "SaveRequestForQuote";
			DeleteButtonsPermission = "DeleteRequestForQuote";
			NavControl = mainGrid;
		}

		protected override bool IsDataInputValid() {
			if (!customerTextBox.IsValid) {
				ShowErrorWindow("Customer Not Set.");
				return false;
			}
			if (string.IsNullOrWhiteSpace(purchaseOrderNumberTextBox.Text)) {
				ShowErrorWindow("Purchase Order Number Not Set.");
				return false;
			}
			if (!divisionComboBox.IsValid) {
				ShowErrorWindow("Division Not Set.");
				return false;
			}
			if (divisionComboBox.SelectedIndex < 1) {
				ShowErrorWindow("Division Not Specified.");
				return false;
			}
			if (shipToComboBox.SelectedIndex == -1) {
				ShowErrorWindow("Ship To Not Set.");
				return false;
			}
			return true;
		}

		#endregion

		#region Child Control Events

		#region Request For Quote Search Events

		void SearchRequestForQuoteStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			SearchButton_Click(sender, null);
		}

		void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			RequestForQuoteSearchComboBoxItem searchByComboBoxItem
				= ((RequestForQuoteSearchComboBoxItem)searchByComboBox.SelectedItem);
			searchValueTextBox.PreferedUnit = searchByComboBoxItem.PreferedUnit;
			switch (searchByComboBox.SelectedIndex) {
				case -1:
				case 0:
				case 3:
				case 7:
				case 8:
				case 9:
				case 10:
				case 1:
				case 2:
				case 4:
				case 5:
				case 6: {
						searchValueLabel.Visibility = System.Windows.Visibility.Visible;
						searchValueTextBox.Visibility = System.Windows.Visibility.Visible;
						searchValueTextBox.Clear();
					}
					break;

				default:
					break;
			}
		}

		void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e) {
			RequestForQuote requestForQuote;
			if (sender is LorraniaTextBox) {
				LorraniaTextBox senderTextBox = sender as LorraniaTextBox;
				requestForQuote = senderTextBox.DataContext as RequestForQuote;
				if (!decimalValueComparer.Equals(requestForQuoteData.DecimalValue, senderTextBox.GetDecimalValue())) {
					if (SetValue<decimal?>(requestForQuoteData, senderTextBox.Tag as string, senderTextBox.GetDecimalValue)) {
						requestForQuoteData.RecordChanged = true;
					}
				}
				return;
			}
			if (sender is LorraniaAdvTextBox) {
				LorraniaAdvTextBox senderAdvTextBox = sender as LorraniaAdvTextBox;
				requestForQuote = senderAdvTextBox.DataContext as RequestForQuote;
				if (!dateTimeFullComparer.Equals(requestForQuoteData.DateTime, senderAdvTextBox.GetDateTime())) {
					if (SetValue<DateTime?>(requestForQuoteData, senderAdvTextBox.Tag as string, senderAdvTextBox.GetDateTime)) {
						requestForQuoteData.RecordChanged = true;
					}
				}
				return;
			}
			throw new Exception("Sender not LorraniaTextBox or LorraniaAdvText.");
		}

		private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
			SearchButton_Click(sender, null);
		}

		private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
			SearchButton_Click(sender, null);
		}

		#endregion

		#region Request For Quote Category Events

		#endregion

		#region Request For Quote List Events

		protected override void MainListControl_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			IsLoading = true;
			if (requestForQuoteListListView.SelectedIndex == -1) {
				Data = null;
			} else {
				Data = Service.Cache.GetItem<RequestForQuote>(requestForQuoteListViewModel.Key);
			}
			IsLoading = false;
		}

		#endregion Request For Quote List Events

		#region RequestForQuote information Events

		private void CustomerTextBox_LookUp(object sender, RoutedPropertyChangedEventArgs<object> e) {
			customerTextBox.IsValid = false;
			if (string.IsNullOrWhiteSpace(customerTextBox.Text)) {
				ShowErrorWindow("Customer Number Not Specified");
			} else {
				CustomerOrProspectSearchRequest customerOrProspectSearch = new CustomerOrProspectSearchRequest();
				customerOrProspectSearch.CustomerOrProspectNumber = customerTextBox.Text;
				CustomerOrProspectSearchResponse customerOrProspectSearchResponse = Service.Search(customerOrProspectSearch);
				List<CustomerOrProspect> customerOrProspectList = customerOrProspectSearchResponse.CustomerOrProspectList;
				if (customerOrProspectList == null || customerOrProspectList.Count < 1) {
					ShowErrorWindow("Unable To Find Customer");
				} else {
					customerTextBox.ItemsSource = customerOrProspectList;
				}
				SetValue(requestForQuoteData, customerTextBox.Tag as string, CustomerOrProspectSelectionValue.GetKey);
				customerTextBox.Text = string.Empty;
				if (customerOrProspectList != null && customerOrProspectList.Count == 1) {
					customerTextBox.SelectedIndex = 0;
				}
			}
			requestForQuoteData.RecordChanged = true;
		}

		private void SearchCustomerButton_Click(Object sender, RoutedEventArgs e) {
			string customerNumber = customerTextBox.Text;
			string customerName = customerTextBox.Text;
			CustomerOrProspectLookup customerOrProspectLookUp = new CustomerOrProspectLookup(customerNumber, customerName);
			customerOrProspectLookUp.Title = "Select Customer";
			customerOrProspectLookUp.Owner = this.OwningParent;
			bool? result = customerOrProspectLookUp.ShowDialog();
			if (result == true) {
				customerTextBox.ItemsSource = customerOrProspectLookUp.SelectedCustomerOrProspectList;
				if (customerOrProspectLookUp.SelectedCustomerOrProspectList == null ||
					customerOrProspectLookUp.SelectedCustomerOrProspectList.Count == 0) {
					ShowErrorWindow("Unable To Find Customer");
				}
				SetValue(requestForQuoteData, customerTextBox.Tag as string, CustomerOrProspectSelectionValue.GetKey);
				customerTextBox.Text = string.Empty;
				if (customerOrProspectLookUp.SelectedCustomerOrProspectList != null) {
					if (customerOrProspectLookUp.SelectedCustomerOrProspectList.Count == 1) {
						customerTextBox.SelectedIndex = 0;
					}
				}
				requestForQuoteData.RecordChanged = true;
				RequestForQuoteRequest req = new RequestForQuoteRequest();
				req.AccessType = RequestForQuoteRequest.AccessTypes.None;
				req.RequestForQuote = requestForQuoteData;
				RequestForQuoteResponse res = Service.Request(req);
				if (res.IsValid) {
					List<RequestForQuote> requestForQuoteList = new List<RequestForQuote>();
					requestForQuoteList.Insert(0, Data);

					requestForQuoteListListView.ItemsSource = null;
					requestForQuoteListViewModel.ResultsAsRequestForQuoteList = requestForQuoteList;
					requestForQuoteListListView.ItemsSource = requestForQuoteListViewModel;

					IsLoading = true;
					requestForQuoteListListView.SelectedIndex = 0;
					IsLoading = false;

					RefreshPickUpTickets();
				}
			}
		}

		private void ShowCustomerSummaryButton_Click(Object sender, RoutedEventArgs e) {
			CustomerOrProspectSelectionValue selectedCustomer = customerTextBox.SelectedItem as CustomerOrProspectSelectionValue;
			if (selectedCustomer == null) {
				ShowErrorWindow("Customer Not Set.");
				return;
			}
			OwningParent.RightContent = new CustomerSummaryView(selectedCustomer.Key);
			OwningParent.FocusRightContent();
		}

		private void EditBuyerButton_Click(Object sender, RoutedEventArgs e) {
			Service.LoadData<Buyer>(buyerTextBox.DataContext as Buyer);
			OwningParent.RightContent = new BuyerMaintenance();
			(OwningParent.RightContent as BuyerMaintenance).IsReadOnly
				= !Service.UserHasPermission("EditBuyer", false);
			OwningParent.FocusRightContent();
		}

		private void SearchSalespersonButton_Click(object sender, RoutedEventArgs e) {
			OwningParent.RightContent = new SalespersonMaintenance();
			OwningParent.FocusRightContent();
		}

		private void EditSalespersonButton_Click(Object sender, RoutedEventArgs e) {
			Service.LoadData<Salesperson>(salespersonTextBox.DataContext as Salesperson);
			OwningParent.RightContent = new SalespersonMaintenance();
			(OwningParent.RightContent as SalespersonMaintenance).IsReadOnly
				= !Service.UserHasPermission("EditSalesperson", false);
			OwningParent.FocusRightContent();
		}

		private void ProjectViewButton_Click(Object sender, RoutedEventArgs e) {
		}

		private void ProjectFindButton_Click(Object sender, RoutedEventArgs e) {
			projectTextBox.IsValid = false;
			RequestForQuoteRequest requestForQuoteViewReq = new RequestForQuoteRequest();
			requestForQuoteViewReq.AccessType = RequestForQuoteListRequest.AccessTypes.Search;
			requestForQuoteViewReq.RequestForQuoteSearch = Search;
			requestForQuoteViewReq.PickUpTicketSearch = PickUpTicketFilter;
			RequestForQuoteResponse requestForQuoteViewRes = Service.Request(requestForQuoteViewReq);
			if (string.IsNullOrWhiteSpace(projectTextBox.Text)) {
				requestForQuoteViewRes.FailedBusinessRuleMessage += "  ProjectNumber Not Specified." + Environment.NewLine + Environment.NewLine;
			}
			if (!requestForQuoteViewRes.IsValid) {
				ShowErrorWindow(requestForQuoteViewRes.Message);
			} else {
				if (requestForQuoteViewRes.RequestForQuoteList == null || requestForQuoteViewRes.RequestForQuoteList.Count == 0) {
					MessageBoxResult businessRuleMessageBoxResult
						= MessageBox.Show(requestForQuoteViewRes.FailedBusinessRuleMessage + "  Would you like to search for a Project?"
							+ servicesPool.Service.BusinessRuleManager.FailedBusinessRuleMessage,
							"Information", MessageBoxButton.OKCancel, MessageBoxImage.Question);
					if (businessRuleMessageBoxResult == MessageBoxResult.OK) {
						projectTextBox.IsValid = true;
						ProjectFindButton_Click(sender, e);
					}
				} else {
					List<RequestForQuote> requestForQuoteViewList = new List<RequestForQuote>();
					requestForQuoteViewList.Insert(0, Data);
					projectTextBox.ItemsSource = requestForQuoteViewList;
					RefreshPickUpTickets();
					projectTextBox.IsValid = true;
				}
			}
		}

		private void ProjectCreateButton_Click(Object sender, RoutedEventArgs e) {
		}

		private void FreightPerPoundTextBox_GotFocus(Object sender, RoutedEventArgs e) {
			freightAmountTextBox.Clear();
			CalculateAmountsForUnit freightAmount = Data.Freight;
			freightAmountTextBox.StringValue = freightAmount == null ? string.Empty : freightAmount.GetStringValue();
			freightAmountLabel.Visibility = Visibility.Visible;
			freightAmountTextBox.Visibility = Visibility.Visible;
		}

		private void FreightPerPoundTextBox_LostFocus(Object sender, RoutedEventArgs e) {
			freightAmountTextBox.Clear();
			freightAmountLabel.Visibility = Visibility.Hidden;
			freightAmountTextBox.Visibility = Visibility.Hidden;
		}

		private void FreightAmountTextBox_GotFocus(object sender, RoutedEventArgs e) {
			freightPerPoundTextBox.Clear();
			CalculateAmountsForUnit freightPerPound = Data.Freight / Data.TotalWeight;
			freightPerPoundTextBox.StringValue = freightPerPound == null ? string.Empty : freightPerPound.GetStringValue();
			freightPerPoundLabel.Visibility = Visibility.Visible;
			freightPerPoundTextBox.Visibility = Visibility.Visible;
		}

		private void FreightAmountTextBox_LostFocus(Object sender, RoutedEventArgs e) {
			freightPerPoundTextBox.Clear();
			freightPerPoundLabel.Visibility = Visibility.Hidden;
			freightPerPoundTextBox.Visibility = Visibility.Hidden;
		}

		private void SubmitRequestForQuoteButton_Click(Object sender, RoutedEventArgs e) {
		}

		private void CloseRequestForQuoteButton_Click(Object sender, RoutedEventArgs e) {

		}

		private void DraftRequestForQuoteButton_Click(Object sender, RoutedEventArgs e) {

		}

		#endregion RequestForQuote information Events

		#region Details information Events

		private void BillToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			Customer customer = Service.Cache.GetItem<Customer>(requestForQuoteData.CustomerOrProspectKey);
			Buyer buyerFilter = new Buyer();
			buyerFilter.CustomerKey = customer.Key;

			Buyer buyer = Service.Cache.GetItemByFilter<Buyer>(buyerFilter);
			buyerTextBox.DataContext = Service.Cache.GetSubItem<Buyer, BuyerDetail>(buyer);
			if (requestForQuoteData.BuyerKey != null && requestForQuoteData.BuyerKey != string.Empty) {
				BuyerSelectionValue selectedBuyer =
						buyerTextBox.ItemsSource.Cast<BuyerSelectionValue>()
						.Where(b => b.Key == requestForQuoteData.BuyerKey).FirstOrDefault();
				if (selectedBuyer != null) {
					buyerTextBox.SelectedItem = selectedBuyer;
				}
			}
		}

		private void ShipToComboBox_SelectionChanged(Object sender, SelectionChangedEventArgs e) {

		}

		private void SearchBuyerButton_Click(object sender, RoutedEventArgs e) {
			BuyerSearch search = new BuyerSearch();
			search.Title = "Select Buyer";
			search.Owner = OwningParent;
			string customerNumber = requestForQuoteData.CustomerOrProspectKey;
			string buyer = buyerTextBox.Text;
			CustomerOrProspectSelectionValue customerOrProspectSelectionValue = customerTextBox.SelectedSelectionValue as CustomerOrProspectSelectionValue;
			Service.LoadData<CustomerOrProspect>(customerOrProspectSelectionValue == null ? null : customerOrProspectSelectionValue.DataAccess);
			BuyerSelectionValue selectedBuyer = (buyerTextBox.SelectedItem) as BuyerSelectionValue;

			search.BuyerDetail.CustomerNumber = customerNumber;
			search.BuyerDetail.Name = buyer;

			switch (search.ShowDialog()) {
				case true:
					List<BuyerSelectionValue> buyerList = new List<BuyerSelectionValue>();
					bool isSelectedBuyer = false;
					foreach (Buyer selectedBuyers in search.SelectedBuyers) {
						buyerList.Add(new BuyerSelectionValue(selectedBuyers));
						if (selectedBuyer != null && selectedBuyers.Key == selectedBuyer.Key) {
							isSelectedBuyer = true;
						}
					}
					if (buyerList.Count == 1) {
						isSelectedBuyer = true;
					}
					buyerTextBox.ItemsSource = buyerList;
					if (isSelectedBuyer) {
						BuyerSelectionValue matchingBuyer = buyerList.FirstOrDefault(b => selectedBuyer != null && b.Key == selectedBuyer.Key) ?? buyerList[0];
						buyerTextBox.SelectedItem = matchingBuyer;
						requestForQuoteData.BuyerKey = matchingBuyer.Key;
						buyerTextBox.Text = string.Empty;
						requestForQuoteData.RecordChanged = true;
					} else {
						buyerTextBox.SelectedIndex = -1;
						buyerTextBox.Text = search.BuyerDetail.Name;
						requestForQuoteData.BuyerKey = null;
					}
					break;
				case false:
					buyerTextBox.ItemsSource = null;
					buyerTextBox.Text = search.BuyerDetail.Name;
					buyerTextBox.SelectedIndex = -1;
					requestForQuoteData.BuyerKey = null;
					break;

				default:
					MessageBoxResult messageBoxResult = MessageBox.Show("Buyer Was Not Found...  Would You Like To Search Again?", "Information", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
					if (messageBoxResult == MessageBoxResult.Yes) {
						SearchBuyerButton_Click(sender, e);
					}
					break;
			}
		}

		#endregion Details information Events

		#region Notes information Events

		private void CommentTextBoxEditButton_Click(Object sender, RoutedEventArgs e) {
			TextWindow textWindow = new TextWindow();
			commentsTextBox.ReadOnly = false;
			textWindow.Owner = OwningParent;
			textWindow.DataContext = requestForQuoteData;
			textWindow.Text.Visible(true);
			textWindow.Text.ReadOnly = false;
			textWindow.Text.Tag = commentsTextBox.Tag;
			textWindow.ShowDialog();
		}

		#endregion Notes information Events

		#region Request For Quote Line information Events

		private void AddLineByItemButton_Click(Object sender, RoutedEventArgs e) {
		}

		private void AddLineByQuoteButton_Click(Object sender, RoutedEventArgs e) {
			RequestForQuote requestForQuote = Data;
			if (requestForQuote != null && !requestForQuote.IsNew) {
				RequestForQuoteSearch requestForQuoteViewSearch = new RequestForQuoteSearch();
				requestForQuoteViewSearch.Owner = OwningParent;
				requestForQuoteViewSearch.StatusComboBoxSelectedApproved();
				requestForQuoteViewSearch.RequestPlantComboBoxSelectedCorporateOffice();
				switch (requestForQuoteViewSearch.ShowDialog()) {
					case true:
						List<RequestForQuoteLine> requestForQuoteLineList = requestForQuoteViewSearch.SelectedQuoteLinesList;
						if (requestForQuoteLineList != null && requestForQuoteLineList.Count > 0) {
							List<RequestForQuoteLine> irequestForQuoteList = requestForQuoteLinesDataGrid.ItemsSource as List<RequestForQuoteLine>;
							if (irequestForQuoteList == null) {
								irequestForQuoteList = new List<RequestForQuoteLine>();
							}
							int requestForQuoteLineNumber = irequestForQuoteList
								.Select(i => i.LineNumber).DefaultIfEmpty(0).Max();
							foreach (RequestForQuoteLine requestForQuoteLine in requestForQuoteLineList) {
								requestForQuoteLine.ParentKey = requestForQuote.Key;
								requestForQuoteLine.LineNumber = ++requestForQuoteLineNumber;
								irequestForQuoteList.Add(requestForQuoteLine);
							}
							requestForQuoteLinesDataGrid.ItemsSource = irequestForQuoteList;
							requestForQuoteLinesDataGrid.ClearSelection();
							requestForQuoteLinesDataGrid.ScrollIntoView();
						}
						break;

					case false:
						break;

					default:
						MessageBoxResult messageBoxResult = MessageBox.Show("RequestForQuote was not found." +
							"  Would you like to search again?",
							"Information.", MessageBoxButton.YesNoCancel, MessageBoxImage.Information);
						if (messageBoxResult == MessageBoxResult.Yes) {
							AddLineByQuoteButton_Click(sender, e);
						}
						break;
				}
			} else {
				servicesPool.Service.BusinessRuleManager.AddFailedBusinessRuleMessage(
						"Statuses not valid for add line by "
						+ "RequestForQuote: "
						+ "RequestForQuote status:" + (requestForQuote == null ? string.Empty : requestForQuote.RequestForQuoteStatus.ToString())
					);
				Service.ShowCannotPerformTaskWindow(servicesPool.Service.BusinessRuleManager.FailedBusinessRuleMessage, this.OwningParent);
			}
		}

		private void ApproveLineButton_Click(object sender, RoutedEventArgs e) {
			requestForQuoteLinesDataGrid.ApproveLines();
		}

		private void ApproveAllLineMenuItem_Click(object sender, RoutedEventArgs e) {
			if (((RequestForQuote)DataContext).RequestForQuoteStatus == RequestForQuoteStatuses.Approved) {
				MessageBoxResult messageBoxResult
					= MessageBox.Show(
						"Are you sure that you want to Approve All Lines?  "
							+ "  You will not be able to Approve Individual Items at a later date." +
							"  Approve All Lines?  " + servicesPool.Service.BusinessRuleManager.FailedBusinessRuleMessage,
						"Information.", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
				if (messageBoxResult == MessageBoxResult.Yes) {
					requestForQuoteLinesDataGrid.SelectAll();
					requestForQuoteLinesDataGrid.ApproveLines();
					requestForQuoteLinesDataGrid.ClearSelection();
				}
			} else {
				servicesPool.Service.BusinessRuleManager.AddFailedBusinessRuleMessage(
						"RequestForQuote status not valid to Approve Lines: "
						+ "RequestForQuote status:" + ((RequestForQuote)DataContext).RequestForQuoteStatus
					);
				servicesPool.Service.ShowCannotPerformTaskWindow(servicesPool.Service.BusinessRuleManager.FailedBusinessRuleMessage, this.OwningParent);
			}
		}

		private void DocumentItemButton_Click(Object sender, RoutedEventArgs e) {
			RequestForQuote requestForQuote = DataContext as RequestForQuote;
			if (requestForQuote != null && !requestForQuote.IsNew) {
				RequestForQuoteLineItem requestForQuoteLineItem = new RequestForQuoteLineItem();
				String itemNumber = ((SelectionValue)requestForQuoteLinesDataGrid
					.SelectedItemValue(RequestForQuoteLinesDataGrid.RequestForQuoteLine.ItemNumber)).Value;
				if (requestForQuoteLineItem.IsValidMasterOrLocalItem(itemNumber)) {
					OwningParent.RightContent = new ItemMaintenance();
					ItemMaintenance iim = OwningParent.RightContent as ItemMaintenance;
					iim.Data = iim.DataContext as Item;
					iim.Data.Key = (requestForQuoteLinesDataGrid.SelectedItem as RequestForQuoteLine).ItemKey;
					iim.Data.IsItemLocal = (requestForQuoteLinesDataGrid.SelectedItem as RequestForQuoteLine).IsItemLocal;
					OwningParent.FocusRightContent();
				} else {
					servicesPool.Service.BusinessRuleManager.AddFailedBusinessRuleMessage(
							"Item Number is not local nor a master : "
							+ "Item Number:" + itemNumber
						);
					servicesPool.Service.ShowCannotPerformTaskWindow(servicesPool.Service.BusinessRuleManager.FailedBusinessRuleMessage, this.OwningParent);
				}
			} else {
				servicesPool.Service.BusinessRuleManager.AddFailedBusinessRuleMessage(
						"RequestForQuote status not valid to Approve "
						+ "RequestForQuote used to update data "
						+ "RequestForQuote status:" + (requestForQuote == null ? string.Empty : requestForQuote.RequestForQuoteStatus.ToString())
					);
				servicesPool.Service.ShowCannotPerformTaskWindow(servicesPool.Service.BusinessRuleManager.FailedBusinessRuleMessage, this.OwningParent);
			}
		}

		private void OpenQuoteButton_Click(Object sender, RoutedEventArgs e) {
		}

		private void UpdateQuantitiesFromQuoteButton_Click(Object sender, RoutedEventArgs e) {
		}

		private void RequestForQuoteLinesDataGrid_ColumnDisplayIndexChanged(object sender, System.Windows.Controls.DataGridColumnEventArgs e) {
			RecordRequestForQuoteLinesDataGridView();
		}

		private void RequestForQuoteLinesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e) {
		}

		private void RequestForQuoteLinesDataGrid_Edit(object sender, RoutedEventArgs e) {
		}
		private void RequestForQuoteLinesDataGrid_Delete(object sender, RoutedEventArgs e) {
		}

		#endregion Request For Quote Line information Events

		#region Summary information Events

		#endregion Summary information Events

		#region Status Buttons

		#endregion Status Buttons

		#endregion Child Control Events

		#endregion Event Handlers
#endif

	}
}
