/*
 * Edits one RouterWorkCenter that links a child router into a master router's bill of materials,
 * handling quantity, pull-from-inventory, product order and which of the master's sequence numbers
 * it belongs to. The class overrides maintenance-detail hooks: Initialize gets the managers,
 * LoadControlsData fills the sequence picker, CreateData or CorrectOpenData prepare the record,
 * SetBinding connects controls, and SaveData persists it in a transaction and then writes an
 * activity log. The shared IsProcessing flag is raised while the code itself changes the sequence
 * combo box, so the selection handler does not treat those changes as user edits.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for RouterBOMRouterDetail.xaml
    /// </summary>
    public partial class RouterBOMRouterDetail
    {
        IItemManager _itemManager;
        IRouterManager _routerManager;
        IRouterWorkCenterManager _routerWorkCenterManager;

        Router _childRouter;
        Router _masterRouter;
        Router _origianlChildRouter;
        int _topLevelRouterId;

        /// <summary>
        /// Typed view of the base WorkingData; yields null when WorkingData holds something other
        /// than a RouterWorkCenter.
        /// </summary>
        private RouterWorkCenter RouterWorkCenter
        {
            get { return WorkingData as RouterWorkCenter; }
            set { WorkingData = value; }
        }

        public RouterBOMRouterDetail()
        {
            InitializeComponent();
        }

        public RouterBOMRouterDetail(RouterWorkCenter routerWorkCenter, Router masterRouter, Router childRouter, int topLevelRouterId)
        {
            // EditData is assigned before InitializeComponent, so the record is already in place
            // when the XAML is built.
            EditData = routerWorkCenter;
            _childRouter = childRouter;
            _masterRouter = masterRouter;
            _topLevelRouterId = topLevelRouterId;

            InitializeComponent();
        }

        public override void Initialize()
        {
            // Managers come from the shared factory here, so any member that uses them expects
            // Initialize to have run first.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();

            MaintenanceModuleCode = "500";
            MaintenanceModulePermissionCode = "500001";

            // The module and permission codes are set before base.Initialize so they are already
            // in place when it runs.
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadSequenceNumberComboBoxData();

            base.LoadControlsData();
        }

        private void LoadSequenceNumberComboBoxData()
        {
            // IsProcessing makes SequenceNumberComboBox_SelectionChanged ignore the selection
            // changes caused by swapping the ItemsSource.
            IsProcessing = true;

            sequenceNumberComboBox.ItemsSource = null;
            // Without a master router the picker stays empty, but its columns are still set up
            // below.
            if (_masterRouter != null)
            {
                // The choices are the master router's own work center rows, so a line can only be
                // given a sequence number the master already has.
                List<RouterWorkCenter> sequenceNumberComboBoxList = _routerWorkCenterManager.FindByRouterId(_masterRouter.Id, FindByRouterTypeId.RouterWorkCenter);

                if (sequenceNumberComboBoxList != null)
                {
                    sequenceNumberComboBox.ItemsSource = new ObservableCollection<RouterWorkCenter>(sequenceNumberComboBoxList);
                }
            }

            SetupSequenceNumberComboBox();

            IsProcessing = false;
        }

        private void SetupSequenceNumberComboBox()
        {
            // DisplayMemberPath controls what the closed box shows, while the columns below are
            // used in the drop-down grid.
            sequenceNumberComboBox.DisplayMemberPath = "WorkCenterName";

            // Columns are cleared first so that loading the data again does not add duplicate
            // columns.
            sequenceNumberComboBox.Columns.Clear();

            int columnIndex = 0;

            LorraniaDataGridTextColumn sequenceNumberColumn = new LorraniaDataGridTextColumn();
            sequenceNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumber"));
            sequenceNumberColumn.ColumnMode = ColumnMode.Fixed;
            sequenceNumberColumn.Binding = new Binding("SequenceNumber");
            sequenceNumberColumn.Width = DataGridLength.Auto;
            sequenceNumberComboBox.Columns.Insert(columnIndex, sequenceNumberColumn);
            columnIndex++;

            LorraniaDataGridTextColumn workCenterColumn = new LorraniaDataGridTextColumn();
            workCenterColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            workCenterColumn.ColumnMode = ColumnMode.Fixed;
            workCenterColumn.Binding = new Binding("WorkCenter.Description");
            workCenterColumn.Width = DataGridLength.Auto;
            sequenceNumberComboBox.Columns.Insert(columnIndex, workCenterColumn);
            columnIndex++;
        }

        protected override void CreateData()
        {
            RouterWorkCenter = new RouterWorkCenter();
            RouterWorkCenter.MasterRouter = _masterRouter;
            // A new line starts at one part required, with zero minutes per part and zero setup
            // time.
            RouterWorkCenter.MinutesPerPart = 0;
            RouterWorkCenter.ItemRouter = _childRouter;
            RouterWorkCenter.QuantityRequired = 1;

            // Only when the child's item has a Pull value are pull and stock size copied from it;
            // otherwise pull is false and stock length and width stay at their defaults.
            if (_childRouter != null && _childRouter.Item != null && _childRouter.Item.Pull != null)
            {
                //Use the _childRouter item behavior for the PULL check box
                RouterWorkCenter.SetStatusToPullFromInventory = _childRouter.Item.Pull;

                //Use the _childRouter item stock width and length
                RouterWorkCenter.StockLength = _childRouter.Item.StockLength;
                RouterWorkCenter.StockWidth = _childRouter.Item.StockWidth;
            }
            else
            {
                RouterWorkCenter.SetStatusToPullFromInventory = false;
            }

            RouterWorkCenter.SetupTime = 0;
        }

        protected override void SetBinding()
        {
            //Load the Router data
            routerNumberTextBox.SetBinding(TextBox.TextProperty, "Router.RouterNumber");
            if (_childRouter != null && _childRouter.Item != null)
            {
                // The part number is written directly rather than bound, so SearchRouter must
                // refresh this text itself when the child router changes.
                partNumberTextBox.Text = _childRouter.Item.PartNumberExtend;
            }
            revisionTextBox.SetBinding(TextBox.TextProperty, "Router.Revision");
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Router.Item.Description");
            drawingNumberTextBox.SetBinding(TextBox.TextProperty, "Router.Item.DrawingNumber");
            drawingRevisionTextBox.SetBinding(TextBox.TextProperty, "Router.Item.DrawingRevision");

            //Load the RouterWorkCenter data
            quantityRequiredTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRequired");
            pullCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SetStatusToPullFromInventory");
            productOrderTextBox.SetBinding(TextBox.TextProperty, "ProductOrder");
        }

        protected override void SetMainButtonsStatus()
        {
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
            }
            else
            {
                // ModifyPrivilege is nullable; GetValueOrDefault treats a missing value as false,
                // so reset is enabled only for an explicit true.
                resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() == true ? true : false;
            }
        }

        protected override void CorrectOpenData()
        {
            // A null pull value becomes false so the bound check box shows a definite state.
            if (RouterWorkCenter.SetStatusToPullFromInventory == null)
            {
                RouterWorkCenter.SetStatusToPullFromInventory = false;
            }

            // Both routers are loaded again by id, so the dialog works with stored data instead of
            // the objects passed in; this needs ItemRouter and _masterRouter to be set.
            _childRouter = _routerManager.FindById(RouterWorkCenter.ItemRouter.Id);

            _masterRouter = _routerManager.FindById(_masterRouter.Id);
            _origianlChildRouter = _childRouter;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            RouterWorkCenter routerWorkCenterData = existData as RouterWorkCenter;
            // New records have nothing stored to load, so null is returned for them and for
            // anything that is not a RouterWorkCenter.
            if (routerWorkCenterData != null && !routerWorkCenterData.IsNew && _routerWorkCenterManager != null)
            {
                data = _routerWorkCenterManager.FindById(routerWorkCenterData.Id);
            }

            return data;
        }

        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;

            // Resetting to -1 first means the box shows no selection when no sequence number
            // matches.
            sequenceNumberComboBox.SelectedIndex = -1;
            ObservableCollection<RouterWorkCenter> sequenceNumberComboBoxList = sequenceNumberComboBox.ItemsSource as ObservableCollection<RouterWorkCenter>;
            if (sequenceNumberComboBoxList != null)
            {
                int sequenceNumberComboBoxCount = sequenceNumberComboBoxList.Count;
                for (int sequenceNumberComboBoxIndex = 0; sequenceNumberComboBoxIndex < sequenceNumberComboBoxCount; sequenceNumberComboBoxIndex++)
                {
                    RouterWorkCenter sequenceNumberComboBoxItem = sequenceNumberComboBoxList[sequenceNumberComboBoxIndex];
                    // The first item with the same sequence number is selected; for example, a
                    // record at 20 among items 10, 20 and 30 selects the second item.
                    if (sequenceNumberComboBoxItem.SequenceNumber == RouterWorkCenter.SequenceNumber)
                    {
                        sequenceNumberComboBox.SelectedItem = sequenceNumberComboBoxItem;
                        break;
                    }
                }
            }

            IsProcessing = false;
        }

        protected override bool ConfirmSave()
        {
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage"));
        }

        protected override bool SaveData()
        {
            // When there is no record or no manager, the save is skipped but the method still ends
            // editing and reports success.
            if (RouterWorkCenter != null && _routerWorkCenterManager != null)
            {
                IsProcessing = true;

                string transactionName = string.Empty;
                if (RouterWorkCenter.Router != null)
                {
                    // The transaction name is empty if the record has no Router, and otherwise it
                    // names the router number for the activity log.
                    transactionName = "Router #" + RouterWorkCenter.Router.RouterNumber;
                }

                try
                {
                    using (LorraniaTransaction tx = new LorraniaTransaction())
                    {
                        _routerWorkCenterManager.Save(RouterWorkCenter);

                        // Complete is only reached if Save does not throw; an exception skips it,
                        // then the error is shown and false keeps the dialog in edit mode.
                        tx.Complete();
                    }
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;

                // Logging happens only after a successful save and is tied to the master router,
                // so _masterRouter must be set.
                ActivityLog log = Client.Log.LogActivity.CreatedBasicLog("073", string.Empty, string.Empty, transactionName);
                log.RouterFK = _masterRouter.Id;

                try
                {
                    Client.Log.LogActivity.SaveActivityLog(log);
                }
                catch (Exception ex)
                {
                    // A log failure is only reported; the save has already happened and the method
                    // still returns true.
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));
                }
            }

            IsEdit = false;
            return true;
        }

        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            RouterWorkCenter returnData = null;

            if (_routerManager != null)
            {
                // The saved record is read again by id from WorkingData, so the caller receives
                // stored data; the result is null if the working data is not a RouterWorkCenter.
                RouterWorkCenter routerWorkCenterData = WorkingData as RouterWorkCenter;
                if (routerWorkCenterData != null)
                {
                    returnData = _routerWorkCenterManager.FindById(routerWorkCenterData.Id);
                }
            }

            return returnData;
        }

        private void SearchRouterButton_Click(object sender, RoutedEventArgs e)
        {
            SearchRouter();
        }

        private void SearchRouter()
        {
            RouterDictionary.RouterSearchByEnum searchBy = RouterDictionary.RouterSearchByEnum.PartNumber;
            SearchDictionary.SearchAtEnumAdv itemId = 0;
            string partNumberBase = string.Empty;

            Router childRouter = null;

            // The search opens on part number with no preset item or base, and only the chosen
            // router is used afterward.
            Client.UIManager.UIManager.ShowRouterAdvanceSearchDialog(ref searchBy, ref itemId, ref partNumberBase, ref childRouter, null, true);

            if (childRouter != null)
            {

                // The selection is checked against the master and the top-level router before it
                // is accepted; any message means the link would create a loop, so it is shown and
                // the record stays unchanged.
                string loopMsg = RouterUtil.CheckForLoops(childRouter, _masterRouter, _topLevelRouterId, UserContext, null);

                if (loopMsg != string.Empty)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(loopMsg);
                    return;
                }

                // The chosen router is loaded again by id before it is stored as the child, and
                // the unbound part number text is refreshed to match.
                RouterWorkCenter.ItemRouter = _routerManager.FindById(childRouter.Id);
                partNumberTextBox.Text = childRouter.Item.PartNumberExtend;

                // Marks the record as edited so the change can be saved.
                ChangeEditStatus();
            }
        }

        private void SequenceNumberComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changes made while IsProcessing is set come from loading or restoring the selection,
            // not from the user, so they are ignored.
            if (IsProcessing)
            {
                return;
            }

            RouterWorkCenter sequenceNumberComboBoxSelectedItem = sequenceNumberComboBox.SelectedItem as RouterWorkCenter;
            if (sequenceNumberComboBoxSelectedItem != null)
            {
                // Only the sequence number is copied from the chosen master work center row; this
                // record keeps its own other values.
                RouterWorkCenter.SequenceNumber = sequenceNumberComboBoxSelectedItem.SequenceNumber;

                ChangeEditStatus();
            }
        }
    }
}
