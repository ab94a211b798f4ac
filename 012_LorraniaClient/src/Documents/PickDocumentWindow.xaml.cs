/*
 * Shows in a grid the documents linked to one record, picked by a document type code and the
 * record's number, and lets the user add, edit, delete, open and print them. Rows come from the
 * document manager and, for five of the type codes, also from the dashboard file integration; both
 * kinds are wrapped as PickDocument rows in one collection. One module permission decides whether
 * the window stays open and which grid buttons show, and a second one decides whether secure
 * documents and their column appear. Each reload rebuilds the item source and the columns. When
 * the grid finishes generating rows, PickDocumentList is refreshed to hold only the manager-backed
 * documents.
 */
namespace Lorrania.Client.Documents {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Lorrania.BusinessObjects;
    using Lorrania.Client.UIManager;
    using Lorrania.Controls;
    using Lorrania.Resources;
    using Lorrania.Services;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Client.Util;
    using LorraniaDashboardIntegration;
    using Lorrania.Client.Security;
    using Lorrania.Services.WorkOrders.Service;
    using Lorrania.Services.PurchaseOrders.Service;
    using Lorrania.Services.SalesOrders.Service;
    using Lorrania.Services.Invoices.Service;
    using Lorrania.Services.Cache;

    /// <summary>
    /// Interaction logic for PickDocumentWindow.xaml
    /// </summary>
    public partial class PickDocumentWindow : Lorrania.Client.Controls.LorraniaMaintenanceDialogUserControl {
        #region Members

        /// <summary>
        /// Set in Initialize. Every list query, save and delete in this window goes through it, so
        /// it must exist before any load or grid event runs.
        /// </summary>
        private IDocumentManager _documentManager;
        /// <summary>
        /// Its Code picks the query in LoadMainListControlData, the label in LoadDefaultParameters,
        /// and the owning record in the Add handler. Edit and Delete compare it with the row's own
        /// type code. Its Description fills the header label.
        /// </summary>
        private DocumentType _documentType;
        /// <summary>
        /// Key of the owning record, kept as text. Integer lookups parse it with Convert.ToInt32,
        /// so "1045" becomes 1045; the dashboard lookups and the header label use the string as is.
        /// </summary>
        private string _number = String.Empty;

        /// <summary>
        /// Filled in LoadSecurityPermissions. If it is null, or its AccessPrivilege is unset or
        /// false, secure documents are filtered out and the secure column is not built.
        /// </summary>
        private SecurityGroupModulePermission _securityDocumentPermission;

        #endregion

        #region Constructor
        /// <summary>
        /// Type and number are fixed for the life of the window; no other method in this file
        /// reassigns them.
        /// </summary>
        public PickDocumentWindow(string number, DocumentType type) {
            this._documentType = type;
            this._number = number;
            InitializeComponent();
        }

        /// <summary>
        /// The module and permission codes are assigned before base.Initialize so they are already
        /// in place when the base runs. StatusChanged is subscribed once here, unlike the grid's
        /// own handlers, which are re-attached on every column setup.
        /// </summary>
        public override void Initialize() {
            this._documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();

            this.documentsDataGrid.ItemContainerGenerator.StatusChanged += new EventHandler(this.DocumentsDataGridItemContainerGenerator_StatusChanged);
            this.MaintenanceModuleCode = "049";
            this.MaintenanceModulePermissionCode = "049001";

            base.Initialize();
        }

        #endregion

