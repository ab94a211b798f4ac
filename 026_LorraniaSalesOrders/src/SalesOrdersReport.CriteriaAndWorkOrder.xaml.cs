/*
 * Turns the report's search settings into a saved filter record, deletes a saved filter, runs item
 * lookups for the part-number range, and builds work-order input from the rows in the selected
 * result grid. SetFilterCriteria fills the shared FilterCriteria field. DeleteCriteria calls
 * DeleteReportFilterCriteriaData before it drops that filter from the local list and resets the
 * controls. IsProcessing is raised around programmatic changes and deletes, and the item-search
 * handlers do nothing while it is set. The work order button reads grid columns by name, filters
 * the rows, and passes the result to the work order dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.SalesOrders
{
    public partial class SalesOrdersReport : LorraniaQueryWindowUserControl
    {
        #region Protected Methods

        /// <summary>
        /// FilterCriteria is created only on first use. Otherwise the existing object is
        /// overwritten in place, so a loaded saved filter keeps its identity and only its values
        /// change. Each CriteriaNN slot holds one search option as a string, and the slot number
        /// alone says which option it is. Most slots hold the Id of a selected object or the
        /// ToString of a flag or enum value.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
            {
                FilterCriteria = new ReportFilterCriteria();
            }
            // Division, report type and user come from the current user context, not from the
            // search panel. The report type is looked up by a fixed code.
            FilterCriteria.DivisionFK = UserContext.CurrentDivision.DivisionPK;
            FilterCriteria.ReportType = _reportTypeManager.FindByCode("019001");
            FilterCriteria.UserFK = UserContext.CurrentUser.UserPK;            
            // IsChecked is a nullable bool, and .Value needs it to hold true or false. An
            // indeterminate box has no value to read.
            FilterCriteria.PublicFlag = (publicCheckBox.IsChecked.Value == true);
            FilterCriteria.Criteria01 = _searchCriteria.BackLogged.ToString();
            FilterCriteria.Criteria02 = _searchCriteria.Booked.ToString();
            FilterCriteria.Criteria03 = _searchCriteria.CalendarOptionsFiscal.ToString();
            FilterCriteria.Criteria04 = _searchCriteria.CalendarOptionsNone.ToString();
            FilterCriteria.Criteria05 = _searchCriteria.CalendarOptionsPeriod.ToString();
            // Lookup selections are stored by Id, read without a null check, so each of these
            // search objects must be set when this runs.
            FilterCriteria.Criteria06 = _searchCriteria.CalendarPeriod.Id.ToString();
            FilterCriteria.Criteria07 = _searchCriteria.Catalog.Id.ToString();
            FilterCriteria.Criteria08 = _searchCriteria.CatalogCategory.Id.ToString();
            FilterCriteria.Criteria09 = _searchCriteria.ItemClassRangeFrom.Id.ToString();
            FilterCriteria.Criteria10 = _searchCriteria.ItemClassRangeTo.Id.ToString();
            FilterCriteria.Criteria11 = _searchCriteria.CustomerGroup.Id.ToString();
            FilterCriteria.Criteria12 = _searchCriteria.CustomerRangeFrom.Id.ToString();
            FilterCriteria.Criteria13 = _searchCriteria.CustomerRangeTo.Id.ToString();
            FilterCriteria.Criteria14 = _searchCriteria.SalesOrderDateRangeOptionsEnum.ToString();
            FilterCriteria.Criteria15 = _searchCriteria.DateRangeFrom.ToString();
            FilterCriteria.Criteria16 = _searchCriteria.DateRangeTo.ToString();
            FilterCriteria.Criteria17 = _searchCriteria.Division.Id.ToString();
            FilterCriteria.Criteria18 = _searchCriteria.Expediter.ToString();
            FilterCriteria.Criteria19 = _searchCriteria.FiscalCalendar.Id.ToString();
            // The item range is stored as the raw part-number text from the search criteria, not
            // as Ids.
            FilterCriteria.Criteria20 = _searchCriteria.ItemRangeFrom;
            FilterCriteria.Criteria21 = _searchCriteria.ItemRangeTo;
            FilterCriteria.Criteria22 = _searchCriteria.ExactMatch.ToString();
            FilterCriteria.Criteria23 = _searchCriteria.LineIncludeAll.Id.ToString();
            FilterCriteria.Criteria24 = _searchCriteria.LineIncludeClosed.Id.ToString();
            FilterCriteria.Criteria25 = _searchCriteria.LineIncludeHold.Id.ToString();
            FilterCriteria.Criteria26 = _searchCriteria.LineIncludeOpen.Id.ToString();
            FilterCriteria.Criteria27 = _searchCriteria.LineIncludeProductionHold.Id.ToString();
            FilterCriteria.Criteria28 = _searchCriteria.LineTypeIncludeAll.ToString();
            FilterCriteria.Criteria29 = _searchCriteria.LineTypeCreditDebitCharge.Id.ToString();
            FilterCriteria.Criteria30 = _searchCriteria.LineTypeIncludeMiscellaneousCharge.Id.ToString();
            FilterCriteria.Criteria31 = _searchCriteria.LineTypeIncludeRMA.Id.ToString();
            FilterCriteria.Criteria32 = _searchCriteria.LineTypeIncludeStandardItem.Id.ToString();
            FilterCriteria.Criteria33 = _searchCriteria.LocationRangeFrom.Id.ToString();
            FilterCriteria.Criteria34 = _searchCriteria.LocationRangeTo.Id.ToString();
            FilterCriteria.Criteria35 = _searchCriteria.LotIncludeAll.Id.ToString();
            FilterCriteria.Criteria36 = _searchCriteria.LotIncludeClosed.Id.ToString();
            FilterCriteria.Criteria37 = _searchCriteria.LotIncludeFirm.Id.ToString();
            FilterCriteria.Criteria38 = _searchCriteria.LotIncludeForecast.Id.ToString();
            FilterCriteria.Criteria39 = _searchCriteria.LotIncludePlanned.Id.ToString();
            FilterCriteria.Criteria40 = _searchCriteria.OrderIncludeAll.Id.ToString();
            FilterCriteria.Criteria41 = _searchCriteria.OrderIncludeClosed.Id.ToString();
            FilterCriteria.Criteria42 = _searchCriteria.OrderIncludeHold.Id.ToString();
            FilterCriteria.Criteria43 = _searchCriteria.OrderIncludeOpen.Id.ToString();
            FilterCriteria.Criteria44 = _searchCriteria.OrderIncludeProductionHold.Id.ToString();
            FilterCriteria.Criteria45 = _searchCriteria.WorkOrderReleasedOptionsEnum.ToString();
            FilterCriteria.Criteria46 = _searchCriteria.POStatusOptionsEnum.ToString();
            FilterCriteria.Criteria47 = _searchCriteria.SearchByCustomerGroup.ToString();
            FilterCriteria.Criteria48 = _searchCriteria.SearchByCustomerRange.ToString();
            FilterCriteria.Criteria49 = _searchCriteria.SalesOrderSortOptionsEnumOne.ToString();
            FilterCriteria.Criteria50 = _searchCriteria.SalesOrderSortOptionsEnumTwo.ToString();
            FilterCriteria.Criteria51 = _searchCriteria.SalesOrderSortOptionsEnumThree.ToString();
            FilterCriteria.Criteria52 = _searchCriteria.SalesOrderSortOptionsEnumFour.ToString();
            FilterCriteria.Criteria53 = _searchCriteria.SummaryByCustomer.ToString();
            FilterCriteria.Criteria54 = _searchCriteria.SummaryByLots.ToString();
            FilterCriteria.Criteria55 = _searchCriteria.SummaryByPart.ToString();
            FilterCriteria.Criteria56 = _searchCriteria.SalesOrderViewOptionsEnum.ToString();
            FilterCriteria.Criteria57 = _searchCriteria.ViewTypeString;
            // The three unused slots are blanked explicitly so values from a filter loaded into
            // this reused object do not linger.
            FilterCriteria.Criteria58 = String.Empty;
            FilterCriteria.Criteria59 = String.Empty;
            FilterCriteria.Criteria60 = String.Empty;

            return FilterCriteria;
        }

        /// <summary>
        /// Needs a current filter and the user's confirmation. If the stored delete fails, it
        /// returns at once and leaves the list, the combo selection and FilterCriteria as they
        /// were.
        /// </summary>
        protected override void DeleteCriteria()
        {
            if (FilterCriteria != null && ConfirmDeleteCriteria())
            {
                if (DeleteReportFilterCriteriaData() == false)
                {
                    return;
                }
                // The record is removed from the in-memory list only after the persistence delete
                // has succeeded, so the list and the store stay in step.
                _reportFilterCriteria.Remove(FilterCriteria);
                // IsProcessing is raised while the combo selection is cleared, so handlers that
                // test the flag skip work caused by this programmatic change.
                IsProcessing = true;
                predefinedCriterialComboBox.SelectedItem = null;
                FilterCriteria = null;
                IsProcessing = false;
                // With no filter selected, the search controls go back to their default values.
                SetControlDefaultValues();
                
            }
        }

        /// <summary>
        /// Returns false only when Delete throws. In that case the error box shows the exception
        /// text first. It also returns true when the list or the manager is missing, though no
        /// delete is then attempted.
        /// </summary>
        protected override bool DeleteReportFilterCriteriaData()
        {
            if (_reportFilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;
                try
                {
                    _reportFilterCriterialManager.Delete(FilterCriteria);                    
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                    // IsProcessing is cleared on the failure path too, otherwise the item-search
                    // handlers would stay blocked.
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }


        #endregion Protected Methods

        // Triggered when the search row item "From" button is clicked
        private void SearchItemFromButton_Click(object sender, RoutedEventArgs e)
        {
            // Clicks are ignored while IsProcessing is set, for example during a delete or a
            // programmatic selection change.
            if (IsProcessing)
            {
                return;
            }

            // The division chosen in the division combo limits the item search. If nothing is
            // selected, the dialog opens without a division restriction.
            Division selectedDivision = divisionComboBox.ComboBox.SelectedItem as Division;

            // The last From search settings and the trimmed typed text are passed by ref. The
            // dialog starts from them and may change them.
            int itemSearchType = ItemFromSearchType;
            int itemSearchBy = ItemFromSearchBy;
            int itemSearchAt = ItemFromSearchAt;
            String partNumber = searchPartNumberFromTextBox.Text.Trim();           


            Item selectedItem = null;

            if (selectedDivision != null)
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref partNumber, ref selectedItem, selectedDivision.Id);
            }
            else
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref partNumber, ref selectedItem);
            }

            // The new search settings are kept only when an item was chosen. A cancelled or empty
            // search clears the text box but leaves the earlier settings. For example, typing
            // "AB12" and closing the dialog without a pick empties the box.
            if (selectedItem != null)
            {
                ItemFromSearchType = itemSearchType;
                ItemFromSearchBy = itemSearchBy;
                ItemFromSearchAt = itemSearchAt;
                searchPartNumberFromTextBox.Text = selectedItem.PartNumber;
            }
            else
            {
                searchPartNumberFromTextBox.Text = String.Empty;
            }

        }

        /// <summary>
        /// Enter in the From text box runs the same lookup as the From button. The handler is
        /// called with null sender and arguments, which it never reads.
        /// </summary>
        private void SearchPartNumberFromTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key == System.Windows.Input.Key.Enter) || 
                (e.Key == System.Windows.Input.Key.Return))
            {
                SearchItemFromButton_Click(null, null);
            }
        }

        /// <summary>
        /// Same flow as the From handler, but it reads and updates the To search settings and the
        /// To text box. IsProcessing blocks it the same way.
        /// </summary>
        private void SearchItemToButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }
            Division selectedDivision = divisionComboBox.ComboBox.SelectedItem as Division;

            int itemSearchType = ItemToSearchType;
            int itemSearchBy = ItemToSearchBy;
            int itemSearchAt = ItemToSearchAt;
            String partNumber = searchPartNumberToTextBox.Text.Trim();



            Item selectedItem = null;

            if (selectedDivision != null)
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref partNumber, ref selectedItem, selectedDivision.Id);
            }
            else
            {
                UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref partNumber, ref selectedItem);
            }

            // As with From, a cancelled search empties the To box and keeps the earlier To
            // settings.
            if (selectedItem != null)
            {
                ItemToSearchType = itemSearchType;
                ItemToSearchBy = itemSearchBy;
                ItemToSearchAt = itemSearchAt;
                searchPartNumberToTextBox.Text = selectedItem.PartNumber;
            }
            else
            {
                searchPartNumberToTextBox.Text = String.Empty;
            }
        }

        private void CreateWorkOrderButton_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when there are no docked result windows.
            if (DockWindows.Count <= 0) 
            {
                return;
            }
            DataTable dataTable = null;
            LorraniaDataGrid lorraniaDataGrid;
            lorraniaDataGrid = this.GetSelectedLorraniaDataGrid();
            // Only a grid bound to a DataView is used. Any other items source leaves dataTable
            // null, and the handler returns.
            DataView dataView = lorraniaDataGrid.ItemsSource as DataView;

            if (dataView != null)
            {
                dataTable = dataView.Table;
            }

            if (dataTable == null || dataTable.Rows.Count <= 0)
            {
                return;
            }

            // Every row of the grid's table is read, not only the rows the user selected or can
            // see. One JobNumberQuery is built per row whose status text is not exactly "Closed".
            List<JobNumberQuery> jobNumbers = new List<JobNumberQuery>();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                JobNumberQuery jobNumber = new JobNumberQuery();                

                string status = dataTable.Rows[i]["SalesOrderStatus_Status"].ToString();
                
                if(status != "Closed")
                {
                    // Each column is copied only when its text is non-empty. DBNull converts to an
                    // empty string, so a null cell leaves the property at its default instead of
                    // reaching Convert.
                    if (dataTable.Rows[i]["Party_Name"].ToString() != string.Empty)
	                {
                        jobNumber.Customer = dataTable.Rows[i]["Party_Name"].ToString();
	                }
                    if (dataTable.Rows[i]["Lot_DueDate"].ToString() != string.Empty)
                    {
                        jobNumber.DueDate = Convert.ToDateTime(dataTable.Rows[i]["Lot_DueDate"]);
                    }
                    if (dataTable.Rows[i]["Line_JobNumber"].ToString() != string.Empty)
                    {
                        jobNumber.JobNumber = Convert.ToInt32(dataTable.Rows[i]["Line_JobNumber"]);
                    }
                    if (dataTable.Rows[i]["Item_ItemPK"].ToString() != string.Empty)
                    {
                        jobNumber.ItemId = Convert.ToInt32(dataTable.Rows[i]["Item_ItemPK"]);
                    }
                    if (dataTable.Rows[i]["Line_PartNumber"].ToString() != string.Empty)
                    {
                        jobNumber.PartNumber = dataTable.Rows[i]["Line_PartNumber"].ToString();
                    }
                    if (dataTable.Rows[i]["Order_PurchaseOrderNumber"].ToString() != string.Empty)
                    {
                        jobNumber.PurchaseOrderNumber = dataTable.Rows[i]["Order_PurchaseOrderNumber"].ToString();
                    }
                    if (dataTable.Rows[i]["Lot_QuantityDue"].ToString() != string.Empty)
                    {
                        jobNumber.QuantityDue = Convert.ToDecimal(dataTable.Rows[i]["Lot_QuantityDue"]);
                    }
                    if (dataTable.Rows[i]["Lot_QuantityToFabricate"].ToString() != string.Empty)
                    {
                        jobNumber.QuantityToFabricate = Convert.ToDecimal(dataTable.Rows[i]["Lot_QuantityToFabricate"]);
                    }
                    if (dataTable.Rows[i]["Lot_QuantityShipped"].ToString() != string.Empty)
                    {
                        jobNumber.QuantityShipped = Convert.ToDecimal(dataTable.Rows[i]["Lot_QuantityShipped"]);
                    }
                    if (dataTable.Rows[i]["Order_SalesOrderPK"].ToString() != string.Empty)
                    {
                        jobNumber.SalesOrderId = Convert.ToInt32(dataTable.Rows[i]["Order_SalesOrderPK"]);
                    }
                    if (dataTable.Rows[i]["Line_SalesOrderLinePK"].ToString() != string.Empty)
                    {
                        jobNumber.SalesOrderLineId = Convert.ToInt32(dataTable.Rows[i]["Line_SalesOrderLinePK"]);
                    }               
                    if (dataTable.Rows[i]["Lot_SalesOrderLineLotPK"].ToString() != string.Empty)
                    {
                        jobNumber.SalesOrderLineLotId = Convert.ToInt32(dataTable.Rows[i]["Lot_SalesOrderLineLotPK"]);
                    }                   
                    if (dataTable.Rows[i]["Delivery_Status"].ToString() != string.Empty)
                    {
                        jobNumber.SalesOrderLineLotStatus = dataTable.Rows[i]["Delivery_Status"].ToString();
                    }
                    // When the row has no work order, WorkOrderNumber stays null. That null is
                    // what the later filter uses to keep rows still free for a new work order.
                    if (dataTable.Rows[i]["WorkOrderJob_WorkOrderFK"].ToString() != string.Empty)
                    {
                        jobNumber.WorkOrderNumber = dataTable.Rows[i]["WorkOrderJob_WorkOrderFK"].ToString();
                    }
                    // Every entry starts unselected and is marked as a new work order built from a
                    // job number, so the dialog treats each as a candidate the user must pick.
                    jobNumber.Selected = false;                    
                    jobNumber.WorkOrderAddType = WorkOrderAddTypeEnum.NewFromJobNumber;
                    jobNumbers.Add(jobNumber);
                }
            }
            // The lot status with code "003" is looked up in the cached status list. The next line
            // reads solls.Description, so a status with that code must exist in the cache.
            var solls = Lorrania.Services.Cache.CachedData.SalesOrderLineLotStatusList.Where(s => s.Code == "003").FirstOrDefault();
            // Only entries whose Delivery_Status text equals that status's description and that
            // have no work order are kept. The second OrderBy replaces the first as the main key:
            // entries are sorted by JobNumber, and DueDate only breaks ties because LINQ ordering
            // is stable. For example, job 12 due earlier and job 10 due later come out as 10, then
            // 12.
            jobNumbers = jobNumbers.Where(q => q.SalesOrderLineLotStatus == solls.Description && q.WorkOrderNumber == null).OrderBy(q => q.DueDate).OrderBy(q => q.JobNumber).ToList();

            // The filtered list is the only job input the dialog gets, and it may be empty when no
            // row passes the filters.
            UIManager.UIManager.ShowWorkOrderNewAdd(null, jobNumbers);
        }
    }
}
