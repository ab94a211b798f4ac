/*
 * Drives a sales order maintenance window: it builds the columns for the correspondence and
 * quality control lists, fills the screen when an existing order opens, and recomputes the order
 * totals from its lines. When an order opens, the first line is selected, the tab-loaded flags are
 * reset and only the tab on screen is filled; other tabs fill on first demand through their flags.
 * Editing takes a per-order lock first, then switches the window into edit mode. Saving back-links
 * the lines, writes the order and then writes any queued activity logs. Printing picks a report
 * class by report type code, feeds it a one-order list with lots and kits attached, and fills
 * division header parameters; the remaining handlers pick a customer and update search criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.SalesOrders.Report;
using Lorrania.SalesOrders.Report.Design;
using Lorrania.Services.Cache;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrderMain.xaml
    /// </summary>
    public partial class SalesOrderMain : LorraniaMaintenanceWindowUserControl
    {
        #region Sales Order Correspondence

        /// <summary>
        /// Builds a new GridView on each call and replaces the list's View, so calling it again
        /// leaves no duplicate columns; each column binds to a property path on the correspondence
        /// item, nested ones such as User.FirstName included.
        /// </summary>
        private void SetupSalesOrderCorrespondencesListView()
        {
            #region Columns

            var gridView = new GridView { AllowsColumnReorder = true };

            gridView.Columns.Clear();

            // Columns are inserted at a running index, so their on-screen order is the order of
            // the calls below.
            int index = 0;

            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Date"), TextAlignment.Center, "DateTime", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "FirstName"), TextAlignment.Center, "User.FirstName", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "LastName"), TextAlignment.Center, "User.LastName", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Type"), TextAlignment.Center, "SalesOrderCorrespondanceType.Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Correspondence"), TextAlignment.Left, "Notes", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            this.salesOrderCorrespondencesListView.View = gridView;

            #endregion
        }

        #endregion

        #region Quality Control

        #region LoadQualityControlListViewData

        /// <summary>
        /// Reloads the order's quality control records from the manager into
        /// SalesOrder.QualityControlList, binds the list to it and rebuilds its columns;
        /// LoadQualityControl calls it once per opened order.
        /// </summary>
        private void LoadQualityControlListViewData()
        {
            this.IsProcessing = true;

            // Clearing the source first keeps the list empty when there is no order.
            this.qualityControlListView.ItemsSource = null;

            if ( this.SalesOrder != null )
            {
                List<QualityControl> qualityControlList = _qualityControlManager.FindBySalesOrderId( this.SalesOrder.Id );
                // A null result from the manager keeps whatever list the order already holds
                // rather than wiping it.
                if ( qualityControlList != null )
                {
                    SalesOrder.QualityControlList = new System.Collections.ObjectModel.ObservableCollection<QualityControl>(qualityControlList);
                }
                // This guarantees a non-null collection, so the Count check and the binding below
                // always have something to use, even if no records were ever loaded.
                if ( SalesOrder.QualityControlList == null )
                {
                    SalesOrder.QualityControlList = new System.Collections.ObjectModel.ObservableCollection<QualityControl>();
                }
                this.qualityControlListView.ItemsSource = SalesOrder.QualityControlList;
                // The first record is selected only when one exists; an empty list keeps no
                // selection.
                if ( SalesOrder.QualityControlList.Count > 0 )
                {
                    this.qualityControlListView.SelectedIndex = 0;
                }
            }

            // Columns are rebuilt even when there is no order, so the empty list still shows its
            // headers.
            SetupQualityControlListView();

            this.IsProcessing = false;
        }

        #endregion

        #region SetupQualityControlListView

        /// <summary>
        /// Defines the read-only quality control columns, picking the Setup helper by value kind:
        /// text, quantity, standard currency, boolean or date, each bound to a property of
        /// QualityControl.
        /// </summary>
        private void SetupQualityControlListView()
        {
            #region Columns

            var gridView = new GridView { AllowsColumnReorder = true };

            gridView.Columns.Clear();

            int index = 0;

            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "QualityControlStatus.Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "RMANumber"), TextAlignment.Center, "RMANumber", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Center, "PartNumber", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "QuantityAuthorized"), TextAlignment.Center, "QuantityAuthorized", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "QuantityReturned"), TextAlignment.Center, "QuantityReturned", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "QuantityReceived"), TextAlignment.Center, "QuantityReceived", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "QuantityRework"), TextAlignment.Center, "QuantityRework", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "QuantityScrap"), TextAlignment.Center, "QuantityScrap", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostLabor"), TextAlignment.Center, "ReworkCostLabor", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostMiscellaneous"), TextAlignment.Center, "ReworkCostMiscellaneous", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostMaterial"), TextAlignment.Center, "ReworkCostMaterial", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ReworkCostScrap"), TextAlignment.Center, "ReworkCostScrap", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            // Boolean columns pass null for the content alignment, unlike the other columns, which
            // align left.
            gridViewColumn = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CorrectiveActionRequired"), TextAlignment.Center, "CorrectiveActionRequired", null, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CorrectiveActionTaken"), TextAlignment.Center, "CorrectiveActionTaken", null, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ApprovedBy"), TextAlignment.Center, "User.FullName", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ApprovedDate"), TextAlignment.Center, "ApprovedDate", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Completed"), TextAlignment.Center, "CompletedDate", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "InspectionDate"), TextAlignment.Center, "InspectionDate", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Causes"), TextAlignment.Center, "Cause", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(index, gridViewColumn);
            index++;

            this.qualityControlListView.View = gridView;

            #endregion
        }

        #endregion

        #endregion

        #region Overwritten Methods

        /// <summary>
        /// Fills the screen for an order that already exists: address details, first-line
        /// selection, item details, whichever tab is showing, the RMA label and the totals, and
        /// then calls the base setup last.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            this.IsProcessing = true;

            LoadAddressDetailData( billToComboBox, billToTextBox );
            LoadAddressDetailData( shipToComboBox, shipToTextBox );

            // The selected index stays -1 (no selection) when the order has no lines, and then
            // _salesOrderLine becomes null.
            var index = -1;

            if ( this.salesOrderLinesDataGrid.Items.Count > 0 )
            {
                index = 0;
            }

            this.salesOrderLinesDataGrid.SelectedIndex = index;

            this._salesOrderLine = this.salesOrderLinesDataGrid.SelectedItem as SalesOrderLine;

            // IsProcessing goes back to false before LoadItemInformation runs.
            this.IsProcessing = false;

            LoadItemInformation( _salesOrderLine );

            var currentTabItem = this.itemInformationTabControl.SelectedItem as LorraniaTabItem;

            // Resetting all three flags makes every tab reload on its next opening, so tab data
            // from a previously opened order is not reused.
            this._activityLogTabItemLoaded = false;
            this._qualityControlTabItemLoaded = false;
            this._shippingInformationTabItemLoaded = false;

            // Only the tab currently shown is filled here; the others are filled by their Load
            // methods when first needed. A tab with another name loads nothing.
            if (currentTabItem != null)
            {
                switch (currentTabItem.Name)
                {
                    case "activityLogTabItem":
                        {
                            this.LoadActivityLog();

                            break;
                        }
                    case "qualityControlInformationTabItem":
                        {
                            this.LoadQualityControl();

                            break;
                        }
                    case "shippingInformationTabItem":
                        {
                            this.LoadShippingInformation();

                            break;
                        }
                }
            }

            // The RMA label is shown when the order's RMA flag is true and hidden otherwise.
            this.RMALabel.Visibility = this.SalesOrder.RMA.Value ? Visibility.Visible : Visibility.Hidden;

            this.RecalculateSalesOrder();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// A new order is never an RMA, so the label is hidden without reading the order.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            this.RMALabel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Runs the activity log search at most once until SetupControlsForOpenExist clears the
        /// flag again.
        /// </summary>
        private void LoadActivityLog()
        {
            #region If

            if ( !this._activityLogTabItemLoaded )
            {
                this.SearchActivityLog();

                this._activityLogTabItemLoaded = true;
            }

            #endregion
        }

        /// <summary>
        /// Loads quality control data once per opened order; the flag is cleared in
        /// SetupControlsForOpenExist.
        /// </summary>
        private void LoadQualityControl()
        {
            #region If

            if ( !this._qualityControlTabItemLoaded )
            {
                this.LoadQualityControlListViewData();

                this._qualityControlTabItemLoaded = true;
            }

            #endregion
        }

        /// <summary>
        /// Loads the shipped items list once per opened order, guarded by its flag in the same way.
        /// </summary>
        private void LoadShippingInformation()
        {
            #region If

            if ( !this._shippingInformationTabItemLoaded )
            {
                this.LoadItemShippedListViewData();

                this._shippingInformationTabItemLoaded = true;
            }

            #endregion
        }

        #endregion

        #region RecalculateSalesOrder

        /// <summary>
        /// Sums the order's lines into the backorder, discount, order, shipped, original and weight
        /// boxes; all totals start at zero, so an order that is null or has no lines shows zeros.
        /// </summary>
        private void RecalculateSalesOrder()
        {
            this.IsProcessing = true;

            decimal totalBackOrderAmount = new decimal(0);
            decimal discountCurrency     = new decimal(0);
            decimal totalOrderAmount     = new decimal(0);
            decimal totalShippedAmount   = new decimal(0);
            decimal totalWeight          = new decimal(0);

            if ( this.SalesOrder != null )
            {
                int salesOrderLineListCount = SalesOrder.SalesOrderLineList.Count;
                for ( int i = 0; i < salesOrderLineListCount; i++ )
                {
                    var salesOrderLine = this.SalesOrder.SalesOrderLineList[ i ];

                    // Lines with no status, and lines whose status code is "006", add nothing to
                    // the money totals, though they still count toward weight below.
                    if ( salesOrderLine.SalesOrderStatus != null && salesOrderLine.SalesOrderStatus.Code != "006" )
                    {
                        decimal discount = new decimal(0);
                        // A null order discount percentage counts as zero, which skips the
                        // discount multiplication.
                        if ( SalesOrder.DiscountPercentage != null )
                        {
                            discount = SalesOrder.DiscountPercentage.Value;
                        }

                        #region If / Else

                        if ( salesOrderLine.ExtendedAmount != null )
                        {
                            decimal extendAmount = salesOrderLine.ExtendedAmount.Value;

                            decimal currentDiscountCurrency = new decimal(0);
                            if ( discount != new decimal(0) )
                            {
                                // Divides by 1000/10, which is 100, so the percentage becomes a
                                // fraction: an extended amount of 200 with a 10 discount gives 200
                                // * 0.10 = 20 off, adding 20 to the discount and 180 to the order
                                // total.
                                currentDiscountCurrency = extendAmount*(discount/(new decimal(1000)/10));
                            }
                            // Only the discount on extended amounts is accumulated; the open and
                            // shipped discounts below lower their own totals but are not added to
                            // the discount box.
                            discountCurrency += currentDiscountCurrency;

                            totalOrderAmount += extendAmount - currentDiscountCurrency;
                        }

                        #endregion

                        #region If / Else

                        if ( salesOrderLine.OpenAmount != null )
                        {
                            decimal openAmount = salesOrderLine.OpenAmount.Value;

                            decimal currentDiscountCurrency = new decimal(0);
                            if ( discount != new decimal(0) )
                            {
                                currentDiscountCurrency = openAmount*(discount/(new decimal(1000)/10));
                            }

                            // The open amount is reduced by the same percentage, so an open amount
                            // of 50 at 10 adds 45 to the backorder total.
                            totalBackOrderAmount += openAmount - currentDiscountCurrency;
                        }

                        #endregion

                        #region If / Else

                        if ( salesOrderLine.ShippedAmount != null )
                        {
                            decimal shippedAmount = salesOrderLine.ShippedAmount.Value;

                            decimal currentDiscountCurrency = new decimal(0);
                            if ( discount != new decimal(0) )
                            {
                                currentDiscountCurrency = shippedAmount*(discount/(new decimal(1000)/10));
                            }

                            totalShippedAmount += shippedAmount - currentDiscountCurrency;
                        }

                        #endregion
                    }


                    // Weight counts only lines that have no ExplodedFromSOLineFK, and it counts
                    // them whatever their status.
                    if ( salesOrderLine.ExplodedFromSOLineFK == null )
                    {
                        totalWeight += salesOrderLine.ExtendedWeight;
                    }
                }
            }

            this.totalBackOrderAmountTextBox.Value = totalBackOrderAmount;
            this.discountCurrencyTextBox.Value     = discountCurrency;
            this.totalOrderAmountCurrencyTextBox.Value = totalOrderAmount;
            this.totalShippedAmountCurrencyTextBox.Value = totalShippedAmount;
            // Adding the discount back gives the undiscounted sum of extended amounts: 180 + 20 =
            // 200 in the example above.
            this.originalOrderAmountCurrencyTextBox.Value = totalOrderAmount + discountCurrency;
            this.totalWeightTextBox.Value          = totalWeight;

            this.IsProcessing                      = false;
        }

        #endregion

        #region Activity Log

        private void EditButton_Click( object sender, RoutedEventArgs e )
        {
            this.Edit();
        }

        /// <summary>
        /// Takes or checks the edit lock for this order before switching the window to edit mode;
        /// the mode does not change when another user holds the lock and this user declines or has
        /// no right to break it.
        /// </summary>
        private void Edit()
        {
            #region If

            if ( this.SalesOrder != null )
            {
                #region Lock File

                // Lock records are found by the type code "001" and the order's Id; with no lock
                // on record, this user takes a new one.
                this.LockedFile = LockFile.FindLockedFile( "001", this.SalesOrder.Id );
                if ( this.LockedFile == null )
                {
                    this.LockedFile = LockFile.LockAFile( "001", this.UserContext, this.SalesOrder.Id );
                }
                else if ( this.LockedFile.User.Id != this.UserContext.CurrentUser.Id )
                {
                    #region Show Lock Dialog

                    string lockedUserText = LorraniaGUILanguage.GetGUIText( "Common", "ShowLockedUserPartOneDialogMessage" );
                    lockedUserText += this.LockedFile.User.FullName;
                    // Users with the unlock privilege are asked whether to break the other user's
                    // lock; confirming deletes it and takes a fresh lock for themselves.
                    if ( this._salesOrderPermissions.SalesOrderUnlockSalesOrder.AccessPrivilege == true )
                    {
                        lockedUserText += LorraniaGUILanguage.GetGUIText( "Common", "ShowLockedUserPartFourDialogMessage" );

                        bool breakFile = UIManager.UIManager.ShowConfirmationMessageBox( lockedUserText );
                        if ( breakFile )
                        {
                            LockFile.DeleteALockedFile( this.LockedFile );
                            this.LockedFile = LockFile.LockAFile( "001", this.UserContext, this.SalesOrder.Id );
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the privilege the user is only told who holds the lock, and
                        // editing is abandoned.
                        lockedUserText += LorraniaGUILanguage.GetGUIText( "Common", "ShowLockedUserPartThreeDialogMessage" );
                        UIManager.UIManager.ShowInformationMessageBox( lockedUserText );
                        return;
                    }

                    #endregion
                }

                #endregion

                // After the mode is set, the grids are rebuilt and the control and button states
                // refreshed so they reflect edit mode.
                this._mode = FileMode.Edit;

                this.SetupSalesOrderLineDataGrid();
                this.SetupActivityLogsDataGrid();
                this.SetControlsStatus();
                this.SetMainButtonsStatus();
            }

            #endregion
        }

        #endregion

        #region Save Data

        protected override bool ValidateSaveData()
        {
            return true;
        }

        /// <summary>
        /// Sets the back-reference from each line to this order where it is missing; lines that
        /// already point to an order keep it.
        /// </summary>
        protected override void CorrectSaveData()
        {
            int salesOrderLineListCount = SalesOrder.SalesOrderLineList.Count;
            for ( int i = 0; i < salesOrderLineListCount; i++ )
            {
                SalesOrderLine salesOrderLine = SalesOrder.SalesOrderLineList[ i ];

                #region If

                if ( salesOrderLine.SalesOrder == null )
                {
                    salesOrderLine.SalesOrder = SalesOrder;
                }

                #endregion
            }
        }

        /// <summary>
        /// Saves the order through SalesOrderParameter and then writes the activity logs queued in
        /// _activityLogs; returns false only when the order save throws.
        /// </summary>
        protected override bool SaveData()
        {
            #region If

            // A status change since opening queues a log with code "018" that holds the new and
            // the original status descriptions; no log is queued when _originalStatus is null.
            if (this._originalStatus != null && !this._originalStatus.Code.Equals(this.SalesOrder.SalesOrderStatus.Code))
            {
                this._activityLogs.Add(LogActivity.CreatedBasicLog("018", this.SalesOrder.SalesOrderStatus.Description, this._originalStatus.Description, string.Empty));
            }

            #endregion

            #region If

            if ( this.SalesOrder != null )
            {
                this.IsProcessing = true;

                try
                {
                    SalesOrderParameter.SaveSalesOrder( SalesOrder );

                }
                catch ( Exception ex )
                {
                    // On a failed save the error is shown, processing is ended and false is
                    // returned before any activity logs are written, so the queued logs stay in
                    // _activityLogs.
                    UIManager.UIManager.ShowErrorMessageBox( LorraniaGUILanguage.GetGUIText( "Common", "UnableSaveSalesOrderErrorDialogMessage", ex.ToString() ) );

                    this.IsProcessing = false;

                    return false;
                }

                #region If

                if ( this._activityLogs.Count > 0 )
                {
                    // A null line means these logs are stamped with the order only, not with a
                    // line.
                    this.CreateLineActivityLogs( this._activityLogs, null );
                }

                #endregion

                // IsEdit is cleared only after a successful save.
                this.IsEdit = false;

                this.IsProcessing = false;
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Stamps every log with the order's Id and, when a line is given, with the line's Id and
        /// its JobNumber as text, then saves them all in one call.
        /// </summary>
        private void CreateLineActivityLogs( List<ActivityLog> logs, SalesOrderLine salesOrderLine )
        {
            int count = logs.Count;
            for ( int i = 0; i < count; i++ )
            {
                logs[ i ].SalesOrderFK = this.SalesOrder.Id;
                if ( salesOrderLine != null )
                {
                    logs[ i ].SalesOrderLineFK = salesOrderLine.Id;
                    logs[ i ].NumberRefernce = salesOrderLine.JobNumber.ToString();
                }
            }

            try
            {
                LogActivity.SaveActivityLogs( logs );
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
            }
        }

        #endregion

        #region Search Documents

        /// <summary>
        /// Opens the document picker for this order using the cached document type with code "008";
        /// if the cache has no such type, FirstOrDefault gives null and null is passed on.
        /// </summary>
        private void DocumentButton_Click( object sender, RoutedEventArgs e )
        {
            var documentType =
                ( from documentType1 in CachedData.DocumentTypeList
                  where documentType1.Code == "008"
                  select documentType1 ).FirstOrDefault();

            UIManager.UIManager.ShowPickDocumentWindow( this.SalesOrder.Id.ToString(), documentType );
        }

        #endregion

        #region Print

        /// <summary>
        /// Maps the report type code to a report class: "019001" gives SalesOrderReport and
        /// "019002" gives SalesOrderWithKitReport. Any other code, or a null division or report,
        /// returns null.
        /// </summary>
        protected override LorraniaReport CreateReport( ReportDivision reportDivision )
        {
            LorraniaReport report = null;

            #region If

            if ( reportDivision != null )
            {
                Lorrania.BusinessObjects.Report currentReport = reportDivision.Report;

                #region If

                if ( currentReport != null )
                {
                    switch ( currentReport.ReportType.Code )
                    {
                        case "019001":
                        {
                            report = new SalesOrderReport();

                            break;
                        }

                        case "019002":
                        {
                            report = new SalesOrderWithKitReport();

                            break;
                        }
                    }
                }

                #endregion
            }

            #endregion

            return report;
        }

        /// <summary>
        /// Returns a list holding only this order, after attaching to each line its lots and kits
        /// from the managers; when either manager is null the lines keep the lists they already
        /// had.
        /// </summary>
        protected override object LoadReportData()
        {
            List<SalesOrder> dataSource = new List<SalesOrder>();

            #region If

            if ( this._salesOrderLineLotManager != null && this._kitManager != null )
            {
                // Both lookups run once for the whole order, and the results are split per line
                // below rather than queried line by line.
                List<SalesOrderLineLot> salesOrderLineLotList = this._salesOrderLineLotManager.FindBySalesOrderId( this.SalesOrder.Id, true );

                List<Kit> kitList = this._kitManager.FindBySalesOrderId( this.SalesOrder.Id );

                int salesOrderLineListCount = this.SalesOrder.SalesOrderLineList.Count;
                for ( int i = 0; i < salesOrderLineListCount; i++ )
                {
                    SalesOrderLine currentSalesOrderLine = this.SalesOrder.SalesOrderLineList[ i ];

                    // A fresh collection replaces each line's lots, holding only records whose
                    // SalesOrderLineFK matches the line's Id; a line with no match gets an empty
                    // collection, not null.
                    currentSalesOrderLine.SalesOrderLineLotList = new System.Collections.ObjectModel.ObservableCollection<SalesOrderLineLot>((from salesOrderLineLot1 in salesOrderLineLotList
                                                                       where salesOrderLineLot1.SalesOrderLineFK == currentSalesOrderLine.Id && salesOrderLineLot1.SalesOrderLineFK != null
                                                                       select salesOrderLineLot1).ToList());

                    currentSalesOrderLine.KitList = new System.Collections.ObjectModel.ObservableCollection<Kit>((from kit1 in kitList
                                                                      where kit1.SalesOrderLineFK == currentSalesOrderLine.Id && kit1.SalesOrderLineFK != null
                                                                      select kit1).ToList());
                }
            }

            #endregion

            dataSource.Add( this.SalesOrder );

            return dataSource;
        }

        /// <summary>
        /// Fills the division name, address, phone and fax parameters from the current division
        /// when the report defines any parameters at all.
        /// </summary>
        protected override void SetReportParameters( LorraniaReport report )
        {
            #region If

            if ( report.Parameters.Count > 0 )
            {
                Division currentDivision = this.UserContext.CurrentDivision;

                #region If

                if ( currentDivision != null )
                {
                    try
                    {
                        // Parameters are looked up by name, so the report must define each name
                        // used here.
                        report.Parameters[ "DivisionName" ].Value = currentDivision.Name;

                        DivisionParameter currentDivisionParameter = currentDivision.DivisionParameter;

                        #region If

                        if ( currentDivisionParameter != null )
                        {
                            Address address = currentDivisionParameter.SalesOrderAddress;

                            #region If

                            // Address, phone and fax parameters are filled only when the division
                            // has a sales order address; the state code is set only when that
                            // address has a state.
                            if ( address != null )
                            {
                                report.Parameters[ "DivisionAddress1" ].Value = address.Address1;
                                report.Parameters[ "DivisionAddress2" ].Value = address.Address2;
                                report.Parameters[ "DivisionAddressAlt" ].Value = address.AddressAlt;
                                report.Parameters[ "DivisionAddressCity" ].Value = address.City;
                                State state1 = address.State;
                                if ( state1 != null )
                                {
                                    report.Parameters[ "DivisionAddressStateCode" ].Value = state1.Code;
                                }
                                report.Parameters[ "DivisionAddressZipCode" ].Value = address.ZipCode;
                                report.Parameters[ "DivisionPhone" ].Value = currentDivision.Phone;
                                report.Parameters[ "DivisionFax" ].Value = currentDivision.Fax;

                            }

                            #endregion
                        }

                        #endregion
                    }
                    catch ( Exception )
                    {
                    }
                }

                #endregion
            }

            #endregion
        }

        #endregion

        #region Select Customer

        private void SearchCustomerButton_Click( object sender, RoutedEventArgs e )
        {
            this.SearchCustomer();
        }

        /// <summary>
        /// Opens the party search for active parties, starting from default paging, sorting and an
        /// empty keyword; a cancelled search returns no party and leaves the order unchanged.
        /// </summary>
        private void SearchCustomer()
        {
            int maxResultsIndex = 1;
            int searchAt = 0;
            int sortByPartyIndex = 0;
            string keyWord = string.Empty;

            Party resultParty = null;
            UIManager.UIManager.ShowPartyAdvanceSearchDialog( ref maxResultsIndex, ref searchAt, ref sortByPartyIndex, ref keyWord, null, true, ref resultParty , PartySearchEnum.Active , false );

            #region If

            if ( resultParty != null )
            {
                this.SetupCustomer( resultParty );

                this.ChangeEditStatus();
            }

            #endregion
        }

        /// <summary>
        /// Copies the chosen customer's data into the order for the current division, then rebinds
        /// the address controls before their detail boxes are reloaded, so those boxes show the new
        /// customer's addresses.
        /// </summary>
        private void SetupCustomer( Party resultParty )
        {
            this.IsProcessing = true;

            SalesOrderParameter.CopyFromCustomer( this.SalesOrder, resultParty, this.UserContext.CurrentDivision );

            this.SetAddressesBinding();

            LoadAddressDetailData( billToComboBox, billToTextBox );
            LoadAddressDetailData( shipToComboBox, shipToTextBox );

            this.IsProcessing = false;

            this.ChangeEditStatus();
        }

        private void EditCustomerButton_Click( object sender, RoutedEventArgs e )
        {
            this.EditCustomer();
        }

        /// <summary>
        /// Opens the maintenance window for the order's current customer.
        /// </summary>
        private void EditCustomer()
        {
            Lorrania.Maintenance.UIManager.UIManager.ShowPartyMaintenanceWindow( this.SalesOrder.Customer );
        }

        #endregion

        #region Search

        /// <summary>
        /// Selection changes raised while IsProcessing is true are ignored, so filling the combo
        /// box in code does not alter the search criteria.
        /// </summary>
        private void SearchSalesOrderStatusComboBox_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            #region If

            if ( this.IsProcessing )
            {
                return;
            }

            #endregion

            // A selected item that is not a SalesOrderStatus sets the criterion to null.
            this._criteria.SalesOrderStatus = this.searchSalesOrderStatusComboBox.ComboBox.SelectedItem as SalesOrderStatus;
        }

        private void SearchAtComboBox_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            // The selected value is cast straight to the search-at enum, so this box must hold
            // values of that type.
            this._criteria.SearchAt = (SearchDictionary.SearchAtEnumAdv)this.searchAtComboBox.ComboBox.SelectedValue;
        }

        #endregion
    }
}