        #region Public Props
        /// <summary>
        /// Rebuilt by SetDocumentItems whenever the grid finishes generating row containers. It
        /// holds only Document objects, never dashboard files, and stays null until the first
        /// generation.
        /// </summary>
        public List<Document> PickDocumentList { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Loads all the controls that are combo box type
        /// </summary>
        protected override void LoadControlsData() {
            base.LoadControlsData();
        }

        /// <summary>
        /// AccessPrivilege is a nullable bool. Null counts the same as false: the window is closed
        /// and the check box setup below is skipped.
        /// </summary>
        protected override void SetControlsStatus() {
            // Validate the default user privileges
            if (this.MaintenancePermission.AccessPrivilege == false || this.MaintenancePermission.AccessPrivilege == null) {
                this.CloseWindow();
                return;
            }
            
            // The show-all check box appears only for 001 and 009, because those are the only two
            // queries in LoadMainListControlData that take its value. Hidden, unlike Collapsed,
            // still keeps its layout space.
            if (_documentType.Code == "001" || _documentType.Code == "009") {
                showAllCheckBox.Visibility = Visibility.Visible;
            }
            else {
                showAllCheckBox.Visibility = Visibility.Hidden;
            }
            
        }

        /// <summary>
        /// Load the permissions of all the grids in the window.
        /// </summary>
        protected override void LoadSecurityPermissions() {
            //////////////////////////////////
            // Security Permissions per grid
            /////////////////////////////////
            this._securityDocumentPermission = Security.GetPermission(this.UserContext.CurrentUser, this.UserContext.CurrentDivision, "049", "049002");

            // The per-grid permission is stored before the base call. Both LoadMainListControlData
            // and SetupMainListControl test it on every reload, so a change in permission shows
            // after the next load.
            base.LoadSecurityPermissions();
        }

        /// <summary>
        /// Fetches the documents for the current type and number, drops secure ones unless the user
        /// holds the grid permission, and merges in any dashboard files. It then replaces the
        /// grid's item source and rebuilds the columns. In this file it is reached from Add, Edit
        /// and ShowActiveCheckBox_Checked.
        /// </summary>
        private void LoadMainListControlData() {
            string documentTypeCode = this._documentType.Code;
            List<Document> documentList = null;
            List<MelnoDex.LorraniaFile> mfList = null;
            // Each case calls the matching manager finder with the parsed number and the
            // show-active flag. Cases 001, 005, 007, 008 and 009 also query dashboard files by the
            // raw number string; for every other case mfList stays null.
            switch (documentTypeCode) {
                case "001" :
                    // Invoices, like work orders in case 009, take the show-all flag as a third
                    // argument, which is why only these two types show that check box.
                    documentList = this._documentManager.FindByInvoiceId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value, this.showAllCheckBox.IsChecked.Value);
                    mfList = LorraniaFileIntegration.FindByInvoiceNumber(this._number, CachedData.LorraniaDashboardConnectionString);
                    break;
                case "002" :
                    documentList = this._documentManager.FindByItemId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    break;
                case "003" :
                    documentList = this._documentManager.FindByMachineMaintenanceScheduleId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    break;
                case "012" :
                    documentList = this._documentManager.FindByProjectId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    break;
                case "004" :
                    documentList = this._documentManager.FindByPurchaseOrderId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    break;
                case "011":
                    documentList = this._documentManager.FindByPurchaseOrderReceivingId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    break;
                case "014":
                    documentList = this._documentManager.FindByQualityControlId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    break;
                case "005":
                    documentList = this._documentManager.FindByQuoteId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    mfList = LorraniaFileIntegration.FindByQuoteNumber(this._number, CachedData.LorraniaDashboardConnectionString);
                    break;
                case "006":
                    documentList = this._documentManager.FindByRequestForQuoteId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    break;
                case "007":
                    documentList = this._documentManager.FindByRouterId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    mfList = LorraniaFileIntegration.FindByRouterNumber(this._number, CachedData.LorraniaDashboardConnectionString);
                    break;
                case "010":
                    documentList = this._documentManager.FindByRouterWorkCenterId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    break;
                case "008":
                    documentList = this._documentManager.FindBySalesOrderId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    mfList = LorraniaFileIntegration.FindBySalesOrderNumber(this._number, CachedData.LorraniaDashboardConnectionString);
                    break;
                case "009":
                    documentList = this._documentManager.FindByWorkOrderId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value, this.showAllCheckBox.IsChecked.Value);
                    mfList = LorraniaFileIntegration.FindByWorkOrderNumber(this._number, CachedData.LorraniaDashboardConnectionString);
                    break;
                case "013":
                    documentList = this._documentManager.FindByWorkOrderNestId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    break;
                case "016":
                    documentList = this._documentManager.FindByUserId(Convert.ToInt32(this._number), this.showActiveCheckBox.IsChecked.Value);
                    break;
            }
            
