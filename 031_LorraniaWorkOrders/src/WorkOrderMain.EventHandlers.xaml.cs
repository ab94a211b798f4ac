/*
 * Code-behind event handlers for the work order screen, covering the search panel, the job lines
 * grid, the header fields and the status buttons. Search handlers turn controls on or off for the
 * chosen search type and write the choice into the shared _criteria object. Edit handlers change
 * the bound WorkOrder and record each change through MakeActivityLog and ChangeEditStatus. The
 * status buttons (close, cancel, hold, unrelease, completion) set a flag field and then call Save,
 * and most actions that change data call OpenExist(WorkOrder) afterwards to reload the screen. The
 * IsProcessing flag is raised during setup and recalculation, and the date pickers skip logging
 * while it is set.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.WorkOrderDictionary;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Persistence.WorkOrdersParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.WorkOrders.UIManager;
using Item = Lorrania.BusinessObjects.Item;
using WorkOrderPermissions = Lorrania.WorkOrders.Util.WorkOrderPermissions;

#endregion

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderMain.xaml
    /// </summary>
    public partial class WorkOrderMain
    {
        private void SearchTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The search type is copied into _criteria only when something is selected. With no
            // selection, the switch below runs on whatever _criteria.Search already held.
            if (searchTypeComboBox.ComboBox.SelectedItem != null)
                _criteria.Search =
                    (WorkOrderSearchTypeEnum)searchTypeComboBox.ComboBox.SelectedValue;
            switch (_criteria.Search)
            {
                // Date-driven searches: the free-text value box is disabled and only the date
                // range applies.
                case WorkOrderSearchTypeEnum.ShopByMachine:
                case WorkOrderSearchTypeEnum.ShopByWorkCenter:
                case WorkOrderSearchTypeEnum.ShopByOperation:
                case WorkOrderSearchTypeEnum.ShopByComponentPart:
                case WorkOrderSearchTypeEnum.HoldByUser:
                case WorkOrderSearchTypeEnum.ReleasedDate:
                case WorkOrderSearchTypeEnum.StartDate:
                case WorkOrderSearchTypeEnum.FindDateTimeSimularioOperator:
                case WorkOrderSearchTypeEnum.FindDailySimularioOperator:
                    searchItemButton.Visibility = Visibility.Hidden;
                    searchAtComboBox.Visibility = Visibility.Hidden;
                    searchValueTextBox.IsEnabled = false;
                    searchDateRangePicker.IsEnabled = true;
                    // A default range from one month ago to today is filled in only when no start
                    // date exists, so a range the user already chose survives a change of search
                    // type.
                    if (!searchDateRangePicker.StartDate.HasValue)
                    {
                        searchDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
                        searchDateRangePicker.EndDate = DateTime.Today;
                    }
                    break;

                // These types use both a typed value and the date range, but need no item lookup
                // button.
                case WorkOrderSearchTypeEnum.ShopWithMinimumOpenOperations:
                case WorkOrderSearchTypeEnum.FindDailyOperator:
                    {
                        searchItemButton.Visibility = Visibility.Hidden;
                        searchAtComboBox.Visibility = Visibility.Hidden;
                        searchValueTextBox.IsEnabled = true;
                        searchDateRangePicker.IsEnabled = true;
                        if (!searchDateRangePicker.StartDate.HasValue)
                        {
                            searchDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
                            searchDateRangePicker.EndDate = DateTime.Today;
                        }
                        break;
                    }
                // Router and PO searches are the only ones that show the item lookup button and
                // the "search at" choice. The choice is reset to its first entry each time one of
                // them is picked.
                case WorkOrderSearchTypeEnum.Router:
                case WorkOrderSearchTypeEnum.PoNumber:
                    searchItemButton.Visibility = Visibility.Visible;
                    searchAtComboBox.Visibility = Visibility.Visible;
                    searchValueTextBox.IsEnabled = true;
                    searchDateRangePicker.IsEnabled = true;
                    if (!searchDateRangePicker.StartDate.HasValue)
                    {
                        searchDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
                        searchDateRangePicker.EndDate = DateTime.Today;
                    }
                    searchAtComboBox.ComboBox.SelectedIndex = 0;
                    break;

                // All other types search by typed value only, so the date range is switched off.
                default:
                    searchItemButton.Visibility = Visibility.Hidden;
                    searchAtComboBox.Visibility = Visibility.Hidden;
                    searchValueTextBox.IsEnabled = true;
                    searchDateRangePicker.IsEnabled = false;
                    break;
            }
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The saved search settings are copied into locals because the dialog takes them by
            // ref.
            int searchType = _itemSearchType;
            int searchBy = _itemSearchBy;
            int searchAt = _itemSearchAt;
            string searchString = searchValueTextBox.Text.Trim();
            bool isArchived = _itemIncludeArchive;
            bool isAllDivisions = _itemIncludeAllDivisions;
            Item result = null;
            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt,
                                                  ref searchString, ref isArchived, ref result, ref isAllDivisions, false);
            // The locals are written back only when an item was picked, so cancelling the dialog
            // keeps the earlier search settings. Example: a user who changes the archive option
            // and then cancels still has the old _itemIncludeArchive.
            if (result != null)
            {
                _itemSearchType = searchType;
                _itemSearchBy = searchBy;
                _itemSearchAt = searchAt;
                _itemIncludeArchive = isArchived;
                _itemIncludeAllDivisions = isAllDivisions;
                searchValueTextBox.Text = result.PartNumber;
                // The fixed index 3 is set whenever a part number is filled in from the dialog.
                this.searchAtComboBox.ComboBox.SelectedIndex = 3;
            }
        }

        protected override void SetupSearchControls()
        {
            IsProcessing = true;
            // A fresh criteria object is created before the combo boxes are set, so selection
            // handlers raised by those assignments write into the new instance.
            _criteria = new WorkOrderMainSearchCriteria();

            // The default status filter is the cached status whose Code is "002". FirstOrDefault
            // gives null if the cache has no such entry.
            _criteria.WorkOrderStatus =
     CachedData.WorkOrderStatusList.Where(s => s.Code == "002")
         .FirstOrDefault();

            workOrderSearchStatusComboBox.ComboBox.SelectedItem = _criteria.WorkOrderStatus;

            // Setting SelectedIndex can raise SearchTypeComboBox_SelectionChanged, which does not
            // check IsProcessing. The next lines then set the enabled states and a fresh one-month
            // range explicitly.
            searchTypeComboBox.ComboBox.SelectedIndex = 2;
            searchValueTextBox.IsEnabled = false;
            searchDateRangePicker.IsEnabled = true;
            searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            searchDateRangePicker.EndDate = DateTime.Today.Date;

            IsProcessing = false;
        }

        private void WorkOrderJobLinesDataGrid_Add(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            AddJob();
        }

        private void AddJob()
        {
            // Unsaved edits must be saved before a job is added. Declining the prompt cancels the
            // add, so the dialog never sees an unsaved work order.
            if (WorkOrder.IsChanged)
            {
                if (!Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "WONeedsSavingConfirmationDialogMessage")))
                    return;

                SaveData();
            }

            // A non-null result means the dialog produced a work order, which replaces the current
            // one and is reloaded into the screen.
            WorkOrder result = Lorrania.Client.UIManager.UIManager.ShowWorkOrderNewAdd(WorkOrder);
            if (result != null)
            {
                WorkOrder = result;
                OpenExist(WorkOrder);
            }
        }

        private void WorkOrderJobLinesDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            DeleteJob();
        }

        private void DeleteJob()
        {
            // Nothing happens unless a WorkOrderJob row is selected, the user confirms, and the
            // job manager exists.
            WorkOrderJob workOrderJob = workOrderJobLinesDataGrid.SelectedItem as WorkOrderJob;

            if (workOrderJob == null)
                return;

            if (!Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage")))
                return;

            if (_workOrderJobManager == null) return;

            // A null job quantity counts as zero, so deleting such a job leaves QuantityRequired
            // unchanged.
            var qty = 0M;

            if (workOrderJob.Quantity != null)
                qty = (decimal)workOrderJob.Quantity;

            ActivityLog activityLog;
            // The activity log entry is built before the delete but saved only after the work
            // order saves without error.
            activityLog = LogActivity.CreatedBasicLog("039", string.Empty, string.Empty, string.Empty);
            activityLog.WorkOrderFK = WorkOrder.Id;

            try
            {
                WorkOrder.DeleteWorkOrderJob(workOrderJob);

                var originalQty = 0M;
                if (WorkOrder.QuantityRequired != null)
                    originalQty = (decimal)WorkOrder.QuantityRequired;

                // Required quantity is reduced by the deleted job's quantity and never goes below
                // zero. Examples: required 10 and job 4 gives 6; job 12 gives 0; job 10 also gives
                // 0, through the else branch.
                if (qty < originalQty)
                    originalQty = originalQty - qty;
                else
                    originalQty = 0M;

                WorkOrder.QuantityRequired = originalQty;

                // The work order is saved first and the activity log second. If the work order
                // save throws, no log entry is written.
                _workOrderManager.Save(WorkOrder);

                _activityLogManager.Save(activityLog);
            }

            catch (Exception ex)
            {
                // On any failure the full exception text goes into the error message, and the
                // method returns without reloading the activity logs or the work order.
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "UnableDeleteJobLineLotErrorDialogMessage", new[] { ex.ToString() }));
                IsProcessing = false;
                return;
            }

            // Activity logs are reloaded before OpenExist, so the list shows the new entry.
            LoadActivityLogsListView();

            // clean up
            OpenExist(WorkOrder);
        }

        private void RouterNumberTextBox_LookUp(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // An empty router number does nothing. A number with no matching router also opens
            // nothing and shows no message.
            if (routerNumberTextBox.TextBox.Text == string.Empty) return;

            Router router = _routerManager.FindByRouterNumber(routerNumberTextBox.TextBox.Text);

            if (router != null)
            {
                WorkOrders.UIManager.UIManager.ShowRouterMainWindow(router);
            }
        }

        private void PartNumberTextBox_LookUp(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The text box is only checked for emptiness. The item that opens is loaded by
            // WorkOrder.Item.Id, not by the typed text.
            if (partNumberTextBox.TextBox.Text == string.Empty) return;

            Item item = _itemManager.FindById(WorkOrder.Item.Id);

            if (item != null)
            {
                Lorrania.Maintenance.UIManager.UIManager.ShowItemMaintenanceWindow(item);
            }
        }

        private void CustomerOnDockDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Value changes made while IsProcessing is set are not logged and do not mark the
            // screen as edited.
            if (IsProcessing) return;

            var oldValue = string.Empty;
            var newValue = string.Empty;

            // Both values are logged as short date strings in the current culture. A cleared date
            // is logged as an empty string.
            if (e.OldValue != null)
            {
                DateTime date = Convert.ToDateTime(e.OldValue);
                oldValue = date.ToShortDateString();
            }
            if (e.NewValue != null) newValue = Convert.ToDateTime(e.NewValue).ToShortDateString();

            // MakeActivityLog takes the new value before the old one, the same order as the due
            // date handler below.
            MakeActivityLog("040", newValue, oldValue, string.Empty);
            ChangeEditStatus();
        }

        private void DueDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing) return;

            var oldValue = string.Empty;
            var newValue = string.Empty;

            if (e.OldValue != null)
            {
                DateTime date = Convert.ToDateTime(e.OldValue);
                oldValue = date.ToShortDateString();
            }
            if (e.NewValue != null) newValue = Convert.ToDateTime(e.NewValue).ToShortDateString();

            MakeActivityLog("037", newValue, oldValue, string.Empty);
            ChangeEditStatus();
        }

        private void QuantityFabTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Quantity to fabricate may not be lower than quantity required. Example: required 10
            // with fab 8 shows the message and raises fab to 10. If either value is null the
            // comparison is false and nothing changes.
            if (WorkOrder.QuantityRequired > WorkOrder.QuantityFab && WorkOrder.QuantityRequired != null &&
               WorkOrder.QuantityFab != null)
            {
                Lorrania.Client.UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "QuantityFabDialogMessage"));
                WorkOrder.QuantityFab = WorkOrder.QuantityRequired;
            }

            // A log entry is written only when fab differs from the last value seen. Storing that
            // value afterwards stops the same change from being logged twice.
            if (_originalQuantityFab == WorkOrder.QuantityFab) return;

            MakeActivityLog("038", WorkOrder.QuantityFab.ToString(), _originalQuantityFab.ToString(), string.Empty);
            _originalQuantityFab = WorkOrder.QuantityFab;
        }
        private void QuantityRequiredTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only the raise of QuantityFab is logged here. A change to QuantityRequired on its
            // own writes no log entry from this handler.
            if (WorkOrder.QuantityRequired > WorkOrder.QuantityFab && WorkOrder.QuantityRequired != null &&
               WorkOrder.QuantityFab != null)
            {
                Lorrania.Client.UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "QuantityFabDialogMessage"));
                WorkOrder.QuantityFab = WorkOrder.QuantityRequired;

                if (_originalQuantityFab == WorkOrder.QuantityFab) return;

                MakeActivityLog("038", WorkOrder.QuantityFab.ToString(), _originalQuantityFab.ToString(), string.Empty);
                _originalQuantityFab = WorkOrder.QuantityFab;
            }
        }

        private void AdjustInventoryButton_Click(object sender, RoutedEventArgs e)
        {
            // Inventory can be adjusted only once a release exists, because the item comes from
            // the release's MainItem.
            if (_workOrderRelease != null)
            {
                var inventoryParameter = new InventoryParameter();
                var itemRetrieved = _itemManager.FindById(_workOrderRelease.MainItem.Id);
                inventoryParameter.Item = itemRetrieved;

                Lorrania.Client.UIManager.UIManager.ShowInventoryAdjustment(inventoryParameter, Lorrania.BusinessObjects.Enums.FileMode.Edit);

                // When the adjusted item equals the work order's item, the item is read again from
                // the manager and the footer totals are recalculated, so they show the adjusted
                // inventory.
                if (itemRetrieved == WorkOrder.Item)
                {
                    WorkOrder.Item = _itemManager.FindById(itemRetrieved.Id);
                    RecalculateFooterInfo();   
                }
            }
            else
                Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary",
                                                                "NoItem"));
        }

        private void AddRouterButton_Click(object sender, RoutedEventArgs e)
        {
            WorkOrders.UIManager.UIManager.ShowRouterMainWindow(WorkOrder.Item);
        }

        private void CloseWorkOrderButton_Click(object sender, RoutedEventArgs e)
        {
            // The flag is reset before the prompt, so a declined confirmation leaves it false
            // instead of carrying over from an earlier click.
            _closeWorkOrder = false;

            if (!Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "ChangeToCloseStatusDialogMessage")))
                return;

            // A released work order needs a second confirmation before it is closed.
            if (WorkOrder.ReleasedDate != null)
            {
                if (!Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "CancelCloseDialogMessage")))
                    return;
            }

            _closeWorkOrder = true;
            // The flag is set just before Save is called.
            this.Save();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // The flag is reset before the prompt, as in the close handler.
            _cancelWorkOrder = false;

            if (!Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "ChangeToCancelledStatusDialogMessage")))
                return;

            // Unlike closing, a released work order cannot be cancelled here. The prompt is shown
            // and the method returns with the flag still false.
            if (WorkOrder.ReleasedDate != null)
            {
                Lorrania.Client.UIManager.UIManager.ShowPromptMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "CancelCloseDialogMessage"));
                return;
            }

            _cancelWorkOrder = true;
            this.Save();
        }

        private void CompletionsButton_Click(object sender, RoutedEventArgs e)
        {
            if (_workOrderRelease != null)
            {
                // The completion window opens read-only when the status Code is "004" and editable
                // for any other status.
                FileMode mode = (WorkOrder.WorkOrderStatus.Code == "004")
                                                                                         ? FileMode.View
                                                                                         : FileMode.Edit;

                // _activityLogs is passed by ref, so the window can replace the list this screen
                // holds. A null result means no completion was recorded, and nothing is saved.
                _woCompletion = WorkOrders.UIManager.UIManager.ShowWorkOrderCompletionWindow(WorkOrder, _workOrderRelease, ref _activityLogs, mode);

                if (null == _woCompletion) return;

                // Null quantities count as zero. Example: 8 already completed plus 2 in this
                // completion gives 10, and with QuantityFab 10 the work order can be closed. If
                // QuantityFab is null the comparison is false.
                decimal total = WorkOrder.WorkOrderTotal.QuantityCompleted ?? 0M;
                total += _woCompletion.Quantity ?? 0M;

                // Auto-close is reset for every completion and is set only when the user may close
                // work orders.
                _autoCloseOnCompletion = false;
                if (total >= WorkOrder.QuantityFab)
                {
                    //Check user permission
                    if (_workOrderPermissions.CanCloseWorkOrder.AccessPrivilege.GetValueOrDefault(false))
                    {
                        //Check division parameter
                        if (base.UserContext.CurrentDivision != null &&
                            base.UserContext.CurrentDivision.DivisionParameter != null &&
                            base.UserContext.CurrentDivision.DivisionParameter.AutoCloseWorkOrderCompletions.GetValueOrDefault(false))
                        {
                            // A division parameter can turn on auto-close with no prompt. Without
                            // it, the user is asked to confirm.
                            _autoCloseOnCompletion = true;
                        }
                        else if (Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "WorkOrderReadyToCloseDialogMessage")))
                        {
                            _autoCloseOnCompletion = true;
                        }
                    }
                }

                // Save runs whether or not auto-close was chosen, so the completion is stored
                // either way.
                Save();

                // After a completion is saved, the router can no longer be searched for or added
                // from this screen.
                searchRouterButton.IsEnabled = false;
                addRouterButton.IsEnabled = false;
            }
            else
                Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary",
                                                                "NoItem"));
        } 

        private void ProductionHoldButton_Click(object sender, RoutedEventArgs e)
        {
            // The flag is reset first, so declining the prompt leaves it false.
            _productionHoldWorkOrder = false;

            if (!Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "ChangeToProductionHoldDialogMessage")))
                return;

            _productionHoldWorkOrder = true;
            Save();
        }

        private void ReopenButton_Click(object sender, RoutedEventArgs e)
        {
            if (!Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "ChangeToOpenStatusDialogMessage")))
                return;

            // The previous status is kept so its description can be logged next to the new one.
            WorkOrderStatus workOrderStatus = WorkOrder.WorkOrderStatus;

            // Reopening sets the cached status whose Code is "002", the same status used as the
            // default search filter.
            WorkOrder.WorkOrderStatus = CachedData.WorkOrderStatusList.Where(wos => wos.Code == "002").FirstOrDefault();

            MakeActivityLog("029", WorkOrder.WorkOrderStatus.Description, workOrderStatus.Description, string.Empty);

            // The work order is marked as changed explicitly before Save, so the status change is
            // counted as an edit.
            WorkOrder.IsChanged = true;
            Save();
        }

        private void SearchRouterButton_Click(object sender, RoutedEventArgs e)
        {
            var searchBy = _routerSearchBy;
            var searchAt = _routerSearchAt;
            // The router search opens prefilled with the current part number text.
            var searchString = partNumberTextBox.Text;
            Router resultRouter = null;
            Lorrania.Client.UIManager.UIManager.ShowRouterAdvanceSearchDialog(ref searchBy, ref searchAt, ref searchString, ref resultRouter, null, false);
            if (resultRouter != null)
            {
                _routerSearchBy = searchBy;
                _routerSearchAt = searchAt;

                // The chosen router is set on the work order, and also as the child router of the
                // first release that has no parent router, if there is one.
                WorkOrder.Router = resultRouter;

                // Assign child router to the release that has no parent router
                WorkOrderRelease workOrderRelease = WorkOrder.WorkOrderReleaseList.Where(
                    workOrderRelease1 => workOrderRelease1.ParentRouterFK == null).Select(
                        release => release).FirstOrDefault();

                if (workOrderRelease != null)
                {
                    workOrderRelease.ChildRouter = resultRouter;
                    // The release is marked as changed so its new child router counts as an edit.
                    workOrderRelease.IsChanged = true;
                }

                if (resultRouter.Item != null)
                {
                    // The item is read again through the item manager instead of taken straight
                    // from the router.
                    WorkOrder.Item = _itemManager.FindById(resultRouter.Item.Id);
                }

                if (resultRouter.Party != null)
                {
                    // The party is taken from the cached party list by id. If it is not in the
                    // cache, WorkOrder.Party becomes null.
                    WorkOrder.Party = CachedData.PartyList.Where(p => p.Id == resultRouter.Party.Id).FirstOrDefault();
                }

                ChangeEditStatus();
            }
        }

        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            // Every customer search starts from the same fixed dialog settings. Unlike the item
            // and router searches, none are kept between searches.
            var searchBy = 1;
            var searchAt = 0;
            var searchType = 0;
            var searchString = string.Empty;
            Party result = null;
            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref searchBy, ref searchAt, ref searchType, ref searchString, null, true, ref result, Lorrania.BusinessObjects.Enums.PartySearchEnum.Customer, false);
            if (result != null)
            {
                // The customer is read again by id from the party manager, not taken as the dialog
                // returned it.
                WorkOrder.Customer = _partyManager.FindById(result.Id);
                ChangeEditStatus();
            }
        }
        private void ReleaseWorkOrderButton_Click(object sender, RoutedEventArgs e)
        {
            // The button caption decides the action. It releases when the caption equals the
            // localized release text; any other caption starts an unrelease after confirmation.
            // The caption text therefore acts as the button's state.
            if (releaseWorkOrderButton.Content.ToString() == LorraniaGUILanguage.GetGUIText("WorkOrderMain", "ReleaseWorkOrderButton"))
                this.ReleaseWorkOrder();
            else if (Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "UnreleaseConfirmationDialogMessage")))
                UnreleaseWorkOrder();

        }

        private void ReleaseWorkOrder()
        {
            // A release needs a router. Without one, a warning is shown and nothing else happens.
            if (WorkOrder.Router == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "NoRouterDialogBox"));
                return;
            }

            // Pending edits must be saved before release, and declining the prompt aborts the
            // release.
            if (WorkOrder.IsChanged)
            {
                if (Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderMain", "SaveChangesBeforeReleaseDialogBox")))
                {
                    SaveData();
                }
                else
                {
                    return;
                }
            }

            // The screen is reloaded only when the release dialog returns OK.
            if (WorkOrders.UIManager.UIManager.ShowReleaseWorkOrder(WorkOrder) == System.Windows.Forms.DialogResult.OK)
                OpenExist(WorkOrder);

        }

        private void UnreleaseWorkOrder()
        {
            // The flag is set before Save is called, as with the other status changes.
            _unreleaseWorkOrder = true;
            Save();
        }

        private void RecalculateButton_Click(object sender, RoutedEventArgs e)
        {
            RecalculateWorkOrder();
        }

        private void RecalculateWorkOrder()
        {
            // IsProcessing stays set during the server-side recalculation and is cleared on both
            // the error path and the success path.
            IsProcessing = true;
            try
            {
                // The recalculation works on the stored work order by Id, so edits not yet saved
                // are not part of it, and OpenExist then reloads the result.
                _workOrderManager.CalculateWorkOrder(WorkOrder.Id);
            }

            catch (Exception ex)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveWorkOrderErrorDialogMessage", new[] { ex.ToString() }));
                IsProcessing = false;
                return;
            }

            OpenExist(WorkOrder);
            IsProcessing = false;
        }

        private void CollapseAllLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only top-level entries that are TreeViewItem objects are collapsed. Any other kind
            // of entry gives null from the cast and is skipped.
            int nRootItemsCount = workOrderTreeListView.Items.Count;
            for (int rootItemsIndex = 0; rootItemsIndex < nRootItemsCount; rootItemsIndex++)
            {
                var parentItem = workOrderTreeListView.Items[rootItemsIndex] as TreeViewItem;
                CollapseTreeViewItemAndChild(parentItem);
            }
        }

        /// <summary>
        /// Each node is collapsed and then its children are visited recursively, so the recursion
        /// goes as deep as the tree. Null nodes (items that are not TreeViewItem) end that branch.
        /// </summary>
        private void CollapseTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
        {
            if (parentTreeViewItem != null)
            {
                if (parentTreeViewItem.IsExpanded)
                {
                    parentTreeViewItem.IsExpanded = false;
                }

                int nRootItemsCount = parentTreeViewItem.Items.Count;
                for (int rootItemsIndex = 0; rootItemsIndex < nRootItemsCount; rootItemsIndex++)
                {
                    var currentParent = parentTreeViewItem.Items[rootItemsIndex] as TreeViewItem;
                    CollapseTreeViewItemAndChild(currentParent);
                }
            }

        }

        private void ExpandAllLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Mirrors collapse: top-level TreeViewItem entries are expanded, and other entries are
            // skipped.
            int nRootItemsCount = workOrderTreeListView.Items.Count;
            for (int rootItemsIndex = 0; rootItemsIndex < nRootItemsCount; rootItemsIndex++)
            {
                var parentItem = workOrderTreeListView.Items[rootItemsIndex] as TreeViewItem;
                ExpandTreeViewItemAndChild(parentItem);
            }
        }

        /// <summary>
        /// Expands the node and then recurses into each child that is a TreeViewItem. A null node
        /// ends that branch.
        /// </summary>
        private void ExpandTreeViewItemAndChild(TreeViewItem parentTreeViewItem)
        {
            if (parentTreeViewItem != null)
            {
                if (!parentTreeViewItem.IsExpanded)
                {
                    parentTreeViewItem.IsExpanded = true;
                }

                int nRootItemsCount = parentTreeViewItem.Items.Count;
                for (int rootItemsIndex = 0; rootItemsIndex < nRootItemsCount; rootItemsIndex++)
                {
                    var currentParent = parentTreeViewItem.Items[rootItemsIndex] as TreeViewItem;
                    ExpandTreeViewItemAndChild(currentParent);
                }
            }

        }
    }
}
