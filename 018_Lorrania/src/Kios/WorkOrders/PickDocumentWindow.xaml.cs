/*
 * Shows a dialog listing every document attached to one parent record, identified by a document
 * type and a record number passed to the constructor. For some types it merges business documents
 * from the document manager with files from the dashboard into a single grid of PickDocument rows.
 * Initialize obtains the manager and sets the permission codes before the base class runs;
 * LoadDefaultParameters fills the header labels and the filter check boxes.
 * LoadMainListControlData queries, rebuilds the rows and the columns, and is called again after
 * each add, edit or checkbox reload. The grid's Add, Edit and Delete events create, change or
 * remove documents linked to the parent. Whenever the grid finishes generating rows,
 * PickDocumentList is rebuilt from the rows that hold documents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Kiosk.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Services.WorkOrders.Service;

using LorraniaDashboardIntegration;
using MelnoDex;

namespace Lorrania.Kios.WorkOrders
{
    /// <summary>
    /// Interaction logic for PickDocumentWindow.xaml
    /// </summary>
    public partial class PickDocumentWindow : LorraniaMaintenanceDialogUserControl
    { 

        /// <summary>
        /// Assigned in Initialize; every find, save and delete in this window goes through it, so
        /// it must not be used before Initialize runs.
        /// </summary>
        private IDocumentManager _documentManager;
        
        #region Properties

        private List<Document> _pickDocumentList;
        /// <summary>
        /// Holds only the Document objects of the current grid rows; dashboard file rows are left
        /// out. Its contents are replaced each time the grid regenerates its row containers.
        /// </summary>
        public List<Document> PickDocumentList
        {
            get { return _pickDocumentList; }
            set
            {
                _pickDocumentList = value;

            }
        }

        /// <summary>
        /// Its Code chooses the lookup query, the header label and the parent link made on Add. It
        /// is also compared with each row's own document type before an Edit or Delete.
        /// </summary>
        private DocumentType _documentType;

        #endregion
        /// <summary>
        /// Holds the parent record's number as text. Business lookups pass it through
        /// Convert.ToInt32 (for example "1042" becomes 1042), while dashboard lookups pass the text
        /// unchanged.
        /// </summary>
        private String _number = string.Empty;
        public PickDocumentWindow(String number, DocumentType type)
        {
            _documentType = type;
            _number = number;

            InitializeComponent();
        }
        #region Methods
        /// <summary>
        /// The StatusChanged hook is attached here so that PickDocumentList follows every later
        /// reload of the grid. The module and permission codes are set before base.Initialize, so
        /// they are already in place for whatever the base class does during initialization.
        /// </summary>
        public override void Initialize()
        {
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();

            this.documentsDataGrid.ItemContainerGenerator.StatusChanged += new System.EventHandler(DocumentsDataGridItemContainerGenerator_StatusChanged);

           
            this.MaintenanceModuleCode = "049";
            this.MaintenanceModulePermissionCode = "049001";

            base.Initialize();
        }
      
        /// <summary>
        /// Adds nothing beyond the base class; the grid itself is filled by
        /// LoadMainListControlData.
        /// </summary>
        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        /// <summary>
        /// Because GetValueOrDefault turns null into false, a missing access privilege is treated
        /// the same as a denied one, and the window closes in both cases.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if ((!this.MaintenancePermission.AccessPrivilege.GetValueOrDefault())
                || (!this.MaintenancePermission.AccessPrivilege.HasValue))
            {  
                this.CloseWindow();
            }
        }

         /// <summary>
         /// Each supported type calls its own finder with the "active only" filter. Only the
         /// invoice and work order finders also take the "show all" filter. Dashboard files are
         /// fetched only for invoice, quote, router, sales order and work order types. An
         /// unrecognised code leaves both lists null, which produces an empty grid.
         /// </summary>
         private void LoadMainListControlData()
        {
            List<Document> docs = null;
            List<LorraniaFile> files = null;
            switch (_documentType.Code)
            { 
                case DocumentTypeBusinessEntity.InvoiceDocumentTypeCode:
                    docs = _documentManager.FindByInvoiceId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value,showAllCheckBox.IsChecked.Value);
                    files = LorraniaFileIntegration.FindByInvoiceNumber(_number, CachedData.LorraniaDashboardConnectionString);
                    break;
                case DocumentTypeBusinessEntity.ItemDocumentTypeCode:
                    docs = _documentManager.FindByItemId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value);
                    break;
                case DocumentTypeBusinessEntity.MachineMaintenanceScheduleDocumentTypeCode:
                    docs = _documentManager.FindByMachineMaintenanceScheduleId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value);
                    break;
                case DocumentTypeBusinessEntity.MWGProjectDocumentTypeCode:
                    docs = _documentManager.FindByProjectId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value);
                    break;
                case DocumentTypeBusinessEntity.PurchaseOrderDocumentTypeCode:
                    docs = _documentManager.FindByPurchaseOrderId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value);
                    break;
                case DocumentTypeBusinessEntity.PurchaseOrderReceivingDocumentTypeCode:
                    docs = _documentManager.FindByPurchaseOrderReceivingId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value);
                    break;
                case DocumentTypeBusinessEntity.QualityControlDocumentTypeCode:
                    docs = _documentManager.FindByQualityControlId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value);
                    break;
                case DocumentTypeBusinessEntity.QuoteDocumentTypeCode:
                    docs = _documentManager.FindByQuoteId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value);
                    files = LorraniaFileIntegration.FindByQuoteNumber(_number, CachedData.LorraniaDashboardConnectionString);
                    break;
                case DocumentTypeBusinessEntity.RequestForQuoteDocumentTypeCode:
                    docs = _documentManager.FindByRequestForQuoteId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value);
                    break;
                case DocumentTypeBusinessEntity.RouterDocumentTypeCode:
                    docs = _documentManager.FindByRouterId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value);
                    files = LorraniaFileIntegration.FindByRouterNumber(_number, CachedData.LorraniaDashboardConnectionString);
                    break;
                case DocumentTypeBusinessEntity.RouterWorkCenterDocumentTypeCode:
                    docs = _documentManager.FindByRouterWorkCenterId(Convert.ToInt32(_number),showActiveCheckBox.IsChecked.Value); 
                    break;
                case DocumentTypeBusinessEntity.SalesOrderDocumentTypeCode:
                    docs = _documentManager.FindBySalesOrderId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value);
                    files = LorraniaFileIntegration.FindBySalesOrderNumber(_number, CachedData.LorraniaDashboardConnectionString);
                    break;
                case DocumentTypeBusinessEntity.WorkOrderDocumentTypeCode:
                    docs = _documentManager.FindByKioskWorkOrderId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value,showAllCheckBox.IsChecked.Value);
                    files = LorraniaFileIntegration.FindByWorkOrderNumber(_number, CachedData.LorraniaDashboardConnectionString);
                    break;
                case DocumentTypeBusinessEntity.WorkOrderNestDocumentTypeCode:
                    docs = _documentManager.FindByWorkOrderNestId(Convert.ToInt32(_number), showActiveCheckBox.IsChecked.Value);
                    
                    break;
                
                default:
                    break;
            }
            // Documents are added before files, so file rows always follow document rows. A new
            // ObservableCollection is assigned so that Delete can remove a single row from it
            // later.
            List<PickDocument> docItems = new List<PickDocument>();
            PickDocument.ToList(docItems, docs);
            PickDocument.ToList(docItems, files);
            this.documentsDataGrid.ItemsSource = new ObservableCollection<PickDocument>(docItems);

            // Columns are rebuilt on every reload, after ItemsSource is replaced.
            SetupMainListControl();
        }

        /// <summary>
        /// Clears all columns and re-inserts them at increasing positions, so their order on screen
        /// is the order they appear in this method. The check box columns are disabled, so they
        /// display flags without letting the user change them.
        /// </summary>
        private void SetupMainListControl()
        {
            this.documentsDataGrid.Columns.Clear();

            int columnIndex = 0;

            // Document Type
            LorraniaDataGridTextColumn documentTypeColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DocumentType")),
                Binding = new System.Windows.Data.Binding("DocumentType.Description"),
                Width = System.Windows.Controls.DataGridLength.Auto,
                ColumnMode = ColumnMode.Text
            };
            documentsDataGrid.Columns.Insert(columnIndex, documentTypeColumn);
            columnIndex++;

            // File Name
            LorraniaDataGridTextColumn fileLocationColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FileLocation")),
                Binding = new System.Windows.Data.Binding("FileLocation"),
                Width = System.Windows.Controls.DataGridLength.Auto,
                ColumnMode = ColumnMode.Text
            };
            documentsDataGrid.Columns.Insert(columnIndex, fileLocationColumn);
            columnIndex++;

            // Comments
            LorraniaDataGridTextColumn commentsColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comments")),
                Binding = new System.Windows.Data.Binding("Comments"),
                Width = System.Windows.Controls.DataGridLength.Auto,
                ColumnMode = ColumnMode.Text
            };
            documentsDataGrid.Columns.Insert(columnIndex, commentsColumn);
            columnIndex++;

            // Revision
            LorraniaDataGridTextColumn revisionColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision")),
                Binding = new System.Windows.Data.Binding("Revision"),
                Width = System.Windows.Controls.DataGridLength.Auto,
                ColumnMode = ColumnMode.Text
            };
            documentsDataGrid.Columns.Insert(columnIndex, revisionColumn);
            columnIndex++;

            // Active
            LorraniaDataGridCheckBoxColumn activeColumn = new LorraniaDataGridCheckBoxColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Active")),
                Binding = new System.Windows.Data.Binding("Active"),
                Width = System.Windows.Controls.DataGridLength.Auto,
                IsEnabled = false,
                ColumnMode = ColumnMode.Text
            };
            documentsDataGrid.Columns.Insert(columnIndex, activeColumn);
            columnIndex++;

             // PrintWithWorkOrder
            LorraniaDataGridCheckBoxColumn printWithWorkOrderColumn = new LorraniaDataGridCheckBoxColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PrintWithWorkOrder")),
                Binding = new System.Windows.Data.Binding("PrintWithWorkOrder"),
                Width = System.Windows.Controls.DataGridLength.Auto,
                IsEnabled = false,
                ColumnMode = ColumnMode.Text
            };
            documentsDataGrid.Columns.Insert(columnIndex, printWithWorkOrderColumn);
            columnIndex++;

             // PrintWithPackingSlip
            LorraniaDataGridCheckBoxColumn printWithPackingSlipColumn = new LorraniaDataGridCheckBoxColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PrintWithPackingSlip")),
                Binding = new System.Windows.Data.Binding("PrintWithPackingSlip"),
                Width = System.Windows.Controls.DataGridLength.Auto,
                IsEnabled = false,
                ColumnMode = ColumnMode.Text
            };
            documentsDataGrid.Columns.Insert(columnIndex, printWithPackingSlipColumn);
            columnIndex++;

             // Approved By
            LorraniaDataGridTextColumn approvedByColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ApprovedBy")),
                Binding = new System.Windows.Data.Binding("ApprovedBy"),
                ColumnMode = ColumnMode.Text,
                Width = System.Windows.Controls.DataGridLength.Auto
            };
            documentsDataGrid.Columns.Insert(columnIndex, approvedByColumn);
            columnIndex++;

             // Approval DAte
            LorraniaDataGridDateColumn approvedDateColumn = new LorraniaDataGridDateColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ApprovedDate")),
                Binding = new System.Windows.Data.Binding("ApprovalDate"),
                ColumnMode = ColumnMode.Text,
                Width = System.Windows.Controls.DataGridLength.Auto
            };
            documentsDataGrid.Columns.Insert(columnIndex, approvedDateColumn);
            columnIndex++;

             // Create Date
            LorraniaDataGridDateColumn createDateColumn = new LorraniaDataGridDateColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate")),
                Binding = new System.Windows.Data.Binding("CreateDate"),
                ColumnMode = ColumnMode.Text,
                Width = System.Windows.Controls.DataGridLength.Auto
            };
            documentsDataGrid.Columns.Insert(columnIndex, createDateColumn);
            columnIndex++;

            //LOt Number
            LorraniaDataGridTextColumn lotNumberColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber")),
                Binding = new System.Windows.Data.Binding("LotNumber"),
                ColumnMode = ColumnMode.Text,
                Width = System.Windows.Controls.DataGridLength.Auto
            };
            documentsDataGrid.Columns.Insert(columnIndex, lotNumberColumn);
            columnIndex++;

            //Part Number
             LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                Binding = new System.Windows.Data.Binding("Item.PartNumber"),
                ColumnMode = ColumnMode.Text,
                Width = System.Windows.Controls.DataGridLength.Auto
            };
            documentsDataGrid.Columns.Insert(columnIndex, partNumberColumn);
            columnIndex++;


            // Each button is shown only when its privilege is explicitly true; a null privilege
            // hides the button. The handlers are removed before being added, so repeated reloads
            // keep exactly one subscription each. LoadUserPreferences runs last, once the grid's
            // Name and columns exist.
            this.documentsDataGrid.Name = "PickDocuments";
            this.documentsDataGrid.ShowButtons(MaintenancePermission.AccessPrivilege.GetValueOrDefault() && MaintenancePermission.AccessPrivilege.HasValue,
                                               MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue,
                                               MaintenancePermission.DeletePrivilege.GetValueOrDefault() && MaintenancePermission.DeletePrivilege.HasValue);
            this.documentsDataGrid.Add -= new RoutedEventHandler(DocumentsDataGrid_Add);
            this.documentsDataGrid.Add += new RoutedEventHandler(DocumentsDataGrid_Add);
            this.documentsDataGrid.CellEditEnding -= new EventHandler<System.Windows.Controls.DataGridCellEditEndingEventArgs>(SelectLinesDataGrid_CellEditEnding);
            this.documentsDataGrid.CellEditEnding += new EventHandler<System.Windows.Controls.DataGridCellEditEndingEventArgs>(SelectLinesDataGrid_CellEditEnding);
            this.documentsDataGrid.Delete -= new RoutedEventHandler(DocumentsDataGrid_Delete);
            this.documentsDataGrid.Delete += new RoutedEventHandler(DocumentsDataGrid_Delete);
            this.documentsDataGrid.Edit -= new RoutedEventHandler(DocumentsDataGrid_Edit);
            this.documentsDataGrid.Edit += new RoutedEventHandler(DocumentsDataGrid_Edit);
            this.documentsDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// The labels are fixed English text built from the raw number. Types without a case here,
        /// such as router work center and work order nest, leave the number label unchanged.
        /// </summary>
        protected override void LoadDefaultParameters()
        {

            this.documentTypeLabel1.Content = _documentType.Description;

            switch (_documentType.Code)
            {
                case DocumentTypeBusinessEntity.InvoiceDocumentTypeCode:
                    this.numberTypeLabel1.Content = "Invoice Number: " + _number;
                    break;
                case DocumentTypeBusinessEntity.ItemDocumentTypeCode:
                    // Item documents show the item's part number instead of the internal id; if no
                    // item matches, the label stays as it was.
                    IItemManager itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
                    Item item = itemManager.FindById(Convert.ToInt32(_number));
                    if (item == null)
                    {
                        break;
                    }
                    this.numberTypeLabel1.Content = "Part Number: " + item.PartNumber;
                    break;
                case DocumentTypeBusinessEntity.MachineMaintenanceScheduleDocumentTypeCode:
                    this.numberTypeLabel1.Content = "Machine MaintenanceSchedule Number: " + _number;
                    break;
                case DocumentTypeBusinessEntity.PurchaseOrderDocumentTypeCode:
                    this.numberTypeLabel1.Content = "Purchase Order Number: " + _number;
                    break;
                case DocumentTypeBusinessEntity.PurchaseOrderReceivingDocumentTypeCode:
                    this.numberTypeLabel1.Content = "Purchase Order Receiving Number: " + _number;
                    break;
                case DocumentTypeBusinessEntity.QualityControlDocumentTypeCode:
                    this.numberTypeLabel1.Content = "Quality Control Number: " + _number;
                    break;
                case DocumentTypeBusinessEntity.QuoteDocumentTypeCode:
                    this.numberTypeLabel1.Content = "Quote Number: " + _number;
                    break;
                case DocumentTypeBusinessEntity.RequestForQuoteDocumentTypeCode:
                    this.numberTypeLabel1.Content = "RFQ Number: " + _number;
                    break;
                case DocumentTypeBusinessEntity.RouterDocumentTypeCode:
                    this.numberTypeLabel1.Content = "Router Number: " + _number;
                    break;
                case DocumentTypeBusinessEntity.SalesOrderDocumentTypeCode:
                    this.numberTypeLabel1.Content = "SalesOrder Number: " + _number;
                    break;
                case DocumentTypeBusinessEntity.WorkOrderDocumentTypeCode:
                    this.numberTypeLabel1.Content = "WorkOrder Number: " + _number;
                    break;
                case DocumentTypeBusinessEntity.MWGProjectDocumentTypeCode:
                    this.numberTypeLabel1.Content = "Project Number: " + _number;
                    break;
                default:
                    break;
            }



           




            // IsProcessing is true only while "show all" is being cleared, so a handler that
            // checks the flag, such as ShowActiveCheckBox_Checked, returns early for that change.
            // It is reset before "active only" is set, so that change is not skipped by this
            // guard.
            IsProcessing = true;
            showAllCheckBox.IsChecked = false;
            IsProcessing = false;
            showActiveCheckBox.IsChecked = true;
            
        }

        
     
        /// <summary>
        /// Marking the event handled stops the grid from running its own add behaviour. Only
        /// purchase order receiving passes the record number into the new-document window; other
        /// types pass an empty string.
        /// </summary>
        private void DocumentsDataGrid_Add(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            Document document = null;

            if (_documentType.Code == DocumentTypeBusinessEntity.PurchaseOrderReceivingDocumentTypeCode) //Purchase Order Receiving
            {
                document = Kiosk.UIManager.UIManager.ShowKioskDocumentWindow(null, _documentType, _number);
            }
            else
            {
                document = Kiosk.UIManager.UIManager.ShowKioskDocumentWindow(null, _documentType, string.Empty);
            }

            // A null result means the user cancelled, so nothing is linked, saved or reloaded.
            if (document == null)
            {
                return;
            }

            // Loads the parent record by its numeric id and links it to the new document, so a
            // later lookup by this type and number can find it. An unmatched type leaves the
            // document with no parent link.
            switch (_documentType.Code)
            {
                case DocumentTypeBusinessEntity.InvoiceDocumentTypeCode:
                    IInvoiceManager invoiceManager = ManagerFactory.GetInstance().GetManager<IInvoiceManager>();
                    document.Invoice = invoiceManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.ItemDocumentTypeCode:
                    IItemManager itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
                    document.Item = itemManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.MachineMaintenanceScheduleDocumentTypeCode:
                    IMachineMaintenanceScheduleManager machineMaintenanceScheduleManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleManager>();
                    document.MachineMaintenanceSchedule = machineMaintenanceScheduleManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.MWGProjectDocumentTypeCode:
                    IProjectManager projectManager = ManagerFactory.GetInstance().GetManager<IProjectManager>();
                    document.Project = projectManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.PurchaseOrderDocumentTypeCode: //Purchase Order
                    IPurchaseOrderManager purchaseOrderManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderManager>();
                    document.PurchaseOrder = purchaseOrderManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.PurchaseOrderReceivingDocumentTypeCode: //Purchase Order Receiving
                    IPurchaseOrderReceivingManager purchaseOrderReceivingManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderReceivingManager>();
                    document.PurchaseOrderReceiving = purchaseOrderReceivingManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.QualityControlDocumentTypeCode: //Quality Control
                    IQualityControlManager qualityControlManager = ManagerFactory.GetInstance().GetManager<IQualityControlManager>();
                    document.QualityControl = qualityControlManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.QuoteDocumentTypeCode:
                    IQuoteManager quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
                    document.Quote = quoteManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.RequestForQuoteDocumentTypeCode:
                    IRequestForQuoteManager requestForQuoteManager = ManagerFactory.GetInstance().GetManager<IRequestForQuoteManager>();
                    document.RequestForQuote = requestForQuoteManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.RouterDocumentTypeCode:
                    IRouterManager routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
                    document.Router = routerManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.RouterWorkCenterDocumentTypeCode:
                    IRouterWorkCenterManager routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
                    document.RouterWorkCenter = routerWorkCenterManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.SalesOrderDocumentTypeCode:
                    ISalesOrderManager salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
                    document.SalesOrder = salesOrderManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.WorkOrderDocumentTypeCode:
                    IWorkOrderManager workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
                    document.WorkOrder = workOrderManager.FindById(Convert.ToInt32(_number));
                    break;
                case DocumentTypeBusinessEntity.WorkOrderNestDocumentTypeCode:
                    IWorkOrderNestManager workOrderNestManager = ManagerFactory.GetInstance().GetManager<IWorkOrderNestManager>();
                    document.WorkOrderNest = workOrderNestManager.FindById(Convert.ToInt32(_number));
                    break;
                default:
                    break;
            }

            // A failed save is reported to the user, but the list is still reloaded afterwards, so
            // the grid reflects whatever was actually stored.
            try
            {
                _documentManager.Save(document);
            }
            catch (Exception ex)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDocumentErrorDialogMessage", ex.ToString()));
            }
            LoadMainListControlData();
        }

        /// <summary>
        /// The row arrives as e.OriginalSource. Dashboard file rows cannot be deleted from here and
        /// are ignored without any message.
        /// </summary>
        private void DocumentsDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
           
            int selectedLineIndex = documentsDataGrid.SelectedIndex;
            PickDocument pickDocument = e.OriginalSource as PickDocument;

            if (pickDocument.IsLorraniaFile)
            {
                return;
            }

            if (pickDocument.IsDocument)
            {

               // The delete is performed on a copy made with CopyIncludeChildrenFrom, not on the
               // object the row holds.
               Document document = new Document();
                document.CopyIncludeChildrenFrom(pickDocument.Document);

                // A document whose own type differs from this window's type is reached only
                // through another record, so deleting it is refused with a warning.
                if (_documentType.Code != document.DocumentType.Code)
                {
                    Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteAssociatedDocumentDialogMessage"));
                    return;
                }

                if (ConfirmLineDelete())
                {
                    try
                    {
                        _documentManager.Delete(document);
                    }
                    catch (Exception ex)
                    {
                        Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDocumentErrorDialogMessage", ex.ToString()));
                        return;
                    }

                    // If the delete throws, the code returns before this point, so the row is
                    // removed from the shared collection only after a successful delete. The grid
                    // is not reloaded from the database here.
                    ObservableCollection<PickDocument> documents = (documentsDataGrid.ItemsSource as ObservableCollection<PickDocument>);
                    documents.Remove((PickDocument)e.OriginalSource);

                    this.documentsDataGrid.ItemsSource = documents;

                    // Keeps a selection on a neighbouring row. For example, with three rows and
                    // the last (index 2) deleted, the count drops to 2, so the index moves to 1;
                    // deleting a middle row keeps the same index, which now points to the next
                    // row.
                    if (selectedLineIndex >= this.documentsDataGrid.Items.Count)
                    {
                        selectedLineIndex--;
                    }

                    this.documentsDataGrid.SelectedIndex = selectedLineIndex;
           
                }
            }
            
        }

        /// <summary>
        /// Returns true only when the user confirms the deletion.
        /// </summary>
        private bool ConfirmLineDelete()
        {
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteDocumentConfirmationDialogMessage"));
        }

        /// <summary>
        /// Dashboard file rows are opened in the dashboard by their Id instead of being edited.
        /// Document rows are edited on a copy, so a cancelled edit leaves the row's own object
        /// unchanged.
        /// </summary>
        private void DocumentsDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            int selectedLineIndex = documentsDataGrid.SelectedIndex;
            PickDocument pickDocument = e.OriginalSource as PickDocument;
            if (pickDocument.IsLorraniaFile)
            {
                LorraniaDashboardUtil.OpenLorraniaFile(pickDocument.LorraniaFile.Id);
                return;               
            }

            if (pickDocument.IsDocument)
            {
                Document document = new Document();
                document.CopyIncludeChildrenFrom(pickDocument.Document);

                // As with Delete, documents of another type are not edited here, and the same
                // warning text is shown.
                if (_documentType.Code != document.DocumentType.Code)
                {
                    Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteAssociatedDocumentDialogMessage"));
                    return;
                }

                Document documentToEdit = null;
                // Only purchase order receiving passes the record number into the edit window;
                // other types pass an empty string.
                if (_documentType.Code == DocumentTypeBusinessEntity.PurchaseOrderReceivingDocumentTypeCode) //Purchase Order Receiving
                {
                    documentToEdit = Client.UIManager.UIManager.ShowDocumentWindow(document, _documentType, _number);
                }
                else
                {
                    documentToEdit = Client.UIManager.UIManager.ShowDocumentWindow(document, _documentType, string.Empty);
                }

                if (documentToEdit == null)
                {
                    return;
                }

                // Saving and reloading happen only when the editor reports changes; a null result
                // or an unchanged document does nothing. After the reload, the selection is
                // restored by position, not by document, so it can land on a different row if the
                // order changed.
                if (documentToEdit.IsChanged)
                {
                    try
                    {
                        _documentManager.Save(documentToEdit);
                    }
                    catch (Exception ex)
                    {
                        Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDocumentErrorDialogMessage", ex.ToString()));
                    }
                    LoadMainListControlData();
                    this.documentsDataGrid.SelectedIndex = selectedLineIndex;
                }
            }
           
        }

        #endregion

       
        /// <summary>
        /// Triggered whenever the grid's rows have been regenerated, for example after ItemsSource
        /// is replaced. Acting only on ContainersGenerated means PickDocumentList is rebuilt once
        /// the rows exist, not during intermediate stages.
        /// </summary>
        private void DocumentsDataGridItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            ItemContainerGenerator generator = (ItemContainerGenerator)sender;
            if (generator.Status == GeneratorStatus.ContainersGenerated)
            {
                this.SetDocumentItems();
            }
        }

        private void SelectLinesDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
        }
        /// <summary>
        /// Reads Items, which is the grid's current view, so the list follows the order shown in
        /// the grid. Rows backed by dashboard files are dropped.
        /// </summary>
        private void SetDocumentItems()
        {
            // The documents the list shows are the ones the window hands back (PickDocumentList).
            PickDocumentList = documentsDataGrid.Items.OfType<PickDocument>().Where(pickDocument => pickDocument.IsDocument)
                .Select(pickDocument => pickDocument.Document).ToList();
        }

        /// <summary>
        /// Reloads the grid so the "active only" filter takes effect, unless IsProcessing is set.
        /// </summary>
        private void ShowActiveCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }
            LoadMainListControlData();
        }

        /// <summary>
        /// Does nothing when no row is selected.
        /// </summary>
        private void ViewDocumentButton_Click(object sender, RoutedEventArgs e)
        {
            if (documentsDataGrid.SelectedIndex < 0)
            {
                return;
            }

            PickDocument pickDocument= documentsDataGrid.SelectedItem as PickDocument;
            if (pickDocument.IsDocument)
            {
                Document document = pickDocument.Document;
                // The URL is treated as a file system path and checked with FileInfo before
                // opening. Process.Start then opens it with whatever program the system associates
                // with that file type.
                System.IO.FileInfo fInfo = new System.IO.FileInfo(document.URL);
                if (fInfo.Exists)
                {
                    try
                    {
                        Process.Start(document.URL);
                    }
                    catch (Exception ex)
                    {
                        Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PickDocumentWindow", "UnableToOpenDocumentErrorDialogMessage", ex.ToString()));
                    }
                }
                else
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PickDocumentWindow", "FileNotFoundDialogMessage"));
                    return;
                }
            }
            else if(pickDocument.IsLorraniaFile)
            {
                LorraniaDashboardUtil.OpenLorraniaFile(pickDocument.LorraniaFile.Id);
            }
        }

        /// <summary>
        /// Prints only the selected row, and only when that row holds a document; file rows and an
        /// empty selection print nothing. Each copy is a separate PrintDocument call, so choosing 3
        /// copies sends the document 3 times.
        /// </summary>
        protected override void PrintReport()
        {

            PickDocument pickDocument = documentsDataGrid.SelectedItem as PickDocument;
            if (pickDocument != null)
            {
                Document doc = pickDocument.Document;
                if (doc != null)
                {
                    string printerName = string.Empty;
                    int copies = 0;
                    if (Util.ShowPrintDialog(out printerName, out copies))
                    {
                        if (copies > 0)
                        {
                            for (int copiesCounter = 0; copiesCounter < copies; copiesCounter++)
                            {
                                Util.PrintDocument(doc, printerName);
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Delegates to PrintAll.
        /// </summary>
        private void PrintAllMenuItem_Click(object sender, RoutedEventArgs e)
        {
            PrintAll();
        }

        /// <summary>
        /// Walks the ItemsSource collection in load order (documents, then files) rather than the
        /// grid's sorted view. An empty list shows no print dialog, and one dialog choice applies
        /// to every row. Rows without a document are skipped. For example, 3 document rows and 1
        /// file row with 2 copies give 6 PrintDocument calls, with each document's copies printed
        /// one after another.
        /// </summary>
        private void PrintAll()
        {

            ObservableCollection<PickDocument> documents = (documentsDataGrid.ItemsSource as ObservableCollection<PickDocument>);
            int totalPages = documents.Count;
            if (totalPages > 0)
            {
                string printerName = string.Empty;
                int copies = 0;
                if (Util.ShowPrintDialog(out printerName, out copies))
                {
                    if (copies > 0)
                    {
                        for (int totalPagesCounter = 0; totalPagesCounter < totalPages; totalPagesCounter++)
                        {
                            PickDocument pickDocument = documents[totalPagesCounter];

                            Document doc = pickDocument.Document;
                            if (doc != null)
                            {
                                for (int copiesCounter = 0; copiesCounter < copies; copiesCounter++)
                                {
                                    Util.PrintDocument(doc, printerName);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