            // Unless the user may see secure documents, hide them
            if (this._securityDocumentPermission == null || !this._securityDocumentPermission.AccessPrivilege.HasValue || this._securityDocumentPermission.AccessPrivilege == false) {
                // Keeps documents whose SecureDocument is null or false. For example, three
                // documents with one marked secure give two rows for a user without the
                // permission. Dashboard files in mfList are not filtered here.
                documentList = documentList.Where(r => r.SecureDocument == null || r.SecureDocument == false).ToList();
            }

            // Both sources are passed into the same list, documents first and dashboard files
            // second.
            List<PickDocument> pickList = new List<PickDocument>();
            PickDocument.ToList(pickList, documentList);
            PickDocument.ToList(pickList, mfList);
            // A fresh ObservableCollection on each load lets the Delete handler remove a row in
            // place and have the grid update without a reload.
            this.documentsDataGrid.ItemsSource = new ObservableCollection<PickDocument>(pickList);
            // Runs after every load, so the columns, including the optional secure column, match
            // the permission read at that time.
            this.SetupMainListControl();
        }

        /// <summary>
        /// Clears and rebuilds all columns in a fixed order, then wires the grid's Add, Edit,
        /// Delete and cell-edit events and applies saved user preferences. Every column is
        /// read-only, so changes happen only through the Add and Edit dialogs.
        /// </summary>
        private void SetupMainListControl() {
            // Clear previous columns
            this.documentsDataGrid.Columns.Clear();

            // Last position displayed
            int last = 0;

            LorraniaDataGridTextColumn columnDocument = new LorraniaDataGridTextColumn();
            columnDocument.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DocumentType"));
            columnDocument.Binding = new Binding("DocumentType.Description");
            columnDocument.Width = DataGridLength.Auto;
            columnDocument.ColumnMode = ColumnMode.ReadOnly;
            // The post-increment puts each column at the next slot. Because of this, skipping the
            // secure column leaves no gap and later columns just move up one place.
            this.documentsDataGrid.Columns.Insert(last++, columnDocument);

            LorraniaDataGridTextColumn columnPartNumber = new LorraniaDataGridTextColumn();
            columnPartNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            columnPartNumber.Binding = new Binding("Item.PartNumber");
            columnPartNumber.ColumnMode = ColumnMode.ReadOnly;
            columnPartNumber.Width = DataGridLength.Auto;
            this.documentsDataGrid.Columns.Insert(last++, columnPartNumber);

            LorraniaDataGridTextColumn columnName = new LorraniaDataGridTextColumn();
            columnName.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FileLocation"));
            columnName.Binding = new Binding("FileLocation");
            columnName.Width = DataGridLength.Auto;
            columnName.ColumnMode = ColumnMode.ReadOnly;
            this.documentsDataGrid.Columns.Insert(last++, columnName);

            LorraniaDataGridTextColumn columnComments = new LorraniaDataGridTextColumn();
            columnComments.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments"));
            columnComments.Binding = new Binding("Comments");
            columnComments.Width = DataGridLength.Auto;
            columnComments.ColumnMode = ColumnMode.ReadOnly;
            this.documentsDataGrid.Columns.Insert(last++, columnComments);

            LorraniaDataGridTextColumn columnRevision = new LorraniaDataGridTextColumn();
            columnRevision.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            columnRevision.Binding = new Binding("Revision");
            columnRevision.Width = DataGridLength.Auto;
            columnRevision.ColumnMode = ColumnMode.ReadOnly;
            this.documentsDataGrid.Columns.Insert(last++, columnRevision);

            // The check box columns have IsEnabled false, so the boxes only display the value and
            // cannot be clicked.
            LorraniaDataGridCheckBoxColumn columnActive = new LorraniaDataGridCheckBoxColumn();
            columnActive.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Active"));
            columnActive.Binding = new Binding("Active");
            columnActive.Width = DataGridLength.Auto;
            columnActive.IsEnabled = false;
            columnActive.ColumnMode = ColumnMode.ReadOnly;
            this.documentsDataGrid.Columns.Insert(last++, columnActive);

            // This is the inverse of the filter in LoadMainListControlData. The column is built
            // only when the permission exists and its AccessPrivilege is true.
            if (this._securityDocumentPermission != null && (this._securityDocumentPermission.AccessPrivilege.HasValue && this._securityDocumentPermission.AccessPrivilege == true)) {
                LorraniaDataGridCheckBoxColumn columnSecureDocument = new LorraniaDataGridCheckBoxColumn();
                columnSecureDocument.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("DocumentWindow", "SecureDocumentCheckBox"));
                columnSecureDocument.Binding = new Binding("SecureDocument");
                columnSecureDocument.Width = DataGridLength.Auto;
                columnSecureDocument.IsEnabled = false;
                columnSecureDocument.ColumnMode = ColumnMode.ReadOnly;
                this.documentsDataGrid.Columns.Insert(last++, columnSecureDocument);
            }

