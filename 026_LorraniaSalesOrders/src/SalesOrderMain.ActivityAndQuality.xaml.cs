/*
 * Handles several tabs of the sales order window: activity log search and editing, quality control
 * records, shipping, manufacturing and comment notes, project assignment, record navigation, and
 * breaking line items into component lines. Grids and list views are refilled from the manager
 * objects, and edited or added rows are re-read by id before they replace the displayed entry.
 * Selection state for quality control lives in _qualityControl and _index, which the selection
 * handler keeps current and the edit and delete paths rely on. Exploding line items is a two-step
 * flow: SetupKitLine collects lines into _explodedLines, then SaveKitLines writes them all in one
 * transaction. Long operations set IsProcessing on entry and clear it before every exit.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.BusinessObjects.Enums;

using GridColumnHeader = Lorrania.Controls.LorraniaDataGridColumnHeader;
using GridTextColumn = Lorrania.Controls.LorraniaDataGridTextColumn;

using Lorrania.Persistence;

#endregion

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrderMain.xaml
    /// </summary>
    public partial class SalesOrderMain : LorraniaMaintenanceWindowUserControl
    {
        #region General Methods

        /// <summary>
        /// Returns true when there is nothing to delete (no correspondence or no manager) as well
        /// as when the delete succeeds. It returns false only when Delete throws, after showing the
        /// save-data error message.
        /// </summary>
        private bool DeleteCorrespondanceData()
        {
            if (_salesOrderCorrespondance != null && _salesOrderCorrespondanceManager != null)
            {
                IsProcessing = true;

                try
                {
                    _salesOrderCorrespondanceManager.Delete(_salesOrderCorrespondance);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText(
                        "Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    // The processing flag is cleared before the early return so the window is not
                    // left in its busy state after a failed delete.
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        #endregion

        #region Activity Log Methods

        /// <summary>
        /// GotFocus is a bubbling routed event, so focus moving to any control inside this tab also
        /// triggers a reload, not only selecting the tab itself.
        /// </summary>
        private void ActivityLogTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            LoadActivityLog();
        }

        /// <summary>
        /// Normalises the date range before loading. With no start date the default one-month range
        /// is applied. When both dates are set but reversed they are swapped, so a start on the
        /// 10th and an end on the 1st becomes the 1st to the 10th. A start date with no end date is
        /// left as it is, and LoadActivityLogsDataGrid then shows an empty grid.
        /// </summary>
        private void SearchActivityLog()
        {
            if (activityDateRangePicker.StartDate == null)
            {
                SetSearchActivityDefaultDateRange();
            }
            else if (activityDateRangePicker.EndDate != null)
            {
                DateTime start = (DateTime)activityDateRangePicker.StartDate;
                DateTime end = (DateTime)activityDateRangePicker.EndDate;

                if (end < start)
                {
                    activityDateRangePicker.StartDate = end;
                    activityDateRangePicker.EndDate = start;
                }
            }

            LoadActivityLogsDataGrid();
        }

        private void SetSearchActivityDefaultDateRange()
        {
            // AddMonths clamps to the end of a shorter month, so on the 31st the start becomes the
            // last day of the previous month. The time of day is stripped so the range starts at
            // midnight.
            activityDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            activityDateRangePicker.EndDate = DateTime.Today.Date;
        }

        /// <summary>
        /// The grid is emptied first, so it stays empty when there is no sales order, when either
        /// date is missing, or when the manager returns null. The columns are rebuilt on every
        /// call, whether or not rows were found.
        /// </summary>
        private void LoadActivityLogsDataGrid()
        {
            IsProcessing = true;

            activityLogsDataGrid.ItemsSource = null;

            // Make sure the Sales Order is not null
            if (SalesOrder != null)
            {
                // Now make sure the dates are not null
                if (activityDateRangePicker.StartDate != null && activityDateRangePicker.EndDate != null)
                {
                    // Get the start and end dates from the date range picker
                    DateTime startDate = (DateTime)this.activityDateRangePicker.StartDate;
                    // The bound passed to the query is the midnight after the picked end date, so
                    // the range reaches past the start of that final day.
                    DateTime endDate = ((DateTime)this.activityDateRangePicker.EndDate).AddDays(1);

                    List<ActivityLog> activityLogs = null;
                    activityLogs = this._activityLogManager.FindByDatesAndSalesOrderId(SalesOrder.Id, startDate, endDate);

                    if (activityLogs != null)
                    {
                        // Wrapping the results in an ObservableCollection lets
                        // ActivityLogsDataGrid_Edit cast ItemsSource back and swap a single row in
                        // place without reloading.
                        ObservableCollection<ActivityLog> temp = new ObservableCollection<ActivityLog>(activityLogs);
                        activityLogsDataGrid.ItemsSource = temp;
                    }
                }
            }

            this.SetupActivityLogsDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Rebuilds every column from scratch on each load, so repeated searches do not pile up
        /// duplicate columns. The running index i places the columns in the order their regions
        /// appear: first name, last name, date, activity type, job number, new value, old value,
        /// comment. The variable names do not set this order. Binding paths are resolved against
        /// each ActivityLog row.
        /// </summary>
        private void SetupActivityLogsDataGrid()
        {
            activityLogsDataGrid.Columns.Clear();

            int i = 0;

            #region User First Name Column

            GridTextColumn column2 = new GridTextColumn();

            column2.Header = new GridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName"));
            column2.ColumnMode = ColumnMode.Normal;
            column2.Binding = new Binding("User.FirstName");
            column2.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(i, column2);

            i += 1;

            #endregion

            #region User Last Name Column

            GridTextColumn column3 = new GridTextColumn();

            column3.Header = new GridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName"));
            column3.ColumnMode = ColumnMode.Normal;
            column3.Binding = new Binding("User.LastName");
            column3.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(i, column3);

            i += 1;

            #endregion

            #region Date Column

            GridTextColumn column1 = new GridTextColumn();

            column1.Header = new GridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            column1.ColumnMode = ColumnMode.Normal;
            column1.Binding = new Binding("DateStamp");
            column1.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(i, column1);

            i += 1;

            #endregion

            #region Activity Type Column

            GridTextColumn column4 = new GridTextColumn();

            column4.Header = new GridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActivityType"));
            column4.ColumnMode = ColumnMode.Normal;
            column4.Binding = new Binding("ActivityLogType.Description");
            column4.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(i, column4);

            i += 1;

            #endregion

            #region Job Number Column

            GridTextColumn column = new GridTextColumn();

            column.Header = new GridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
            column.ColumnMode = ColumnMode.Normal;
            column.Binding = new Binding("NumberRefernce");
            column.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(i, column);

            i += 1;

            #endregion

            #region New Value Column

            GridTextColumn column5 = new GridTextColumn();

            column5.Header = new GridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "NewValue"));
            column5.ColumnMode = ColumnMode.Normal;
            column5.Binding = new Binding("NewVal");
            column5.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(i, column5);

            i += 1;

            #endregion

            #region Old Value Column

            GridTextColumn column6 = new GridTextColumn();

            column6.Header = new GridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OldValue"));
            column6.ColumnMode = ColumnMode.Normal;
            column6.Binding = new Binding("OldVal");
            column6.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(i, column6);

            i += 1;

            #endregion

            #region Comment Column

            GridTextColumn column7 = new GridTextColumn();

            column7.Header = new GridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment"));
            // Only the comment column uses ColumnMode.Comment; every other column is
            // ColumnMode.Normal.
            column7.ColumnMode = ColumnMode.Comment;
            column7.Binding = new Binding("Comment");
            column7.Width = DataGridLength.Auto;
            activityLogsDataGrid.Columns.Insert(i, column7);

            i += 1;

            #endregion

            // The second ShowButtons flag is turned on only in View mode and only for users with
            // ModifyPrivilege. In any other mode all three flags are false.
            if (this._mode == Lorrania.BusinessObjects.Enums.FileMode.View)
            {
                activityLogsDataGrid.ShowButtons(false, true && MaintenancePermission.ModifyPrivilege == true, false);
            }
            else
            {
                activityLogsDataGrid.ShowButtons(false, false, false);
            }

            // User preferences are loaded last, after all eight columns have been inserted.
            activityLogsDataGrid.LoadUserPreferences();
        }

        private void SearchActivityButton_Click(object sender, RoutedEventArgs e)
        {
            SearchActivityLog();
        }

        /// <summary>
        /// Opens the edit dialog for the selected log. A null result means nothing is changed.
        /// Otherwise the returned log replaces the old one at the same position, or is inserted at
        /// the top when the old one is not found. For example, a log at index 3 is removed and the
        /// updated log is inserted at 3, then row 3 is selected.
        /// </summary>
        private void ActivityLogsDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            ActivityLog currentLog;

            currentLog = activityLogsDataGrid.SelectedItem as ActivityLog;

            if (currentLog == null)
            {
                return;
            }

            ActivityLog updatedLog = UIManager.UIManager.ShowActivityLogEditDialog(currentLog);

            if (updatedLog != null)
            {
                IsProcessing = true;

                // Relies on ItemsSource being the ObservableCollection assigned in
                // LoadActivityLogsDataGrid.
                ObservableCollection<ActivityLog> tempLog = activityLogsDataGrid.ItemsSource as ObservableCollection<ActivityLog>;
                int index = tempLog.IndexOf(currentLog);

                if (index >= 0)
                {
                    tempLog.RemoveAt(index);
                }
                else
                {
                    index = 0;
                }

                tempLog.Insert(index, updatedLog);
                activityLogsDataGrid.SelectedIndex = index;

                // Moves the grid's current item onto the newly selected row so the two stay in
                // step after the replacement.
                if (activityLogsDataGrid.CurrentItem != activityLogsDataGrid.SelectedItem)
                {
                    activityLogsDataGrid.CurrentItem = activityLogsDataGrid.SelectedItem;
                }

                IsProcessing = false;
            }
        }

        #endregion
        
        #region Quality Control Methods

        #region Event Handlers 

        /// <summary>
        /// Quality control data is loaded only while _qualityControlTabItemLoaded is false. Once
        /// that flag is true, refocusing the tab does not reload the list.
        /// </summary>
        private void QualityControlInformationTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!_qualityControlTabItemLoaded)
            {
                // Load all quality control data
                LoadQualityControlListViewData();
            }
        }
        
        /// <summary>
        /// Keeps the selected record and its position in sync for EditQualityControl and
        /// DeleteQualityControl. With nothing selected, the record is null and the index is -1.
        /// </summary>
        private void QualityControlListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this._qualityControl = qualityControlListView.SelectedItem as QualityControl;
            this._index = qualityControlListView.SelectedIndex;
        }

        /// <summary>
        /// In View mode a double-click does nothing, so records cannot be edited from the list
        /// there.
        /// </summary>
        private void QualityControlListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_mode == Lorrania.BusinessObjects.Enums.FileMode.View)
            {
                return;
            }

            EditQualityControl();
        }

        private void AddQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
            AddQualityControl();
        }

        #endregion

        #region Add

        /// <summary>
        /// Uses the order's division when it has one, and the user's current division otherwise.
        /// After the window returns a record, it is re-read by Id so the list holds the manager's
        /// copy. A new collection is created when the list view has no source yet. The added record
        /// is then selected and tracked as the current one.
        /// </summary>
        private void AddQualityControl()
        {
            Division division = SalesOrder.Division != null ? SalesOrder.Division : UserContext.CurrentDivision;
            QualityControl temp = UIManager.UIManager.ShowQualityControlWindow(SalesOrder, division);

            if (temp != null)
            {
                IsProcessing = true;
                temp = _qualityControlManager.FindById(temp.Id);
                ObservableCollection<QualityControl> list = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;

                if (list == null)
                {
                    list = new ObservableCollection<QualityControl>();
                    list.Add(temp);
                    qualityControlListView.ItemsSource = list;
                }
                else
                {
                    list.Add(temp);
                }

                qualityControlListView.SelectedItem = temp;
                this._qualityControl = temp;
                IsProcessing = false;
                SetMainButtonsStatus();
            }
        }

        #endregion

        #region Edit
        
        private void EditQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
            EditQualityControl();
        }
        
        /// <summary>
        /// After the dialog returns, the edited record is re-read and the old entry at _index is
        /// removed. If the record still belongs to this order (SalesOrderNumber equals the order's
        /// Id), it is put back at the same position and selected. Otherwise it stays out of the
        /// list and the selection moves to the same index, clamped to the last row.
        /// </summary>
        private void EditQualityControl()
        {
            if (this._qualityControl != null)
            {
                QualityControl temp = UIManager.UIManager.ShowQualityControlWindow(this._qualityControl);

                if (temp != null)
                {
                    IsProcessing = true;
                    temp = _qualityControlManager.FindById(temp.Id);
                    ObservableCollection<QualityControl> list = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;

                    list.RemoveAt(_index);

                    // Editing can move a record to another sales order, which is why membership is
                    // checked again before reinserting it.
                    if (temp.SalesOrderNumber == SalesOrder.Id)
                    {
                        if (_index == -1)
                        {
                            list.Add(temp);
                        }
                        else
                        {
                            list.Insert(_index, temp);
                        }

                        qualityControlListView.SelectedItem = temp;
                        this._qualityControl = temp;
                    }
                    else
                    {
                        // Clamps the index to the end of the shorter list. For example, with three
                        // records and the one at index 2 moved away, two remain and the selection
                        // moves to index 1.
                        if (list.Count - 1 < _index)
                        {
                            _index = list.Count - 1;
                        }

                        qualityControlListView.SelectedIndex = _index;
                    }

                    IsProcessing = false;
                    SetMainButtonsStatus();
                }
            }
        }
        #endregion

        #region Delete

        private void DeleteQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteQualityControl();
        }
        
        /// <summary>
        /// Acts only when a record is selected and the user confirms. The record is deleted from
        /// storage first, and the list is left untouched if that fails. After removal, the previous
        /// row is selected. When the first row was deleted, the new first row is selected, and
        /// nothing is selected when the list is empty. For example, deleting index 2 of 4 selects
        /// index 1, and deleting index 0 of 3 selects the new index 0.
        /// </summary>
        private void DeleteQualityControl()
        {
            if (this._qualityControl != null && ConfirmDeleteQualityControl())
            {
                IsProcessing = true;

                // The position is taken from the list's current items rather than from the last
                // selection event.
                this._index = qualityControlListView.Items.IndexOf(this._qualityControl);

                if (!DeleteQualityControlData())
                {
                    IsProcessing = false;
                    return;
                }
	
                ObservableCollection<QualityControl> list = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;

                list.RemoveAt(_index);

                // Items.Count is read after the removal, so it reflects the shortened list.
                if (qualityControlListView.Items.Count > 0)
                {
                    if (_index > 0)
                    {
                        _index--;
                    }
                }
                else 
                {
                    _index = -1;
                }

                QualityControl temp = null;

                if (_index >= 0)
                {
                    temp = qualityControlListView.Items.GetItemAt(_index) as QualityControl;
                }

                qualityControlListView.SelectedItem = temp;
                this._qualityControl = temp;

                IsProcessing = false;
            }
        }

        private bool ConfirmDeleteQualityControl()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText(
                "Common", "DeleteQualityControlConfirmationDialogMessage"));
        }

        /// <summary>
        /// Returns true when there is no record or manager to use, and when the delete succeeds. It
        /// returns false only when Delete throws, after showing the error message with the
        /// exception text.
        /// </summary>
        private bool DeleteQualityControlData()
        {
            // Make sure the Quality Control is not null
            // Also make sure that the Quality Control Manager is not null
            if (this._qualityControl != null && this._qualityControlManager != null)
            {
                try
                {
                    this._qualityControlManager.Delete(this._qualityControl);
                }
                catch(Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", 
                        "UnableDeleteQualityControlErrorDialogMessage", ex.ToString()));

                    return false;
                }
            }

            return true;
        }

        #endregion

        #endregion

        #region Shipping and Manufacturing Notes Methods

        #region Event Handlers

        #region ShippingNotesTextBox

        /// <summary>
        /// The popup starts from the text box's current text. A non-null result is written to the
        /// order's ShippingNotes, not to the text box. A null result leaves the notes unchanged.
        /// </summary>
        private void ShippingNotesTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            string temp = UIManager.UIManager.ShowCommentEditorPopup("601", shippingNotesTextBox.Text);

            if (temp != null)
            {
                SalesOrder.ShippingNotes = temp;
            }
        }

        #endregion ShippingNotesTextBox

        #region ManufacturingNotesTextBox

        /// <summary>
        /// Same pattern as the shipping notes: a non-null popup result is stored in
        /// ManufacturingNotes, and a null result changes nothing.
        /// </summary>
        private void ManufacturingNotesTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            string temp = UIManager.UIManager.ShowCommentEditorPopup("602", manufacturingNotesTextBox.Text);

            if (temp != null)
            {
                SalesOrder.ManufacturingNotes = temp;
            }
        }

        #endregion ManufacturingNotesTextBox

        #endregion

        #endregion

        #region Comments Methods

        #region General Methods

        /// <summary>
        /// Overrides the base comment action. A non-null popup result becomes the sales order's
        /// Comment.
        /// </summary>
        protected override void AddComment()
        {
            string temp = UIManager.UIManager.ShowCommentEditorPopup("603", commentsTextBox.Text);

            if (temp != null)
            {
                SalesOrder.Comment = temp;
            }
        }

        #endregion

        #endregion

        #region Project Methods

        #region Event Handlers

        /// <summary>
        /// Pressing Return in the project box runs the lookup in SetProject. Other keys are
        /// ignored.
        /// </summary>
        private void ProjectTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Return)
            {
                SetProject();
            }
        }

        #region Create

        private void ProjectCreateButton_Click(object sender, RoutedEventArgs e)
        {
            CreateProject();
        }

        #endregion

        #region View

        /// <summary>
        /// A non-null result from the edit dialog is re-read by ProjectPK and reassigned to the
        /// order. Unlike Find and Create, this path does not flag the order as edited.
        /// </summary>
        private void ProjectViewButton_Click(object sender, RoutedEventArgs e)
        {
            Project temp = Maintenance.UIManager.UIManager.ShowProjectEditDialog(SalesOrder.Project);

            if (temp != null)
            {
                temp = _projectManager.FindById(temp.ProjectPK);
                SalesOrder.Project = temp;
            }
        }

        #endregion

        #region Find

        /// <summary>
        /// Choosing a project from the search dialog sets IsEdit and refreshes the edit status,
        /// instead of setting SalesOrder.IsChanged as SetProject and CreateProject do.
        /// </summary>
        private void ProjectFindButton_Click(object sender, RoutedEventArgs e)
        {
            Project temp = Maintenance.UIManager.UIManager.ShowProjectSearchDialog();

            if (temp != null)
            {
                temp = _projectManager.FindById(temp.ProjectPK);
                SalesOrder.Project = temp;
                IsEdit = true;
                ChangeEditStatus();
            }
        }

        #endregion

        #endregion

        #region General Methods

        /// <summary>
        /// Works from the text box contents. Empty text clears an assigned project. Text that
        /// differs from the current ProjectID, or any text when no project is set, triggers a
        /// lookup by ProjectID. A failed lookup shows a warning and keeps the old project. Text
        /// equal to the current ProjectID, or empty text with no project, does nothing.
        /// </summary>
        private void SetProject()
        {
            if (ProjectTextBox.Text.Length == 0 && SalesOrder.Project != null)
            {
                SalesOrder.Project = null;
                SalesOrder.IsChanged = true;
                ChangeEditStatus();
            }
            else if (ProjectTextBox.Text.Length > 0)
            {
                if (SalesOrder.Project == null || (SalesOrder.Project != null
                    && ProjectTextBox.Text != SalesOrder.Project.ProjectID))
                {
                    Project temp = _projectManager.FindByProjectID(ProjectTextBox.Text);

                    if (temp == null)
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "ProjectNotFoundWarning"));
                    }
                    else
                    {
                        SalesOrder.Project = temp;
                        SalesOrder.IsChanged = true;
                        ChangeEditStatus();
                        UIManager.UIManager.ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "ProjectSetMessage"));
                    }
                }
            }
        }

        /// <summary>
        /// A project returned by the create dialog is re-read by ProjectPK, assigned to the order,
        /// and the order is marked changed.
        /// </summary>
        private void CreateProject()
        {
            Project temp = Maintenance.UIManager.UIManager.ShowProjectCreateDialog();

            if (temp != null)
            {
                temp = _projectManager.FindById(temp.ProjectPK);
                SalesOrder.Project = temp;
                SalesOrder.IsChanged = true;
                ChangeEditStatus();
            }
        }

        #endregion

        #endregion

        #region Get

        /// <summary>
        /// When no first order exists this path shows an error box, whereas the other navigation
        /// methods show warnings.
        /// </summary>
        protected override void GetFirst()
        {
            SalesOrder firstSalesOrder = _salesOrderManager.FindFirst();

            if (firstSalesOrder != null)
            {
                OpenExist(firstSalesOrder);
            }
            else
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain",
                    "NoSalesOrderFoundDialogMessage"));
            }
        }

        /// <summary>
        /// Steps to the order whose Id is one less. It does not search further back, so a gap in
        /// ids shows a warning and stays on the current order. For example, Id 10 with no order 9
        /// warns. From Id 1 the computed id is 0, which warns without querying.
        /// </summary>
        protected override void GetPrevious()
        {
            if (SalesOrder == null)
            {
                return;
            }

            int id = SalesOrder.Id - 1;

            if (id == 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain",
                    "NoSalesOrderFoundDialogMessage"));

                return;
            }

            SalesOrder temp = _salesOrderManager.FindById(id);

            if (temp != null)
            {
                OpenExist(temp);
            }
            else
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain", 
                    "NoSalesOrderFoundDialogMessage"));
            }
        }

        protected override void GetNext()
        {
            if (SalesOrder == null)
            {
                return;
            }

            // There is no upper limit check. Moving past the last order relies on FindById
            // returning null, which produces the warning.
            int id = SalesOrder.Id + 1;

            SalesOrder temp = _salesOrderManager.FindById(id);

            if (temp != null)
            {
                OpenExist(temp);
            }
            else
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain", 
                    "NoSalesOrderFoundDialogMessage"));
            }
        }

        /// <summary>
        /// Unlike GetFirst, a missing last order is reported with a warning box.
        /// </summary>
        protected override void GetLast()
        {
            SalesOrder lastSalesOrder = _salesOrderManager.FindLast();

            if (lastSalesOrder != null)
            {
                OpenExist(lastSalesOrder);
            }
            else
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain",
                    "NoSalesOrderFoundDialogMessage"));
            }
        }

        #endregion

        #region Create New Work Order

        private void CreateWorkOrderButton_Click(object sender, RoutedEventArgs e)
        {
            // The current sales order is passed to the new work order window. This method does not
            // reload anything afterwards.
            UIManager.UIManager.ShowWorkOrderNewAdd(this.SalesOrder);
        }

        #endregion

        #region Create New Requests

        /// <summary>
        /// _isRMA is true only while CreateNew runs, so later ordinary creations are not treated as
        /// RMA.
        /// </summary>
        private void CreateNewRMAMenuItem_Click(object sender, RoutedEventArgs e)
        {
            _isRMA = true;
            CreateNew();
            _isRMA = false;
        }

        #endregion

        #region Explode Line Item Methods
        
        #region Event Handlers

        private void ExplodeButton_Click(object sender, RoutedEventArgs e)
        {
            ExplodeLineItem();
        }

        #endregion

        #region General Methods
        
        /// <summary>
        /// Starts a fresh _explodedLines list, then checks the selected line in turn: it must
        /// exist, its item must have ItemTypeFK 6, and it must not already be exploded. Each failed
        /// check stops with a message. SetupKitLine then fills the list, and SaveKitLines writes it
        /// in one transaction.
        /// </summary>
        private void ExplodeLineItem()
        {
            _explodedLines = new List<SalesOrderLine>();
            SalesOrderLine line;

            // First we need to retrieve the selected line item
            line = salesOrderLinesDataGrid.SelectedItem as SalesOrderLine;

            if (line == null)
            {
                // Prevents null reference exception
                return;
            }

            Item item = line.Item;

            // ItemTypeFK is nullable, so the null check comes first. Any value other than 6 is
            // rejected with the no-components message.
            if ((item == null) || (item.ItemTypeFK == null) || (item.ItemTypeFK != 6))
            {
                UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText(
                    "SalesOrderMain", "NoKitComponentsDialogMessageBox"));

                return;
            }

            // A null Exploded value counts as not exploded here, so such a line is allowed
            // through.
            if (line.Exploded != null && line.Exploded == true)
            {
                UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText(
                    "SalesOrderMain", "KitPreviouslyExplodedDialogMessageBox"));

                return;
            }

            SetupKitLine(line);
            SaveKitLines();
        }

        /// <summary>
        /// Saves every line in list order inside one LorraniaTransaction. On an exception it shows
        /// the error, clears the busy flag and returns false. The scope is then disposed without
        /// Complete having been called.
        /// </summary>
        private bool SaveSalesOrderLines(List<SalesOrderLine> lines)
        {
            IsProcessing = true;

            // Used to save all the records if at least one records is not saved an exception is thrown and the every other
            // transaction is rolled back
            using (LorraniaTransaction scope = new LorraniaTransaction())
            {
                try
                {
                    for (int i = 0; i < lines.Count; i++)
                    {
                        SalesOrderLine temp = lines[i];

                        this._salesOrderLineManager.Save(temp);
                    }

                    // Complete is reached only after every Save has returned without throwing. One
                    // failing line skips it for the whole batch.
                    scope.Complete();
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("SalesOrderMain", 
                        "UnableSaveSalesOrderLineErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;

                    return false;
                }
            }

            IsProcessing = false;
            return true;
        }

        #endregion

        #endregion Explode Line Item Methods

        #region Explode All Line Items Methods

        #region Event Handlers

        private void ExplodeAllMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ExplodeAllLines();
        }

        #endregion

        #region General Methods

        /// <summary>
        /// Collects the parent and component lines for every qualifying line, then saves them all
        /// in a single call so they succeed or fail together. When nothing was collected, an
        /// information message is shown instead.
        /// </summary>
        private void ExplodeAllLines()
        {
            _explodedLines = new List<SalesOrderLine>();
            ObservableCollection<SalesOrderLine> lines = salesOrderLinesDataGrid.ItemsSource as ObservableCollection<SalesOrderLine>;

            // The count is read once before the loop. SetupKitLine appends only to _explodedLines,
            // not to this collection.
            int count = lines.Count;

            for (int index = 0; index < count; index++)
            {
                SalesOrderLine line = lines[index];
                Item item = line.Item;
                
                if (item != null && item.ItemTypeFK != null && item.ItemTypeFK == 6)
                {
                    // Comparing a nullable Exploded with false skips lines whose Exploded is null,
                    // whereas ExplodeLineItem accepts such lines.
                    if (line.Exploded == false)
                    {
                        SetupKitLine(line);
                    }
                }
            }

            if (_explodedLines.Count > 0)
            {
                SaveKitLines();
            }
            else
            {
                UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText(
                    "SalesOrderMain", "KitsExplodedDialogMessageBox"));

                return;
            }
        }

        #endregion

        #endregion Explode All Line Items Methods

        #region Kit Line Item Methods

        #region Setup Lines

        /// <summary>
        /// Loads ItemKit rows into the item's ItemKitList when KitList is empty, using an empty
        /// collection if the manager returns null. Only when ItemKitList has entries are component
        /// lines built by SalesOrderParameter.ExplodeLineItem. If at least one line comes back, the
        /// parent line is marked exploded and changed, and is queued ahead of its component lines.
        /// </summary>
        private void SetupKitLine(SalesOrderLine line)
        {
            // We need to check to see if the Item's KitList is null or has zero entries
            if (line.Item.KitList.Count == 0)
            {
                // Now retrieve all the Item Kit's corresponding to the current Line Item
                List<ItemKit> kits = _itemKitManager.FindByItemId(line.Item.Id);

                // Make sure the list is not null
                if (kits != null)
                {
                    // If the kit's aren't null then we create an observable collection of Item Kits
                    line.Item.ItemKitList = new ObservableCollection<ItemKit>(kits);
                }
                else
                {
                    // If the kit's are null we need to make a new observable collection
                    line.Item.ItemKitList = new ObservableCollection<ItemKit>();
                }
            }

            // Make sure that the KitList has at least one kit item
            if (line.Item.ItemKitList.Count > 0)
            {
                // Now explode the items
                List<SalesOrderLine> kitLines = SalesOrderParameter.ExplodeLineItem(line, UserContext);

                // Make sure there are at least 1 line added
                if (kitLines.Count > 0)
                {
                    // The parent is flagged here, before saving, so the flag is stored in the same
                    // transaction as its new component lines.
                    line.Exploded = true;
                    line.IsChanged = true;

                    // The parent is added before its components, so SaveSalesOrderLines saves it
                    // first.
                    _explodedLines.Add(line);
                    _explodedLines.AddRange(kitLines);
                }
            }
        }
        #endregion

        #region Save Lines

        /// <summary>
        /// Does nothing when no lines were collected. After a successful save the lines grid is
        /// reloaded. After a failed save, Exploded is set back to false on every collected line,
        /// parent and components alike. This lets the checks in ExplodeLineItem and ExplodeAllLines
        /// accept the same lines again.
        /// </summary>
        private void SaveKitLines()
        {
            bool save = true;

            if (_explodedLines.Count > 0)
            {
                save = SaveSalesOrderLines(_explodedLines);

                if (save)
                {
                    LoadSalesOrderLineDataGridData();
                }
                else
                {
                    // Not saved, so the lines are not exploded
                    _explodedLines.ForEach(explodedLine => explodedLine.Exploded = false);
                }
            }
        }
        #endregion

        #endregion

    }
}
