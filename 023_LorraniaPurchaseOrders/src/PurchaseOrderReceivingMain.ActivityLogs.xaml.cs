/*
 * Runs the activity-log grid and record navigation for a purchase order receiving window. It
 * builds the log grid's columns, saves a log when a grid cell changes and then reloads the list.
 * It steps between receiving records by adjacent ids, runs a quick search under temporary search
 * criteria, and shows the document count on a button. The IsProcessing flag blocks grid edits
 * while a save runs. PurchaseOrderReceiving is the loaded record that navigation, the save button
 * and the document count depend on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using CysaVio;
using Lorrania.PurchaseOrders.UIManager;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence.PurchaseOrdersParameters;
using Lorrania.Resources;

namespace Lorrania.PurchaseOrders
{
    public partial class PurchaseOrderReceivingMain: LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Rebuilds the grid's seven columns from scratch, then applies the stored user preferences
        /// to the finished column set.
        /// </summary>
        private void SetupActivityLogsDataGrid()
        {
            // Clearing first lets the method run again without duplicating columns.
            this.activityLogsDataGrid.Columns.Clear();

            // The index moves up after each insert, so each column lands after the previous one.
            // First name is at 0, last name 1, date 2, activity type 3, new value 4, old value 5
            // and comment 6.
            int columnIndex = 0;

            this.activityLogsDataGrid.Columns.Insert(columnIndex,
                                                                   new LorraniaDataGridTextColumn
                                                                   {
                                                                       Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName")),
                                                                       ColumnMode = ColumnMode.ReadOnly,
                                                                       Binding = new Binding("User.FirstName"),
                                                                       Width = DataGridLength.Auto
                                                                   });
            columnIndex++;

            this.activityLogsDataGrid.Columns.Insert(columnIndex,
                                                           new LorraniaDataGridTextColumn
                                                           {
                                                               Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName")),
                                                               ColumnMode = ColumnMode.ReadOnly,
                                                               Binding = new Binding("User.LastName"),
                                                               Width = DataGridLength.Auto
                                                           });

            columnIndex++;

            this.activityLogsDataGrid.Columns.Insert(columnIndex,
                                                           new LorraniaDataGridTextColumn
                                                           {
                                                               Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date")),
                                                               ColumnMode = ColumnMode.ReadOnly,
                                                               Binding = new Binding("DateStamp"),
                                                               Width = DataGridLength.Auto
                                                           });
           columnIndex++;

            this.activityLogsDataGrid.Columns.Insert(columnIndex,
                                                            new LorraniaDataGridTextColumn
                                                            {
                                                                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActivityType")),
                                                                ColumnMode = ColumnMode.ReadOnly,
                                                                Binding = new Binding("ActivityLogType.Description"),
                                                                Width = DataGridLength.Auto
                                                            });
           columnIndex++;

            this.activityLogsDataGrid.Columns.Insert(columnIndex,
                                                            new LorraniaDataGridTextColumn
                                                            {
                                                                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "NewValue")),
                                                                ColumnMode = ColumnMode.ReadOnly,
                                                                Binding = new Binding("NewVal"),
                                                                Width = DataGridLength.Auto
                                                            });
           columnIndex++;

            this.activityLogsDataGrid.Columns.Insert(columnIndex,
                                                            new LorraniaDataGridTextColumn
                                                            {
                                                                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OldValue")),
                                                                ColumnMode = ColumnMode.ReadOnly,
                                                                Binding = new Binding("OldVal"),
                                                                Width = DataGridLength.Auto
                                                            });
            columnIndex++;

            // Comment is the only column with ColumnMode.Input; the other six are ReadOnly.
            this.activityLogsDataGrid.Columns.Insert(columnIndex,
                                                            new LorraniaDataGridTextColumn
                                                            {
                                                                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment")),
                                                                ColumnMode = ColumnMode.Input,
                                                                Binding = new Binding("Comment"),
                                                                Width = DataGridLength.Auto
                                                            });
            columnIndex++;
            // Runs only after all seven columns exist, so the preferences are applied to the
            // complete set.
            this.activityLogsDataGrid.LoadUserPreferences();

        }
        #region Activity Logs region

        /// <summary>
        /// Reloads the activity log list with the current search.
        /// </summary>
        private void SearchActivityButton_Click(object sender, RoutedEventArgs e)
        {
            SearchActivityLog();
        }

        /// <summary>
        /// Saves the selected log after a cell edit, then refreshes the list from the data source.
        /// </summary>
        private void ActivityLogsDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // IsProcessing is true while SaveActivityLogData runs, so a change raised during a
            // save is ignored and starts no nested save.
            if (IsProcessing)
                return;

            // The cast yields null when nothing is selected or the item is not an ActivityLog. The
            // save then does nothing and returns true, and the list still refreshes.
            ActivityLog activityLog = this.activityLogsDataGrid.SelectedItem as ActivityLog;

            // The ref argument lets the save replace the local with the reloaded record. The bool
            // result is ignored here, so the refresh runs after both success and failure.
            SaveActivityLogData(ref activityLog);
            SearchActivityLog();
        }

        /// <summary>
        /// Returns false only when Save or FindById throws. A null log or a null
        /// _activityLogManager skips the save entirely and still returns true.
        /// </summary>
        private bool SaveActivityLogData(ref ActivityLog activityLog)
        {
            if (activityLog != null  && _activityLogManager != null)
            {
                IsProcessing = true;

                try
                {
                    _activityLogManager.Save(activityLog);
                    // Reloading by Id after the save points the caller's reference at the stored
                    // copy instead of the edited one.
                    activityLog = _activityLogManager.FindById(activityLog.Id);
                }
                catch (System.Exception exception)
                {
                    // The exception text is passed into the localized message. The flag is cleared
                    // before returning so later edits are not ignored.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Opens the first receiving record the manager finds, or shows an error box when there is
        /// none.
        /// </summary>
        protected override void GetFirst()
        {
            PurchaseOrderReceiving newPORecv = _purchaseOrderReceivingManager.FindFirst();

            if (newPORecv != null)
            {
                OpenExist(newPORecv);
            }
            else
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "NoPurchaseOrderReceivingFoundDialogMessage"));

            }
        }

        /// <summary>
        /// Steps to the record whose Id is one lower. For example, Id 5 looks up 4, and Id 1
        /// computes 0 and warns without querying. If Id 4 does not exist, it warns and stays on 5;
        /// it does not search further down past a missing id.
        /// </summary>
        protected override void GetPrevious()
        {
            // With no record loaded there is no Id to step from.
            if (PurchaseOrderReceiving == null)
            {
                return;
            }

            int id = PurchaseOrderReceiving.Id - 1;

            if(id ==  0)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "NoPurchaseOrderReceivingFoundDialogMessage"));
                return;
            }

            PurchaseOrderReceiving newPORecv = _purchaseOrderReceivingManager.FindById(id);

            if (newPORecv != null)
            {
                OpenExist(newPORecv);
            }
            else
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "NoPurchaseOrderReceivingFoundDialogMessage"));

            }
        }

        /// <summary>
        /// Steps to Id plus one, so 5 looks up 6. There is no upper bound check: a null result
        /// means a missing id or the end of the records. Either way the user gets a warning and the
        /// current record stays open.
        /// </summary>
        protected override void GetNext()
        {
            if (PurchaseOrderReceiving == null)
            {
                return;
            }

            int id = PurchaseOrderReceiving.Id + 1;

            PurchaseOrderReceiving newPORecv = _purchaseOrderReceivingManager.FindById(id);

            if (newPORecv != null)
            {
                OpenExist(newPORecv);
            }
            else
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "NoPurchaseOrderReceivingFoundDialogMessage"));

            }
        }

        /// <summary>
        /// Opens the last record the manager finds, or warns when there is none.
        /// </summary>
        protected override void GetLast()
        {
            PurchaseOrderReceiving newPORecv = _purchaseOrderReceivingManager.FindLast();

            if (newPORecv != null)
            {
                OpenExist(newPORecv);
            }
            else
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("PurchaseOrderReceivingMain", "NoPurchaseOrderReceivingFoundDialogMessage"));

            }
        }
        #endregion

        /// <summary>
        /// Handles the Click event of the ExportButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            // Hands _listToExport to the accounting export dialog.
            Lorrania.PurchaseOrders.UIManager.UIManager.ShowAccountingExportDialog(_listToExport);
        }

        /// <summary>
        /// Enables the save button when the receive date text changes, but only while a record is
        /// loaded.
        /// </summary>
        private void receiveDateTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (PurchaseOrderReceiving == null)
                return;
            if (!saveButton.IsEnabled)
                saveButton.IsEnabled = true;
        }

        /// <summary>
        /// Runs a one-off search by receiving id without disturbing the user's main search. It
        /// saves the current criteria and swaps in fresh criteria for the current division. It then
        /// loads the list and puts the saved criteria back.
        /// </summary>
        private void POQuickSearchButton_Click(object sender, RoutedEventArgs e)
        {
            PurchaseOrderReceivingMainSearchCriteria persCriteria = _criteria;

            _criteria = new Persistence.PurchaseOrdersParameters.PurchaseOrderReceivingMainSearchCriteria() ;
            // Criteria are set to search by receiving id, scoped to the user's current division.
            _criteria.SearchBy = Lorrania.BusinessObjects.Enums.PurchaseOrderReceivingDictionary.PurchaseOrderReceivingSearchByEnum.PurchaseOrderReceivingId;
            _criteria.Division = this.UserContext.CurrentDivision;

            LoadMainListControlData();

            // Opens the match automatically only when exactly one row comes back. Zero or several
            // results leave the list for the user to pick from.
            if (GetMainListControlItemCount() == 1)
            {
                SelectMainListControlItem(0);
            }

            // Restoring the saved criteria means later list loads use the user's previous search
            // again.
            _criteria = persCriteria;
        }

        private void POQuickSearchTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Pressing Enter runs the same quick search as the button. Null sender and args are
            // passed, and the click handler does not read either.
            if (e.Key == System.Windows.Input.Key.Return ||
                e.Key == System.Windows.Input.Key.Enter)
            {
                POQuickSearchButton_Click(null, null);
            }
        }

        /// <summary>
        /// Counts the documents attached to the loaded receiving record. It returns 0 when no
        /// record is loaded or the manager returns null.
        /// </summary>
        private decimal GetDocumentCount()
        {
            if (PurchaseOrderReceiving == null)
                return 0;
            // The second argument is passed to the manager as true.
            List<Document> docList = _documentManager.FindByPurchaseOrderReceivingId(PurchaseOrderReceiving.Id, true);
            if (docList == null)
                return 0;

            return docList.Count;
        }

        private void LoadDocumentAmount()
        {

            decimal count = GetDocumentCount();
            // The count is turned into a string and passed to the localized Documents text, so
            // three documents pass "3".
            documentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents",count.ToString());
        }
    }
}
