/*
 * Manages the purchase order receiving screen's line grid, the switch into edit mode under a
 * record lock, and the save and delete hooks of the base maintenance control. Edit takes or breaks
 * the lock, sets _mode to Open and rebuilds the grid, whose line buttons depend on that mode and
 * on the header status. SaveData turns the header status into inventory transactions and activity
 * log entries, saves them with the receiving in one LorraniaTransaction, and writes the logs only
 * after that commit. Shared state includes _mode, _activityLogs, the original status and term
 * snapshots, _updateLastCost, LockedFile and the IsProcessing flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Services.Maintenance.Service;

using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.PurchaseOrders.Util;
using Lorrania.Persistence;
using System.Data.Linq;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderReceivingMain.xaml
    /// </summary>
    public partial class PurchaseOrderReceivingMain : LorraniaMaintenanceWindowUserControl
    {
        #region setup

        #region setup PurchaseOrderReceivingLines DataGrid
        /// <summary>
        /// Setups the purchase order receipt lines data grid.
        /// </summary>
        private void SetupPurchaseOrderReceivingLinesDataGrid()
        {
            // The grid is rebuilt from scratch on each call; Edit calls this again after switching
            // mode, so without clearing, every column would be added a second time.
            this.purchaseOrderReceivingLinesDataGrid.Columns.Clear();

            // Insertion index for the next column; each block inserts at this index and then
            // increments it, so columns appear in the order they are built here.
            int columnPosition = 0;

            //create the columns
            Lorrania.Controls.LorraniaDataGridTextColumn lineReferenceNumberColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            // Header texts are localized strings looked up by key in the "Common" section of the
            // GUI language resources.
            lineReferenceNumberColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            // Every column in this grid is set to ColumnMode.View, so the grid only displays line
            // data.
            lineReferenceNumberColumn.ColumnMode = ColumnMode.View;
            lineReferenceNumberColumn.Binding = new Binding("LineReferenceNumber");
            lineReferenceNumberColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, lineReferenceNumberColumn);
            columnPosition++;

            Lorrania.Controls.LorraniaDataGridTextColumn statusColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            statusColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Status"));
            statusColumn.ColumnMode = ColumnMode.View;
            // Nested binding path into the line's status object, so the status description is
            // shown rather than the status itself.
            statusColumn.Binding = new Binding("PurchaseOrderReceivingLineStatus.Description");
            statusColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, statusColumn);
            columnPosition++;

            // Dates use the date column type so they get date formatting instead of plain text.
            Lorrania.Controls.LorraniaDataGridDateColumn confirmDateColumn = new Lorrania.Controls.LorraniaDataGridDateColumn();
            confirmDateColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ConfirmDate"));
            confirmDateColumn.ColumnMode = ColumnMode.View;
            confirmDateColumn.Binding = new Binding("ConfirmDate");
            confirmDateColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, confirmDateColumn);
            columnPosition++;

            Lorrania.Controls.LorraniaDataGridDateColumn postDateColumn = new Lorrania.Controls.LorraniaDataGridDateColumn();
            postDateColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "PostDate"));
            postDateColumn.ColumnMode = ColumnMode.View;
            postDateColumn.Binding = new Binding("PostDate");
            postDateColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, postDateColumn);
            columnPosition++;

            Lorrania.Controls.LorraniaDataGridTextColumn partNumberColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            partNumberColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.View;
            // Part number and description come from the linked Item, not from fields on the line
            // itself.
            partNumberColumn.Binding = new Binding("Item.PartNumberExtend");
            partNumberColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, partNumberColumn);
            columnPosition++;

            Lorrania.Controls.LorraniaDataGridTextColumn revisionColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            revisionColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revisionColumn.ColumnMode = ColumnMode.View;
            revisionColumn.Binding = new Binding("Revision");
            revisionColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, revisionColumn);
            columnPosition++;

            Lorrania.Controls.LorraniaDataGridTextColumn descriptionColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            descriptionColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.View;
            descriptionColumn.Binding = new Binding("Item.Description");
            descriptionColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, descriptionColumn);
            columnPosition++;

            // Dimensions and quantities use the decimal column type for numeric formatting.
            Lorrania.Controls.LorraniaDataGridDecimalColumn stockWidthColumn = new Lorrania.Controls.LorraniaDataGridDecimalColumn();
            stockWidthColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "StockWidth"));
            stockWidthColumn.ColumnMode = ColumnMode.View;
            stockWidthColumn.Binding = new Binding("StockWidth");
            stockWidthColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, stockWidthColumn);
            columnPosition++;

            Lorrania.Controls.LorraniaDataGridDecimalColumn stockLengthColumn = new Lorrania.Controls.LorraniaDataGridDecimalColumn();
            stockLengthColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "StockLength"));
            stockLengthColumn.ColumnMode = ColumnMode.View;
            stockLengthColumn.Binding = new Binding("StockLength");
            stockLengthColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, stockLengthColumn);
            columnPosition++;

            Lorrania.Controls.LorraniaDataGridDecimalColumn quantityColumn = new Lorrania.Controls.LorraniaDataGridDecimalColumn();
            quantityColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.View;
            quantityColumn.Binding = new Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, quantityColumn);
            columnPosition++;

            // Ordered quantity sits right after the received quantity so the two can be compared
            // side by side.
            Lorrania.Controls.LorraniaDataGridDecimalColumn quantityOrderedColumn = new Lorrania.Controls.LorraniaDataGridDecimalColumn();
            quantityOrderedColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "QuantityOrderedShort"));
            quantityOrderedColumn.ColumnMode = ColumnMode.View;
            quantityOrderedColumn.Binding = new Binding("QuantityOrdered");
            quantityOrderedColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, quantityOrderedColumn);
            columnPosition++;

            // Defaults to foreign currency display when no receiving is loaded or its flag is
            // null.
            bool showByHomeCurrency = false;
            if (this.PurchaseOrderReceiving != null)
            {
                showByHomeCurrency = this.PurchaseOrderReceiving.ShowByHomeCurrency ?? false;
            }

            Lorrania.Controls.LorraniaDataGridCurrencyColumn priceColumn = new Lorrania.Controls.LorraniaDataGridCurrencyColumn();
            priceColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Price"));
            priceColumn.ColumnMode = ColumnMode.View;
            // The currency flag picks the bound property, e.g. ShowByHomeCurrency true binds
            // "Price", otherwise "ForeignCurrencyPrice"; the flag is read only when the grid is
            // built.
            if (showByHomeCurrency)
            {
                priceColumn.Binding = new Binding("Price");
            }
            else
            {
                priceColumn.Binding = new Binding("ForeignCurrencyPrice");
            }
            priceColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, priceColumn);
            columnPosition++;

            // The extended amount follows the same currency switch as the price, so both columns
            // always show the same currency.
            Lorrania.Controls.LorraniaDataGridStandardCurrencyColumn extendedAmountColumn = new Lorrania.Controls.LorraniaDataGridStandardCurrencyColumn();
            extendedAmountColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount"));
            extendedAmountColumn.ColumnMode = ColumnMode.View;
            if (showByHomeCurrency)
            {
                extendedAmountColumn.Binding = new Binding("ExtendedAmount");
            }
            else
            {
                extendedAmountColumn.Binding = new Binding("ForeignCurrencyExtendedAmount");
            }
            extendedAmountColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, extendedAmountColumn);
            columnPosition++;

            Lorrania.Controls.LorraniaDataGridTextColumn lotNumberColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            lotNumberColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            lotNumberColumn.ColumnMode = ColumnMode.View;
            lotNumberColumn.Binding = new Binding("LotNumber");
            lotNumberColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, lotNumberColumn);
            columnPosition++;

            // The landed cost column is added only when _showLandedCost is true; when it is false,
            // the comment column takes its index.
            if (this._showLandedCost == true)
            {
                Lorrania.Controls.LorraniaDataGridCurrencyColumn landedCostColumn = new Lorrania.Controls.LorraniaDataGridCurrencyColumn();
                landedCostColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "LandedCost"));
                landedCostColumn.ColumnMode = ColumnMode.View;
                landedCostColumn.Binding = new Binding("LandedCost");
                landedCostColumn.Width = DataGridLength.Auto;
                this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, landedCostColumn);
                columnPosition++;
            }

            Lorrania.Controls.LorraniaDataGridTextColumn commentColumn = new Lorrania.Controls.LorraniaDataGridTextColumn();
            commentColumn.Header = new Lorrania.Controls.LorraniaDataGridColumnHeader(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Comment"));
            commentColumn.ColumnMode = ColumnMode.View;
            commentColumn.Binding = new Binding("Comment");
            commentColumn.Width = DataGridLength.Auto;
            this.purchaseOrderReceivingLinesDataGrid.Columns.Insert(columnPosition, commentColumn);
            columnPosition++;

            //setup the line buttons
            if (this._mode == FileMode.Open)
            {
                // Adding or deleting lines needs both the privilege and header status code "002"
                // (Open); a null privilege counts as denied. For example, an audited receiving
                // shows neither button even for a user with full rights.
                bool allowCreateLines = (this.MaintenancePermission.AddPrivilege ?? false) && this.PurchaseOrderReceiving.PurchaseOrderReceivingStatus.Code == "002" /*Open*/;
                bool allowDeleteLines = (this.MaintenancePermission.DeletePrivilege ?? false) && this.PurchaseOrderReceiving.PurchaseOrderReceivingStatus.Code == "002" /*Open*/;

                // The middle button is shown in both branches; only the create and delete buttons
                // vary.
                this.purchaseOrderReceivingLinesDataGrid.ShowButtons(allowCreateLines, true, allowDeleteLines);
            }
            else //mode is new
            {
                // When the mode is not Open, only the middle line button is shown.
                this.purchaseOrderReceivingLinesDataGrid.ShowButtons(false, true, false);
            }

            // Load user preferences to check visiblity of columns.
            this.purchaseOrderReceivingLinesDataGrid.LoadUserPreferences();            
        }
        #endregion

        #region Overwrite base methods
        /// <summary>
        /// Setups the controls for edit.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // IsProcessing stays raised while the totals are recalculated and the first row is
            // selected, and is lowered before the open tab is reloaded.
            this.IsProcessing = true;

            this.RecalculcatePurchaseOrderReceiving();

            // Index -1 clears the selection for an empty grid; otherwise the first line is
            // selected.
            int index = -1;
            if (this.purchaseOrderReceivingLinesDataGrid.Items.Count > 0)
            {
                index = 0;
            }
            this.purchaseOrderReceivingLinesDataGrid.SelectedIndex = index;
            // The as cast leaves the current line null when nothing is selected.
            this._purchaseOrderReceivingLine = this.purchaseOrderReceivingLinesDataGrid.SelectedItem as PurchaseOrderReceivingLine;

            this.IsProcessing = false;

            // Only the tab currently shown is refreshed for the newly opened record; other tabs
            // are left alone.
            if (this.itemInformationTabControl.SelectedItem != null)
            {
                LorraniaTabItem item = this.itemInformationTabControl.SelectedItem as LorraniaTabItem;
                switch (item.Name)
                {
                    case "activityLogTabItem":
                        // The loaded flag is cleared first, marking the tab as stale, and the
                        // focus handler is then called directly with null sender and arguments.
                        this._activityLogsTabLoaded = false;
                        this.ActivityLogTabItem_GotFocus(null, null);
                        break;
                    case "qualityControlInformationTabItem":
                        // The same pattern applies to the quality control tab: mark it unloaded,
                        // then load it again.
                        this._qualityControlTabItemLoaded = false;
                        this.LoadQualityControl();
                        break;
                }
            }

            // Document amounts are loaded after the line selection and tab refresh, and the base
            // setup runs last.
            this.LoadDocumentAmount();

            base.SetupControlsForOpenExist();
        }
        #endregion

        #endregion

        #region Global Events

        #region Normal Modes

        /// <summary>
        /// Handles the Click event of the EditButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            // All edit handling is done in Edit, which can still refuse when the record is locked
            // by someone else.
            this.Edit();
        }
        #endregion

        #endregion

        #region Global Methods

        #region Normal Modes

        /// <summary>
        /// Edits this instance.
        /// </summary>
        private void Edit()
        {
            // Nothing is loaded, so there is nothing to lock or edit.
            if (this.PurchaseOrderReceiving == null)
            {
                return;
            }

            // Looks up an existing lock on this record by its Id under lock code "004".
            this.LockedFile = LockFile.FindLockedFile("004", this.PurchaseOrderReceiving.Id);
            if (this.LockedFile == null)
            {
                // No lock exists, so one is created for the current user; a lock already held by
                // this same user is kept as is.
                this.LockedFile = LockFile.LockAFile("004", this.UserContext, this.PurchaseOrderReceiving.Id);
            }
            else if (this.LockedFile.User.Id != this.UserContext.CurrentUser.Id)
            {
                // Another user holds the lock; the message starts with a localized text followed
                // by that user's full name.
                string message = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartOneDialogMessage");
                message += this.LockedFile.User.FullName;

                // Users with the unlock permission may break the lock: on confirmation the old
                // lock is deleted and a new one is taken for the current user.
                if (this._purchaseOrderPermissions.PurchaseOrderReceivingUnlockPurchaseOrderReceiving.AccessPrivilege == true)
                {
                    message += Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartFourDialogMessage");
                    bool? showDialog = Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(message);

                    // The dialog result is a nullable bool, so only an explicit true breaks the
                    // lock; false or null leaves edit mode unchanged.
                    if (showDialog == true)
                    {
                        LockFile.DeleteALockedFile(this.LockedFile);
                        this.LockedFile = LockFile.LockAFile("004", this.UserContext, this.PurchaseOrderReceiving.Id);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Without the unlock permission the user is only told who holds the lock, and
                    // edit mode is not entered.
                    message += Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartThreeDialogMessage");
                    Lorrania.Client.UIManager.UIManager.ShowInformationMessageBox(message);

                    return;
                }
            }

            // The mode must be set before the grid is rebuilt, because
            // SetupPurchaseOrderReceivingLinesDataGrid reads _mode to decide which line buttons to
            // show.
            this._mode = FileMode.Open;

            this.SetupPurchaseOrderReceivingLinesDataGrid();

            // Control and main button states are refreshed after the mode change so they reflect
            // edit mode.
            this.SetControlsStatus();

            this.SetMainButtonsStatus();
        }

        /// <summary>
        /// Validates the save data.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSaveData()
        {
            // A term is required only when an invoice date is set, the invoice number text is not
            // null and no term is selected; e.g. an invoice date with an empty term combo shows
            // the warning and blocks the save.
            if (this.invoiceDateDatePicker.Value.HasValue && this.invoiceNumberTextBox.Text != null && this.termComboBox.SelectedItem == null)
            {
                string message = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "TermsBlankValidationDialogMessage");
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(message);
                return false;
            }

            // When this division flag is true, every line needs a general ledger account; the
            // first line without one shows a single warning and stops the check.
            if (this.UserContext.CurrentDivision.DivisionParameter.LORRANIASolutionsAccounting == true)
            {
                foreach (PurchaseOrderReceivingLine line in this.PurchaseOrderReceiving.PurchaseOrderReceivingLineList)
                {
                    if (line.GeneralLedgerAccount == null)
                    {
                        string message = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "GeneralLedgerBlankValidationDialogMessage");
                        Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(message);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Corrects the validate data.
        /// </summary>
        protected override void CorrectSaveData()
        {
            // Lines whose parent reference is null are linked back to the current receiving so
            // that every saved line points to its header; lines already linked are not changed.
            foreach (PurchaseOrderReceivingLine purchaseOrderReceivingLine in this.PurchaseOrderReceiving.PurchaseOrderReceivingLineList)
            {
                if (purchaseOrderReceivingLine.PurchaseOrderReceiving == null)
                {
                    purchaseOrderReceivingLine.PurchaseOrderReceiving = this.PurchaseOrderReceiving;
                }
            }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // activityLog is reused for each entry created below; every entry is also added to
            // _activityLogs, which is written after the save.
            ActivityLog activityLog = null;
            List<ItemInventoryTransaction> itemInventoryTransactions;

            //need to save a file and some associated files...
            if (this.PurchaseOrderReceiving != null)
            {                                                                                                                                 
                // IsProcessing is lowered again on both the failure return and the success path.
                this.IsProcessing = true;

                #region audit order

                // Transactions are only collected here; they are saved later inside the same
                // database transaction as the receiving.
                itemInventoryTransactions = new List<ItemInventoryTransaction>();

                // When the header is audited ("003"), each confirmed ("002") line produces one
                // receipt inventory transaction.
                if (this.PurchaseOrderReceiving.PurchaseOrderReceivingStatus.Code == "003") //audited status
                {
                    for (int i = 0, length = this.PurchaseOrderReceiving.PurchaseOrderReceivingLineList.Count; i < length; i++)
                    {
                        PurchaseOrderReceivingLine purchaseOrderReceivingLine = this.PurchaseOrderReceiving.PurchaseOrderReceivingLineList[i];
                        if (purchaseOrderReceivingLine.PurchaseOrderReceivingLineStatus.Code == "002") //confirmed status
                        {
                            // Null quantity, vendor unit or price count as 0.
                            decimal quantity = 0;
                            if (purchaseOrderReceivingLine.Quantity != null)
                            {
                                quantity = (decimal)purchaseOrderReceivingLine.Quantity;
                            }

                            decimal vendorUnit = 0;
                            if (purchaseOrderReceivingLine.VendorUnit != null)
                            {
                                vendorUnit = (decimal)purchaseOrderReceivingLine.VendorUnit;
                            }

                            decimal price = 0;
                            if (purchaseOrderReceivingLine.Price != null)
                            {
                                price = (decimal)purchaseOrderReceivingLine.Price;
                            }

                            Item item = purchaseOrderReceivingLine.Item;
                            ItemInventoryLocation itemInventoryLocation = purchaseOrderReceivingLine.ItemInventoryLocation;
                            
                            // Lines without an item or an inventory location produce no
                            // transaction.
                            if(item != null && itemInventoryLocation != null)
                            {
                                // Converts from purchase units: a factor of 0 or an overridden
                                // unit set uses 1, which also avoids dividing by zero. For
                                // example, quantity 5, vendor unit 2, price 3 and factor 12 give
                                // quantity 60 and unit cost 6 / 12 = 0.5.
                                decimal purchaseUnitOfMeasureValue = 0;
                                if(purchaseOrderReceivingLine.UnitOfMeasureSet != null)
                                {
                                    purchaseUnitOfMeasureValue = purchaseOrderReceivingLine.UnitOfMeasureSet.PurchaseUnitOfMeasureValue;

                                }
                                if(purchaseUnitOfMeasureValue == 0 || purchaseOrderReceivingLine.UnitOfMeasureSet.PurchaseUnitOfMeasureOverride.Value)
                                {
                                    purchaseUnitOfMeasureValue = 1;
                                }
                                ItemInventoryTransaction transaction = InventoryParameter.CreatePurchaseOrderReceivingItemInventoryTransaction(item, itemInventoryLocation, purchaseOrderReceivingLine.LotNumber, this.PurchaseOrderReceiving, quantity * purchaseUnitOfMeasureValue, (vendorUnit * price)/purchaseUnitOfMeasureValue);              
                                if (transaction != null)
                                {
                                    // Audited receipts mark the transaction as changed and also
                                    // flag it to set the item's last cost.
                                    transaction.IsChanged = true;
                                    transaction.SetAsLastCost = true;
                                    itemInventoryTransactions.Add(transaction);
                                }
                            }
                        }
                    }

                    // Logs "Audited" when there is no original status, or when the status object
                    // changed and the original was not closed; an original status of closed
                    // ("004") logs "ReOpened" instead. If the original status is the same object
                    // as the current one, no log is added.
                    if (this._originalPurchaseOrderReceivingStatus == null || (this._originalPurchaseOrderReceivingStatus != null && this._originalPurchaseOrderReceivingStatus != this.PurchaseOrderReceiving.PurchaseOrderReceivingStatus && this._originalPurchaseOrderReceivingStatus.Code != "004"))
                    {
                        activityLog = Lorrania.Client.Log.LogActivity.CreatedBasicLog("075" /*Audited*/, string.Empty, string.Empty, string.Empty);
                        activityLog.PurchaseOrderReceivingFK = this.PurchaseOrderReceiving.Id;
                        this._activityLogs.Add(activityLog);
                    }
                    else if (this._originalPurchaseOrderReceivingStatus.Code == "004") //closed status
                    {
                        activityLog = Lorrania.Client.Log.LogActivity.CreatedBasicLog("076" /*ReOpened*/, string.Empty, string.Empty, string.Empty);
                        activityLog.PurchaseOrderReceivingFK = this.PurchaseOrderReceiving.Id;
                        this._activityLogs.Add(activityLog);
                    }
                }
                else if (this.PurchaseOrderReceiving.PurchaseOrderReceivingStatus.Code == "004") //closed status
                {
                    // When the header is closed, transactions are built only if _updateLastCost is
                    // true, and only for lines in audited ("003") status.
                    if (this._updateLastCost == true)
                    {
                        for (int i = 0, length = this.PurchaseOrderReceiving.PurchaseOrderReceivingLineList.Count; i < length; i++)
                        {
                            PurchaseOrderReceivingLine purchaseOrderReceivingLine = this.PurchaseOrderReceiving.PurchaseOrderReceivingLineList[i];
                            if (purchaseOrderReceivingLine.PurchaseOrderReceivingLineStatus.Code == "003") //audited status
                            {
                                decimal vendorUnit = 0;
                                if (purchaseOrderReceivingLine.VendorUnit != null)
                                {
                                    vendorUnit = (decimal)purchaseOrderReceivingLine.VendorUnit;
                                }

                                decimal price = 0;
                                if (purchaseOrderReceivingLine.Price != null)
                                {
                                    price = (decimal)purchaseOrderReceivingLine.Price;
                                }

                                Item item = purchaseOrderReceivingLine.Item;
                                ItemInventoryLocation itemInventoryLocation = purchaseOrderReceivingLine.ItemInventoryLocation;
                                if (item != null && itemInventoryLocation != null)
                                {
                                    // This overload is passed only the cost vendorUnit * price,
                                    // e.g. 2 * 3 = 6, with no quantity and no purchase unit
                                    // factor, and SetAsLastCost is not set here.
                                    ItemInventoryTransaction transaction = InventoryParameter.CreatePurchaseOrderReceivingItemInventoryTransaction(item, itemInventoryLocation, purchaseOrderReceivingLine.LotNumber, this.PurchaseOrderReceiving, vendorUnit * price);
                                    if (transaction != null)
                                    {
                                        transaction.IsChanged = true;
                                        itemInventoryTransactions.Add(transaction);
                                    }
                                }
                            }
                            
                        }
                    }

                    // A "Closed" log is added on every save while the header is closed, whatever
                    // the original status was.
                    activityLog = Lorrania.Client.Log.LogActivity.CreatedBasicLog("121" /*Closed*/, string.Empty, string.Empty, string.Empty);
                    activityLog.PurchaseOrderReceivingFK = this.PurchaseOrderReceiving.Id;
                    this._activityLogs.Add(activityLog);   
                }

                // Logs "Terms Changed" when a term was added, removed, or replaced by one with a
                // different TermPK; the new description comes first, then the old one, with an
                // empty string for a missing side.
                if ((this._originalTerm == null && this.PurchaseOrderReceiving.Term != null) || ((this._originalTerm != null && this.PurchaseOrderReceiving.Term == null) || (this._originalTerm != null && this.PurchaseOrderReceiving.Term != null && this._originalTerm.TermPK != this.PurchaseOrderReceiving.Term.TermPK)))
                {
                    activityLog = Lorrania.Client.Log.LogActivity.CreatedBasicLog("120" /*Terms Changed*/, (this.PurchaseOrderReceiving.Term != null) ? this.PurchaseOrderReceiving.Term.Description : string.Empty, (this._originalTerm != null) ? this._originalTerm.Description : string.Empty, string.Empty);
                    activityLog.PurchaseOrderReceivingFK = this.PurchaseOrderReceiving.Id;
                    this._activityLogs.Add(activityLog);
                }
                #endregion

                try
                {
                    // The receiving and all collected inventory transactions are saved in one
                    // LorraniaTransaction; Complete is called only after every save succeeds, so
                    // an exception leaves it uncalled.
                    using (LorraniaTransaction trx = new LorraniaTransaction())
                    {
                        PurchaseOrderParameter.SavePurchaseOrderReceiving(this.PurchaseOrderReceiving);
                        for (int i = 0, length = itemInventoryTransactions.Count; i < length; i++)
                        {
                            ItemInventoryTransaction itemInventoryTransaction = itemInventoryTransactions[i];
                            this._itemInventoryTransactionManager.Save(itemInventoryTransaction);
                        }

                        trx.Complete();
                    }
                }
                catch (Exception ex)
                {
                    // The error message includes the full exception text; returning false leaves
                    // IsEdit unchanged and writes no activity logs.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSavePurchaseOrderReceivingErrorDialogMessage", new string[] { ex.ToString() }));
                    
                    this.IsProcessing = false;
                    return false;                   
                }

                // Activity logs are written only after the transaction has completed and outside
                // it, so a log failure cannot affect the saved receiving.
                if (this._activityLogs.Count > 0)
                {
                    this.CreateLineActivityLogs(this._activityLogs, null);
                }

                // Leaving edit mode happens only after a successful save.
                this.IsEdit = false;   

                this.IsProcessing = false;
            }

            // Also returns true when no receiving is loaded, in which case nothing is saved.
            return true;
        }

        /// <summary>
        /// Stamps each log with the receiving Id and, when a line is given, with that line's Id,
        /// then saves them all at once; SaveData passes null, so only the header key is set. A
        /// failure is shown to the user and not rethrown, so the caller carries on.
        /// </summary>
        private void CreateLineActivityLogs(List<ActivityLog> logs, PurchaseOrderReceivingLine purchaseOrderReceivingLine)
        {
            for (int i = 0; i < logs.Count; i++)
            {
                logs[i].PurchaseOrderReceivingFK = this.PurchaseOrderReceiving.Id;

                if (purchaseOrderReceivingLine != null)
                {
                    logs[i].PurchaseOrderReceivingLineFK = purchaseOrderReceivingLine.Id;
                }
            }

            try
            {
                Lorrania.Client.Log.LogActivity.SaveActivityLogs(logs);
            }
            catch (Exception ex)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", new string[] { ex.ToString() }));
            }
        }

        /// <summary>
        /// Validates the delete data.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateDeleteData()
        {
            // Deletion is refused if any line is in audited ("003") status; the first such line
            // shows the error and stops the check.
            for (int i = 0, length = this.PurchaseOrderReceiving.PurchaseOrderReceivingLineList.Count; i < length; i++)
            {
                PurchaseOrderReceivingLine purchaseOrderReceivingLine = this.PurchaseOrderReceiving.PurchaseOrderReceivingLineList[i];
                if(purchaseOrderReceivingLine.PurchaseOrderReceivingLineStatus.Code == "003") // audited status
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "CannotDeleteDialogMessage"));
                    return false;
                }

            }

            return true;
        }
        #endregion    
        #endregion
    }
}
