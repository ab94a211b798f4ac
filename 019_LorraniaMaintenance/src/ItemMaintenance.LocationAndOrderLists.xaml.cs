/*
 * Builds and fills the read-only lists on the item maintenance screen that show an item's parties,
 * inventory locations, open orders, catalog categories, divisions and quality control records.
 * Each Load method sets IsProcessing to true, clears its control's ItemsSource, and asks a manager
 * or helper for rows keyed by the current Item's Id. It wraps those rows in an
 * ObservableCollection, which is usually stored back on Item, binds the control to it, then calls
 * the matching Setup method to rebuild the columns before setting IsProcessing back to false. The
 * Setup methods build a fresh GridView or clear the DataGrid's columns first, so every load
 * replaces the columns instead of adding to them. Headers come from LorraniaGUILanguage text
 * lookups, and cells bind to row properties by path strings.
 */
#region Using Directives
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using CysaVio.Configuration;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services.Maintenance;
using Lorrania.Services.Maintenance.Service;
using Microsoft.Win32;
#endregion

namespace Lorrania.Maintenance {
    partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl {
        #region Context 

        /// <summary>
        /// Gives partiesListView a new view with eight read-only columns. Binding paths such as
        /// "Party.Name" and "ItemVendorPrimary" are plain strings resolved against each row at run
        /// time. A renamed property therefore compiles fine and only shows up as an empty cell.
        /// This method sets columns only; it never touches partiesListView's ItemsSource.
        /// </summary>
        private void SetupPartiesListView() {

            System.Windows.Controls.GridView myGridView = new System.Windows.Controls.GridView();
            myGridView.AllowsColumnReorder = true;
            myGridView.Columns.Clear();

            // gridColumn is the insert position. Each block inserts at it and then increments it,
            // so columns appear in the order the blocks are written: Party at 0, Customer at 1,
            // and so on up to Comment at 7. AllowsColumnReorder still lets the user drag them
            // afterwards.
            Int32 gridColumn = 0;

            GridViewColumn Party = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Party"), TextAlignment.Center, "Party.Name", TextAlignment.Left, null
            );
            myGridView.Columns.Insert(gridColumn, Party);
            gridColumn++;

            // Boolean columns pass null for the cell alignment that text and date columns set
            // explicitly.
            GridViewColumn CustomerOnlyColumn = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Customer"), TextAlignment.Center, "Customer", null, null
            );
            myGridView.Columns.Insert(gridColumn, CustomerOnlyColumn);
            gridColumn++;