            LorraniaDataGridCheckBoxColumn columnPrintWorkOrder = new LorraniaDataGridCheckBoxColumn();
            columnPrintWorkOrder.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PrintWithWorkOrder"));
            columnPrintWorkOrder.Binding = new Binding("PrintWithWorkOrder");
            columnPrintWorkOrder.Width = DataGridLength.Auto;
            columnPrintWorkOrder.IsEnabled = false;
            columnPrintWorkOrder.ColumnMode = ColumnMode.ReadOnly;
            this.documentsDataGrid.Columns.Insert(last++, columnPrintWorkOrder);

            LorraniaDataGridCheckBoxColumn columnPrintPackingSlip = new LorraniaDataGridCheckBoxColumn();
            columnPrintPackingSlip.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PrintWithPackingSlip"));
            columnPrintPackingSlip.Binding = new Binding("PrintWithPackingSlip");
            columnPrintPackingSlip.Width = DataGridLength.Auto;
            columnPrintPackingSlip.IsEnabled = false;
            columnPrintPackingSlip.ColumnMode = ColumnMode.ReadOnly;
            this.documentsDataGrid.Columns.Insert(last++, columnPrintPackingSlip);

            LorraniaDataGridTextColumn columnApprovedBy = new LorraniaDataGridTextColumn();
            columnApprovedBy.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ApprovedBy"));
            columnApprovedBy.Binding = new Binding("ApprovedBy");
            columnApprovedBy.Width = DataGridLength.Auto;
            columnApprovedBy.ColumnMode = ColumnMode.ReadOnly;
            this.documentsDataGrid.Columns.Insert(last++, columnApprovedBy);

            LorraniaDataGridDateColumn columnApprovedDate = new LorraniaDataGridDateColumn();
            columnApprovedDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ApprovedDate"));
            columnApprovedDate.Binding = new Binding("ApprovalDate");
            columnApprovedDate.Width = DataGridLength.Auto;
            columnApprovedDate.ColumnMode = ColumnMode.ReadOnly;
            this.documentsDataGrid.Columns.Insert(last++, columnApprovedDate);

            LorraniaDataGridDateColumn columnActiveFrom = new LorraniaDataGridDateColumn();
            columnActiveFrom.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
            columnActiveFrom.Binding = new Binding("CreateDate");
            columnActiveFrom.Width = DataGridLength.Auto;
            columnActiveFrom.ColumnMode = ColumnMode.ReadOnly;
            this.documentsDataGrid.Columns.Insert(last++, columnActiveFrom);

            LorraniaDataGridTextColumn columnActiveTo = new LorraniaDataGridTextColumn();
            columnActiveTo.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            columnActiveTo.Binding = new Binding("LotNumber");
            columnActiveTo.ColumnMode = ColumnMode.ReadOnly;
            columnActiveTo.Width = DataGridLength.Auto;
            this.documentsDataGrid.Columns.Insert(last++, columnActiveTo);

