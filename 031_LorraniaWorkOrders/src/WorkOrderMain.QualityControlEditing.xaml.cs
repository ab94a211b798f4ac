/*
 * Handles editing and deleting the quality control records listed for a work order, and also opens
 * the document picker, edits work order comments, records activity logs and picks a report by type
 * code. EditQualityControl and DeleteQualityControl share the _qualityControl and _index fields
 * and the ObservableCollection bound as the list view's ItemsSource. They change that collection
 * directly and then restore a selection that matches it. Both set IsProcessing for the duration of
 * their work. MakeActivityLog queues logs in _activityLogs, while CreateLineActivityLogs stamps a
 * given list with the work order id and saves it straight away.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using DevComponents.WpfDock;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderMain.xaml
    /// </summary>    
    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
    {
        private void EditQualityControl()
        {
            if (_qualityControl != null)
            {
                QualityControl newQualityControl = UIManager.UIManager.ShowQualityControlWindow(_qualityControl);
                if (newQualityControl != null)
                {
                    IsProcessing = true;

                    // Reloads the record by id, so the list holds the stored state rather than the
                    // object the edit window returned.
                    newQualityControl = _qualityControlManager.FindById(newQualityControl.Id);

                    ObservableCollection<QualityControl> qualityControls = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;
                    // Assumes _index already holds the position of the edited record, whose old
                    // entry is removed before any replacement is added.
                    qualityControls.RemoveAt(_index);

                    // A record that now belongs to another work order, or to none, is left out of
                    // this list.
                    if (newQualityControl.WorkOrderFK == WorkOrder.Id && newQualityControl.WorkOrderFK != null)
                    {
                        if (_index == -1)
                            qualityControls.Add(newQualityControl);
                        else
                            qualityControls.Insert(_index, newQualityControl);
                        qualityControlListView.SelectedItem = newQualityControl;
                        _qualityControl = newQualityControl;
                    }
                    else
                    {
                        // Clamps the index after the removal. For example, with three rows and the
                        // last (index 2) edited away, the count drops to 2, so _index becomes 1
                        // and the new last row is selected. With no rows left it becomes -1, which
                        // clears the selection.
                        if (_index > qualityControls.Count - 1)
                            _index = qualityControls.Count - 1;
                        qualityControlListView.SelectedIndex = _index;
                    }
                    IsProcessing = false;

                    SetMainButtonsStatus();
                }
            }
        }

        private void  DeleteQualityControlButton_Click(object sender, RoutedEventArgs e)
        {
 	        DeleteQualityControl();
        }

        private void DeleteQualityControl()
        {
            if (_qualityControl != null && ConfirmDeleteQualityControl())
            {
                IsProcessing = true;

                // The position is captured before the data delete, so the row can still be found
                // and removed once the delete succeeds.
                _index = qualityControlListView.Items.IndexOf(_qualityControl);

                // On failure the list and the selection stay as they were.
                if (!DeleteQualityControlData())
                {
                    IsProcessing = false;
                    return;
                }

                ObservableCollection<QualityControl> qualityControls = qualityControlListView.ItemsSource as ObservableCollection<QualityControl>;
                qualityControls.RemoveAt(_index);

                // Moves the selection to the previous row. Deleting index 2 of four rows selects
                // the new index 1, while deleting index 0 keeps 0, which is now the former second
                // row. An empty list gives -1 and a null selection.
                if (qualityControlListView.Items.Count > 0)
                {
                    if (_index > 0)
                        _index--;
                }
                else
                    _index = -1;

                QualityControl qualityControl = null;
                if (_index >= 0)
                    qualityControl = qualityControlListView.Items.GetItemAt(_index) as QualityControl;
                qualityControlListView.SelectedItem = qualityControl;

                _qualityControl = qualityControl;

                IsProcessing = false;
            }
        }

        private bool ConfirmDeleteQualityControl()
        {
            bool confirm = UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteQualityControlConfirmationDialogMessage"));
            return confirm;
        }

        /// <summary>
        /// Also returns true when there is no record or no manager, so the caller still removes the
        /// row. A failed delete is reported to the user and returns false instead of throwing.
        /// </summary>
        private bool DeleteQualityControlData()
        {
            if (_qualityControl != null && _qualityControlManager != null)
            {
                try
                {
                    _qualityControlManager.Delete(_qualityControl);
                }
                catch (Exception e)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteQualityControlErrorDialogMessage", e.ToString()));
                    return false;
                }
            }
            return true;
        }

        private void DocumentButton_Click(object sender, RoutedEventArgs e)
        {
            if (WorkOrder != null)
            {
                // FirstOrDefault yields null when no cached document type has this code, and that
                // null is passed on unchanged.
                DocumentType documentType = CachedData.DocumentTypeList.Where(dt => dt.Code == "009").FirstOrDefault();
                UIManager.UIManager.ShowPickDocumentWindow(WorkOrder.Id.ToString(), documentType);
            }
        }

        protected override void AddComment()
        {
            // A null result is treated as a cancelled popup, which leaves WorkOrderComments
            // unchanged.
            string comments = UIManager.UIManager.ShowCommentEditorPopup("501", workOrderCommentsTextBox.Text);
            if (comments != null)
            {
                WorkOrder.WorkOrderComments = comments;
            }
        }

        protected override void Notifications()
        {
            base.Notifications();
        }
        
        /// <summary>
        /// Stamps every log with the current work order id before saving. A save error is shown to
        /// the user and not rethrown, so the caller carries on.
        /// </summary>
        private void CreateLineActivityLogs(List<ActivityLog> logs)
        {
            foreach (ActivityLog log in logs)
            {
                log.WorkOrderFK = WorkOrder.Id;
            }
            try
            {
                LogActivity.SaveActivityLogs(logs);
            }
            catch (Exception e)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", e.ToString()));
            }
        }

        /// <summary>
        /// Creates the list on first use; each call appends one log tied to the current work order.
        /// </summary>
        private void MakeActivityLog(string activityCode, string newValue, string oldValue, string comments)
        {
            if (_activityLogs == null)
                _activityLogs = new List<ActivityLog>();

            ActivityLog activityLog = LogActivity.CreatedBasicLog(activityCode, newValue, oldValue, comments);
            activityLog.WorkOrderFK = WorkOrder.Id;
            _activityLogs.Add(activityLog);
        }

        /// <summary>
        /// Returns null when the division or its report is missing, or when the type code matches
        /// no case. Two pairs of codes each share a single report class.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;
            
            if (reportDivision != null && reportDivision.Report != null)
            {
                switch (reportDivision.Report.ReportType.Code)
                {
                    case "049001":
                        report = new Report.Design.WorkOrderMainReport();
                        break;
                    case "049005":
                        report = new Report.Design.WorkOrdersMainReport();
                        break;
                    case "049002":
                        report = new Report.WorkOrderMainBOM();
                        break;
                    case "049003":
                        report = new Report.WorkOrderMainMoveTicket();
                        break;
                    case "049004":
                        report = new Report.WorkOrderMainShearList();
                        break;
                    case "049006":
                        report = new Report.Design.WorkOrderCostingSummaryReport();
                        break;
                    case "049007":
                        report = new Report.Design.WorkOrderAssemblyCostingSummaryReport();
                        break;
                    case "049008":
                    case "049009":
                        report = new Report.Design.WorkOrderAssemblyCostingDetailReport();
                        break;
                    case "049010":
                    case "049011":
                        report = new Report.Design.WorkOrderAssemblyLaborReport();
                        break;
                }
            }            
            return report;
        }
    }
}
