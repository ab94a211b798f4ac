/*
 * Shows the purchase order requests passed in at construction in a grid where the user ticks rows
 * and picks a vendor, then creates one purchase order per ticked request. Initialize resolves the
 * order and request managers from ManagerFactory, and LoadControlsData fills the vendor combo from
 * cached division parties and builds the grid columns. Ticking cells, Select All and Unselect All
 * keep the OK button enabled only while a row is ticked, based on each request's SelectForPo flag.
 * On save, each ticked request gets a new PurchaseOrder carrying its division and comment and the
 * chosen supplier. The request is then moved to the cached status with code "004" and saved, and
 * the whole save stops at the first failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.ComponentModel;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence;
using Lorrania.Services.Cache;

namespace Lorrania.Client.CreateWindows
{
  public partial class CreatePOFromPORQWindow : LorraniaMaintenanceDialogUserControl
  {
    #region Properties

    #region Public Properties

    public ObservableCollection<PurchaseOrderRequest> PurchaseOrderRequestCollection { get; set; }
    public PurchaseOrderRequest PurchaseOrderRequest { get; set; }

    #endregion

    #endregion

    #region Fields

    /// <summary>
    /// Resolved in Initialize from the ManagerFactory singleton; they stay null before that call,
    /// so the save methods depend on Initialize having run.
    /// </summary>
    private IActivityLogManager _activityLogManager;
    private IPurchaseOrderManager _purchaseOrderManager;
    private IPurchaseOrderRequestManager _purchaseOrderRequestManager;

    /// <summary>
    /// When not null, SetupControlsForCreateNew preselects this party in the vendor combo and
    /// disables the combo so it cannot be changed.
    /// </summary>
    private Party _vendor;
    /// <summary>
    /// Requests supplied by the caller. When null, the grid keeps its current ItemsSource and only
    /// its columns are rebuilt.
    /// </summary>
    List<PurchaseOrderRequest> _request;

    #endregion

    #region Constructors

    /// <summary>
    /// The list is stored before InitializeComponent and is only read later in LoadControlsData.
    /// </summary>
    public CreatePOFromPORQWindow(List<PurchaseOrderRequest> request)
      : base()
    {
      this._request = request;
      InitializeComponent();
    }

    #endregion

    #region Methods

    #region Override Base Methods

    /// <summary>
    /// Managers are resolved before base.Initialize is called.
    /// </summary>
    public override void Initialize()
    {
      _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
      _purchaseOrderManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderManager>();
      _purchaseOrderRequestManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderRequestManager>();
      base.Initialize();
    }

    /// <summary>
    /// The vendor combo is filled before the grid is built and bound.
    /// </summary>
    protected override void LoadControlsData()
    {
      LoadVendorComboBox();
      PurchaseOrderRequestDataGrid();
    }

    #endregion

    #region Load Items

    /// <summary>
    /// Suppliers come from the cached party list for the current division. They are sorted
    /// ascending by Name, and Name is the text each entry shows.
    /// </summary>
    private void LoadVendorComboBox()
    {
      GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList,
                                                        this.vendorSendToComboBox.ComboBox);
      this.vendorSendToComboBox.ComboBox.Sort("Name", ListSortDirection.Ascending);
      this.vendorSendToComboBox.DisplayMemberPath = "Name";
    }

    #endregion

    #region Custom Control Methods

    /// <summary>
    /// The grid gets a new ObservableCollection holding the same request objects. Rows added to or
    /// removed from the grid do not change _request, but flag and status changes on the objects are
    /// visible through both.
    /// </summary>
    private void PurchaseOrderRequestDataGrid()
    {
      if (_request != null)
      {
        this.purchaseOrderRequestDataGrid.ItemsSource = new ObservableCollection<PurchaseOrderRequest>(_request);
      }
      
      SetUppurchaseOrderRequestDataGrid();
    }

    /// <summary>
    /// Columns are cleared first so a repeated call does not duplicate them. columnIndex rises by
    /// one per insert, so on-screen order matches the order here: Select, PartNumber, Status, and
    /// so on through Comment.
    /// </summary>
    private void SetUppurchaseOrderRequestDataGrid()
    {
      this.purchaseOrderRequestDataGrid.Columns.Clear();
      int columnIndex = 0;

      // Select is the only column in Edit mode; all the others are Lookup, that is read-only views
      // of the request.
      LorraniaDataGridCheckBoxColumn select = new LorraniaDataGridCheckBoxColumn();
      select.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select"));
      select.ColumnMode = ColumnMode.Edit;
      // SelectForPo is the flag that the cell-change handler, the select buttons and SaveData all
      // read.
      select.Binding = new System.Windows.Data.Binding("SelectForPo");
      select.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, select);
      columnIndex++;

      LorraniaDataGridTextColumn itemPartNumber = new LorraniaDataGridTextColumn();
      itemPartNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
      itemPartNumber.ColumnMode = ColumnMode.Lookup;
      itemPartNumber.Binding = new System.Windows.Data.Binding("Item.PartNumber");
      itemPartNumber.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, itemPartNumber);
      columnIndex++;

      LorraniaDataGridTextColumn status = new LorraniaDataGridTextColumn();
      status.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
      status.ColumnMode = ColumnMode.Lookup;
      status.Binding = new System.Windows.Data.Binding("PurchaseOrderRequestStatus.Description");
      status.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, status);
      columnIndex++;
      
      LorraniaDataGridTextColumn vendorPartNumber = new LorraniaDataGridTextColumn();
      vendorPartNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "VendorPartNumber"));
      vendorPartNumber.ColumnMode = ColumnMode.Lookup;
      vendorPartNumber.Binding = new System.Windows.Data.Binding("Item.VendorPartNumber");
      vendorPartNumber.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, vendorPartNumber);
      columnIndex++;

      LorraniaDataGridTextColumn description = new LorraniaDataGridTextColumn();
      description.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
      description.ColumnMode = ColumnMode.Lookup;
      description.Binding = new System.Windows.Data.Binding("Item.Description");
      description.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, description);
      columnIndex++;

      LorraniaDataGridStandardCurrencyColumn price = new LorraniaDataGridStandardCurrencyColumn();
      price.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
      price.ColumnMode = ColumnMode.Lookup;
      price.Binding = new System.Windows.Data.Binding("Item.Price1");
      price.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, price);
      columnIndex++;

      LorraniaDataGridQuantityColumn qtyRequested = new LorraniaDataGridQuantityColumn();
      qtyRequested.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityRequested"));
      qtyRequested.ColumnMode = ColumnMode.Lookup;
      qtyRequested.Binding = new System.Windows.Data.Binding("QuantityRequested");
      qtyRequested.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, qtyRequested);
      columnIndex++;

      LorraniaDataGridQuantityColumn qtyAuthorized = new LorraniaDataGridQuantityColumn();
      qtyAuthorized.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityAuthorized"));
      qtyAuthorized.ColumnMode = ColumnMode.Lookup;
      qtyAuthorized.Binding = new System.Windows.Data.Binding("QuantityApproved");
      qtyAuthorized.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, qtyAuthorized);
      columnIndex++;
      
      LorraniaDataGridTextColumn userName = new LorraniaDataGridTextColumn();
      // The header text comes from the PurchaseOrderRequestMain section, not Common, and binds to
      // User1, while Approved By below binds to User.
      userName.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PurchaseOrderRequestMain",
                                                                                    "RequestedByLabel"));
      userName.ColumnMode = ColumnMode.Lookup;
      userName.Binding = new System.Windows.Data.Binding("User1.FullName");
      userName.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, userName);
      columnIndex++;

      LorraniaDataGridDateColumn reqDate = new LorraniaDataGridDateColumn();
      reqDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RequestDate"));
      reqDate.ColumnMode = ColumnMode.Lookup;
      reqDate.Binding = new System.Windows.Data.Binding("RequestDate");
      reqDate.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, reqDate);
      columnIndex++;

      // DueByDate is shown through a text column, unlike RequestDate, which uses the date column
      // type.
      LorraniaDataGridTextColumn duebyDate = new LorraniaDataGridTextColumn();
      duebyDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueByDate"));
      duebyDate.ColumnMode = ColumnMode.Lookup;
      duebyDate.Binding = new System.Windows.Data.Binding("DueByDate");
      duebyDate.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, duebyDate);
      columnIndex++;

      LorraniaDataGridTextColumn approvedBy = new LorraniaDataGridTextColumn();
      approvedBy.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ApprovedBy"));
      approvedBy.ColumnMode = ColumnMode.Lookup;
      approvedBy.Binding = new System.Windows.Data.Binding("User.FullName");
      approvedBy.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, approvedBy);
      columnIndex++;

      LorraniaDataGridTextColumn apprDate = new LorraniaDataGridTextColumn();
      apprDate.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ApprovedDate"));
      apprDate.ColumnMode = ColumnMode.Lookup;
      apprDate.Binding = new System.Windows.Data.Binding("DateApproved");
      apprDate.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, apprDate);
      columnIndex++;

      LorraniaDataGridTextColumn reason = new LorraniaDataGridTextColumn();
      reason.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PurchaseOrderRequestMain",
                                                                               "ReasonNeed"));
      reason.ColumnMode = ColumnMode.Lookup;
      reason.Binding = new System.Windows.Data.Binding("ReasonNeed");
      reason.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, reason);
      columnIndex++;

      LorraniaDataGridTextColumn comment = new LorraniaDataGridTextColumn();
      comment.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment"));
      comment.ColumnMode = ColumnMode.Lookup;
      comment.Binding = new System.Windows.Data.Binding("Comment");
      comment.Width = DataGridLength.Auto;
      this.purchaseOrderRequestDataGrid.Columns.Insert(columnIndex, comment);
      columnIndex++;
      
      // Saved preferences are applied only after every column exists, so they can match all of
      // them.
      this.purchaseOrderRequestDataGrid.LoadUserPreferences();
    }

    /// <summary>
    /// Recomputes the OK button after a cell edit. For example, with three rows where only the
    /// second is ticked, the scan stops at index 1 and OK is enabled.
    /// </summary>
    private void PurchaseOrdderRequestDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
    {
      // Marked handled before the early returns, so the event stops here on every path.
      e.Handled = true;

      // Edits made while a save is running are ignored.
      if (IsProcessing)
      {
        return;
      }

      ObservableCollection<PurchaseOrderRequest> allItems = this.purchaseOrderRequestDataGrid.ItemsSource as ObservableCollection<PurchaseOrderRequest>;
      if (allItems == null)
      {
        return;
      }

      bool haveChecked = false;
      for (int i = 0; i < allItems.Count; i++)
      {
        if (allItems[i].SelectForPo)
        {
          haveChecked = true;
          break;
        }
      }

      this.okButton.IsEnabled = haveChecked;
      // Clears the flag once the button state has been updated.
      IsProcessing = false;
    }

    #endregion Custom Control Methods

    #region Override Controls Methods

    protected override void SetupControls()
    {
      base.SetupControls();
    }

    /// <summary>
    /// A preset vendor locks the combo before the base class sets up create-new mode.
    /// </summary>
    protected override void SetupControlsForCreateNew()
    {
      if (this._vendor != null)
      {
        this.vendorSendToComboBox.ComboBox.SelectedItem = this._vendor;
        this.vendorSendToComboBox.IsEnabled = false;
      }

      base.SetupControlsForCreateNew();
    }

    protected override void SetControlsStatus()
    {
      base.SetControlsStatus();
    }

    /// <summary>
    /// OK starts disabled and is only enabled when a row is ticked.
    /// </summary>
    protected override void SetMainButtonsStatus()
    {
      this.okButton.IsEnabled = false;
      base.SetMainButtonsStatus();
    }

    private void SetButtons(bool status)
    {
      this.selectAllButton.IsEnabled = status;
      this.unselectAllButton.IsEnabled = status;
    }

    #endregion Override Controls Methods

    #region Save Changes

    /// <summary>
    /// Always returns null; the purchase orders are built and saved in SaveData instead.
    /// </summary>
    protected override BusinessEntityBase GetData(BusinessEntityBase existData)
    {
      BusinessEntityBase item = null;

      return item;
    }

    /// <summary>
    /// An empty grid returns true without saving anything. With rows but none ticked, the loop does
    /// not run, success stays false, no transaction is opened, and true is still returned.
    /// </summary>
    protected override bool SaveData()
    {
      if (this.purchaseOrderRequestDataGrid.Items.Count > 0)
      {
        ObservableCollection<PurchaseOrderRequest> allItems = this.purchaseOrderRequestDataGrid.ItemsSource as ObservableCollection<PurchaseOrderRequest>;
        List<PurchaseOrderRequest> selectedItems = allItems.Where(c => c.SelectForPo).ToList();
        bool success = false;
        int selectedItemsCount = selectedItems.Count;
        // The vendor is read once and used for every new order. A null selection leaves SupplierFK
        // unset.
        Party orderFrom = this.vendorSendToComboBox.ComboBox.SelectedItem as Party;

        for (int i = 0; i < selectedItemsCount; i++)
        {
          PurchaseOrderRequest item = selectedItems[i];
          PurchaseOrder purchOrder = new PurchaseOrder();

          purchOrder.DivisionFK = item.DivisionFK;
          purchOrder.CreateDate = DateTime.Now;
          // int.Parse("002") yields 2, so every new order gets status key 2.
          purchOrder.PurchaseOrderStatusFK = int.Parse("002");
          purchOrder.Comment = item.Comment;

          if(orderFrom != null)
          {
            purchOrder.SupplierFK = orderFrom.PartyPK;
          }

          // A failed order save returns false at once. Requests handled earlier in the loop are
          // not revisited.
          bool successPurchOrder = SavePurchaseOrder(purchOrder);

          if (successPurchOrder)
          {
            // FirstOrDefault gives null when no cached status has code "004". The request is
            // marked changed and then saved.
            item.PurchaseOrderRequestStatus = CachedData.PurchaseOrderRequestStatusList.Where(p => p.Code == "004").FirstOrDefault();
            item.IsChanged = true;
            success = SavePurchaseOrderRequestData(item);

            if(!success)
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }

        // Opened and completed only when the last request save succeeded.
        if (success)
        {
          using (LorraniaTransaction transaction = new LorraniaTransaction())
          {
            transaction.Complete();
          }
        }
      }

      return true;
    }

    /// <summary>
    /// The return sits inside the using block, so the transaction is disposed as the method
    /// returns. Any exception shows the common save-error message with the exception text and
    /// returns false. IsProcessing is set here and cleared only in SavePurchaseOrderRequestData.
    /// </summary>
    private bool SavePurchaseOrder(PurchaseOrder purchaseOrder)
    {
      IsProcessing = true;
      try
      {
        using (new LorraniaTransaction())
        {
          _purchaseOrderManager.Save(purchaseOrder);

          return true;
        }
      }
      catch (Exception ex)
      {
        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                 "UnableSaveDataErrorDialogMessage",
                                                                 ex.ToString()));
        return false;
      }
    }

    /// <summary>
    /// A null request returns true without saving. IsProcessing is cleared on both the success and
    /// the error path.
    /// </summary>
    private bool SavePurchaseOrderRequestData(PurchaseOrderRequest purchaseOrderRequest)
    {
      if (purchaseOrderRequest != null)
      {
        IsProcessing = true;
        try
        {
          _purchaseOrderRequestManager.Save(purchaseOrderRequest);
        }
        catch (Exception ex)
        {
          UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                   "UnableSaveDataErrorDialogMessage",
                                                                   ex.ToString()));
          IsProcessing = false;
          return false;
        }
        IsProcessing = false;
      }

      return true;
    }

    #endregion Save Changes

    #endregion

    #region UI Events

    /// <summary>
    /// Ticks every row and enables OK regardless of how many rows there are.
    /// </summary>
    private void SelectAllButton_Click(object sender, RoutedEventArgs e)
    {
      ObservableCollection<PurchaseOrderRequest> allItems = this.purchaseOrderRequestDataGrid.ItemsSource as ObservableCollection<PurchaseOrderRequest>;

      if (allItems == null)
      {
        return;
      }

      for (int i = 0; i < allItems.Count; i++)
      {
        var allItem = allItems[i];
        allItem.SelectForPo = true;

        // Removing and re-inserting the same object at the same index raises ObservableCollection
        // change notifications, which make the grid redraw the row with its new check state. The
        // count is unchanged, so the loop index stays valid.
        allItems.RemoveAt(i);
        allItems.Insert(i, allItem);
        
      }

      this.okButton.IsEnabled = true;
    }

    /// <summary>
    /// Clears every tick with the same remove-and-insert step, then disables OK.
    /// </summary>
    private void UnselectAllButton_Click(object sender, RoutedEventArgs e)
    {
      ObservableCollection<PurchaseOrderRequest> allItems = this.purchaseOrderRequestDataGrid.ItemsSource as ObservableCollection<PurchaseOrderRequest>;

      if (allItems == null)
      {
        return;
      }

      for (int i = 0; i < allItems.Count; i++)
      {
        var allItem = allItems[i];
        allItem.SelectForPo = false;

        allItems.RemoveAt(i);
        allItems.Insert(i, allItem);
      }

      this.okButton.IsEnabled = false;
    }

    /// <summary>
    /// Only disables the combo. Its selection is kept, and SaveData still reads it.
    /// </summary>
    private void SendToPrimaryVendorCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      this.vendorSendToComboBox.IsEnabled = false;
    }

    /// <summary>
    /// Re-enables the vendor combo so a supplier can be picked again.
    /// </summary>
    private void SendToPrimaryVendorCheckBox_Unchecked(object sender, RoutedEventArgs e)
    {
      this.vendorSendToComboBox.IsEnabled = true;
    }

    #endregion
  }
}