            //////
            // LorraniaDataGrid specific properties
            //////
            this.documentsDataGrid.Name = "PickDocuments";
            // GetValueOrDefault turns each unset privilege into false before it reaches
            // ShowButtons.
            this.documentsDataGrid.ShowButtons(this.MaintenancePermission.AccessPrivilege.GetValueOrDefault(), this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault(), this.MaintenancePermission.DeletePrivilege.GetValueOrDefault());
            // This method runs on every reload. Removing each handler before adding it keeps a
            // single subscription, so one click does not fire Add, Edit or Delete more than once.
            this.documentsDataGrid.Add -= new RoutedEventHandler(this.DocumentsDataGrid_Add);
            this.documentsDataGrid.Add += new RoutedEventHandler(this.DocumentsDataGrid_Add);
            this.documentsDataGrid.CellEditEnding -= new EventHandler<DataGridCellEditEndingEventArgs>(this.SelectLinesDataGrid_CellEditEnding);
            this.documentsDataGrid.CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(this.SelectLinesDataGrid_CellEditEnding);
            this.documentsDataGrid.Delete -= new RoutedEventHandler(this.DocumentsDataGrid_Delete);
            this.documentsDataGrid.Delete += new RoutedEventHandler(this.DocumentsDataGrid_Delete);
            this.documentsDataGrid.Edit -= new RoutedEventHandler(this.DocumentsDataGrid_Edit);
            this.documentsDataGrid.Edit += new RoutedEventHandler(this.DocumentsDataGrid_Edit);

            // Called last, after the grid has its Name and its final set of columns.
            this.documentsDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Fills the two header labels from the type and number, then sets the check box defaults.
        /// Codes 010 and 013 have no label case, so their number label is left as it was.
        /// </summary>
        protected override void LoadDefaultParameters() {
            this.documentTypeLabel1.Content = this._documentType.Description;

            switch (this._documentType.Code) {
                case "001" :
                    this.numberTypeLabel1.Content = "Invoice Number: " + this._number;
                    break;
                case "002" :
                    // For items the label shows the part number, not the numeric id. If no item is
                    // found, the label is left untouched.
                    IItemManager itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
                    Item item = itemManager.FindById(Convert.ToInt32(this._number));
                    if (item == null) {
                        break;
                    }
                    this.numberTypeLabel1.Content = "Part Number: " + item.PartNumber;
                    break;
                case "003" :
                    this.numberTypeLabel1.Content = "Machine MaintenanceSchedule Number: " + this._number;
                    break;
                case "004" :
                    this.numberTypeLabel1.Content = "Purchase Order Number: " + this._number;
                    break;
                case "011" :
                    this.numberTypeLabel1.Content = "Purchase Order Receiving Number: " + this._number;
                    break;
                case "014" :
                    this.numberTypeLabel1.Content = "Quality Control Number: " + this._number;
                    break;
                case "005" :
                    this.numberTypeLabel1.Content = "Quote Number: " + this._number;
                    break;
                case "006" :
                    this.numberTypeLabel1.Content = "RFQ Number: " + this._number;
                    break;
                case "007" :
                    this.numberTypeLabel1.Content = "Router Number: " + this._number;
                    break;
                case "008" :
                    this.numberTypeLabel1.Content = "SalesOrder Number: " + this._number;
                    break;
                case "009" :
                    this.numberTypeLabel1.Content = "WorkOrder Number: " + this._number;
                    break;
                case "012" :
                    this.numberTypeLabel1.Content = "Project Number: " + this._number;
                    break;
                case "016" :
                    this.numberTypeLabel1.Content = "Employee Number: " + this._number;
                    break;
            }

            // ShowActiveCheckBox_Checked returns early while IsProcessing is set, so clearing
            // show-all does not trigger a reload. Show-active is set to true only after the flag
            // is cleared again.
            this.IsProcessing = true;
            this.showAllCheckBox.IsChecked = false;
            this.IsProcessing = false;
            this.showActiveCheckBox.IsChecked = true;
        }
        #endregion

