/*
 * Adds serial number editing and deletion, item limit checks, kit weight totals, cached combo box
 * binding, CAD thumbnails and opening of linked orders to the item maintenance window. A serial
 * number edit goes from the dialog through CorrectSaveItemSerialNumberData and
 * SaveItemSerialNumberData. Only then is the entry replaced in Item's serial number list and
 * reselected. A deletion goes through the manager first, then removes the entry from the list and
 * selects a neighbour. The _itemSerialNumber field holds the selected serial number for these
 * methods, and IsProcessing is raised around each list or binding change. Open orders are shown by
 * loading their module's assembly by name and invoking its window method through reflection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.ItemDictionary;
using Lorrania.Client.Controls;
using Lorrania.Client.Metamation;
using Lorrania.Controls;
using Lorrania.Services;


namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for ItemMaintenance.xaml
    /// </summary>
    public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
    {

        #region Operator Methods

        /// <summary>
        /// Saves through the manager, then replaces the caller's reference with the record reloaded
        /// by Id, so the caller ends up holding what the store returns after the save. Returns
        /// false only when Save or FindById throws, after showing the error. A null argument or a
        /// missing manager skips saving but still returns true, so callers carry on as if the save
        /// had happened.
        /// </summary>
        private bool SaveItemSerialNumberData(ref ItemSerialNumber itemSerialNumber)
        {
            if(itemSerialNumber != null && _itemSerialNumberManager != null)
            {
                IsProcessing = true;

                try
                {
                    _itemSerialNumberManager.Save(itemSerialNumber);
                    // The reload is why the parameter is passed by ref: EditItemSerialNumber puts
                    // this fresh instance into the item's list and selection.
                    itemSerialNumber = _itemSerialNumberManager.FindById(itemSerialNumber.Id);
                }
                catch(Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(
                        Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    // Reset here because the early return skips the reset after the try block.
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        private void EditItemSerialNumberutton_Click(object sender, RoutedEventArgs e)
        {
            EditItemSerialNumber();
        }

        /// <summary>
        /// Acts only on the current selection held in _itemSerialNumber. A null result from the
        /// dialog leaves the list, selection and stored data unchanged. The item's list is changed
        /// only after a successful save, so a failed save leaves the old object in place.
        /// </summary>
        private void EditItemSerialNumber()
        {
            if(_itemSerialNumber != null)
            {
                var itemSerialNumber = Client.UIManager.UIManager.ShowItemSerialNumberMaintenanceDialog(_itemSerialNumber);

                if(itemSerialNumber != null)
                {
                    // Runs on the dialog's result before saving, and may replace the reference
                    // since it is passed by ref.
                    CorrectSaveItemSerialNumberData(ref itemSerialNumber);

                    if(!SaveItemSerialNumberData(ref itemSerialNumber))
                    {
                        return;
                    }

                    IsProcessing = true;

                    // Swaps the old object for the reloaded one and makes it both the list view
                    // selection and _itemSerialNumber, so later edits or deletes act on the saved
                    // instance rather than the one replaced here.
                    Item.ReplaceItemSerialNumber(_itemSerialNumber, itemSerialNumber);
                    itemSerialNumberListView.SelectedItem = itemSerialNumber;
                    _itemSerialNumber = itemSerialNumber;

                    IsProcessing = false;

                    // Button states depend on the selection that was just changed, so they are
                    // refreshed last.
                    SetMainButtonsStatus();
                }
            }
        }

        private void DeleteItemSerialNumberButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteItemSerialNumber();
        }

        /// <summary>
        /// Picks the entry that now sits just above the deleted one, or the new first entry. With
        /// three entries, deleting index 2 leaves two, index becomes 1 and the new last entry is
        /// selected. Deleting index 0 keeps index 0, which selects the entry that moved up.
        /// Deleting the only entry gives count 0, index -1 and a null selection.
        /// </summary>
        private void DeleteItemSerialNumber()
        {
            // Short-circuit order means the confirmation box appears only when something is
            // selected, and validation runs only after the user confirms.
            if(_itemSerialNumber != null && ConfirmDeleteDeleteItemSerialNumber() && ValidateDeleteItemSerialNumberData())
            {
                // The index must be taken before removal, because the entry is no longer in the
                // view afterwards.
                var index = itemSerialNumberListView.Items.IndexOf(_itemSerialNumber);

                // The stored record is deleted first; if that fails, the item's list and the
                // selection stay as they were.
                if(!DeleteItemSerialNumberData())
                {
                    return;
                }

                IsProcessing = true;

                Item.ItemSerialNumberList.Remove(_itemSerialNumber);

                // Items is read after the Remove above, so the count and the index refer to what
                // remains.
                if(itemSerialNumberListView.Items.Count > 0)
                {
                    if(index > 0)
                    {
                        index--;
                    }
                }
                else
                {
                    index = -1;
                }

                ItemSerialNumber newItemSerialNumber = null;

                if(index >= 0)
                {
                    newItemSerialNumber = itemSerialNumberListView.Items.GetItemAt(index) as ItemSerialNumber;
                }

                itemSerialNumberListView.SelectedItem = newItemSerialNumber;
                _itemSerialNumber = newItemSerialNumber;

                IsProcessing = false;

                SetMainButtonsStatus();
            }
        }

        private bool ConfirmDeleteDeleteItemSerialNumber()
        {
            return Client.UIManager.UIManager.ShowConfirmationMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        private bool ValidateDeleteItemSerialNumberData()
        {
            return true;
        }

        /// <summary>
        /// Follows the same pattern as SaveItemSerialNumberData: it returns false only when the
        /// manager throws, and true when nothing is selected or there is no manager.
        /// </summary>
        private bool DeleteItemSerialNumberData()
        {
            if(_itemSerialNumber != null && _itemSerialNumberManager != null)
            {
                IsProcessing = true;

                try
                {
                    _itemSerialNumberManager.Delete(_itemSerialNumber);
                }
                catch(Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(
                        Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// The license check gets the current total from _itemManager.CountAll(). When the check
        /// fails, base.New() is not called and the window stays as it was.
        /// </summary>
        protected override void New()
        {
            if(!Lorrania.Client.Util.LicenseUtil.CheckItemLimit(UserContext.Project, _itemManager.CountAll()))
            {
                return;
            }

            base.New();
        }

        /// <summary>
        /// Applies the same item limit check as New, using the same count, so saving is blocked
        /// whenever the check fails, whether the item is new or existing.
        /// </summary>
        protected override void Save()
        {
            if(!Lorrania.Client.Util.LicenseUtil.CheckItemLimit(UserContext.Project, _itemManager.CountAll()))
            {
                return;
            }

            base.Save();
        }

        #endregion

        #region Event Handling Methods

        /// <summary>
        /// Totals the kit's component weights into Item.Weight. Each component adds quantity ×
        /// weight, or its weight alone when no quantity is set, and components without a weight add
        /// nothing. Example: quantity 3 at weight 2.5 gives 7.5, plus a component of weight 4 with
        /// no quantity, for 11.5. The existing weight is overwritten, with 0 when no component has
        /// a weight.
        /// </summary>
        private void CalculateWeightButton_Click(object sender, RoutedEventArgs e)
        {
            var items = kitsListView.ItemsSource as ObservableCollection<ItemKit>;

            // Returns without touching Item.Weight when the list view's source is not an
            // ObservableCollection<ItemKit>.
            if(items == null)
            {
                return;
            }

            decimal tempWeight = 0;

            for(int i = 0; i < items.Count; i++)
            {
                var item = items[i];

                if(item.Component.Weight.HasValue)
                {
                    if(item.ComponentQuantity.HasValue)
                    {
                        tempWeight += item.ComponentQuantity.Value * item.Component.Weight.Value;
                    }
                    else
                    {
                        tempWeight += item.Component.Weight.Value;
                    }
                }
            }

            Item.Weight = tempWeight;
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Removes the SelectedItem bindings from the nine combo boxes that
        /// SetCachedControlsBinding binds. Six of them are wrapped controls whose inner ComboBox
        /// holds the binding. When this runs before LoadCachedControlsData, replacing the combo
        /// boxes' item lists cannot write a changed selection back to the item.
        /// </summary>
        protected override void ClearCachedControlsBinding()
        {
            IsProcessing = true;

            BindingOperations.ClearBinding(generalLedgerAccountComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(purchaseGeneralLedgerAccountComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(commodityComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(unitOfMeasureSetComboBox.ComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(itemNumberComboBox.ComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(itemClassComboBox.ComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(defaultRequestForQuotePriceTypeComboBox.ComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(reorderPolicyComboBox.ComboBox, Selector.SelectedItemProperty);
            BindingOperations.ClearBinding(packagingComboBox.ComboBox, Selector.SelectedItemProperty);

            IsProcessing = false;
        }

        /// <summary>
        /// Fills the same cached combo boxes whose bindings the two neighbouring overrides clear
        /// and set.
        /// </summary>
        protected override void LoadCachedControlsData()
        {
            LoadGeneralLedgerAccountComboBoxesData();
            LoadCommodityComboBoxData();
            LoadUnitOfMeasureSetComboBoxData();

            LoadItemClassComboBoxData();
            LoadItemNumberComboBoxData();
            LoadPriceTypeComboBoxData();
            LoadReorderPolicyComboBox();
            LoadPackagingComboBox();
        }

        /// <summary>
        /// The path strings resolve against each control's DataContext, so they must match the
        /// bound item's property names exactly. The purchase account combo box binds to
        /// GeneralLedgerAccount1, not GeneralLedgerAccount.
        /// </summary>
        protected override void SetCachedControlsBinding()
        {
            IsProcessing = true;

            generalLedgerAccountComboBox.SetBinding(Selector.SelectedItemProperty, "GeneralLedgerAccount");
            purchaseGeneralLedgerAccountComboBox.SetBinding(Selector.SelectedItemProperty, "GeneralLedgerAccount1");
            commodityComboBox.SetBinding(Selector.SelectedItemProperty, "Commodity");
            unitOfMeasureSetComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "UnitOfMeasureSet");
            itemNumberComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "ItemNumber");
            itemClassComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "ItemClass");
            defaultRequestForQuotePriceTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "PriceType");
            reorderPolicyComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "ReorderPolicy");
            packagingComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "ItemPackaging");

            IsProcessing = false;
        }

        #endregion

        #region Metamation

        /// <summary>
        /// When the details window reports a change, OpenExist(Item) reloads the window from the
        /// item. Any exception from either call is shown only by its message.
        /// </summary>
        private void DFXAnalyzerButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var isModified = Client.UIManager.UIManager.ShowMetamationItemDetailsWindow(Item);

                if(isModified)
                {
                    OpenExist(Item);
                }
            }
            catch (Exception ex)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(ex.Message);
            }
        }

        #endregion

        #region Other

        /// <summary>
        /// Disables the grid when there is no item. Otherwise the grid is enabled only when the
        /// item type code matches "001".
        /// </summary>
        private void SetPartInfoGridStatus()
        {
            PartInfoGrid.IsEnabled = Item != null && Item.ItemType.Code == "001";
        }

        /// <summary>
        /// Besides updating the grid, this marks the window as edited so the changed choice counts
        /// as unsaved.
        /// </summary>
        private void StandardRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            SetPartInfoGridStatus();
            ChangeEditStatus();
        }

        private void ThumbnailButton_Click(object sender, RoutedEventArgs e)
        {
            LoadThumbnail();
        }

        /// <summary>
        /// Does nothing when CadFile is null or empty. Extensions are compared after ToUpper, so
        /// case does not matter. A DXF file is first turned into a PNG by GetThumbnail, and an
        /// empty returned path leaves the current image alone. Listed image types are loaded
        /// directly. In both branches the shown image is converted to bytes in a new _picture, and
        /// the window is marked as edited.
        /// </summary>
        private void LoadThumbnail()
        {
            if(Item.CadFile == null || Item.CadFile == string.Empty)
            {
                return;
            }

            if(Item.CadFile.ToUpper().EndsWith("DXF"))
            {
                try
                {
                    var pngPath = MetamationUtil.GetThumbnail(Item);

                    if(pngPath.Length > 0)
                    {
                        thumbnailImage.Stretch = Stretch.Fill;
                        thumbnailImage.Source = Client.Util.Util.GetImageFromFile(pngPath);
                        _picture = new Picture();
                        _picture.Photo = Client.Util.Util.GetBinaryFromImageSource(thumbnailImage.Source);
                        ChangeEditStatus();
                    }
                }
                catch
                {
                }

            }
            else if(Item.CadFile.ToUpper().EndsWith("PNG")
                || Item.CadFile.ToUpper().EndsWith("JPG")
                || Item.CadFile.ToUpper().EndsWith("BMP")
                || Item.CadFile.ToUpper().EndsWith("JPEG"))
            {
                thumbnailImage.Stretch = Stretch.Fill;
                thumbnailImage.Source = Client.Util.Util.GetImageFromFile(Item.CadFile);
                _picture = new Picture();
                _picture.Photo = Client.Util.Util.GetBinaryFromImageSource(thumbnailImage.Source);
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Opens the import dialog with code "008".
        /// </summary>
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            Client.UIManager.UIManager.ShowImportExportDialog("008", Client.ImportExport.IEMode.Import);
        }

        #endregion

        private void CadFileOpenButton_Click(object sender, RoutedEventArgs e)
        {
            Client.UIManager.UIManager.ShowWarningMessageBox("Under Development");
        }

        /// <summary>
        /// Showing the serial number tab and marking the window edited go together; the Unchecked
        /// handler below reverses the visibility.
        /// </summary>
        private void SerialNumberTrackingCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            itemSerialNumberInformationTabItem.Visibility = Visibility.Visible;
            ChangeEditStatus();
        }

        private void SerialNumberTrackingCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            itemSerialNumberInformationTabItem.Visibility = Visibility.Collapsed;
            ChangeEditStatus();
        }

        /// <summary>
        /// Clearing these flags means the tabs guarded by them load their data again instead of
        /// keeping what they loaded before the refresh.
        /// </summary>
        protected override void RefreshData()
        {
            _itemSerialNumberLoad = false;
            _itemKitsLoad = false;
            _qualityControlTabItemLoaded = false;
            _itemSubstitutionLoad = false;
            _historyTabLoad = false;
            _activityLogLoad = false;
            _inventoryTransactionLoad = false;

            LoadControlsDataForOpenExist();
            SetupTabs();
        }

        /// <summary>
        /// Returns 0 when there is no item or the manager returns a null list. Otherwise it returns
        /// the count of documents found for Item.Id.
        /// </summary>
        private decimal GetDocumentCount()
        {
            if(Item == null)
            {
                return 0;
            }
            var doclist = _documentManager.FindByItemId(Item.Id, true);

            if(doclist == null)
            {
                return 0;
            }

            return doclist.Count;
        }

        /// <summary>
        /// The count is passed as the argument of the localized "Documents" text, so the button
        /// caption carries the number.
        /// </summary>
        private void LoadDocumentAmount()
        {
            var amount = GetDocumentCount();
            documentButton.Content = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Documents", amount.ToString());
        }

        /// <summary>
        /// A null result from the editor leaves Item.Comment as it was. Any other result, including
        /// an empty string, replaces it.
        /// </summary>
        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            var comment = Client.UIManager.UIManager.ShowCommentEditorPopup("101", commentTextBox.Text);

            if(comment != null)
            {
                Item.Comment = comment;
            }
        }

        /// <summary>
        /// Follows the same rule as the comment editor, with its own editor code "113".
        /// </summary>
        private void ShippingNotesTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            var comment = Client.UIManager.UIManager.ShowCommentEditorPopup("113", shippingNotesTextBox.Text);

            if(comment != null)
            {
                Item.ShippingNotes = comment;
            }
        }

        /// <summary>
        /// Opens the double-clicked order in its own module's window. Each case gets the manager
        /// and finds the order, then loads the module's assembly by name, creates its UIManager and
        /// looks up the window method by name and parameter type. Any null along the way ends the
        /// handler without a message, as does an exception thrown by the window method.
        /// </summary>
        private void OpenOrdersDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var itemOpenOrders = openOrdersDataGrid.SelectedItem as ItemOpenOrders;

            if(itemOpenOrders == null)
            {
                return;
            }

            // Purchase and sales order rows keep their key, work order rows the work order number.
            var Id = itemOpenOrders.ItemOpenOrdersEnum == ItemOpenOrdersEnum.WorkOrder ? 0 : Convert.ToInt32(itemOpenOrders.ReferenceNumber);

            switch(itemOpenOrders.ItemOpenOrdersEnum)
            {
                // Purchase orders are found by the numeric Id parsed from ReferenceNumber.
                case ItemOpenOrdersEnum.PurchaseOrder:
                    {
                        var manager = Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.PurchaseOrders.Service.IPurchaseOrderManager>();

                        if(manager != null)
                        {
                            var purchaseOrder = manager.FindById(Id);

                            if(purchaseOrder != null)
                            {
                                var purchaseOrdersAssembly = System.Reflection.Assembly.Load("Lorrania.PurchaseOrders");

                                if(purchaseOrdersAssembly != null)
                                {
                                    var purchaseOrderUIManagerType = purchaseOrdersAssembly.CreateInstance("Lorrania.PurchaseOrders.UIManager.UIManager");

                                    if(purchaseOrderUIManagerType != null)
                                    {
                                        var type = purchaseOrderUIManagerType.GetType();

                                        if(type != null)
                                        {
                                            // Passing the parameter types selects the overload
                                            // that takes exactly one PurchaseOrder. If the name or
                                            // signature differs, the result is null and nothing
                                            // opens.
                                            var method = type.GetMethod("ShowPurchaseOrderWindow", new Type[] { typeof(PurchaseOrder) });

                                            if(method != null)
                                            {
                                                try
                                                {
                                                    method.Invoke(purchaseOrderUIManagerType, new object[] { purchaseOrder });
                                                }
                                                catch(Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;

                // Sales orders use the same numeric Id lookup and reflection chain as purchase
                // orders.
                case ItemOpenOrdersEnum.SalesOrder:
                    {
                        var manager = Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.SalesOrders.Service.ISalesOrderManager>();

                        if(manager != null)
                        {
                            var salesOrder = manager.FindById(Id);

                            if(salesOrder != null)
                            {
                                var salesOrdersAssembly = System.Reflection.Assembly.Load("Lorrania.SalesOrders");

                                if(salesOrdersAssembly != null)
                                {
                                    var salesOrderUIManagerType = salesOrdersAssembly.CreateInstance("Lorrania.SalesOrders.UIManager.UIManager");

                                    if(salesOrderUIManagerType != null)
                                    {
                                        var type = salesOrderUIManagerType.GetType();

                                        if(type != null)
                                        {
                                            var method = type.GetMethod("ShowSalesOrderWindow", new Type[] { typeof(SalesOrder) });

                                            if(method != null)
                                            {
                                                try
                                                {
                                                    method.Invoke(salesOrderUIManagerType, new object[] { salesOrder });
                                                }
                                                catch(Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;

                // Work orders ignore Id, which is 0 for them, and are found below by the
                // ReferenceNumber string.
                case ItemOpenOrdersEnum.WorkOrder:
                    {
                        var manager = Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.WorkOrders.Service.IWorkOrderManager>();

                        if(manager != null)
                        {
                            var workOrder = manager.FindByWorkOrderNumber(itemOpenOrders.ReferenceNumber);

                            if(workOrder != null)
                            {
                                var workOrdersAssembly = System.Reflection.Assembly.Load("Lorrania.WorkOrders");

                                if(workOrdersAssembly != null)
                                {
                                    var workOrderUIManagerType = workOrdersAssembly.CreateInstance("Lorrania.WorkOrders.UIManager.UIManager");

                                    if(workOrderUIManagerType != null)
                                    {
                                        var type = workOrderUIManagerType.GetType();

                                        if(type != null)
                                        {
                                            // This lookup needs a ShowWorkOrderWindow method
                                            // taking exactly one WorkOrder, or nothing opens.
                                            var method = type.GetMethod("ShowWorkOrderWindow", new Type[] { typeof(WorkOrder) });

                                            if(method != null)
                                            {
                                                try
                                                {
                                                    method.Invoke(workOrderUIManagerType, new object[] { workOrder });
                                                }
                                                catch(Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
        }
    }
}
