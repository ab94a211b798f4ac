/*
 * Edits a single Document record in a WPF maintenance dialog by filling in the overridable steps
 * of a base maintenance control: setup, security, create or reload, binding, control and button
 * state, and save validation. The edited document lives in the base's WorkingData and is reached
 * through the Document property. For document type code 011, the number string passed to the
 * constructor is parsed as a purchase order receiving id. Its receiving lines fill the item combo,
 * and picking a line copies that line's item and lot number into the document. A shared
 * IsProcessing flag is raised while the code changes combo contents or selection itself, so the
 * item selection handler ignores those changes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Client.Controls;
using AdvTextBox = Lorrania.Controls.LorraniaAdvTextBox;
using CheckBox = Lorrania.Controls.LorraniaCheckBox;
using ComboBox = Lorrania.Controls.LorraniaComboBox;
using Label = Lorrania.Controls.LorraniaLabel;
using TextBox = Lorrania.Controls.LorraniaTextBox;

namespace Lorrania.Client.Documents
{
	/// <summary>
    ///  Interaction logic for DocumentWindow.xaml
	/// </summary>
    public partial class DocumentWindow : LorraniaMaintenanceDialogUserControl
	{

        //  Set Data Access object
        IDocumentManager _documentManager;
        /// <summary>
        /// Used only by LoadItemComboBoxData to fetch the receiving lines shown in the item combo.
        /// </summary>
        IPurchaseOrderReceivingLineManager _purchaseOrderReceivingLineManager;

        /// <summary>
        /// Caller-supplied type; CreateData uses only its Code to pick the matching cached type.
        /// </summary>
        DocumentType _documentType;
        /// <summary>
        /// Typed view of the base's WorkingData; because of the `as` cast it yields null whenever
        /// WorkingData holds something other than a Document.
        /// </summary>
        public Document Document
        {
            get { return WorkingData as Document; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Caller-supplied number; for type 011 it is parsed as a receiving id, and an empty value
        /// means no item list is loaded.
        /// </summary>
        string _number = string.Empty;
		/// <summary>
		/// Filled in LoadSecurityPermissions and read in SetControlsStatus to decide whether the
		/// secure-document check box can be changed.
		/// </summary>
		SecurityGroupModulePermission _secureDocumentsPermission;
        
        /// <summary>
        /// Stores the document to edit in EditData and keeps the type and number for later steps
        /// before the XAML is loaded.
        /// </summary>
        public DocumentWindow(Document document, DocumentType type, string number)
            : base()
        {
            EditData = document;
            _documentType = type;
            _number = number;
            InitializeComponent();
        }

      
        /// <summary>
        /// The managers and module codes are assigned before base.Initialize runs, so later steps
        /// that read them find them set.
        /// </summary>
        public override void Initialize()
        {
            //inject service
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            _purchaseOrderReceivingLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingLineManager>();

            //Set up maintenance module permission
            MaintenanceModuleCode = "049";
            // The secure-document permission uses a separate code, 049002, under the same module
            // 049.
            MaintenanceModulePermissionCode = "049001";

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // Only the approver list is filled here; the item list depends on the document's type
            // and is loaded in the create and open setup steps.
            LoadApprovedByComboBox();
        }

		private void LoadApprovedByComboBox()
		{
			IsProcessing = true;
			// The approver choices come from the cached list of users in the current division, not
			// from a fresh query.
			GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, new System.Windows.Controls.ComboBox[] { approvedByComboBox.ComboBox });
			// Sorting is applied to the combo's item view by FullName, the same property shown as
			// the display text below.
			approvedByComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
			approvedByComboBox.DisplayMemberPath = "FullName";
			IsProcessing = false;
		}

		/// <summary>
		/// Load data for control used for Access permission level
		/// </summary>
		protected override void LoadSecurityPermissions()
		{
			// Fetched before the base call; SetControlsStatus later reads its AccessPrivilege
			// without a null check.
			_secureDocumentsPermission = Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "049", "049002");
			base.LoadSecurityPermissions();
		}

        #region Edit methods

        /// <summary>
        ///  Create new data
        /// </summary>
        protected override void CreateData()
        {
            //Set status as new instance
            Document = new Document();
            // New documents start active, with the creation date set to today's date with no time
            // part.
            Document.Active = true;
            Document.CreateDate = DateTime.Today.Date;

            //Initial document type
            if (_documentType != null)
            {
                // Matching by Code means the document references the cached type instance rather
                // than the caller's object; if no cached type matches, DocumentType stays null.
                Document.DocumentType = CachedData.DocumentTypeList.Where(documentType1 => documentType1.Code == _documentType.Code).FirstOrDefault();
            }

            // hide print WO and print pack slip for this document type
            if (Document.DocumentType != null && Document.DocumentType.Code == "016")
            {
                // Hidden keeps the check boxes' layout space in WPF, unlike Collapsed.
                printWithPackingSlipCheckBox.Visibility = System.Windows.Visibility.Hidden;
                printWithWorkOrderCheckBox.Visibility = System.Windows.Visibility.Hidden;
            }

            // These nullable flags are set to false so the bound check boxes start unchecked
            // instead of indeterminate.
            Document.PrintWithWorkOrder = false;
			Document.PrintWithPackingSlip = false;
            Document.SecureDocument = false;

            
        }
        /// <summary>
        /// Loaded documents can carry null flags; each is replaced with false, so the check boxes
        /// show a definite state.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (Document.Active == null) { Document.Active = false; }
            if (Document.PrintWithWorkOrder == null) { Document.PrintWithWorkOrder = false; }
            if (Document.PrintWithPackingSlip == null) { Document.PrintWithPackingSlip = false; }
			if (Document.SecureDocument == null) { Document.SecureDocument = false; }
        }
        /// <summary>
        /// Assign data to each control for binding
        /// </summary>
        protected override void SetBinding()
        {
            // Each path names a property on the bound document; the DocumentType.Description path
            // reads through the related type.
            revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
			documentTypeLabel1.SetBinding(Label.ContentProperty, "DocumentType.Description");

            // if only lot numberable items can print receivers
			if (Document.DocumentType != null && Document.DocumentType.Code == "011")
            {
                // The lot number is bound only for type 011, so for other types the text box stays
                // unbound.
                lotNumberTextBox.SetBinding(TextBox.TextProperty, "LotNumber");
            }

            activeCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Active");

			// ApprovedByComboBox_Changed reacts to changes of this selection and stamps or clears
			// the approval date.
			approvedByComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "User");

            // ApprovedByComboBox_Changed also writes this label's Content directly when the
            // approver changes.
            approvedDateLabel1.SetBinding(Label.ContentProperty, "ApprovalDate");

            commentTextBox.SetBinding(TextBox.TextProperty, "Comments");

			createdDateLabel1.SetBinding(Label.ContentProperty, "CreateDate");

            printWithWorkOrderCheckBox.SetBinding(CheckBox.IsCheckedProperty, "PrintWithWorkOrder");

            printWithPackingSlipCheckBox.SetBinding(CheckBox.IsCheckedProperty, "PrintWithPackingSlip");

			secureDocumentCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SecureDocument");

			// The binding targets the inner TextBox, whose text ValidateSaveData checks before
			// saving.
			fileLocationTextBox.TextBox.SetBinding(TextBox.TextProperty, "URL");

            
        }
        /// <summary>
        /// Set all control's display status
        /// </summary>
        protected override void SetControlsStatus()
        {
            // A null or false access privilege closes the window, and the remaining control setup
            // is skipped.
            if (MaintenancePermission.AccessPrivilege == null || MaintenancePermission.AccessPrivilege == false)
            {
                CloseWindow();
                return;
            }

            DocumentType documentType = Document.DocumentType;

            // New documents follow the add privilege and existing ones the modify privilege;
            // comparing with `== true` treats a null privilege as denied.
            if (IsNew)
            {
                //Enable all control
				revisionTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                // if only receipt should edit lot number

                if (documentType != null && documentType.Code == "011")
                {
					// For type 011 the lot number and item controls follow the add privilege; for
					// any other type they are always disabled.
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
				//Set control status to existing instance status
				revisionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                // if only receipt should edit lot number
                if (documentType != null && documentType.Code == "011")
                {
					// Same rule as for new documents, but driven by the modify privilege.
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
			// The secure-document box ignores add and modify rights and follows only the separate
			// secure-documents permission.
			secureDocumentCheckBox.IsEnabled = _secureDocumentsPermission.AccessPrivilege == true;
        }
        /// <summary>
        /// Set buttons in Detail
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Save and reset are enabled only while the document has unsaved edits and the user
            // holds the privilege matching new or existing.
            if (IsNew)
            {
                if (!IsEdit)    //Abort adding new data
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else         		//Modify new data
                {
					saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
					resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
            }
            else
            {
                if (!IsEdit)    //Abort modifying data
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else         		//Modify data
                {
					saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
            }
        }


        protected override void SetupControlsForCreateNew()
        {
            // The item list is filled before the base setup runs, so the combo already has its
            // choices when the base step continues.
            LoadItemComboBoxData();
            commentTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        private void LoadItemComboBoxData()
        {
            IsProcessing = true;
            // Cleared first so lines from an earlier load never remain when any later condition
            // fails.
            itemComboBox.ItemsSource = null;
			if (Document != null && _number != string.Empty)
			{
                if (Document.DocumentType != null && Document.DocumentType.Code == "011")
				{
					int purchaseOrderReceivingId = -1;
					// For example, "1234" loads the lines for receiving id 1234, while "A12" fails
					// to parse and leaves the list empty.
					if (int.TryParse(_number, out purchaseOrderReceivingId))
					{
						var purchaseOrderReceivingLines = _purchaseOrderReceivingLineManager.FindByPurchaseOrderReceivingId(purchaseOrderReceivingId);
						if (purchaseOrderReceivingLines != null)
						{
							// Wrapped in an ObservableCollection because SetupControlsForOpenExist
							// casts ItemsSource back to that type to find the saved line.
							itemComboBox.ItemsSource = new ObservableCollection<PurchaseOrderReceivingLine>(purchaseOrderReceivingLines);
						}
					}
				}
			}
            // The display path is set even when no lines were loaded.
            itemComboBox.DisplayMemberPath = "Item.PartNumber";
			itemComboBox.Sort("Name", ListSortDirection.Ascending);
            IsProcessing = false;
        }

        /// <summary>
        /// Get data from database method
        /// </summary>
        /// <param name="existData"></param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData) 
        {
            // Reloads the document by Id through the document manager; returns null when the input
            // is not a Document or no manager is set.
            BusinessEntityBase retrieivedData = null;
            if (null != existData as Document)
            {
                if (_documentManager != null)
                {
                    retrieivedData = _documentManager.FindById(((Document)existData).Id);
                }
            }
            return retrieivedData;
        }

        protected override void SetupControlsForOpenExist()
        {
            // Reloads the lines, then selects the one whose item id and lot number both match the
            // document; for example, item Id 7 with lot "L1" selects the line with ItemFK 7 and
            // LotNumber "L1".
            LoadItemComboBoxData();

			IsProcessing = true;
			var purchaseOrderReceivingLines = itemComboBox.ItemsSource as ObservableCollection<PurchaseOrderReceivingLine>;
			PurchaseOrderReceivingLine purchaseOrderReceivingLine = null;
			if (purchaseOrderReceivingLines != null && Document.Item != null && Document.LotNumber != null)
			{
				purchaseOrderReceivingLine = purchaseOrderReceivingLines.Where(purchaseOrderReceivingLine1 =>
					purchaseOrderReceivingLine1.ItemFK == Document.Item.Id &&
					purchaseOrderReceivingLine1.LotNumber == Document.LotNumber).FirstOrDefault();
			}
			// Set while IsProcessing is raised, so ItemComboBox_SelectionChanged returns at once
			// and leaves Document.Item unchanged.
			itemComboBox.SelectedItem = purchaseOrderReceivingLine;
            IsProcessing = false;

            // Copies the selected line's lot number into the document; when no line was selected,
            // including for any type other than 011, Document.LotNumber becomes null.
            SetLotNumber();

			commentTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

		private void SearchButton_Click(object sender, RoutedEventArgs e)
		{
			// When a path is already entered, the dialog opens that file once to check that it
			// exists; on FileNotFoundException the user is warned and the dialog starts at the
			// drive root instead.
			OpenFileDialog openFileDialog = new OpenFileDialog();
		    if (fileLocationTextBox.TextBox.Text == string.Empty)
		    {
		        openFileDialog.InitialDirectory = "c:\\";
		    }
		    else
		    {
                openFileDialog.CheckFileExists = true;
                openFileDialog.FileName = fileLocationTextBox.TextBox.Text;
                try
                {
                    // The stream is opened only as an existence test and is disposed immediately.
                    openFileDialog.OpenFile().Dispose();
                }
                catch (System.IO.FileNotFoundException exception)
                {
                    UIManager.UIManager.ShowWarningMessageBox(exception.Message);
                    openFileDialog.FileName = string.Empty;
                    openFileDialog.InitialDirectory = "c:\\";
                }
		    }
			openFileDialog.Filter = "All files (*.*)|*.*";
			openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;
            // Only an OK result writes the chosen path into the document's URL; cancelling leaves
            // it unchanged.
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Document.URL = openFileDialog.FileName;
            }
		}

		private void ApprovedByComboBox_Changed(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			// Clearing the approver clears the approval date; any selection, including picking a
			// different approver, stamps today's date, then the window is marked as edited.
			if (approvedByComboBox.ComboBox.SelectedItem == null)
			{
			    approvedDateLabel1.Content = string.Empty;
				Document.ApprovalDate = null;
			}
			else
			{
				approvedDateLabel1.Content = DateTime.Today.Date;
				Document.ApprovalDate = DateTime.Today.Date;
			}
			ChangeEditStatus();
		}

        /// <summary>
        /// Custom validation for save data
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // The only custom check is a non-empty file location; the warning text comes from the
            // GUI language resources.
            if (fileLocationTextBox.TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("DocumentWindow", "FileLocationTextBoxValidationDialogMessage"));
                fileLocationTextBox.Focus();
                return false;
            }
            return true;
        }

        private void ItemComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores selection changes made by code while IsProcessing is raised, such as list
            // reloads or restoring the saved line.
            if (IsProcessing)
                return;

            IsProcessing = true;
            var purchaseOrderReceivingLine = itemComboBox.SelectedItem as PurchaseOrderReceivingLine;
            if (purchaseOrderReceivingLine != null)
            {
                // The document takes the selected line's item; clearing the selection clears the
                // item.
                Document.Item = purchaseOrderReceivingLine.Item;
            }
            else
            {
                Document.Item = null;
            }
            IsProcessing = false;

            // Called after IsProcessing is lowered, because SetLotNumber raises and lowers the
            // flag itself.
            SetLotNumber();

            ChangeEditStatus(); 
        }

        /// <summary>
        /// Makes the lot number follow the selected receiving line, or null when none is selected,
        /// so the item and lot always come from the same line.
        /// </summary>
        private void SetLotNumber()
        {
            IsProcessing = true;

            var purchaseOrderReceivingLine = itemComboBox.SelectedItem as PurchaseOrderReceivingLine;
            if (purchaseOrderReceivingLine != null)
            {
                Document.LotNumber = purchaseOrderReceivingLine.LotNumber;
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