        #region Events
        /// <summary>
        /// Adds a document to the document list
        /// </summary>
        private void DocumentsDataGrid_Add(object sender, RoutedEventArgs e) {
            // Marked handled so the grid does not also act on the Add request.
            e.Handled = true;
            Document document = null;
            
            // Purchase Order Receiving Document Type
            if (this._documentType.Code == "011") {
                // Only purchase order receiving documents (011) pass the record number to the
                // document dialog; the other types pass only the type.
                document = UIManager.ShowDocumentWindow(null, this._documentType, this._number);
            }
            else {
                document = UIManager.ShowDocumentWindow(null, this._documentType);
            }
            
            // A null result means the dialog returned no document, so nothing is saved and the
            // list is not reloaded.
            if (document == null) {
                return;
            }
            // Links the new document to its owning record by loading that record through the
            // matching manager and setting the property of the same name. Case 016 sets Employee
            // from the user manager. Any code not listed is saved with no link.
            switch (this._documentType.Code) {
                case "001" :
                    IInvoiceManager invoiceManager = ManagerFactory.GetInstance().GetManager<IInvoiceManager>();
                    document.Invoice = invoiceManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "002" :
                    IItemManager itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
                    document.Item = itemManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "003" :
                    IMachineMaintenanceScheduleManager machineMaintenanceScheduleManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleManager>();
                    document.MachineMaintenanceSchedule = machineMaintenanceScheduleManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "012" :
                    IProjectManager projectManager = ManagerFactory.GetInstance().GetManager<IProjectManager>();
                    document.Project = projectManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "004" :
                    IPurchaseOrderManager purchaseOrderManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderManager>();
                    document.PurchaseOrder = purchaseOrderManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "011" :
                    IPurchaseOrderReceivingManager purchaseOrderReceivingManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingManager>();
                    document.PurchaseOrderReceiving = purchaseOrderReceivingManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "014" :
                    IQualityControlManager qualityControlManager = ManagerFactory.GetInstance().GetManager<IQualityControlManager>();
                    document.QualityControl = qualityControlManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "005" :
                    IQuoteManager quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
                    document.Quote = quoteManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "006" :
                    IRequestForQuoteManager requestForQuoteManager = ManagerFactory.GetInstance().GetManager<IRequestForQuoteManager>();
                    document.RequestForQuote = requestForQuoteManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "007" :
                    IRouterManager routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
                    document.Router = routerManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "010" :
                    IRouterWorkCenterManager routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
                    document.RouterWorkCenter = routerWorkCenterManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "008" :
                    ISalesOrderManager salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
                    document.SalesOrder = salesOrderManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "009" :
                    IWorkOrderManager workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
                    document.WorkOrder = workOrderManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "013" :
                    IWorkOrderNestManager workOrderNestManager = ManagerFactory.GetInstance().GetManager<IWorkOrderNestManager>();
                    document.WorkOrderNest = workOrderNestManager.FindById(Convert.ToInt32(this._number));
                    break;
                case "016" :
                    IUserManager userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
                    document.Employee = userManager.FindById(Convert.ToInt32(this._number));
                    break;
            }
            
            // A failed save shows the exception text. The reload below still runs, so the grid
            // shows what is actually stored.
            try {
                this._documentManager.Save(document);
            }
            catch (Exception ex) {
                UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDocumentErrorDialogMessage", new string[] {ex.ToString()}));
            }

            this.LoadMainListControlData();
        }

