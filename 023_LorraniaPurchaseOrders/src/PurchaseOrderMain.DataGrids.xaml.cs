/*
 * Drives the purchase order maintenance screen's command buttons and its two grids.
 * SetMainButtonsStatus enables or hides buttons based on whether PurchaseOrder is set, the current
 * _mode, the nullable privilege flags and the order's status code. The Load methods bind the
 * order's line and supplier lists to their grids. The Setup methods then clear and rebuild each
 * grid's columns, with the set chosen by mode and currency display, and finish by loading user
 * preferences. Create-new setup resets per-order state and titles the tab by blanket flag, and the
 * blanket menu item sets _blanketPurchaseOrder before calling New.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.PurchaseOrders
{
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;

    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;
    using Lorrania.Controls;
    using CysaVio;
    using Lorrania.Persistence;
    using Lorrania.PurchaseOrders.Util;
    using Lorrania.Services;
    using Lorrania.Services.Cache;

    using DevExpress.Utils;

    using Lorrania.Resources;

    /// <summary>
    /// Interaction logic for PurchaseOrderMain.xaml
    /// </summary>
    public partial class PurchaseOrderMain : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl
    {
        #region LorraniaMaintenanceWindowUserControl Customization

        /// <summary>
        /// Sets the enabled state and visibility of the toolbar, supplier and Add PO buttons from
        /// three inputs: whether PurchaseOrder is set, whether _mode is View, and the privilege
        /// flags. Each nullable privilege counts as granted only when it holds true. newButton
        /// depends on AddPrivilege alone, so it is set once before the branch and does not change
        /// with the loaded order.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // A null AddPrivilege makes GetValueOrDefault return false, so the whole expression is
            // false and New stays disabled. Only a stored true enables it.
            newButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege != null;

            // With an order loaded, refresh, copy, the receiving menu item and print are enabled
            // in every mode. The other buttons depend on whether _mode is View.
            if (PurchaseOrder != null)
            {
                createPOReceivingMenuItem.IsEnabled = true;
                refreshButton.IsEnabled = true;                
                copyButton.IsEnabled = true;

                // View mode allows only Edit, per ModifyPrivilege, and Document, per the document
                // access privilege. Save, delete, reset, the supplier buttons and Add PO are all
                // off.
                if (_mode == FileMode.View)
                {
                    editButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege != null;
                    saveButton.IsEnabled = false;
                    deleteButton.IsEnabled = false;
                    resetButton.IsEnabled = false;

                    addSupplierButton.IsEnabled = false;
                    editSupplierButton.IsEnabled = false;
                    deleteSupplierButton.IsEnabled = false;

                    documentButton.IsEnabled = _purchaseOrderPermissions.PurchaseOrderDocument.AccessPrivilege.GetValueOrDefault() && _purchaseOrderPermissions.PurchaseOrderDocument.AccessPrivilege != null;

                    AddPOButton.IsEnabled = false;
                }
                else
                {
                    // Every mode other than View lands here. Edit is turned off, and Save follows
                    // IsEdit directly: true enables it, false disables it.
                    editButton.IsEnabled = false;
                    if (IsEdit)
                    {
                        saveButton.IsEnabled = true;
                    }
                    else
                    {
                        saveButton.IsEnabled = false;
                    }
                    // Delete follows DeletePrivilege, and Reset is always enabled outside View
                    // mode.
                    deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege.GetValueOrDefault() && MaintenancePermission.DeletePrivilege != null;
                    resetButton.IsEnabled = true;


                    documentButton.IsEnabled = _purchaseOrderPermissions.PurchaseOrderDocument.AccessPrivilege.GetValueOrDefault() && _purchaseOrderPermissions.PurchaseOrderDocument.AccessPrivilege != null;

                    // One flag drives supplier add, edit and delete; it is false only for status
                    // code "003", and any other code enables all three. PurchaseOrderStatus is
                    // read here without a null check, so an order loaded outside View mode must
                    // have a status.
                    bool permissionToAddEditSupplier = PurchaseOrder.PurchaseOrderStatus.Code != "003";
                    
                    addSupplierButton.IsEnabled = permissionToAddEditSupplier;
                    editSupplierButton.IsEnabled = permissionToAddEditSupplier;
                    deleteSupplierButton.IsEnabled = permissionToAddEditSupplier;

                    // Outside View mode, Add PO follows AddPrivilege, the same rule as New.
                    AddPOButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege != null;
                }

                // Control Send emails button
                if (PurchaseOrder != null && PurchaseOrder.PurchaseOrderStatus != null && PurchaseOrder.PurchaseOrderStatus.Code == "004")
                {
                    // Send emails is shown and enabled only for status code "004". For any other
                    // code or a missing status it is collapsed, and its IsEnabled is left as it
                    // was.
                    sendEmailsButton.Visibility = System.Windows.Visibility.Visible;
                    sendEmailsButton.IsEnabled = true;
                }
                else
                {
                    sendEmailsButton.Visibility = System.Windows.Visibility.Collapsed;
                }

                // If a PO is chosen, Print button will be enabled.
                printButton.IsEnabled = true;
            }
            else
            {
                // With no order, every button this method handles is disabled except New, whose
                // state was already set from AddPrivilege, and Send emails is collapsed.
                refreshButton.IsEnabled = false;                
                copyButton.IsEnabled = false;
                createPOReceivingMenuItem.IsEnabled = false;

                editButton.IsEnabled = false;
                saveButton.IsEnabled = false;
                deleteButton.IsEnabled = false;
                resetButton.IsEnabled = false;

                printButton.IsEnabled = false;
                documentButton.IsEnabled = false;
                
                addSupplierButton.IsEnabled = false;
                editSupplierButton.IsEnabled = false;
                deleteSupplierButton.IsEnabled = false;

                AddPOButton.IsEnabled = false;

                sendEmailsButton.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Load controls data for create new file
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            // Drops state carried over from a previously loaded order: the original status becomes
            // null and the activity log list becomes a new empty list, before the grids are
            // rebound.
            _originalStatus = null;
            _activityLogs = new List<ActivityLog>();
            
            // Both loaders leave their grid empty when PurchaseOrder is null, so this works
            // whether or not the new record is already set.
            LoadPurchaseOrderLinesDataGridData();
            LoadSuppliersDataGrid();
        }

        /// <summary>
        /// Load Purchase Order Lines Data Grid Data
        /// </summary>
        private void LoadPurchaseOrderLinesDataGridData()
        {
            // IsProcessing is held true while the items source is replaced and the columns are
            // rebuilt, then set back to false.
            IsProcessing = true;
            // ItemsSource is cleared first, so with no order the grid ends up empty instead of
            // showing the previous order's lines.
            purchaseOrderLinesDataGrid.ItemsSource = null;
            if (PurchaseOrder != null)
            {
                purchaseOrderLinesDataGrid.ItemsSource = PurchaseOrder.PurchaseOrderLineList;                
            }

            // Columns are rebuilt on every load, after the items source is set, so they always
            // match the current order's currency setting and mode.
            SetupPurchaseOrderLinesDataGrid();
            IsProcessing = false;

            // Enable Add PO -> Add by WO/Bom menu when Blanket Purchase Order is selected
            if (PurchaseOrder != null && PurchaseOrder.BlanketPurchaseOrder.GetValueOrDefault() && PurchaseOrder.BlanketPurchaseOrder != null)
            {
                // This runs only for a blanket order: the Add by WO/Bom item is enabled when the
                // grid has at least one row. For example, 0 lines disables it and 3 lines enables
                // it. For a regular order this method does not touch the item, so it keeps its
                // previous state.
                addPOByWOBomMenuItem.IsEnabled = purchaseOrderLinesDataGrid.Items.Count > 0;
            }
        }

        /// <summary>
        /// Setup Purchase Order Lines Data Grid
        /// </summary>
        private void SetupPurchaseOrderLinesDataGrid()
        {
            // Clearing first makes the method safe to repeat, because each call rebuilds the full
            // column set instead of appending duplicates.
            purchaseOrderLinesDataGrid.Columns.Clear();

            // Line Number
            int columnIndex = 0;
            // Each column is inserted at a running index that starts at 0 and grows by one per
            // insert. The on-screen order therefore follows the order of these blocks, and moving
            // a block moves its column. Every line column is view-only with automatic width.
            LorraniaDataGridTextColumn lineNumberColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("LineReferenceNumber"),
                Width = DataGridLength.Auto
            };
            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, lineNumberColumn);
            columnIndex++;

            // Purchase Order Line Status
            LorraniaDataGridTextColumn poLineStatusColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("PurchaseOrderLineStatus.Description"),
                Width = DataGridLength.Auto
            };
            // The status cell binds through PurchaseOrderLineStatus, so a line without a status
            // shows an empty cell instead of failing, as WPF bindings yield no value on a broken
            // path.
            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, poLineStatusColumn);
            columnIndex++;

            // Part Number
            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("Item.PartNumberExtend"),
                Width = DataGridLength.Auto    
            };

            // Part number binds through the line's Item, so a line whose Item is null shows an
            // empty cell.
            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, partNumberColumn);
            columnIndex++;

            // Revision
            LorraniaDataGridTextColumn revisionColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("Revision"),
                Width = DataGridLength.Auto    
            };

            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, revisionColumn);
            columnIndex++;

            // Vendor Part Number
            LorraniaDataGridTextColumn vendorPartNumberColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "VendorPartNumber")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("VendorPartNumber"),
                Width = DataGridLength.Auto    
            };

            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, vendorPartNumberColumn);
            columnIndex++;

            // Description
            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("Description"),
                Width = DataGridLength.Auto    
            };

            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, descriptionColumn);
            columnIndex++;

            // Quantity
            LorraniaDataGridDecimalColumn quantityColumn = new LorraniaDataGridDecimalColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("Quantity"),
                Width = DataGridLength.Auto
            };

            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, quantityColumn);
            columnIndex++;

            // PromiseDate
            LorraniaDataGridDateColumn PromiseDateColumn = new LorraniaDataGridDateColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PromiseDate")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("PromiseDate"),
                Width = DataGridLength.Auto
            };

            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, PromiseDateColumn);
            columnIndex++;

            // RequiredDate
            LorraniaDataGridDateColumn RequiredDateColumn = new LorraniaDataGridDateColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RequiredDate")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("RequiredDate"),
                Width = DataGridLength.Auto
            };

            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, RequiredDateColumn);
            columnIndex++;

            // TotalWeight
            LorraniaDataGridDecimalColumn TotalWeightColumn = new LorraniaDataGridDecimalColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalWeight")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("ExtendedWeight"),
                Width = DataGridLength.Auto
            };

            // The Total Weight header is bound to the line's ExtendedWeight property.
            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, TotalWeightColumn);
            columnIndex++;

            // Qty Received
            LorraniaDataGridDecimalColumn quantityReceivedColumn = new LorraniaDataGridDecimalColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityReceivedShort")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("QuantityReceived"),
                Width = DataGridLength.Auto
            };

            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, quantityReceivedColumn);
            columnIndex++;

            // Price
            bool showByHomeCurrency = PurchaseOrder != null ? PurchaseOrder.ShowByHomeCurrency.GetValueOrDefault() && PurchaseOrder.ShowByHomeCurrency != null : false;

            // showByHomeCurrency is true only when an order exists and its ShowByHomeCurrency
            // holds true. True binds Price here and ExtendedAmount below, while false, null or no
            // order binds ForeignCurrencyPrice and ForeignCurrencyExtendedAmount. The binding
            // paths are fixed when the columns are built, so a change to the flag shows only after
            // this method runs again.
            LorraniaDataGridStandardCurrencyColumn priceColumn = new LorraniaDataGridStandardCurrencyColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price")),
                ColumnMode = ColumnMode.View,
                Binding = showByHomeCurrency ? new System.Windows.Data.Binding("Price") : new System.Windows.Data.Binding("ForeignCurrencyPrice"),
                Width = DataGridLength.Auto
            };

            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, priceColumn);
            columnIndex++;

            // Extended amount
            LorraniaDataGridStandardCurrencyColumn extendedAmountColumn = new LorraniaDataGridStandardCurrencyColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmount")),
                ColumnMode = ColumnMode.View,
                Binding = showByHomeCurrency ? new System.Windows.Data.Binding("ExtendedAmount") : new System.Windows.Data.Binding("ForeignCurrencyExtendedAmount"),
                Width = DataGridLength.Auto
            };

            // Uses the same showByHomeCurrency choice as the price column, so price and extended
            // amount always come from the same currency.
            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, extendedAmountColumn);
            columnIndex++;
            
            // Is it taxable?
            LorraniaDataGridCheckBoxColumn isTaxableColumn = new LorraniaDataGridCheckBoxColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Taxable")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("Taxable"),
                Width = DataGridLength.Auto
            };

            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, isTaxableColumn);
            columnIndex++;

            // Comment
            LorraniaDataGridTextColumn commentColumn = new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("Comment"),
                Width = DataGridLength.Auto
            };

            purchaseOrderLinesDataGrid.Columns.Insert(columnIndex, commentColumn);
            columnIndex++;

            // The three ShowButtons flags depend on the order's state, and the first is false in
            // every branch.
            if (PurchaseOrder != null)
            {
                if (PurchaseOrder.IsNew)
                {
                    // A new order takes the second flag from ModifyPrivilege and the third from
                    // DeletePrivilege.
                    purchaseOrderLinesDataGrid.ShowButtons(false, MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege != null, MaintenancePermission.DeletePrivilege.GetValueOrDefault() && MaintenancePermission.DeletePrivilege != null);
                }
                else if (_mode == FileMode.Edit)
                {
                    // An existing order in Edit mode passes true for the second flag and
                    // DeletePrivilege for the third.
                    purchaseOrderLinesDataGrid.ShowButtons(false, true, MaintenancePermission.DeletePrivilege.GetValueOrDefault() && MaintenancePermission.DeletePrivilege != null);
                }
                else
                {
                    // An existing order in any mode other than Edit passes true only for the
                    // second flag.
                    purchaseOrderLinesDataGrid.ShowButtons(false, true, false);
                }
            }
            else
            {
                // With no order, all three flags are false.
                purchaseOrderLinesDataGrid.ShowButtons(false, false, false);
            }

            // Preferences are loaded only after every column has been inserted, so they apply to
            // the complete rebuilt column set.
            purchaseOrderLinesDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Load Suppliers Data Grid
        /// </summary>
        private void LoadSuppliersDataGrid()
        {
            IsProcessing = true;
            // Cleared first, so with no order the supplier grid is left empty rather than showing
            // the previous order's suppliers.
            suppliersDataGrid.ItemsSource = null;
            if (PurchaseOrder != null)
            {
                suppliersDataGrid.ItemsSource = PurchaseOrder.PurchaseOrderSupplierList;
            }

            SetupSuppliersDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Setup Suppliers Data Grid
        /// </summary>
        private void SetupSuppliersDataGrid()
        {
            suppliersDataGrid.Columns.Clear();

            // Supplier
            int columnIndex = 0;
            // The supplier name binds through Party1, while contact, phone, fax and email bind
            // through Party; these are two different properties of the supplier row.
            LorraniaDataGridTextColumn supplierColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Supplier")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("Party1.Name"),
                Width = DataGridLength.Auto
            };

            suppliersDataGrid.Columns.Insert(columnIndex, supplierColumn);
            columnIndex++;

            // Bid Status
            if (_mode != FileMode.Edit)
            {
                // Outside Edit mode, bid status is a read-only text column showing the status
                // Description.
                LorraniaDataGridTextColumn bidStatusColumn = new LorraniaDataGridTextColumn
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "BidStatus")),
                    ColumnMode = ColumnMode.View,
                    Binding = new System.Windows.Data.Binding("PurchaseOrderBidStatus.Description"),
                    Width = DataGridLength.Auto
                };

                suppliersDataGrid.Columns.Insert(columnIndex, bidStatusColumn);
                columnIndex++;
            }
            else
            {
                // In Edit mode, bid status becomes an editable combo box. It binds the
                // PurchaseOrderBidStatus object itself, picks from
                // CachedData.PurchaseOrderBidStatusList and displays each entry's Description, so
                // a selection replaces the row's status object. The column type is fixed when the
                // grid is built, so switching mode requires LoadSuppliersDataGrid to run again.
                LorraniaDataGridComboBoxColumn bidStatusColumn = new LorraniaDataGridComboBoxColumn
                {
                    Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "BidStatus")),
                    ColumnMode = ColumnMode.Edit,
                    ItemsSource = CachedData.PurchaseOrderBidStatusList,
                    DisplayMemberPath = "Description",
                    Binding = new System.Windows.Data.Binding("PurchaseOrderBidStatus"),
                    Width = DataGridLength.Auto
                };

                suppliersDataGrid.Columns.Insert(columnIndex, bidStatusColumn);
                columnIndex++;
            }

            // Contact
            LorraniaDataGridTextColumn contactColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Contact")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("Party.Name"),
                Width = DataGridLength.Auto
            };

            suppliersDataGrid.Columns.Insert(columnIndex, contactColumn);
            columnIndex++;

            // Phone
            LorraniaDataGridTextColumn phoneColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Phone")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("Party.Phone"),
                Width = DataGridLength.Auto
            };

            suppliersDataGrid.Columns.Insert(columnIndex, phoneColumn);
            columnIndex++;

            // Fax
            LorraniaDataGridTextColumn faxColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Fax")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("Party.Fax"),
                Width = DataGridLength.Auto
            };

            suppliersDataGrid.Columns.Insert(columnIndex, faxColumn);
            columnIndex++;

            // Email
            LorraniaDataGridTextColumn emailColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Email")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("Party.Email"),
                Width = DataGridLength.Auto
            };

            suppliersDataGrid.Columns.Insert(columnIndex, emailColumn);
            columnIndex++;

            // Date Email Sent
            LorraniaDataGridTextColumn dateEmailSentColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "DateEmailSent")),
                ColumnMode = ColumnMode.View,
                Binding = new System.Windows.Data.Binding("DateEmailSent"),
                Width = DataGridLength.Auto
            };

            // DateEmailSent uses a text column rather than a date column, so the value appears in
            // the binding's default text conversion.
            suppliersDataGrid.Columns.Insert(columnIndex, dateEmailSentColumn);
            columnIndex++;

            // As with the lines grid, preferences are loaded after the last supplier column is
            // inserted.
            suppliersDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Setup controls for create new file
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // PurchaseOrder is read below without a null check, so it must already be set when
            // this override runs.
            IsProcessing = true;

            // Setup TabItem headers that differ from a normal Purchase Order and a Blanket Purchase Order
            if (PurchaseOrder.BlanketPurchaseOrder.GetValueOrDefault() && PurchaseOrder.BlanketPurchaseOrder != null)
            {
                // A blanket order gets the blanket tab header in blue. A false or null flag gets
                // the standard header in black.
                purchaseOrderTabItem.Header = LorraniaGUILanguage.GetGUIText("Common", "BlanketPurchaseOrder");
                purchaseOrderTabItem.Foreground = Brushes.Blue;    // Blanket PO is highlighted
            }
            else
            {
                purchaseOrderTabItem.Header = LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrder");
                purchaseOrderTabItem.Foreground = Brushes.Black;
            }

            IsProcessing = false;

            // The base setup runs last, after the tab header is set and IsProcessing is reset.
            base.SetupControlsForCreateNew();
        }

        #endregion

        #region Main Tab Page

        /// <summary>
        /// New Blanket Purchase Order menu item's Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewBlanketPurchaseOrderMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before New is called, so it is already in place while New runs.
            _blanketPurchaseOrder = true;
            New();
        }

        #endregion
    }
}