            GridViewColumn PartyPartNumber = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "PartyPartNumber"), TextAlignment.Center, "VendorPartNumber", TextAlignment.Left, null
            );
            myGridView.Columns.Insert(gridColumn, PartyPartNumber);
            gridColumn++;

            GridViewColumn SerialNumber = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "SerialNumberShort"), TextAlignment.Center, "SerialNumber", TextAlignment.Left, null
            );
            myGridView.Columns.Insert(gridColumn, SerialNumber);
            gridColumn++;

            // Date columns center both the header and the cell, while text columns here left-align
            // their cells.
            GridViewColumn GoodUntil = Setup.AddListViewDateColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "GoodUntil"), TextAlignment.Center, "GoodUntil", TextAlignment.Center, null
            );
            myGridView.Columns.Insert(gridColumn, GoodUntil);
            gridColumn++;

            GridViewColumn Primary = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Primary"), TextAlignment.Center, "ItemVendorPrimary", null, null
            );
            myGridView.Columns.Insert(gridColumn, Primary);
            gridColumn++;

            GridViewColumn OutsideProcessingColumn = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "OutsideProcessing"), TextAlignment.Center, "OutsideProcessing", null, null
            );
            myGridView.Columns.Insert(gridColumn, OutsideProcessingColumn);
            gridColumn++;

            GridViewColumn Comment = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Comment"), TextAlignment.Center, "Comment", TextAlignment.Left, null
            );
            myGridView.Columns.Insert(gridColumn, Comment);
            gridColumn++;

            // The view is assigned only after all eight columns are inserted, so the list switches
            // to the complete column set in one step.
            partiesListView.View = myGridView;
        }

        #endregion

        #region Item Inventory Locations
        private void LoadItemInventoryLocationsListViewData() {
            // There is no try/finally, so an exception from the manager call leaves IsProcessing
            // at true.
            IsProcessing = true;

            // Cleared first so that a null Item, or a null result from FindByItemId, leaves the
            // list empty instead of still showing the previous item's rows.
            itemInventoryLocationsListView.ItemsSource = null;
            if (Item != null) {

                var locations = _itemInventoryLocationManager.FindByItemId(Item.Id);
                if (locations != null) {
                    // Item.ItemInventoryLocationList is replaced with a new collection, and the
                    // list binds to that same instance, so later adds or removes on it show in the
                    // list. When FindByItemId returns null, the item's existing list is left as it
                    // was but is not displayed.
                    Item.ItemInventoryLocationList = new ObservableCollection<ItemInventoryLocation>(locations);
                    itemInventoryLocationsListView.ItemsSource = Item.ItemInventoryLocationList;
                }
            }

            // Setup runs even when Item is null or nothing was found, so the headers still appear
            // over an empty list.
            SetupItemInventoryLocationsListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds thirteen read-only columns for inventory location rows. Nested paths such as
        /// "Location.LocationType.Description" walk through each row's Location. If any object
        /// along the path is null, that cell is simply blank.
        /// </summary>
        private void SetupItemInventoryLocationsListView() {

            System.Windows.Controls.GridView myGridView = new System.Windows.Controls.GridView();
            myGridView.AllowsColumnReorder = true;
            myGridView.Columns.Clear();

            Int32 gridColumn = 0;

            GridViewColumn CodeColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Location.Code", TextAlignment.Left, null
                );
            myGridView.Columns.Insert(gridColumn, CodeColumn);
            gridColumn++;

            GridViewColumn LocationColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Location"), TextAlignment.Center, "Location.FullLocation", TextAlignment.Left, null
                );
            myGridView.Columns.Insert(gridColumn, LocationColumn);
            gridColumn++;

            GridViewColumn LocationTypeColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "LocationType"), TextAlignment.Center, "Location.LocationType.Description", TextAlignment.Left, null
                );
            myGridView.Columns.Insert(gridColumn, LocationTypeColumn);
            gridColumn++;

            // Quantity and QuantityReserved use text columns with right-aligned cells rather than
            // a decimal column type, so numbers line up on the right.
            GridViewColumn QuantityColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Quantity"), TextAlignment.Center, "Quantity", TextAlignment.Right, null
                );
            myGridView.Columns.Insert(gridColumn, QuantityColumn);
            gridColumn++;

            GridViewColumn QuantityReservedColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "QuantityReserved"), TextAlignment.Center, "QuantityReserved", TextAlignment.Right, null
                );
            myGridView.Columns.Insert(gridColumn, QuantityReservedColumn);
            gridColumn++;

            GridViewColumn DefaultLocationColumn = Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"), TextAlignment.Center, "DefaultLocation", null, null
                );
            myGridView.Columns.Insert(gridColumn, DefaultLocationColumn);
            gridColumn++;

            GridViewColumn CreateDateColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "CreateDate"), TextAlignment.Center, "CreateDate", TextAlignment.Center, null
                );
            myGridView.Columns.Insert(gridColumn, CreateDateColumn);
            gridColumn++;

            GridViewColumn LastTransactionDateColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "LastTransactionDate"), TextAlignment.Center, "LastTransactionDate", TextAlignment.Center, null
                );
            myGridView.Columns.Insert(gridColumn, LastTransactionDateColumn);
            gridColumn++;

            GridViewColumn ExpirationDateColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "ExpirationDate"), TextAlignment.Center, "ExpirationDate", TextAlignment.Center, null
                );
            myGridView.Columns.Insert(gridColumn, ExpirationDateColumn);
            gridColumn++;

            GridViewColumn ContainerColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Container"), TextAlignment.Center, "Container", TextAlignment.Left, null
                );
            myGridView.Columns.Insert(gridColumn, ContainerColumn);
            gridColumn++;

            GridViewColumn LotNumberColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "LotNumber"), TextAlignment.Center, "LotNumber", TextAlignment.Left, null
                );
            myGridView.Columns.Insert(gridColumn, LotNumberColumn);
            gridColumn++;

            GridViewColumn RevisionColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left, null
                );
            myGridView.Columns.Insert(gridColumn, RevisionColumn);
            gridColumn++;

            GridViewColumn CommentColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Comment"), TextAlignment.Center, "Comment", TextAlignment.Left, null
                );
            // As the last column, Comment is inserted at index 12 without incrementing gridColumn
            // afterwards.
            myGridView.Columns.Insert(gridColumn, CommentColumn);

            itemInventoryLocationsListView.View = myGridView;
        }
        #endregion

        #region Open Orders

        /// <summary>
        /// Rows come from this.SetItemOpenOrders rather than a manager field. The new
        /// ObservableCollection is bound only to the grid and is not stored on Item, so nothing
        /// else keeps a reference to it.
        /// </summary>
        private void LoadOpenOrdersDataGrid() {
            IsProcessing = true;

            openOrdersDataGrid.ItemsSource = null;
            if (Item != null) {
                var itemOpenOrders = this.SetItemOpenOrders();
                if (itemOpenOrders != null) {

                    // A null result from SetItemOpenOrders leaves ItemsSource at the null set
                    // above, so the grid is empty.
                    openOrdersDataGrid.ItemsSource = (new ObservableCollection<ItemOpenOrders>(itemOpenOrders));
                }
            }

            // Columns are rebuilt even when there is no Item, so an empty grid still shows its
            // headers.
            SetupOpenOrdersDataGrid();
            IsProcessing = false;
        }

        private void SetupOpenOrdersDataGrid() {
            // The same DataGrid instance is reused on every load. Since each column is inserted
            // from index 0 upward, skipping Clear would put eight new columns in front of the
            // previous eight on every reload.
            openOrdersDataGrid.Columns.Clear();

            Int32 gridColumn = 0;

            // Each column is created read-only with Width set to Auto, so it sizes itself to its
            // content and header.
            LorraniaDataGridDateColumn DueDateColumn = new LorraniaDataGridDateColumn {
                Header = new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "DueDate")
                ),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("DueDate"),
                Width = DataGridLength.Auto
            };
            openOrdersDataGrid.Columns.Insert(gridColumn, DueDateColumn);
            gridColumn++;

            // The Type column binds the ItemOpenOrdersEnum property through a text column, so it
            // shows that value's text form.
            LorraniaDataGridTextColumn OrderTypeColumn = new LorraniaDataGridTextColumn {
                Header = new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "Type")
                ),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("ItemOpenOrdersEnum"),
                Width = DataGridLength.Auto
            };
            openOrdersDataGrid.Columns.Insert(gridColumn, OrderTypeColumn);
            gridColumn++;

            // The header for this column and for ProjectedOnHand are looked up under the
            // "ItemMaintenance" section, while most others use "Common".
            LorraniaDataGridTextColumn OrderNumberColumn = new LorraniaDataGridTextColumn {
                Header = new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("ItemMaintenance", "OrderNumberColumnHeader")
                ),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("ReferenceNumber"),
                Width = DataGridLength.Auto
            };
            openOrdersDataGrid.Columns.Insert(gridColumn, OrderNumberColumn);
            gridColumn++;

            LorraniaDataGridTextColumn JobNumberColumn = new LorraniaDataGridTextColumn {
                Header = new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "JobNumberShort")
                ),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("JobNumber"),
                Width = DataGridLength.Auto
            };
            openOrdersDataGrid.Columns.Insert(gridColumn, JobNumberColumn);
            gridColumn++;

            LorraniaDataGridDecimalColumn DemandColumn = new LorraniaDataGridDecimalColumn {
                Header = new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "Demand")
                ),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("Demand"),
                Width = DataGridLength.Auto
            };
            openOrdersDataGrid.Columns.Insert(gridColumn, DemandColumn);
            gridColumn++;

            LorraniaDataGridDecimalColumn ManufacturingColumn = new LorraniaDataGridDecimalColumn {
                Header = new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "Manufacturing")
                ),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("Manufacturing"),
                Width = DataGridLength.Auto
            };
            openOrdersDataGrid.Columns.Insert(gridColumn, ManufacturingColumn);
            gridColumn++;

            // The header text is looked up under the "QualityControlWindow" section with the
            // "PurchasingCheckBox" key, so changing that entry changes this header too.
            LorraniaDataGridDecimalColumn PurchasingColumn = new LorraniaDataGridDecimalColumn {
                Header = new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("QualityControlWindow", "PurchasingCheckBox")
                ),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("Purchasing"),
                Width = DataGridLength.Auto
            };
            openOrdersDataGrid.Columns.Insert(gridColumn, PurchasingColumn);
            gridColumn++;

            LorraniaDataGridDecimalColumn ProjectedOnHandColumn = new LorraniaDataGridDecimalColumn {
                Header = new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("ItemMaintenance", "ProjectedOnHandColumnHeader")
                ),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("ProjectedOnHand"),
                Width = DataGridLength.Auto
            };
            openOrdersDataGrid.Columns.Insert(gridColumn, ProjectedOnHandColumn);
            gridColumn++;

            // Called only after all eight columns are inserted, so the stored preferences are
            // loaded against the complete column set.
            openOrdersDataGrid.LoadUserPreferences();
        }

        #endregion

        #region Categories

        /// <summary>
        /// Unlike inventory locations, this method binds the list whenever Item exists, even when
        /// the manager returns null.
        /// </summary>
        private void LoadCategoriesListViewData() {
            IsProcessing = true;

            categoriesListView.ItemsSource = null;

            if (Item != null) {

                var codes = _itemCatalogCategoryManager.FindByItemId(Item.Id);
                if (codes != null) {
                    // This replaces Item.ItemCatalogCategoryList only when the manager returns
                    // rows. On a null result, whatever list the item already held is kept.
                    Item.ItemCatalogCategoryList = new ObservableCollection<ItemCatalogCategory>(codes);
                }
            }


            // Ensures the item always has a non-null category collection. For example, a new item
            // whose FindByItemId returns null gets an empty list, so the ListView and any code
            // that adds categories have a collection to work on.
            if (Item != null && Item.ItemCatalogCategoryList == null) {
                Item.ItemCatalogCategoryList = new ObservableCollection<ItemCatalogCategory>();
            }

            // The list is bound to the item's collection itself, so categories added to or removed
            // from Item.ItemCatalogCategoryList appear immediately. With no Item, the list stays
            // empty.
            categoriesListView.ItemsSource = Item != null ? Item.ItemCatalogCategoryList : null;

            SetupCategoriesListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds a single read-only column showing each row's CatalogCategory.Name at index 0.
        /// </summary>
        private void SetupCategoriesListView() {

            System.Windows.Controls.GridView myGridView = new System.Windows.Controls.GridView();
            myGridView.AllowsColumnReorder = true;
            myGridView.Columns.Clear();

            GridViewColumn CatalogCategory = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Category"), TextAlignment.Center, "CatalogCategory.Name", TextAlignment.Left, null
            );
            myGridView.Columns.Insert(0, CatalogCategory);

            categoriesListView.View = myGridView;
        }

        #endregion

        #region Divisions

        /// <summary>
        /// This follows the same pattern as categories. Rows from _itemDivisionManager replace
        /// Item.ItemDivisionList only when the result is not null.
        /// </summary>
        private void LoadDivisionsListViewData() {
            IsProcessing = true;

            divisionsListView.ItemsSource = null;

            if (Item != null) {

                var divisions = _itemDivisionManager.FindByItemId(Item.Id);
                if (divisions != null) {
                    Item.ItemDivisionList = new ObservableCollection<ItemDivision>(divisions);
                }
            }

            // Guarantees Item.ItemDivisionList is non-null whenever Item exists. If the manager
            // returned null and the item had no list yet, an empty one is created here.
            if (Item != null && Item.ItemDivisionList == null) {
                Item.ItemDivisionList = new ObservableCollection<ItemDivision>();
            }

            // Binds to the item's own collection, or to null when there is no Item.
            divisionsListView.ItemsSource = Item != null ? Item.ItemDivisionList : null;

            SetupDivisionsListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds a single read-only column showing each row's Division.Name.
        /// </summary>
        private void SetupDivisionsListView() {

            System.Windows.Controls.GridView myGridView = new System.Windows.Controls.GridView();
            myGridView.AllowsColumnReorder = true;
            myGridView.Columns.Clear();

            GridViewColumn DivisionColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Division"), TextAlignment.Center, "Division.Name", TextAlignment.Left, null
            );
            myGridView.Columns.Insert(0, DivisionColumn);

            divisionsListView.View = myGridView;
        }

        #endregion Divisions

        #region Quality Control

        /// <summary>
        /// Unlike categories and divisions, a null manager result here replaces
        /// Item.QualityControlList with an empty collection instead of keeping the old one. So
        /// after this runs with an Item, the list always reflects only this fetch.
        /// </summary>
        private void LoadQualityControlListViewData() {
            IsProcessing = true;

            qualityControlListView.ItemsSource = null;
            if (Item != null) {

                var locations = _qualityControlManager.FindByItemId(Item.Id);
                if (locations != null) {
                    Item.QualityControlList = new ObservableCollection<QualityControl>(locations);
                }
                else {
                    Item.QualityControlList = new ObservableCollection<QualityControl>();
                }
                qualityControlListView.ItemsSource = Item.QualityControlList;

                // Selects the first record when there is at least one, so the list starts out with
                // a current row. With zero records, nothing is selected.
                if (Item.QualityControlList.Count > 0) {
                    qualityControlListView.SelectedIndex = 0;
                }
            }

            // Runs after binding and selection. It also runs when Item is null, in which case
            // ItemsSource stays null.
            SetupQualityControlListView();
            IsProcessing = false;
        }

        #endregion Quality Control
    }
}
