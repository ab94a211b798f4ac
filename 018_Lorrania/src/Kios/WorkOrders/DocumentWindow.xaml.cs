/*
 * Backs a dialog that creates or edits a Document record by overriding hooks of
 * LorraniaMaintenanceDialogUserControl, with the record held in the base class's WorkingData and
 * edited through bindings by property path. When the document type code is "011", the item combo
 * is filled with purchase order receiving lines looked up by parsing the number string as a
 * receiving id, and picking a line copies its item and lot number onto the document. Add or modify
 * privileges enable the controls and the save and reset buttons, depending on whether the record
 * is new. The IsProcessing flag is raised around programmatic combo changes so that
 * ItemComboBox_SelectionChanged ignores them, and saving requires a non-empty file location.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.Kios.WorkOrders
{
    /// <summary>
    /// Interaction logic for DocumentWindow.xaml
    /// </summary>
    public partial class DocumentWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Private Fields

        /// <summary>
        /// Resolved in Initialize and used only by GetData; while it is still null, GetData returns
        /// null.
        /// </summary>
        private IDocumentManager _documentManager;
        /// <summary>
        /// Used only by LoadItemComboBoxData to fetch the receiving lines for the parsed number.
        /// </summary>
        private IPurchaseOrderReceivingLineManager _purchaseOrderReceivingLineManager;
        /// <summary>
        /// Type passed by the caller; CreateData uses only its Code to find the matching cached
        /// DocumentType.
        /// </summary>
        private DocumentType _documentType;
        /// <summary>
        /// Receiving id as text; an empty or non-numeric value leaves the item combo with no items.
        /// </summary>
        private string _number = string.Empty;

        #endregion
        #region Property

        /// <summary>
        /// Typed view over WorkingData; because of the as-cast, the getter returns null when
        /// WorkingData holds anything other than a Document.
        /// </summary>
        public Document Document
        {
            get { return WorkingData as Document; }
            set { WorkingData = value; }
        }
        
        #endregion
        #region Constructors

        /// <summary>
        /// DocumentWindow Constructor
        /// </summary>
        /// <param name="document">Document</param>
        public DocumentWindow(Document document, DocumentType type, string number)
        {
            // The caller's document is stored in EditData, while the Document property reads and
            // writes WorkingData, which CreateData replaces for a new record.
            EditData = document;
            _documentType = type;
            _number = number;
            InitializeComponent();
        }

        #endregion


        #region Initialization

        /// <summary>
        /// InitializeData
        /// </summary>
        public override void Initialize()
        {
            // Both managers and the module codes are set before base.Initialize is called, so they
            // are already in place when it runs.
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            _purchaseOrderReceivingLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineManager>();

            MaintenanceModuleCode = "049";
            MaintenanceModulePermissionCode = "049001";

            base.Initialize();
        }

        /// <summary>
        /// Load Controls Data
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadApprovedByComboBox();
        }

        /// <summary>
        /// Load Approved By ComboBox
        /// </summary>
        private void LoadApprovedByComboBox()
        {
            // IsProcessing is raised while loading; of the handlers here, only
            // ItemComboBox_SelectionChanged checks it.
            IsProcessing = true;

            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, approvedByComboBox.ComboBox);
            // The sort is added to the combo's item view, so users appear ordered by FullName
            // whatever order the cached list has.
            approvedByComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            approvedByComboBox.DisplayMemberPath = "FullName";

            IsProcessing = false;
        }

        /// <summary>
        /// Create Data
        /// </summary>
        protected override void CreateData()
        {
            // A fresh Document replaces WorkingData, and the defaults below are set on it.
            Document = new Document();

            // Set default value - dbo.Document.Active
            Document.Active = true;
            // Set default value - dbo.Document.CreateDate
            Document.CreateDate = DateTime.Today.Date;
            // Set default value - dbo.Document.DocumentType
            if (_documentType != null)
            {
                // Matching by Code makes the document point to the cached DocumentType instance;
                // if no cached type has that code, FirstOrDefault leaves DocumentType null, and
                // the lot number and item controls stay disabled.
                Document.DocumentType = CachedData.DocumentTypeList.Where(documentType1 => documentType1.Code == _documentType.Code).FirstOrDefault();
            }
            // Set default value - dbo.Document.PrintWithWorkOrder
            Document.PrintWithWorkOrder = false;
            // Set default value - dbo.Document.PrintWithPackingSlip
            Document.PrintWithPackingSlip = false;
        }


        #endregion
        #region Binding

        /// <summary>
        /// Set binding path for each control
        /// </summary>
        protected override void SetBinding()
        {
            // Revision
            revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
            // Document Type
            documentTypeLabel1.SetBinding(ContentControl.ContentProperty, "DocumentType.Description");
            // Lot Number
            if (Document.DocumentType != null && Document.DocumentType.Code == "011")
            {
                // The lot number is bound only when the type code is "011" at the time bindings
                // are set; for any other type the text box stays unbound.
                lotNumberTextBox.SetBinding(TextBox.TextProperty, "LotNumber");
            }
            // Active
            activeCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "Active");
            // Approved By
            approvedByComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "User");
            // Approved Date
            approvedDateLabel1.SetBinding(ContentControl.ContentProperty, "ApprovalDate");
            // Comments
            commentTextBox.SetBinding(TextBox.TextProperty, "Comments");
            // Created Date
            createdDateLabel1.SetBinding(ContentControl.ContentProperty, "CreateDate");

            // Print With Work Order
            printWithWorkOrderCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "PrintWithWorkOrder");
            // Print With Packing Slip
            printWithPackingSlipCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "PrintWithPackingSlip");
            // File Location
            fileLocationTextBox.TextBox.SetBinding(TextBox.TextProperty, "URL");
        }


        #endregion
        #region Control UI

        /// <summary>
        /// Set Controls Status
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Checking Permission
            if (MaintenancePermission.AccessPrivilege != true)
            {
                // Without access privilege the window closes, and no control states are set.
                CloseWindow();
                return;
            }

            // May be null, either for a new document whose type was not found in the cache or for
            // a record that has no type.
            var documentType = Document.DocumentType;

            if (IsNew)
            {
                // New records are gated by AddPrivilege and existing ones by ModifyPrivilege;
                // comparing with true means any value other than true disables the control.
                revisionTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;

                // Lot number and item selection apply only to type "011"; for every other type, or
                // a null type, they are disabled whatever the permission.
                if (documentType != null && documentType.Code == "011")
                {
                    lotNumberTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    itemComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    lotNumberTextBox.IsEnabled = false;
                    itemComboBox.IsEnabled = false;
                }
                
                activeCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                approvedByComboBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                approvedDateLabel1.IsEnabled = MaintenancePermission.AddPrivilege == true;
                commentTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                createdDateLabel1.IsEnabled = MaintenancePermission.AddPrivilege == true;
                printWithWorkOrderCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                printWithPackingSlipCheckBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                fileLocationTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
            }
            else
            {
                revisionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;

                if (documentType != null && documentType.Code == "011")
                {
                    lotNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    itemComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
                else
                {
                    lotNumberTextBox.IsEnabled = false;
                    itemComboBox.IsEnabled = false;
                }
                
                activeCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                approvedByComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                approvedDateLabel1.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                commentTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                createdDateLabel1.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                printWithWorkOrderCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                printWithPackingSlipCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                fileLocationTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }
        }

        /// <summary>
        /// Set Main Buttons Status
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Main Save and Reset Buttons Status
            if (IsNew)
            {
                // Save and reset stay disabled until the form is in edit state; after that the
                // same privilege that gates the controls decides.
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
            }
            else
            {
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
            }
        }

        #endregion
        #region Setup Controls

        /// <summary>
        /// Setup Controls For Creating New
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // The item list is loaded before focus is set, so the combo has its receiving lines
            // when the user starts editing.
            LoadItemComboBoxData();

            // Set focus to Comment TextBox
            commentTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// LoadItemComboBoxData
        /// </summary>
        private void LoadItemComboBoxData()
        {
            IsProcessing = true;

            // Clearing ItemsSource first leaves the combo empty for a null document, an empty
            // number, a type other than "011", an unparseable number or a null result list.
            itemComboBox.ItemsSource = null;
            if (Document != null && _number != string.Empty)
            {
                if (Document.DocumentType != null && Document.DocumentType.Code == "011")
                {
                    int number = -1;
                    // For example, "1024" parses to 1024 and the lines of receiving 1024 are
                    // fetched, while "PO-1024" fails TryParse and the combo stays empty.
                    if (Int32.TryParse(_number, out number))
                    {
                        List<PurchaseOrderReceivingLine> purchaseOrderReceivingLineList = _purchaseOrderReceivingLineManager.FindByPurchaseOrderReceivingId(number);
                        if (purchaseOrderReceivingLineList != null)
                        {
                            itemComboBox.ItemsSource = new ObservableCollection<PurchaseOrderReceivingLine>(purchaseOrderReceivingLineList);
                        }
                    }
                }
            }
            // Each entry shows the part number of the line's item.
            itemComboBox.DisplayMemberPath = "Item.PartNumber";
            itemComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            IsProcessing = false;
        }

        /// <summary>
        /// GetData
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            Document document = existData as Document;
            // Returns null when existData is not a Document or the manager is unset; otherwise it
            // reloads the record by its Id.
            if (document != null && _documentManager != null)
            {
                data = _documentManager.FindById(document.Id);
            }

            return data;
        }

        /// <summary>
        /// Setup Controls For Open Exist
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // The list must be loaded first, so that the stored item and lot can be matched
            // against it below.
            LoadItemComboBoxData();

            IsProcessing = true;

            ObservableCollection<PurchaseOrderReceivingLine> purchaseOrderReceivingLineList = itemComboBox.ItemsSource as ObservableCollection<PurchaseOrderReceivingLine>;
            PurchaseOrderReceivingLine purchaseOrderReceivingLine = null;
            // A line is chosen only when both its ItemFK equals the document's item Id and its
            // LotNumber equals the document's lot number; with no match, or a null item or lot,
            // the selection becomes null.
            if (purchaseOrderReceivingLineList != null && Document.Item != null && Document.LotNumber != null)
            {
                purchaseOrderReceivingLine = purchaseOrderReceivingLineList.Where(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.ItemFK == Document.Item.Id && purchaseOrderReceivingLine1.LotNumber == Document.LotNumber).FirstOrDefault();
            }
            // IsProcessing is true here, so ItemComboBox_SelectionChanged returns at once and does
            // not overwrite Document.Item.
            itemComboBox.SelectedItem = purchaseOrderReceivingLine;

            IsProcessing = false;

            // Copies the lot number of the selected line onto the document; when no line matched
            // above, Document.LotNumber is set to null.
            SetLotNumber();

            // Set focus to Comment TextBox
            commentTextBox.Focus();

            base.SetupControlsForOpenExist();
        }
        #endregion
        #region Control Events

        /// <summary>
        /// Handles Search Button Click Event
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">EventArgs</param>
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();

            // With no current path, the dialog starts at the root of drive C.
            if (fileLocationTextBox.TextBox.Text == string.Empty)
            {
                openFileDialog.InitialDirectory = "c:\\";
            }
            else
            {
                // The existing path is probed by opening and at once disposing the file; a
                // FileNotFoundException shows its message and resets the dialog to an empty name
                // in the root of drive C.
                openFileDialog.CheckFileExists = true;
                openFileDialog.FileName = fileLocationTextBox.TextBox.Text;

                try
                {
                    openFileDialog.OpenFile().Dispose();
                }
                catch (System.IO.FileNotFoundException exception)
                {
                   UIManager.ShowWarningMessageBox(exception.Message);
                    // Reset FileName
                    openFileDialog.FileName = string.Empty;
                    // Set Initial Diredtory
                    openFileDialog.InitialDirectory = "c:\\";
                }
            }

            openFileDialog.Filter = "All files (*.*)|*.*";
            openFileDialog.FilterIndex = 2;
            // Makes the dialog put the process's current directory back after it closes.
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only an OK result writes the chosen path to Document.URL; a cancel leaves the
                // path unchanged.
                Document.URL = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Handles Approved By ComboBox Change Event
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">EventArgs</param>
        private void ApprovedByComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Approved Date
            if (approvedByComboBox.ComboBox.SelectedItem == null)
            {
                // Clearing the approver clears the approval date. Choosing any approver, including
                // a reselection, stamps today's date, so changing the approver on a later day
                // moves the date to that day.
                approvedDateLabel1.Content = string.Empty;
                Document.ApprovalDate = null;
            }
            else
            {
                approvedDateLabel1.Content = DateTime.Today.Date;
                Document.ApprovalDate = DateTime.Today.Date;
            }

            // Reports the change to the base class after the approval date has been updated.
            ChangeEditStatus();
        }
        #endregion
        #region Others

        /// <summary>
        /// Validate Data
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSaveData()
        {
            // File Location must not be empty
            if (fileLocationTextBox.TextBox.Text == string.Empty)
            {
                // Only an exactly empty string is rejected here; a path of spaces passes this
                // check.
                UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("DocumentWindow", "FileLocationTextBoxValidationDialogMessage"));
                fileLocationTextBox.Focus();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Handle SelectionChanged event
        /// </summary>
        /// <param name="sender">ComboBox</param>
        /// <param name="e">EventArgs</param>
        private void ItemComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips selection changes made by code while lists are loaded or a selection is
            // restored.
            if (IsProcessing == true)
            {
                return;
            }

            // IsProcessing - Set flag. Prevent going into any events when processing
            IsProcessing = true;

            PurchaseOrderReceivingLine purchaseOrderReceivingLine = itemComboBox.SelectedItem as PurchaseOrderReceivingLine;
            if (purchaseOrderReceivingLine != null)
            {
                // Copies the line's Item; with no selection, the document's item is cleared.
                Document.Item = purchaseOrderReceivingLine.Item;
            }
            else
            {
                Document.Item = null;
            }

            // IsProcessing - Release flag
            IsProcessing = false;

            // Runs after the flag is released; SetLotNumber raises and releases the flag on its
            // own.
            SetLotNumber();

            ChangeEditStatus();
        }

        /// <summary>
        /// Set LotNumber
        /// </summary>
        private void SetLotNumber()
        { 
            // Ends with IsProcessing false whatever its value on entry, so callers should not rely
            // on the flag still being set after this call.
            IsProcessing = true;

            PurchaseOrderReceivingLine receivingLine = itemComboBox.SelectedItem as PurchaseOrderReceivingLine;
            if (receivingLine != null)
            {
                Document.LotNumber = receivingLine.LotNumber;
            }
            else
            {
                Document.LotNumber = null;
            }

            IsProcessing = false;
        }
        #endregion
    }
}
