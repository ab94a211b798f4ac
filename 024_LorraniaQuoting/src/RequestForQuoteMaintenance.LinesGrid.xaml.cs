/*
 * Sets which toolbar, status and line buttons are enabled on the request-for-quote maintenance
 * screen, fills the lines grid, and rebuilds that grid's columns. LoadControlsDataForCreateNew
 * fetches the request's lines through the line manager and attaches each line's kits from one kit
 * query. It then binds the collection to the grid and calls SetupRequestForQuoteLinesDataGrid to
 * recreate the columns and reapply user preferences. SetMainButtonsStatus reads shared state:
 * RequestForQuote, IsNew, IsEdit, _disableControls, the permission objects, the grid's selected
 * index and _requestForQuoteLine. SetupControlsForCreateNew clears the selected line before
 * recalculating and passing control to the base class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.Quoting
{
    public partial class RequestForQuoteMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region protected methods

        /// <summary>
        /// Enablement depends on three inputs: whether a request is loaded with controls not
        /// disabled, whether it is new, and whether it is in edit mode. Privileges are tested with
        /// "== true", so only an explicit true enables a button.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // A missing request or a set _disableControls flag sends control to the final else
            // branch, where New is the only enabled button.
            if (RequestForQuote != null && !_disableControls)
            {
                // A new, unsaved request has no stored record yet, so delete, document, print,
                // status changes, sales order and line actions are all turned off.
                if (this.IsNew)
                {
                    newButton.IsEnabled = false;

                    // For a new record Save and Reset follow AddPrivilege, while for an existing
                    // record they follow ModifyPrivilege.
                    if (!this.IsEdit)
                    {
                        saveButton.IsEnabled = false;
                        resetButton.IsEnabled = false;
                    }
                    else
                    {
                        saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                        resetButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                    }

                    deleteButton.IsEnabled = false;
                    documentButton.IsEnabled = false;
                    printButton.IsEnabled = false;

                    approveRequestForQuoteButton.IsEnabled = false;
                    submitRequestForQuoteButton.IsEnabled = false;
                    closeRequestForQuoteButton.IsEnabled = false;
                    draftRequestForQuoteButton.IsEnabled = false;

                    createSalesOrderButton.IsEnabled = false;

                    addLineByItemButton.IsEnabled = false;
                    addLineByQuoteButton.IsEnabled = false;
                    approveLineButton.IsEnabled = false;
                }
                else
                {
                    // On an existing record New is controlled by AddPrivilege, whatever the edit
                    // mode.
                    newButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;

                    // Outside edit mode the approve, submit and close buttons each follow their
                    // own permission object; close uses _completeRequestForQuotePermission. Draft
                    // has no permission check and is enabled whenever the status code is not
                    // "001".
                    if (!this.IsEdit)
                    {
                        saveButton.IsEnabled = false;
                        resetButton.IsEnabled = false;

                        // set status buttons logic
                        approveRequestForQuoteButton.IsEnabled = _approveRequestForQuotePermission.AccessPrivilege == true;
                        submitRequestForQuoteButton.IsEnabled = _submitRequestForQuotePermission.AccessPrivilege == true;
                        closeRequestForQuoteButton.IsEnabled = _completeRequestForQuotePermission.AccessPrivilege == true;
                        draftRequestForQuoteButton.IsEnabled = RequestForQuote.RequestForQuoteStatus.Code != "001";
                    }
                    else
                    {
                        // In edit mode all four status buttons are disabled, so the status cannot
                        // change until the edit is saved or reset.
                        saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                        resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;

                        approveRequestForQuoteButton.IsEnabled = false;
                        submitRequestForQuoteButton.IsEnabled = false;
                        closeRequestForQuoteButton.IsEnabled = false;
                        draftRequestForQuoteButton.IsEnabled = false;
                    }

                    // Print follows ModifyPrivilege and does not depend on edit mode.
                    printButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;

                    // create sales order button logic
                    if (RequestForQuote.ApproveDate != null && this.UserContext.Project == Lorrania.Client.Util.ProjectType.Tracking && _createSalesOrderPermission.AccessPrivilege == true)
                    {
                        // All three conditions must hold: an approve date is set, the project type
                        // is Tracking, and the sales-order permission grants access. For example,
                        // an approved request under any other project type leaves the button off.
                        createSalesOrderButton.IsEnabled = true;
                    }
                    else
                    {
                        createSalesOrderButton.IsEnabled = false;
                    }

                    // delete button logic
                    if (RequestForQuote.RequestForQuoteStatus.Code == "001")
                    {
                        // Delete is possible only for status code "001" with no ApprovedBy, and
                        // even then it still needs DeletePrivilege. Any other status disables it.
                        if (RequestForQuote.ApprovedBy != null)
                        {
                            deleteButton.IsEnabled = false;
                        }
                        else
                        {
                            deleteButton.IsEnabled = this.MaintenancePermission.DeletePrivilege == true;
                        }
                    }
                    else
                    {
                        deleteButton.IsEnabled = false;
                    }

                    // document button logic
                    documentButton.IsEnabled = _documentPermission.AccessPrivilege == true;

                    // line buttons logic
                    if (RequestForQuote.RequestForQuoteStatus.Code != "003")
                    {
                        // While the status code is not "003", adding lines by item or by quote
                        // follows ModifyPrivilege. Under "003" the add and approve-line buttons
                        // are disabled, and documentItem, openQuote and updateQuantities are not
                        // set in that branch, so they keep their previous state.
                        addLineByItemButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                        addLineByQuoteButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;

                        // A SelectedIndex below zero means no row is selected, so every button
                        // that acts on a row is disabled.
                        if (this.requestForQuoteLinesDataGrid.SelectedIndex < 0)
                        {
                            approveLineButton.IsEnabled = false;
                            documentItemButton.IsEnabled = false;
                            openQuoteButton.IsEnabled = false;
                            updateQuantitiesFromQuoteButton.IsEnabled = false;
                        }
                        else
                        {
                            // With a row selected, _requestForQuoteLine is dereferenced, so it
                            // must be set whenever a row is selected. The open-quote and
                            // update-quantities buttons need that line to carry a Quote.
                            // Approve-line reuses the request-level approve permission.
                            approveLineButton.IsEnabled = _approveRequestForQuotePermission.AccessPrivilege == true;
                            documentItemButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                            openQuoteButton.IsEnabled = (_requestForQuoteLine.Quote != null);
                            updateQuantitiesFromQuoteButton.IsEnabled = (_requestForQuoteLine.Quote != null);
                        }
                    }
                    else
                    {
                        addLineByItemButton.IsEnabled = false;
                        addLineByQuoteButton.IsEnabled = false;
                        approveLineButton.IsEnabled = false;
                    }
                }
            }
            else
            {
                // With no usable request, New is the only enabled button. Every other button is
                // disabled, including the row-level ones that the new-record branch leaves
                // untouched.
                newButton.IsEnabled = true;

                saveButton.IsEnabled = false;
                deleteButton.IsEnabled = false;
                resetButton.IsEnabled = false;
                documentButton.IsEnabled = false;
                printButton.IsEnabled = false;

                approveRequestForQuoteButton.IsEnabled = false;
                submitRequestForQuoteButton.IsEnabled = false;
                closeRequestForQuoteButton.IsEnabled = false;
                draftRequestForQuoteButton.IsEnabled = false;

                addLineByItemButton.IsEnabled = false;
                addLineByQuoteButton.IsEnabled = false;
                approveLineButton.IsEnabled = false;
                documentItemButton.IsEnabled = false;
                openQuoteButton.IsEnabled = false;
                updateQuantitiesFromQuoteButton.IsEnabled = false;

                createSalesOrderButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// For a new record, the only control data to load is the lines grid.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            LoadRequestForQuoteLinesDataGridData();
        }

        /// <summary>
        /// IsProcessing is raised for the whole load. ItemsSource is cleared first, so the grid
        /// drops its old binding before the line collection is replaced.
        /// </summary>
        private void LoadRequestForQuoteLinesDataGridData()
        {
            this.IsProcessing = true;

            requestForQuoteLinesDataGrid.ItemsSource = null;

            // The fetch runs only when the request and both managers are present. Otherwise the
            // grid is rebound to whatever list the request already holds.
            if (RequestForQuote != null && _requestForQuoteLineManager != null && _kitManager != null)
            {
                List<RequestForQuoteLine> requestForQuoteLineList =
                    _requestForQuoteLineManager.FindByRequestForQuoteId(RequestForQuote.Id);

                // A null result from the manager leaves any existing list in place. The next check
                // then ensures the grid always binds to a non-null collection, empty if needed.
                if (requestForQuoteLineList != null)
                {
                    RequestForQuote.RequestForQuoteLineList = new ObservableCollection<RequestForQuoteLine>(requestForQuoteLineList);
                }

                if (RequestForQuote.RequestForQuoteLineList == null)
                {
                    RequestForQuote.RequestForQuoteLineList = new ObservableCollection<RequestForQuoteLine>();
                }

                int requestForQuoteLineCount = RequestForQuote.RequestForQuoteLineList.Count;

                if (requestForQuoteLineCount > 0)
                {
                    List<Kit> kitList = _kitManager.FindByRequestForQuoteId(RequestForQuote.Id);

                    if (kitList != null)
                    {
                        for (int i = 0; i < requestForQuoteLineCount; i++)
                        {
                            RequestForQuoteLine currentRequestForQuoteLine = RequestForQuote.RequestForQuoteLineList[i];

                            currentRequestForQuoteLine.KitList = new ObservableCollection<Kit>(from kit1 in kitList
                                                                                               where kit1.RequestForQuoteLineFK == currentRequestForQuoteLine.Id
                                                                                               select kit1);
                        }
                    }
                }
            }

            // The grid binds to the ObservableCollection itself, so lines later added to or
            // removed from RequestForQuoteLineList appear in the grid without rebinding.
            requestForQuoteLinesDataGrid.ItemsSource = RequestForQuote.RequestForQuoteLineList;

            // Columns are rebuilt after the binding, and the status-dependent grid buttons are set
            // in the same step.
            SetupRequestForQuoteLinesDataGrid();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Each call clears the columns and recreates them in a fixed order. fieldCount is the
        /// insert position and grows by one after each column, so each Insert acts as an append.
        /// Every column is in View mode with automatic width, and its header text comes from the
        /// "Common" section of LorraniaGUILanguage.
        /// </summary>
        private void SetupRequestForQuoteLinesDataGrid()
        {
            Binding currentBinding = null;

            requestForQuoteLinesDataGrid.Columns.Clear();

            int fieldCount = 0;

            LorraniaDataGridTextColumn descriptionTextColumn = new LorraniaDataGridTextColumn();
            descriptionTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionTextColumn.ColumnMode = ColumnMode.View;
            descriptionTextColumn.Binding = new Binding("PartNumberRevisionDescription");
            descriptionTextColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, descriptionTextColumn);
            fieldCount++;

            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.View;
            quantityColumn.Binding = new Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, quantityColumn);
            fieldCount++;

            LorraniaDataGridTextColumn priceTypeTextColumn = new LorraniaDataGridTextColumn();
            priceTypeTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PriceType"));
            priceTypeTextColumn.ColumnMode = ColumnMode.View;
            priceTypeTextColumn.Binding = new Binding("PriceType.Description");
            priceTypeTextColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, priceTypeTextColumn);
            fieldCount++;

            LorraniaDataGridCurrencyColumn costColumn = new LorraniaDataGridCurrencyColumn();
            costColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost"));
            costColumn.ColumnMode = ColumnMode.View;
            costColumn.Binding = new Binding("Cost");
            costColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, costColumn);
            fieldCount++;

            // The column always binds to MarkupPercentage. Only its header changes, showing markup
            // or margin according to the current division's UseMarkup parameter.
            LorraniaDataGridPercentColumn markupPercentageColumn = new LorraniaDataGridPercentColumn();

            if (this.UserContext.CurrentDivision.DivisionParameter.UseMarkup == true)
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
            }
            else
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"));
            }

            markupPercentageColumn.ColumnMode = ColumnMode.View;
            markupPercentageColumn.Binding = new Binding("MarkupPercentage");
            markupPercentageColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, markupPercentageColumn);
            fieldCount++;

            LorraniaDataGridCurrencyColumn priceColumn = new LorraniaDataGridCurrencyColumn();
            priceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
            priceColumn.ColumnMode = ColumnMode.View;
            priceColumn.Binding = new Binding("Price");
            priceColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, priceColumn);
            fieldCount++;

            LorraniaDataGridCurrencyColumn surchargeColumn = new LorraniaDataGridCurrencyColumn();
            surchargeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Surcharge"));
            surchargeColumn.ColumnMode = ColumnMode.View;
            surchargeColumn.Binding = new Binding("Surcharge");
            surchargeColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, surchargeColumn);
            fieldCount++;

            LorraniaDataGridUnitColumn vendorUnitColumn = new LorraniaDataGridUnitColumn();
            vendorUnitColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "VendorUnit"));
            vendorUnitColumn.ColumnMode = ColumnMode.View;
            vendorUnitColumn.Binding = new Binding("VendorUnit");
            vendorUnitColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, vendorUnitColumn);
            fieldCount++;

            LorraniaDataGridStandardCurrencyColumn extendedPriceColumn = new LorraniaDataGridStandardCurrencyColumn();
            extendedPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedPrice"));
            extendedPriceColumn.ColumnMode = ColumnMode.View;
            extendedPriceColumn.Binding = new Binding("ExtendedPrice");
            extendedPriceColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, extendedPriceColumn);
            fieldCount++;

            LorraniaDataGridCurrencyColumn toolingChargeColumn = new LorraniaDataGridCurrencyColumn();
            toolingChargeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ToolingCharge"));
            toolingChargeColumn.ColumnMode = ColumnMode.View;
            toolingChargeColumn.Binding = new Binding("ToolingCharge");
            toolingChargeColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, toolingChargeColumn);
            fieldCount++;

            LorraniaDataGridMeasureColumn extendedWeightColumn = new LorraniaDataGridMeasureColumn();
            extendedWeightColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedWeightShort"));
            extendedWeightColumn.ColumnMode = ColumnMode.View;
            // ExtendedWeight gets an explicit OneWay binding, while the other columns keep the
            // default mode of their bindings.
            currentBinding = new Binding("ExtendedWeight");
            currentBinding.Mode = BindingMode.OneWay;
            extendedWeightColumn.Binding = currentBinding;
            extendedWeightColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, extendedWeightColumn);
            fieldCount++;

            LorraniaDataGridCheckBoxColumn quoteRequiredCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            quoteRequiredCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Required"));
            quoteRequiredCheckBoxColumn.ColumnMode = ColumnMode.View;
            quoteRequiredCheckBoxColumn.Binding = new Binding("QuoteRequired");
            quoteRequiredCheckBoxColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, quoteRequiredCheckBoxColumn);
            fieldCount++;

            LorraniaDataGridTextColumn quoteNumberTextColumn = new LorraniaDataGridTextColumn();
            quoteNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuoteNumber"));
            quoteNumberTextColumn.ColumnMode = ColumnMode.View;
            // Dotted paths such as Quote.QuoteNumber show an empty cell when an intermediate
            // object is null, because WPF binding does not throw in that case.
            quoteNumberTextColumn.Binding = new Binding("Quote.QuoteNumber");
            quoteNumberTextColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, quoteNumberTextColumn);
            fieldCount++;

            LorraniaDataGridCheckBoxColumn quoteApprovedCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            quoteApprovedCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuoteApproved"));
            quoteApprovedCheckBoxColumn.ColumnMode = ColumnMode.View;
            quoteApprovedCheckBoxColumn.Binding = new Binding("QuoteApproved");
            quoteApprovedCheckBoxColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, quoteApprovedCheckBoxColumn);
            fieldCount++;

            LorraniaDataGridCheckBoxColumn quoteCompletedCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            quoteCompletedCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuoteCompleted"));
            quoteCompletedCheckBoxColumn.ColumnMode = ColumnMode.View;
            quoteCompletedCheckBoxColumn.Binding = new Binding("QuoteCompleted");
            quoteCompletedCheckBoxColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, quoteCompletedCheckBoxColumn);
            fieldCount++;

            LorraniaDataGridCheckBoxColumn didNotGetCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            didNotGetCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DidNotGet"));
            didNotGetCheckBoxColumn.ColumnMode = ColumnMode.View;
            didNotGetCheckBoxColumn.Binding = new Binding("DidNotGet");
            didNotGetCheckBoxColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, didNotGetCheckBoxColumn);
            fieldCount++;

            LorraniaDataGridTextColumn unitOfMeasureSetTextColumn = new LorraniaDataGridTextColumn();
            unitOfMeasureSetTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AlternativeUnitOfMeasureSet"));
            unitOfMeasureSetTextColumn.ColumnMode = ColumnMode.View;
            unitOfMeasureSetTextColumn.Binding = new Binding("UnitOfMeasureSet.Name");
            unitOfMeasureSetTextColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, unitOfMeasureSetTextColumn);
            fieldCount++;

            LorraniaDataGridQuantityColumn alternativeQuantityColumn = new LorraniaDataGridQuantityColumn();
            alternativeQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AlternativeQuantity"));
            alternativeQuantityColumn.ColumnMode = ColumnMode.View;
            alternativeQuantityColumn.Binding = new Binding("AlternativeQuantity");
            alternativeQuantityColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, alternativeQuantityColumn);
            fieldCount++;

            LorraniaDataGridCurrencyColumn alternativePriceColumn = new LorraniaDataGridCurrencyColumn();
            alternativePriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AlternativePrice"));
            alternativePriceColumn.ColumnMode = ColumnMode.View;
            alternativePriceColumn.Binding = new Binding("AlternativePrice");
            alternativePriceColumn.Width = DataGridLength.Auto;
            requestForQuoteLinesDataGrid.Columns.Insert(fieldCount, alternativePriceColumn);
            fieldCount++;

            // ShowButtons is called only when a request exists. Under status code "003" its third
            // flag is false, otherwise true. With no request the grid keeps whatever buttons it
            // showed before.
            if (RequestForQuote != null)
            {
                if ((RequestForQuote.RequestForQuoteStatus != null) && (RequestForQuote.RequestForQuoteStatus.Code == "003"))
                {
                    this.requestForQuoteLinesDataGrid.ShowButtons(false, true, false);
                }
                else
                {
                    this.requestForQuoteLinesDataGrid.ShowButtons(false, true, true);
                }
            }

            // User preferences are loaded after all columns exist, so they apply to the newly
            // created set rather than to the cleared one.
            this.requestForQuoteLinesDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// The grid selection and _requestForQuoteLine are reset together, so later button logic
        /// does not read a line from a previous request. IsProcessing covers only this reset.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            this.IsProcessing = true;

            requestForQuoteLinesDataGrid.SelectedIndex = -1;
            _requestForQuoteLine = null;

            this.IsProcessing = false;

            // The steps run in this order: the request is recalculated, then the base setup runs,
            // then the document amount is loaded. Finally focus moves to the customer
            // request-for-quote number box.
            RecalculateRequestForQuote();
            
            base.SetupControlsForCreateNew();

            LoadDocumentAmount();
            customerRequestForQuoteNumberTextBox.Focus();
        }

        #endregion protected methods
    }
}
