using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderRequestAcceptDenyWindow.xaml
    /// </summary>
    public partial class PurchaseOrderRequestAcceptDenyWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Non-Public Fields

        // Private reference to Purchase Order Manager.
        private IPurchaseOrderRequestManager _purchaseOrderRequestManager;

        // Private reference to Purchase Order Request Status object.
        private PurchaseOrderRequestStatus _status;

        #endregion // Non-Public Fields

        #region Properties

        /// <summary>
        /// Property to access the Working Data.
        /// </summary>
        public PurchaseOrderRequest PurchaseOrderRequest
        {
            get { return WorkingData as PurchaseOrderRequest; }
            set { WorkingData = value; }
        }

        #endregion // Properties

        #region Constructors

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="request">Reference to the Purchase Order Request object to work with. </param>
        /// <param name="status">Reference to the  Purchase Order Request Status object to work with. </param>
        public PurchaseOrderRequestAcceptDenyWindow(PurchaseOrderRequest request, PurchaseOrderRequestStatus status)
        {
            EditData = request;
            _status = status;
            InitializeComponent();
        }

        #endregion // Constructors

        #region Public Methods

        /// <summary>
        /// Method to initialize the Purchase Order Request Component.
        /// </summary>
        public override void Initialize()
        {
            _purchaseOrderRequestManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderRequestManager>();

            base.Initialize();
        }

        #endregion // Public Methods

        #region Non Public Methods

        /// <summary>
        /// Method to do the specific control's data load.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadApprovedByComboBox();
            LoadPurchaseOrderRequestStatusComboBox();
            base.LoadControlsData();
        }

        /// <summary>
        /// Method to load the Approved By Combobox with cached data.
        /// </summary>
        private void LoadApprovedByComboBox()
        {
            IsProcessing = true;

            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, approvedByComboBox.ComboBox);

            approvedByComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
            approvedByComboBox.DisplayMemberPath = "FullName";

            IsProcessing = false;
        }

        /// <summary>
        /// Method to load the Purchase Order Request Status Combobox with cached data.
        /// </summary>
        private void LoadPurchaseOrderRequestStatusComboBox()
        {
            IsProcessing = true;

            GenericUtil<PurchaseOrderRequestStatus>.LoadComboBoxCachedData(CachedData.PurchaseOrderRequestStatusList, statusComboBox.ComboBox);

            statusComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            // Change the display member.
            statusComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Method to corrected the object data when no new opened.
        /// </summary>
        protected override void CorrectOpenData()
        {
            PurchaseOrderRequest.PurchaseOrderRequestStatus = CachedData.PurchaseOrderRequestStatusList.Where(p => p.Code == _status.Code).FirstOrDefault();

            PurchaseOrderRequest.ApprovedBy = UserContext.CurrentUser;
            
            PurchaseOrderRequest.DateApproved = DateTime.Today;

            if (_status.Code == "002")
            {
                PurchaseOrderRequest.QuantityApproved = PurchaseOrderRequest.QuantityRequested;
            }

            if (!PurchaseOrderRequest.IsChanged)
            {
                PurchaseOrderRequest.IsChanged = true;
            }
        }

        /// <summary>
        /// Method to initial bindings.
        /// </summary>
        protected override void SetBinding()
        {
            //binding of the approvedByComboBox
            approvedByComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "User");
            
            //binding of the requestedByLabel
            requestedByLabel1.SetBinding(ContentProperty, "User1.FullName");
            
            //binding of the partNumberLabel
            partNumberLabel1.SetBinding(ContentProperty, "Item.PartNumber");

            //binding of the statusComboBox
            statusComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "PurchaseOrderRequestStatus");

            //binding of the requestDateLabel
            requestDateLabel1.SetBinding(ContentProperty, "RequestDate");

            //binding of the approvedDateRangePicker
            approvedDateRangePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DateApproved");

            //binding of the dueByDateLabel
            dueBydateLabel1.SetBinding(ContentProperty, "DueByDate");

            //binding of the quantityAuthoriozedTextBox
            quantityAuthoriozedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityApproved");

            //binding of the quantityRequestedLabel
            quantityRequestedLabel1.SetBinding(ContentProperty, "QuantityRequested");

            //binding of the reasonNeededTextBox
            reasonNeededTextBox.SetBinding(TextBox.TextProperty, "ReasonNeed");

            //bindig of the commentsTexBox
            commentsTextBox.SetBinding(TextBox.TextProperty, "Comment");

            
            base.SetBinding();
        }

        /// <summary>
        /// For the supplied existData:
        /// If the Entity is "New" Create New Entity.
        /// If the Entity is not "New", retrieve existing Entity from Database.
        /// </summary>
        /// <param name="existData">The data to operate with that can be a New object or an existing object.</param>
        /// <returns>The retrieved data object ready to work with.</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnData = null;

            var data = existData as PurchaseOrderRequest;

            if (data != null)
            {
                if (data.IsNew)
                {
                    returnData = new PurchaseOrderRequest();
                    returnData.CopyIncludeChildrenFrom(data);

                }
                else if (_purchaseOrderRequestManager != null)
                {
                    returnData = _purchaseOrderRequestManager.FindById(data.Id);
                }
            }

            return returnData;
        }

        /// <summary>
        /// Sets the buttons List to the correct values.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            base.SetMainButtonsStatus();
        }

        /// <summary>
        /// Method to save the Data using the manager.
        /// </summary>
        /// <returns>True if the Data could be saved.
        /// False if the Data could not be saved</returns>
        protected override bool SaveData()
        {
            if (PurchaseOrderRequest != null && _purchaseOrderRequestManager != null)
            {
                IsProcessing = true;
                try
                {
                    // Saves the Purchase Order Request to the Database.
                    _purchaseOrderRequestManager.Save(PurchaseOrderRequest);

                    IsEdit = false;
                }
                catch (Exception e)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", e.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Method to close/hide the control.
        /// </summary>
        protected override void EndSaveData()
        {
            ReturnData = PurchaseOrderRequest;

            base.EndSaveData();
        }

        #endregion // Non Public Methods
    }
}
