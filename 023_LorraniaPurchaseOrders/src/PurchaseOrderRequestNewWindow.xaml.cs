/*
 * Runs a WPF dialog for entering a new purchase order request. Initialize resolves the managers
 * and caches the status whose Code is "001". CreateData and SetBinding both read that status, so
 * Initialize must run before either of them. CreateData fills in the defaults, and SetBinding ties
 * the controls to properties of the working request. Choosing a division reloads the requested-by
 * list, and the part number box or the search button sets the request's Item. SaveData hands the
 * request to the purchase order request manager, and EndSaveData returns it as ReturnData.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Client.Controls;
using System.Linq;
using Lorrania.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Lorrania.PurchaseOrders
{
    public partial class PurchaseOrderRequestNewWindow : LorraniaMaintenanceDialogUserControl
    {
        #region manager object variable
        private IPurchaseOrderRequestManager _purchaseOrderRequestManager;
        private IItemManager _itemManager;
        private IUserManager _userManager;
        #endregion

        #region member variable
        /// <summary>
        /// Holds the first cached status with Code "001", or null if none matches. CreateData uses
        /// its Id and SetBinding uses its Description.
        /// </summary>
        private PurchaseOrderRequestStatus _status;
        #endregion

        #region UI variable
        /// <summary>
        /// Typed view of WorkingData. The getter returns null when WorkingData is not a
        /// PurchaseOrderRequest.
        /// </summary>
        public PurchaseOrderRequest PurchaseOrderRequest
        {
            get { return WorkingData as PurchaseOrderRequest; }
            set { WorkingData = value; }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Stores the incoming request as EditData before the XAML components are built.
        /// </summary>
        public PurchaseOrderRequestNewWindow(PurchaseOrderRequest request)
        {
            EditData = request;
            InitializeComponent();
        }
        #endregion

        #region control initializer
        public override void Initialize()
        {
            _purchaseOrderRequestManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderRequestManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();

            // FirstOrDefault yields null rather than throwing when no cached status has this code.
            _status = CachedData.PurchaseOrderRequestStatusList.Where(
                p => p.Code == "001").FirstOrDefault();

            base.Initialize();
        }
        #endregion

        #region control method
        protected override void LoadControlsData()
        {
            LoadDivisionComboBox();
            base.LoadControlsData();
        }

        private void LoadDivisionComboBox()
        {
            // IsProcessing is raised while the combo box is filled and lowered when the loading is
            // done.
            IsProcessing = true;
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, new ComboBox[] { divisionComboBox.ComboBox });
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            divisionComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        /// <summary>
        /// Chooses where the user list comes from. A null division loads the full cached user list.
        /// The current user's division loads the cached list for that division. Any other division
        /// is queried through the user manager by its Id.
        /// </summary>
        private void LoadRequestByComboBox(Division division)
        {
            IsProcessing = true;
            if (division == null)
                GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserList, new ComboBox[] { requestedByComboBox.ComboBox });
            else if (division.Id == UserContext.CurrentDivision.Id)
                GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, new ComboBox[] { requestedByComboBox.ComboBox });
            else
            {
                List<User> userList = _userManager.FindByDivisionId(division.Id);
                ObservableCollection<User> observableUserList = new ObservableCollection<User>();
                // A null result from the manager leaves an empty collection, so the combo box is
                // still loaded, just with no users.
                if (userList != null)
                    observableUserList = new ObservableCollection<User>(userList);
                GenericUtil<User>.LoadComboBoxCachedData(observableUserList, new ComboBox[] { requestedByComboBox.ComboBox });
            }
            // Sorts the combo box view by FullName ascending and does not reorder the source
            // collection.
            requestedByComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
            requestedByComboBox.DisplayMemberPath = "FullName";
            IsProcessing = false;
        }
        #endregion

        #region data handler
        protected override void CreateData()
        {
            // Defaults for a new request: the current division and user, today's date with no time
            // part, zero approved quantity and the "001" status.
            PurchaseOrderRequest = new PurchaseOrderRequest();
            PurchaseOrderRequest.Division = UserContext.CurrentDivision;
            PurchaseOrderRequest.QuantityApproved = 0;
            PurchaseOrderRequest.RequestDate = System.DateTime.Today;
            PurchaseOrderRequest.RequestedBy = UserContext.CurrentUser;
            PurchaseOrderRequest.StatusFK = _status.Id;
            base.CreateData();
        }

        protected override void SetBinding()
        {
            divisionComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Division");
            dueBydateRangePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DueByDate");
            partNumberTextBox.SetBinding(TextBox.TextProperty, "Item.PartNumber");
            requestDateLabel1.SetBinding(Label.ContentProperty, "RequestDate");
            quantityRequestedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRequested");
            requestedByComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "User1");
            reasonNeededTextBox.SetBinding(TextBox.TextProperty, "ReasonNeed");
            // The status label is assigned once from _status rather than bound, so it does not
            // follow later changes to the request's StatusFK.
            statusLabel1.Content = _status.Description;
            base.SetBinding();
        }

        /// <summary>
        /// Builds the object the dialog edits. A new request is copied with its children into a
        /// distinct instance. An existing one is reloaded from the manager by Id. Any other type, a
        /// null argument or a missing manager gives null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnData = null;
            if (existData is PurchaseOrderRequest)
            {
                PurchaseOrderRequest newData = existData as PurchaseOrderRequest;
                if (newData != null)
                {
                    if (newData.IsNew)
                    {
                        PurchaseOrderRequest temp = new PurchaseOrderRequest();
                        temp.CopyIncludeChildrenFrom(newData);
                        returnData = temp;
                    }
                    else
                    {
                        if (_purchaseOrderRequestManager != null)
                        {
                            PurchaseOrderRequest temp = _purchaseOrderRequestManager.FindById(newData.Id);
                            returnData = temp;
                        }
                    }

                }
            }
            return returnData;
        }

        protected override void SetMainButtonsStatus()
        {
            // The OK button is enabled only while IsEdit is true.
            okButton.IsEnabled = IsEdit ? true : false;
            base.SetMainButtonsStatus();
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            SearchItem();
        }

        /// <summary>
        /// Opens the advanced item search with the trimmed part number as the keyword and zeroed
        /// tenant, plant and snapshot values.
        /// </summary>
        private void SearchItem()
        {
            int tenantFK = 0;
            int plantFK = 0;
            int snapshotFK = 0;
            string keyword = partNumberTextBox.Text.Trim();
            bool useAllPlant = false;
            bool useSnapshot = false;
            Item item = null;
            
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref tenantFK, ref plantFK, ref snapshotFK, ref keyword, ref useAllPlant, ref item, ref useSnapshot, false);
            if (item != null)
            {
                // The item picked in the dialog is fetched again by Id, so the request holds the
                // manager's copy rather than the dialog's object.
                PurchaseOrderRequest.Item = _itemManager.FindById(item.Id);
            }
        }

        private void PartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return ||
                e.Key == System.Windows.Input.Key.Return)
            {
                // Empty text clears the Item. Text that matches a part number sets the Item. Text
                // with no match falls back to the search dialog. Focus moves to the due-by picker
                // only when the Item was set or cleared.
                string partNumberText = partNumberTextBox.Text.Trim();
                if (partNumberText.Length > 0)
                {
                    Item item = _itemManager.FindByPartNumber(partNumberText);
                    if (item == null)
                    {
                        //show search item dialog if not found by part number
                        SearchItemButton_Click(null, null);
                    }
                    else
                    {
                        // As with the search dialog, the found item is reloaded by Id before it is
                        // assigned.
                        PurchaseOrderRequest.Item = _itemManager.FindById(item.Id);
                        dueBydateRangePicker.Focus();
                    }
                }
                else
                {
                    PurchaseOrderRequest.Item = null;
                    dueBydateRangePicker.Focus();
                }
            }
        }

        /// <summary>
        /// Returns true without saving when the request or the manager is null. A failed save shows
        /// the exception text, returns false and leaves IsEdit unchanged.
        /// </summary>
        protected override bool SaveData()
        {
            if (PurchaseOrderRequest != null && _purchaseOrderRequestManager != null)
            {
                IsProcessing = true;
                try
                {
                    _purchaseOrderRequestManager.Save(PurchaseOrderRequest);
                    // Clearing IsEdit marks the data as saved. SetMainButtonsStatus reads this
                    // flag to decide whether OK stays enabled.
                    IsEdit = false;
                }
                catch (System.Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableSaveDataErrorDialogMessage",
                        new string[] { ex.ToString() }));
                    // IsProcessing is reset on the error path too, because the early return skips
                    // the reset after the try block.
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }
        protected override void EndSaveData()
        {
            // Passes the saved request back as the dialog's result before the base class finishes
            // the save.
            ReturnData = PurchaseOrderRequest;
            base.EndSaveData();
        }

        #endregion

        #region simple RoutedEvent

        private void DivisionComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The cast yields null when nothing is selected, which makes the requested-by list
            // show all cached users.
            Division selectedDivision = divisionComboBox.ComboBox.SelectedItem as Division;
            LoadRequestByComboBox(selectedDivision);
        }

        #endregion
    }
}