        /// <summary>
        /// Deletes a document from the document list
        /// </summary>
        private void DocumentsDataGrid_Delete(object sender, RoutedEventArgs e) {
            // Marked handled; the row to delete is taken from e.OriginalSource, not from the
            // grid's selection.
            e.Handled = true;
            
            int selectedIndex = this.documentsDataGrid.SelectedIndex;
            
            PickDocument pickDocument = e.OriginalSource as PickDocument;

            // Dashboard files cannot be deleted here; the handler returns without any message.
            if (pickDocument.IsLorraniaFile) {
                return;
            }

            if (pickDocument.IsDocument) {
                Document document = new Document();
                // Delete is given a new Document filled by CopyIncludeChildrenFrom, not the row's
                // own object.
                document.CopyIncludeChildrenFrom(pickDocument.Document);

                // A document whose type code differs from the window's type belongs to another
                // kind of record, so it is refused with a warning.
                if (this._documentType.Code != document.DocumentType.Code) {
                    UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteAssociatedDocumentDialogMessage"));
                    return;
                }

                if (this.ConfirmLineDelete()) {
                    try {
                        this._documentManager.Delete(document);
                    }
                    catch (Exception ex) {
                        UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDocumentErrorDialogMessage", new string[] {ex.ToString()}));
                        return;
                    }

                    // The row is removed from the existing collection instead of reloading, which
                    // keeps the rest of the grid and its scroll state as they were.
                    ObservableCollection<PickDocument> pickDocuments = this.documentsDataGrid.ItemsSource as ObservableCollection<PickDocument>;
                    pickDocuments.Remove((PickDocument)e.OriginalSource);
                    this.documentsDataGrid.ItemsSource = pickDocuments;

                    // Keeps the selection on the same position, or on the new last row. For
                    // example, deleting index 4 of five rows leaves four items; 4 >= 4, so index 3
                    // is selected.
                    if (selectedIndex >= this.documentsDataGrid.Items.Count) {
                        selectedIndex--;
                    }

                    this.documentsDataGrid.SelectedIndex = selectedIndex;
                }
            }
        }

        private bool ConfirmLineDelete() {
            return UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteDocumentConfirmationDialogMessage"));
        }

        /// <summary>
        /// Edits a document of the document list
        /// </summary>
        private void DocumentsDataGrid_Edit(object sender, RoutedEventArgs e) {
            // Marked handled; the index is saved so the selection can be restored after the
            // reload.
            e.Handled = true;

            int selectedIndex = this.documentsDataGrid.SelectedIndex;

            PickDocument pickDocument = e.OriginalSource as PickDocument;

            // Dashboard files are opened by id in the dashboard, not edited in the document
            // dialog.
            if (pickDocument.IsLorraniaFile) {
                LorraniaDashboardUtil.OpenLorraniaFile(pickDocument.LorraniaFile.Id);
                return;
            }

            if (pickDocument.IsDocument) {
                Document document = new Document();
                document.CopyIncludeChildrenFrom(pickDocument.Document);
                
                // This is the same ownership check as in Delete: documents of another type cannot
                // be edited from this window.
                if (this._documentType.Code != document.DocumentType.Code) {
                    UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteAssociatedDocumentDialogMessage"));
                    return;
                }

                Document editedDocument = null;
                // Purchase Order Receiving Document Type
                if (this._documentType.Code == "011") {
                    // As in Add, only type 011 also passes the record number to the dialog.
                    editedDocument = UIManager.ShowDocumentWindow(document, this._documentType, this._number);
                }
                else {
                    editedDocument = UIManager.ShowDocumentWindow(document, this._documentType);
                }
                
                // With a null result, or a document that is not marked changed, nothing is saved
                // and the list is not reloaded.
                if (editedDocument == null) {
                    return;
                }
                
                if (editedDocument.IsChanged) {
                    try {
                        this._documentManager.Save(editedDocument);
                    }
                    catch (Exception ex) {
                        UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDocumentErrorDialogMessage", new string[] {ex.ToString()}));
                    }

                    // The reload runs even if the save failed. The earlier selected index is then
                    // restored by position, so it can point to a different row if the order
                    // changed.
                    this.LoadMainListControlData();
                    this.documentsDataGrid.SelectedIndex = selectedIndex;
                }
            }
        }

        /// <summary>
        /// StatusChanged fires for every generator state change. Only ContainersGenerated refreshes
        /// PickDocumentList, once the rows for the new item source exist.
        /// </summary>
        private void DocumentsDataGridItemContainerGenerator_StatusChanged(object sender, EventArgs e) {
            ItemContainerGenerator generator = (ItemContainerGenerator)sender;
            if (generator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated) {
                this.SetDocumentItems();
            }
        }

