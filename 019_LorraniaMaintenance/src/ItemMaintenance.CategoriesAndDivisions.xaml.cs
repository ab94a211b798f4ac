/*
 * Handles the pricing, category, division, activity-log and history parts of the item maintenance
 * screen. When a price-break cell is edited, the row's sell price or markup is recomputed from
 * cost plus commodity, and the row is copied into the selected item vendor's numbered fields. The
 * copy buttons replace that vendor, but only after a successful save. Categories and divisions
 * share one flow: a dialog returns the new or edited object, it is saved through a manager only
 * when the item already exists, and then the item's list, the list view selection and the matching
 * field are updated. IsProcessing is raised around these steps so the selection handlers ignore
 * selections made by code, and the log and history grids load on first tab focus or on search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Recalculates a price-break row after one of its cells changes, then copies the row into
        /// the selected item vendor's numbered price fields. Which value is derived depends on the
        /// column edited. A base-cost or markup/margin edit recomputes the sell price, and a
        /// sell-price edit recomputes the percentage. The division's UseMarkup setting chooses
        /// between markup (gain relative to cost) and margin (gain relative to sell price).
        /// </summary>
        private void PartyBreakOutDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            #region validation
            // Returns at once while another operation holds IsProcessing, which also covers
            // changes this handler makes to the row itself.
            if (IsProcessing)
            {
                return;
            }
            // Works on the selected row, not on the sender; with no selected BreakOut nothing is
            // recalculated or copied.
            BreakOut breakOut = partyBreakOutDataGrid.SelectedItem as BreakOut;
            if (breakOut == null)
            {
                return;
            }
            #endregion
            #region operation
            // Set before any row field is written so handlers that check the flag ignore the
            // changes made here; it is reset near the end.
            IsProcessing = true;
            // A row with a quantity is a live break, so missing markup and commodity values are
            // filled with defaults before pricing. Clearing the quantity blanks every price field
            // of the row, so the vendor slot receives nulls below.
            if (breakOut.Quantity != null)
            {
                if (breakOut.MarkupPercentage == null)
                {
                    breakOut.MarkupPercentage = SetMarkupPercentage();
                }
                //itemvendor offset commodity price percentage from Item's Commodity Percentage.
                if (breakOut.CommodityPrice == null)
                {
                    breakOut.CommodityPrice = Item.CommodityPrice;
                }
                if (breakOut.CommodityPercentage == null)
                {
                    breakOut.CommodityPercentage = Item.CommodityPercentage;
                }
            }
            else
            {
                breakOut.Price = null;
                breakOut.CommodityPrice = null;
                breakOut.CommodityPercentage = null;
                breakOut.MarkupPercentage = null;
                breakOut.SellPrice = null;
                breakOut.MSRP = null;
            }
            // Null commodity values count as zero, so a row without them is priced on its base
            // price alone.
            decimal commodityPri = 0;
            if (breakOut.CommodityPrice != null)
            {
                commodityPri = (decimal)breakOut.CommodityPrice;
            }


            decimal commodityPer = 0;
            if (breakOut.CommodityPercentage != null)
            {
                commodityPer = (decimal)breakOut.CommodityPercentage;
            }


            // The edited column arrives as the event's original source, and its header text,
            // compared with the localized captions, tells which field the user changed. Any other
            // source or header skips the recalculation but still copies the row to the vendor.
            LorraniaDataGridBoundColumn column = e.OriginalSource as LorraniaDataGridBoundColumn;
            if (column != null)
            {
                LorraniaDataGridColumnHeader header = column.Header as LorraniaDataGridColumnHeader;
                if (header != null)
                {
                    // Without a base price no sell price or percentage can be derived, so the row
                    // keeps its values.
                    if (breakOut.Price != null)
                    {
                        bool useMarkup = false;
                        // With no division parameter the default false applies, meaning margin
                        // arithmetic is used.
                        if (UserContext.CurrentDivision.DivisionParameter != null)
                        {
                            if (UserContext.CurrentDivision.DivisionParameter.UseMarkup == true)
                            {
                                useMarkup = true;
                            }
                            else
                            {
                                useMarkup = false;
                            }
                        }


                        // Effective cost is the base price plus the commodity price raised by the
                        // commodity percentage; e.g. price 10, commodity price 2 and 50 percent
                        // give 10 + 2 × 1.5 = 13.
                        decimal p = ((decimal)breakOut.Price);
                        p = p + commodityPri * (1 + commodityPer / 100M);
                        // A base-cost edit keeps the percentage fixed and moves the sell price
                        // when a percentage exists; otherwise it keeps the sell price and
                        // re-derives the percentage.
                        if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "BaseCost"))
                        {
                            if (breakOut.MarkupPercentage != null)
                            {
                                decimal ma = ((decimal)breakOut.MarkupPercentage);
                                // Markup: cost 13 at 20 percent sells for 13 × 1.2 = 15.6. Margin:
                                // 13 / (1 − 0.2) = 16.25. A margin of exactly 100 would divide by
                                // zero, so the sell price is cleared instead.
                                if (useMarkup)
                                {
                                    breakOut.SellPrice = p * (1 + ma / 100M);
                                }
                                else if (ma != 100)
                                {
                                    breakOut.SellPrice = p / (1M - ma / 100M);
                                }
                                else
                                {
                                    breakOut.SellPrice = null;
                                }
                            }
                            else
                            {
                                if (breakOut.SellPrice != null)
                                {
                                    // Inverse of the formulas above: markup is the gain over cost,
                                    // margin the gain over the sell price. With cost 13 and sell
                                    // 16.25 the markup is 25 percent and the margin 20 percent. A
                                    // zero divisor leaves the percentage null.
                                    decimal s = ((decimal)breakOut.SellPrice);
                                    if (useMarkup)
                                    {
                                        if (p != 0)
                                        {
                                            breakOut.MarkupPercentage = ((s - p) / p) * 100M;
                                        }
                                        else
                                        {
                                            breakOut.MarkupPercentage = null;
                                        }
                                    }
                                    else
                                    {
                                        if (s != 0)
                                        {
                                            breakOut.MarkupPercentage = ((s - p) / s) * 100M;
                                        }
                                        else
                                        {
                                            breakOut.MarkupPercentage = null;
                                        }
                                    }
                                }
                            }
                        }
                        else if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage") ||
                                 header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"))
                        {
                            // A markup or margin edit recomputes the sell price with the same
                            // formulas. Clearing the percentage sets the sell price to the
                            // effective cost, i.e. zero gain.
                            if (breakOut.MarkupPercentage != null)
                            {
                                decimal ma = ((decimal)breakOut.MarkupPercentage);
                                if (useMarkup)
                                {
                                    breakOut.SellPrice = p * (1 + ma / 100M);
                                }
                                else if (ma != 100)
                                {
                                    breakOut.SellPrice = p / (1M - ma / 100M);
                                }
                                else
                                {
                                    breakOut.SellPrice = null;
                                }
                            }
                            else
                            {
                                breakOut.SellPrice = p;
                            }
                        }
                        else if (header.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "SellPrice"))
                        {
                            // A sell-price edit re-derives the percentage from the effective cost;
                            // clearing the sell price leaves the percentage as it was.
                            if (breakOut.SellPrice != null)
                            {
                                decimal s = ((decimal)breakOut.SellPrice);
                                if (useMarkup)
                                {
                                    if (p != 0)
                                    {
                                        breakOut.MarkupPercentage = ((s - p) / p) * 100M;
                                    }
                                    else
                                    {
                                        breakOut.MarkupPercentage = null;
                                    }
                                }
                                else
                                {
                                    if (s != 0)
                                    {
                                        breakOut.MarkupPercentage = ((s - p) / s) * 100M;
                                    }
                                    else
                                    {
                                        breakOut.MarkupPercentage = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #region sync with vendor
            // Any open edit on breakOutDataGrid is cancelled while the vendor fields are written,
            // and a new edit is begun afterwards only if one was open.
            bool isEditing = breakOutDataGrid.IsEditing;
            if (isEditing)
            {
                breakOutDataGrid.CancelEdit();
            }
            // OrderNumber picks which of the vendor's numbered field sets receives the row. Values
            // 2 to 8 map to their own set, and any other value, including 1, falls to set 1.
            // Quantity, price, percentage, sell price and MSRP are copied, but the commodity
            // fields are not.
            switch (breakOut.OrderNumber)
            {
                case 2:
                    _itemVendor.Quantity2 = breakOut.Quantity;
                    _itemVendor.Price2 = breakOut.Price;
                    _itemVendor.MarkupPercentage2 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice2 = breakOut.SellPrice;
                    _itemVendor.MSRP2 = breakOut.MSRP;
                    break;
                case 3:
                    _itemVendor.Quantity3 = breakOut.Quantity;
                    _itemVendor.Price3 = breakOut.Price;
                    _itemVendor.MarkupPercentage3 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice3 = breakOut.SellPrice;
                    _itemVendor.MSRP3 = breakOut.MSRP;
                    break;
                case 4:
                    _itemVendor.Quantity4 = breakOut.Quantity;
                    _itemVendor.Price4 = breakOut.Price;
                    _itemVendor.MarkupPercentage4 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice4 = breakOut.SellPrice;
                    _itemVendor.MSRP4 = breakOut.MSRP;
                    break;
                case 5:
                    _itemVendor.Quantity5 = breakOut.Quantity;
                    _itemVendor.Price5 = breakOut.Price;
                    _itemVendor.MarkupPercentage5 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice5 = breakOut.SellPrice;
                    _itemVendor.MSRP5 = breakOut.MSRP;
                    break;
                case 6:
                    _itemVendor.Quantity6 = breakOut.Quantity;
                    _itemVendor.Price6 = breakOut.Price;
                    _itemVendor.MarkupPercentage6 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice6 = breakOut.SellPrice;
                    _itemVendor.MSRP6 = breakOut.MSRP;
                    break;
                case 7:
                    _itemVendor.Quantity7 = breakOut.Quantity;
                    _itemVendor.Price7 = breakOut.Price;
                    _itemVendor.MarkupPercentage7 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice7 = breakOut.SellPrice;
                    _itemVendor.MSRP7 = breakOut.MSRP;
                    break;
                case 8:
                    _itemVendor.Quantity8 = breakOut.Quantity;
                    _itemVendor.Price8 = breakOut.Price;
                    _itemVendor.MarkupPercentage8 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice8 = breakOut.SellPrice;
                    _itemVendor.MSRP8 = breakOut.MSRP;
                    break;
                default:
                    _itemVendor.Quantity1 = breakOut.Quantity;
                    _itemVendor.Price1 = breakOut.Price;
                    _itemVendor.MarkupPercentage1 = breakOut.MarkupPercentage;
                    _itemVendor.SellPrice1 = breakOut.SellPrice;
                    _itemVendor.MSRP1 = breakOut.MSRP;
                    break;
            }
            if (isEditing)
            {
                breakOutDataGrid.BeginEdit();
            }
            // Flags the vendor as changed so its new break values are known to differ from what
            // was loaded.
            _itemVendor.IsChanged = true;
            // Puts the selection back on the grid's current row when the two differ.
            if (partyBreakOutDataGrid.SelectedItem != partyBreakOutDataGrid.CurrentItem)
            {
                partyBreakOutDataGrid.SelectedItem = partyBreakOutDataGrid.CurrentItem;
            }
            #endregion
            #endregion
            // Releases the guard, marks the screen as edited and refreshes the main buttons so the
            // change can be saved.
            IsProcessing = false;
            IsEdit = true;
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Copies prices from the item into the selected vendor through
        /// ItemVerdorCopyPrices.CopyfromItem and saves the result at once. After the assignment,
        /// newItemVendor refers to _itemVendor itself, so the copy writes into the selected vendor
        /// object.
        /// </summary>
        private void CopyBasePriceButton_Click(object sender, RoutedEventArgs e)
        {
            #region validation
            if (_itemVendor == null)
            {
                return;
            }
            #endregion
            #region operation
            ItemVendor newItemVendor = new ItemVendor();
            newItemVendor = _itemVendor;
            int index = Item.ItemVendorList.IndexOf(newItemVendor);
            newItemVendor = Lorrania.Client.Util.ItemVerdorCopyPrices.CopyfromItem(Item, newItemVendor);
            newItemVendor.IsChanged = true;
            IsProcessing = true;
            // SaveItemPartyData takes the vendor by reference, and its result decides whether the
            // item's list and selection are updated; on failure the list and _itemVendor are left
            // as they were. IsProcessing is held across the save and the reselection.
            if (SaveItemPartyData(ref newItemVendor))
            {
                // _itemVendor still names the old entry here; it serves as the key for the
                // replacement and is reassigned only afterwards.
                Item.ReplaceItemVendor(_itemVendor, newItemVendor);
                partiesListView.SelectedItem = newItemVendor;
                _itemVendor = newItemVendor;
            }
            IsProcessing = false;
            #endregion
        }

        /// <summary>
        /// Lets the user pick prices from another party in a dialog; a null result means the dialog
        /// was cancelled and nothing changes.
        /// </summary>
        private void CopyPartyPriceButton_Click(object sender, RoutedEventArgs e)
        {
            #region validation
            if (_itemVendor == null)
            {
                return;
            }
            #endregion
            #region operation
            int index = Item.ItemVendorList.IndexOf(_itemVendor);

            ItemVendor newItemVendor = UIManager.UIManager.ShowItemVendorCopyPartyPrice(_itemVendor, Item);
            if (newItemVendor == null)
            {
                return;
            }
            newItemVendor.IsChanged = true;
            IsProcessing = true;
            // Same save-then-replace sequence as the base-price copy: the item's vendor list and
            // the selection change only when the save succeeds.
            if (SaveItemPartyData(ref newItemVendor))
            {
                Item.ReplaceItemVendor(_itemVendor, newItemVendor);
                _itemVendor = newItemVendor;
                partiesListView.SelectedItem = _itemVendor;

            }
            IsProcessing = false;
            #endregion
        }

        #region Category
        /// <summary>
        /// Tracks the selected category in _itemCatalogCategory, which the edit and delete actions
        /// read. Selections made by code while IsProcessing is set are ignored, so those actions
        /// assign the field themselves.
        /// </summary>
        private void CategoriesListView_SelectionChanged(object sender,SelectionChangedEventArgs e)
        {
            #region validation
            if (IsProcessing)
            {
                return;
            }
            #endregion
            #region operation
            _itemCatalogCategory = categoriesListView.SelectedItem as ItemCatalogCategory;
            #endregion
        }

        /// <summary>
        /// A double-click on the list runs the same edit as the edit button, on whatever category
        /// was last tracked.
        /// </summary>
        private void CategoriesListView_MouseDoubleClick(object sender,System.Windows.Input.MouseButtonEventArgs e)
        {
            #region operation
                EditCategory();
            #endregion
        }

        /// <summary>
        /// Edits the selected category in a dialog that returns a replacement object, or null when
        /// cancelled. For an existing item the replacement is saved first, and a failed save aborts
        /// before the item changes. For a new item nothing is saved here and only the item's list
        /// is updated.
        /// </summary>
        private void EditCategory()
        {
            #region validation
            if (_itemCatalogCategory == null)
            {
                return;
            }
            #endregion
            #region operation
            ItemCatalogCategory newItemCatalogCategory = Lorrania.Client.UIManager.UIManager.ShowItemCatalogCategoryMaintenanceDialog(_itemCatalogCategory);
            if (newItemCatalogCategory != null)
            {
                // Links the category to the item loaded by Id when it has none, so it carries its
                // item when saved.
                CorrectSaveItemCatalogCategoryData(ref newItemCatalogCategory);
                if (!Item.IsNew && !SaveItemCatalogCategoryData(ref newItemCatalogCategory))
                {
                    return;
                }
                IsProcessing = true;
                // IsProcessing suppresses the selection handler while the list entry is swapped
                // and reselected, which is why the field is set by hand afterwards.
                Item.ReplaceItemCatalogCategory(_itemCatalogCategory, newItemCatalogCategory);
                categoriesListView.SelectedItem = newItemCatalogCategory;
                _itemCatalogCategory = newItemCatalogCategory;
                IsProcessing = false;
                // A new item switches the screen's edit status; an existing one, already saved,
                // only refreshes the main buttons.
                if (Item.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
            #endregion
        }

        /// <summary>
        /// Loads the item by Item.Id through _itemManager only when the category's Item is null; an
        /// already linked category is left as it is.
        /// </summary>
        private void CorrectSaveItemCatalogCategoryData(ref ItemCatalogCategory itemCatalogCategory)
        {
            IsProcessing = true;
            if (itemCatalogCategory.Item == null)
            {
               itemCatalogCategory.Item = _itemManager.FindById(Item.Id);

            }
            IsProcessing=false;
        }

        /// <summary>
        /// Returns true, which callers treat as success, when the category or the manager field in
        /// the guard is null, so no save is attempted.
        /// </summary>
        private bool SaveItemCatalogCategoryData(ref ItemCatalogCategory itemCatalogCategory)
        {
            #region validation
            if (itemCatalogCategory == null ||
                _itemVendorManager == null)
            {
                return true;
            }
            #endregion
            #region operation
            IsProcessing = true;
            try
            {
                // After saving, the category is reloaded by Id, and the reloaded object replaces
                // the caller's reference. The list therefore receives the stored copy rather than
                // the dialog's.
                _itemCatalogCategoryManager.Save(itemCatalogCategory);
                itemCatalogCategory = _itemCatalogCategoryManager.FindById(itemCatalogCategory.Id);
            }
            catch (Exception exception)
            {
                // The full exception text goes into the message, and returning false makes the
                // caller return before touching the item's list.
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance",
                                                                                  "UnableSaveItemCatalogCategoryErrorDialogMessage",
                                                                                  exception.ToString()));
                IsProcessing = false;
                return false;
            }
            IsProcessing = false;
            #endregion
            return true;
        }

        private void AddCategoryButton_Click(object sender,RoutedEventArgs e)
        {
            #region operation
            AddCategory();
            #endregion
        }

        /// <summary>
        /// Opens the category dialog with null to create a category. The flow then matches
        /// EditCategory, except that the result is added to the item's list instead of replacing an
        /// entry.
        /// </summary>
        private void AddCategory()
        {
            #region operation
            ItemCatalogCategory newItemCatalogCategory = Lorrania.Client.UIManager.UIManager.ShowItemCatalogCategoryMaintenanceDialog(null);
            if (newItemCatalogCategory != null)
            {
                CorrectSaveItemCatalogCategoryData(ref newItemCatalogCategory);
                if (!Item.IsNew && !SaveItemCatalogCategoryData(ref newItemCatalogCategory))
                {
                    return;
                }
                IsProcessing = true;
                Item.AddItemCatalogCategory(newItemCatalogCategory);
                categoriesListView.SelectedItem = newItemCatalogCategory;
                _itemCatalogCategory = newItemCatalogCategory;
                IsProcessing = false;
                if (Item.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
            #endregion
        }

        private void EditCategoryButton_Click(object sender,RoutedEventArgs e)
        {
            #region operation
            EditCategory();
            #endregion
        }

        private void DeleteCategoryButton_Click(object sender,RoutedEventArgs e)
        {
            #region operation
            DeleteCategory();
            #endregion
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: a selection must exist, then the user
        /// must confirm, then validation, which always passes.
        /// </summary>
        private void DeleteCategory()
        {
            #region validation
            if (_itemCatalogCategory == null ||
                !ConfirmDeleteCategory() ||
                !ValidateDeleteCategoryData())
            {
                return;
            }
            #endregion
            #region operation
            // The index is taken before removal so a neighbour can be selected afterwards.
            int index = categoriesListView.Items.IndexOf(_itemCatalogCategory);
            // For an existing item the stored record is deleted first; if that fails the category
            // stays in the list.
            if (!Item.IsNew && !DeleteCategoryData())
            {
                return;
            }
            IsProcessing = true;
            Item.ItemCatalogCategoryList.Remove(_itemCatalogCategory);
            // The count and GetItemAt read the list view after the removal. The entry just before
            // the removed one is selected, or the new first entry when index 0 went. For example,
            // deleting index 2 of four selects index 1, and deleting index 0 of three selects the
            // new index 0. An emptied list selects nothing.
            if (categoriesListView.Items.Count > 0)
            {
                if (index > 0)
                {
                    index--;
                }
            }
            else
            {
                index = -1;
            }
            ItemCatalogCategory itemCatalogCategory = null;
            if (index >= 0)
            {
                itemCatalogCategory = categoriesListView.Items.GetItemAt(index) as ItemCatalogCategory;
            }
            categoriesListView.SelectedItem = itemCatalogCategory;
            _itemCatalogCategory = itemCatalogCategory;
            IsProcessing = false;
            if (Item.IsNew)
            {
                ChangeEditStatus();
            }
            else
            {
                SetMainButtonsStatus();
            }
            #endregion
        }

        private bool ConfirmDeleteCategory()
        {
            #region operation
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance",
                                                                                            "DeleteItemCatalogCategoryConfirmationDialogMessage"));
            #endregion
        }

        /// <summary>
        /// Always true, so deletion is gated only by selection and confirmation.
        /// </summary>
        private bool ValidateDeleteCategoryData()
        {
            return true;
        }

        /// <summary>
        /// Returns true without a server call when nothing is selected or the manager is missing. A
        /// failed delete shows the error and returns false so the caller keeps the entry.
        /// </summary>
        private bool DeleteCategoryData()
        {
            #region validation
            if (_itemCatalogCategory == null ||
                _itemCatalogCategoryManager == null)
            {
                return true;
            }
            #endregion
            #region operation
            IsProcessing = true;
            try
            {
                _itemCatalogCategoryManager.Delete(_itemCatalogCategory);
            }
            catch (Exception exception)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance",
                                                                                  "UnableDeleteItemCatelogCategoryErrorDialogMessage",
                                                                                  exception.ToString()));
                IsProcessing = false;
                return false;
            }
            IsProcessing = false;
            #endregion
            return true;
        }
        #endregion

        #region Division
        /// <summary>
        /// Same tracking as for categories, for _itemDivision; ignored while IsProcessing is set so
        /// code-made selections do not overwrite the field.
        /// </summary>
        private void DivisionsListView_SelectionChanged(object sender,SelectionChangedEventArgs e)
        {
            #region validation
            if (IsProcessing)
            {
                return;
            }
            #endregion
            #region operation
            _itemDivision = divisionsListView.SelectedItem as ItemDivision;
            #endregion
        }

        private void DivisionsListView_MouseDoubleClick(object sender,System.Windows.Input.MouseButtonEventArgs e)
        {
            #region operation
                EditDivision();
            #endregion
        }

        /// <summary>
        /// Division edit follows the category edit: the dialog returns a replacement or null,
        /// existing items save first and abort on failure, and new items only update the list.
        /// </summary>
        private void EditDivision()
        {
            #region validation
            if (_itemDivision == null)
            {
                return;
            }
            #endregion
            #region operation
            ItemDivision newItemDivision = UIManager.UIManager.ShowItemDivisionMaintenanceDialog(_itemDivision);
            if (newItemDivision != null)
            {
                CorrectSaveItemDivisionData(ref newItemDivision);
                if (!Item.IsNew && !SaveItemDivisionData(ref newItemDivision))
                {
                    return;
                }
                IsProcessing = true;
                Item.ReplaceItemDivision(_itemDivision, newItemDivision);
                divisionsListView.SelectedItem = newItemDivision;
                _itemDivision = newItemDivision;
                IsProcessing = false;
                if (Item.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
            #endregion
        }

        /// <summary>
        /// Attaches the item loaded by Item.Id to a division that has no Item yet; a linked
        /// division is untouched.
        /// </summary>
        private void CorrectSaveItemDivisionData(ref ItemDivision itemDivision)
        {
            IsProcessing = true;
            if (itemDivision.Item == null)
            {
                itemDivision.Item = _itemManager.FindById(Item.Id);

            }
            IsProcessing = false;
        }

        /// <summary>
        /// Returns true without saving when the division or _itemDivisionManager is null. A save is
        /// followed by a reload by Id that replaces the caller's reference, and an exception shows
        /// its text and returns false.
        /// </summary>
        private bool SaveItemDivisionData(ref ItemDivision itemDivision)
        {
            #region validation
            if (itemDivision == null ||
                _itemDivisionManager == null)
            {
                return true;
            }
            #endregion
            #region operation
            IsProcessing = true;
            try
            {
                _itemDivisionManager.Save(itemDivision);
                itemDivision = _itemDivisionManager.FindById(itemDivision.Id);
            }
            catch (Exception exception)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance",
                                                                                  "UnableSaveItemDivisionErrorDialogMessage",
                                                                                  exception.ToString()));
                IsProcessing = false;
                return false;
            }
            IsProcessing = false;
            #endregion
            return true;
        }

        private void AddDivisionButton_Click(object sender,RoutedEventArgs e)
        {
            #region operation
            AddDivision();
            #endregion
        }

        /// <summary>
        /// Creates a division through the dialog opened with null. The result is saved first for an
        /// existing item, then added to the item's list and selected.
        /// </summary>
        private void AddDivision()
        {
            #region operation
            ItemDivision newItemDivision = UIManager.UIManager.ShowItemDivisionMaintenanceDialog(null);
            if (newItemDivision != null)
            {
                CorrectSaveItemDivisionData(ref newItemDivision);
                if (!Item.IsNew && !SaveItemDivisionData(ref newItemDivision))
                {
                    return;
                }
                IsProcessing = true;
                Item.AddItemDivision(newItemDivision);
                divisionsListView.SelectedItem = newItemDivision;
                _itemDivision = newItemDivision;
                IsProcessing = false;
                if (Item.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
            #endregion
        }

        private void EditDivisionButton_Click(object sender,RoutedEventArgs e)
        {
            #region operation
            EditDivision();
            #endregion
        }

        private void DeleteDivisionButton_Click(object sender,RoutedEventArgs e)
        {
            #region operation
            DeleteDivision();
            #endregion
        }

        /// <summary>
        /// Uses the same order of checks and the same neighbour selection as DeleteCategory, on
        /// divisionsListView; e.g. deleting the only division leaves nothing selected and
        /// _itemDivision null.
        /// </summary>
        private void DeleteDivision()
        {
            #region validation
            if (_itemDivision == null ||
                !ConfirmDeleteDivision() ||
                !ValidateDeleteDivisionData())
            {
                return;
            }
            #endregion
            #region operation
            int index = divisionsListView.Items.IndexOf(_itemDivision);
            if (!Item.IsNew && !DeleteDivisionData())
            {
                return;
            }
            IsProcessing = true;
            Item.ItemDivisionList.Remove(_itemDivision);
            if (divisionsListView.Items.Count > 0)
            {
                if (index > 0)
                {
                    index--;
                }
            }
            else
            {
                index = -1;
            }
            ItemDivision itemDivision = null;
            if (index >= 0)
            {
                itemDivision = divisionsListView.Items.GetItemAt(index) as ItemDivision;
            }
            divisionsListView.SelectedItem = itemDivision;
            _itemDivision = itemDivision;
            IsProcessing = false;
            if (Item.IsNew)
            {
                ChangeEditStatus();
            }
            else
            {
                SetMainButtonsStatus();
            }
            #endregion
        }

        private bool ConfirmDeleteDivision()
        {
            #region operation
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance",
                                                                                            "DeleteItemDivisionConfirmationDialogMessage"));
            #endregion
        }

        /// <summary>
        /// Always true; no extra condition blocks a division delete.
        /// </summary>
        private bool ValidateDeleteDivisionData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the selected division through the manager. A missing selection or manager counts
        /// as success, and an exception counts as failure after its message is shown.
        /// </summary>
        private bool DeleteDivisionData()
        {
            #region validation
            if (_itemDivision == null ||
                _itemDivisionManager == null)
            {
                return true;
            }
            #endregion
            #region operation
            IsProcessing = true;
            try
            {
                _itemDivisionManager.Delete(_itemDivision);
            }
            catch (Exception exception)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance",
                                                                                  "UnableDeleteItemDivisionErrorDialogMessage",
                                                                                  exception.ToString()));
                IsProcessing = false;
                return false;
            }
            IsProcessing = false;
            #endregion
            return true;
        }
        #endregion

        #region activity log
        /// <summary>
        /// The activity log loads on the first focus of its tab only; later focus events reuse the
        /// grid already loaded.
        /// </summary>
        private void ActivityLogTabItem_GotFocus(object sender,RoutedEventArgs e)
        {
            if (!_activityLogLoad)
            {
                LoadActivityLogDataGridData();
                _activityLogLoad = true;
            }
        }

        /// <summary>
        /// Both pickers must hold values, because .Value on an empty date throws. Times are
        /// dropped, and a reversed range is swapped in the pickers themselves before loading.
        /// </summary>
        private void SearchActivityButton_Click(object sender,RoutedEventArgs e)
        {
            DateTime startDate = activityDateRangePicker.StartDate.Value.Date;
            DateTime endDate = activityDateRangePicker.EndDate.Value.Date;
            if (endDate < startDate)
            {
                activityDateRangePicker.StartDate = endDate;
                activityDateRangePicker.EndDate = startDate;
            }
            LoadActivityLogDataGridData();
            // A search also counts as the first load, so focusing the tab later does not reload
            // over the search result.
            if (!_activityLogLoad)
            {
                _activityLogLoad = true;
            }
        }
        #endregion
        #region history
        /// <summary>
        /// On first focus the history tab loads the data for each checked radio button; each check
        /// is independent of the others.
        /// </summary>
        private void HistoryLogTabItem_GotFocus(object sender,RoutedEventArgs e)
        {
            if (!_historyTabLoad)
            {
                if (invoiceHistoryRadioButton.IsChecked==true)
                {
                    LoadInvoiceHistoryDataGridData();
                }
                if (routerHistoryRadioButton.IsChecked==true)
                {
                    RouterHistoryDataGridData();
                }
                if (salesOrderHistoryRadioButton.IsChecked == true)
                {
                    LoadSalesOrderHistoryDataGridData();
                }
                if (workOrderHistoryRadioButton.IsChecked == true)
                {
                    LoadWorkOrderHistoryDataGridData();
                }
                if (receivingRadioButton.IsChecked == true)
                {
                    LoadReceivingDataGridData();
                }
                if (whereUsedRadioButton.IsChecked == true)
                {
                    LoadWhereUsedDataGridData();
                }
                _historyTabLoad = true;
            }
        }

        /// <summary>
        /// As with the activity search, times are dropped and a reversed range is swapped in the
        /// pickers, then each checked history kind is reloaded with the new range.
        /// </summary>
        private void SearchHistoryButton_Click(object sender,RoutedEventArgs e)
        {
            DateTime startDate = historyDateRangePicker.StartDate.Value.Date;
            DateTime endDate = historyDateRangePicker.EndDate.Value.Date;
            if (endDate < startDate)
            {
                historyDateRangePicker.StartDate = endDate;
                historyDateRangePicker.EndDate = startDate;
            }
            if (invoiceHistoryRadioButton.IsChecked==true)
            {
                LoadInvoiceHistoryDataGridData();
            }
            if (routerHistoryRadioButton.IsChecked==true)
            {
                RouterHistoryDataGridData();
            }
            if (salesOrderHistoryRadioButton.IsChecked==true)
            {
                LoadSalesOrderHistoryDataGridData();
            }
            if (workOrderHistoryRadioButton.IsChecked == true)
            {
                LoadWorkOrderHistoryDataGridData();
            }
            if (receivingRadioButton.IsChecked == true)
            {
                LoadReceivingDataGridData();
            }
            if (whereUsedRadioButton.IsChecked == true)
            {
                LoadWhereUsedDataGridData();
            }
            // Marks the tab as loaded so a later first focus keeps these results.
            if (!_historyTabLoad)
            {
                _historyTabLoad = true;
            }
        }

        /// <summary>
        /// Checking the invoice option reloads at once with the pickers' current range.
        /// </summary>
        private void InvoiceHistoryRadioButton_Checked(object sender,RoutedEventArgs e)
        {
            LoadInvoiceHistoryDataGridData();
        }

        /// <summary>
        /// Fills historyDataGrid with the item's invoice lines within the history date range,
        /// holding IsProcessing during the load.
        /// </summary>
        private void LoadInvoiceHistoryDataGridData()
        {
            IsProcessing = true;
            // The invoice line manager is created from the factory on first use and kept in the
            // field for later loads.
            if (_invoiceLineManager == null)
            {
                _invoiceLineManager = ManagerFactory.GetInstance().GetManager<IInvoiceLineManager>();
            }
            // The grid is emptied first so it shows no stale rows when there is no item.
            historyDataGrid.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<InvoiceLine>();
            if (Item != null)
            {
                // The upper bound is midnight after the end date, so the last day of the range is
                // covered in full; a one-day range spans 24 hours. Column setup runs after the
                // source is assigned.
                var items = _invoiceLineManager.FindByDatesAndItemId(Item.Id, historyDateRangePicker.StartDate.Value.Date,
                    historyDateRangePicker.EndDate.Value.Date.AddDays(1));
                historyDataGrid.ItemsSource = items;
                SetupInvoiceHistoryDataGrid();
            }
            IsProcessing = false;
        }
        #endregion
    }
}