        private void SelectLinesDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e) {
        }

        /// <summary>
        /// Reads the grid's Items in display order. OfType skips anything that is not a
        /// PickDocument, and the Where keeps only manager-backed documents.
        /// </summary>
        private void SetDocumentItems() {
            // The documents the list shows are the ones the window hands back (PickDocumentList).
            this.PickDocumentList = this.documentsDataGrid.Items.OfType<PickDocument>().Where(pickDocument => pickDocument.IsDocument)
                .Select(pickDocument => pickDocument.Document).ToList();
        }

        private void ShowActiveCheckBox_Checked(object sender, RoutedEventArgs e) {
            // Set only in LoadDefaultParameters, so that the default check box values there do not
            // trigger an extra load.
            if (this.IsProcessing) {
                return;
            }

            this.LoadMainListControlData();
        }

        private void ViewDocumentButton_Click(object sender, RoutedEventArgs e) {
            // Nothing happens when no row is selected.
            if (this.documentsDataGrid.SelectedIndex < 0) return;

            PickDocument picDocument = this.documentsDataGrid.SelectedItem as PickDocument;

            if (picDocument.IsDocument) {

                Document document = picDocument.Document;
                // FileInfo treats the URL as a file system path. A missing file shows an error and
                // the process is never started.
                FileInfo file = new FileInfo(document.URL);

                if (file.Exists) {
                    try {
                        // The path goes straight to Process.Start; any exception shows its text in
                        // an error dialog.
                        Process.Start(document.URL);
                    }
                    catch (Exception ex) {
                        UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PickDocumentWindow", "UnableToOpenDocumentErrorDialogMessage", new string[] {ex.ToString()}));
                    }
                }
                else {
                    UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PickDocumentWindow", "FileNotFoundDialogMessage"));
                    return;
                }
            }
            else if (picDocument.IsLorraniaFile) {
                // Dashboard rows are opened by id, the same way the Edit handler opens them.
                LorraniaDashboardUtil.OpenLorraniaFile(picDocument.LorraniaFile.Id);
            }
        }

        /// <summary>
        /// Prints only the selected row, and only when it carries a Document, so dashboard rows are
        /// skipped. The dialog returns a printer and a copy count, and each copy is a separate
        /// PrintDocument call: 3 copies make three calls, and 0 makes none.
        /// </summary>
        protected override void PrintReport() {
            PickDocument selectPickDocument = this.documentsDataGrid.SelectedItem as PickDocument;
            if (selectPickDocument != null) {
                Document selectDocument = selectPickDocument.Document;
                if (selectDocument != null) {
                    string printerName = string.Empty;
                    int printCopies = 0;
                    if (Lorrania.Client.Util.Util.ShowPrintDialog(out printerName, out printCopies)) {
                        for (int copy = 0; copy < printCopies; copy++) {
                            Lorrania.Client.Util.Util.PrintDocument(selectDocument, printerName);
                        }
                    }
                }
            }
        }

        private void PrintAllMenuItem_Click(object sender, RoutedEventArgs e) {
            this.PrintAll();
        }

        /// <summary>
        /// Shows the print dialog once and prints every row that has a Document, that many copies
        /// each. For example, five rows with three documents and 2 copies make six PrintDocument
        /// calls. With an empty grid the dialog is never shown.
        /// </summary>
        private void PrintAll() {
            // LoadMainListControlData always sets the item source as an ObservableCollection of
            // PickDocument, which this cast relies on.
            ObservableCollection<PickDocument> allPickDocuments = this.documentsDataGrid.ItemsSource as ObservableCollection<PickDocument>;
            int rows = allPickDocuments.Count;
            if (rows > 0) {
                string printerName = string.Empty;
                int printCopies = 0;
                if (Lorrania.Client.Util.Util.ShowPrintDialog(out printerName, out printCopies)) {
                    if (printCopies > 0) {
                        for (int row = 0; row < rows; row++) {
                            PickDocument selectPickDocument = allPickDocuments[row];
                            Document selectDocument = selectPickDocument.Document;
                            if (selectDocument != null) {
                                for (int copy = 0; copy < printCopies; copy++)
                                {
                                    Lorrania.Client.Util.Util.PrintDocument(selectDocument, printerName);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
