/*
 * Handles the quote screen's editing actions beyond its basic form: picking a salesperson, editing
 * the quantity grid, refreshing rates and break-outs on quote assemblies, pushing quote figures
 * back to the quoted item, and copying a subtree of assemblies into the quote linked to a selected
 * assembly. All of them work on the shared _masterQuote, and the rate and copy actions also read
 * _childQuote to tell whether the screen shows the top-level quote or a child quote within it.
 * Grid handlers raise IsProcessing while they change data so that nested grid events return early,
 * and set IsEdit and refresh the main buttons afterwards. The bulk actions follow one order:
 * change assemblies, call RecalculateAll on the quote, then save, reloading the screen where the
 * master quote itself was saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Forms;
using DevExpress.XtraReports.UI;

using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

using Lorrania.Quoting.UIManager;
using Lorrania.Services;
using Lorrania.Resources;

namespace Lorrania.Quoting
{
    public partial class Quote : LorraniaWindowUserControl
    {
        #region Search Methods

        /// <summary>
        /// Lets the user pick a salesperson for the quote's customer and copies the chosen party
        /// onto the master quote. A customer must be chosen first, since the party search dialog is
        /// given that customer to narrow its results.
        /// </summary>
        private void SearchSalesperson()
        {
            // Without a customer the user sees an error and focus moves to the customer search
            // button, so the next step is plain.
            if (_masterQuote.Customer == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Quote", "NoCustomerSelectedDialogMessage"));
                searchCustomerButton.Focus();
                return;
            }

            IPartySalespersonManager partySalespersonManager = ManagerFactory.GetInstance().GetManager<IPartySalespersonManager>();

            // If no salesperson manager is registered, the action ends quietly with no message.
            if (partySalespersonManager == null)
            {
                return;
            }

            // These locals are the dialog's saved search state, passed by ref; they start on the
            // salesperson search type with the first condition, the first sort and an empty search
            // text.
            int saveSearchIndex = (int)PartyAdvancedSearchTypeEnum.SalesPerson;
            int conditionSequence = 0;
            int sortSequence = 0;
            string searchText = string.Empty;

            Party party = null;

            // The chosen party comes back through the ref argument; it stays null if the user
            // cancels, so nothing is copied then.
            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref saveSearchIndex, ref conditionSequence, ref sortSequence, ref searchText, _masterQuote.Customer, true, ref party, PartySearchEnum.Salesperson, false);

            if (party != null)
            {
                // Copying the salesperson counts as an edit, so the edit status is refreshed
                // straight after.
                CopyFromSalesperson(_masterQuote, party);
                ChangeEditStatus();
            }
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Checking and unchecking the lock-price box both only mark the quote as edited; no prices
        /// are recalculated here.
        /// </summary>
        private void LockPriceCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            ChangeEditStatus();
        }

        private void LockPriceCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            ChangeEditStatus();
        }

        /// <summary>
        /// Records the commission percentage as the field gains focus, so LostFocus can tell
        /// whether the user really changed it.
        /// </summary>
        private void SalespersonCommissionPercentageTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            _orignalSalespersonCommisionPercentage = _masterQuote.SalespersonCommissionPercentage;
        }

        private void SalespersonCommissionPercentageTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // The full recalculation and grid reload run only when the value differs from the one
            // recorded on focus; tabbing through the field changes nothing.
            if (_masterQuote.SalespersonCommissionPercentage != _orignalSalespersonCommisionPercentage)
            {
                RecalculateAll(_masterQuote);
                LoadQuoteQuantitiesDataGridData();
            }
        }

        #endregion

        #region QuoteQuantitiesDataGrid Event Methods

        /// <summary>
        /// Recalculates the selected quantity row after one of its cells has been edited. If the
        /// edited column is the sale price, the markup is first worked out from the typed price, so
        /// a price entry works as a way to set markup.
        /// </summary>
        private void QuoteQuantitiesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // RecalculateQuantity and the reselection below change grid data; while this flag is
            // set, any CellValueChanged they raise returns here without recalculating again.
            if (IsProcessing == true)
            {
                return;
            }

            BusinessObjects.QuoteQuantity quoteQuantity = quoteQuantitiesDataGrid.SelectedItem as BusinessObjects.QuoteQuantity;

            if (quoteQuantity == null)
            {
                return;
            }

            // The column header tells which column was edited; only a LorraniaDataGridColumnHeader
            // can be matched against the localized column titles.
            LorraniaDataGridColumnHeader dataGridColumnHeader = ((e.OriginalSource as LorraniaDataGridBoundColumn).Header) as LorraniaDataGridColumnHeader;

            if (dataGridColumnHeader == null)
            {
                return;
            }

            IsProcessing = true;

            // The column is found by comparing the header text with the localized "SalePrice"
            // title, so a header that reads differently in the current language will not match
            // this branch.
            if (dataGridColumnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "SalePrice"))
            {
                // Markup is applied to material only when the division parameters exist and
                // UseMarkup is explicitly true; null parameters or a null flag leave it false.
                bool quoteMarkupMaterialPercentageShow = false;
                if (UserContext.CurrentDivision.DivisionParameter != null)
                {
                    bool? useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup;

                    if (useMarkup.HasValue == true && useMarkup.Value == true)
                    {
                        quoteMarkupMaterialPercentageShow = true;
                    }
                }

                _masterQuote.CalculateMarkup(quoteQuantity, quoteMarkupMaterialPercentageShow);

                // The typed sale price has already been turned into a markup, so it is cleared
                // before the row is recalculated from that markup.
                quoteQuantity.SalePrice = null;
            }

            RecalculateQuantity(_masterQuote, quoteQuantity);

            // Recalculation can leave the selected row behind the current row; setting
            // SelectedItem to CurrentItem keeps later actions such as Delete on the row the user
            // is on.
            if (quoteQuantitiesDataGrid.SelectedItem != quoteQuantitiesDataGrid.CurrentItem)
            {
                quoteQuantitiesDataGrid.SelectedItem = quoteQuantitiesDataGrid.CurrentItem;
            }

            // The flag is lowered only after every change above, then the quote is marked edited
            // and the main buttons follow that state.
            IsProcessing = false;
            IsEdit = true;
            SetMainButtonsStatus();       
        }

        /// <summary>
        /// Reads two division options and passes them to the quote's own per-quantity
        /// recalculation. Both default to false and become true only when DivisionParameter exists
        /// and the flag is explicitly true; null parameters or null flags give false.
        /// </summary>
        private void RecalculateQuantity(BusinessObjects.Quote quote, BusinessObjects.QuoteQuantity quoteQuantity)
        {
            bool quoteMarkupMaterialPercentageShow = false;
            bool setupChargeInclusiveOfMinimum = false;
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                bool? useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup;

                if (useMarkup.HasValue == true && useMarkup.Value == true)
                {
                    quoteMarkupMaterialPercentageShow = true;
                }

                bool? setupChargeInclusive = UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum;

                if (setupChargeInclusive.HasValue == true && setupChargeInclusive.Value == true)
                {
                    setupChargeInclusiveOfMinimum = true;
                }
            }

            // The cached lookup table values are handed in so the quote can resolve lookup-driven
            // figures during the calculation.
            quote.RecalculateQuantity(quoteQuantity, CachedData.LookupTableValueList, quoteMarkupMaterialPercentageShow, setupChargeInclusiveOfMinimum);
        }

        private void QuoteQuantitiesDataGrid_Add(object sender, RoutedEventArgs e)
        {
            AddQuoteQuantity();
        }

        /// <summary>
        /// Opens the quantity dialog for the master quote. Only on OK are the quantities saved,
        /// reloaded and rebound to the grid; Cancel leaves the grid as it was.
        /// </summary>
        private void AddQuoteQuantity()
        {
            System.Windows.Forms.DialogResult dialogResult = UIManager.UIManager.ShowQuoteQuantityDialog(_masterQuote);

            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                SaveQuantittiesData();

                LoadQuantitiesData();
                LoadQuoteQuantitiesDataGridData();
            }
        }

        private void QuoteQuantitiesDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            DeleteQuoteQuantity();
        }

        /// <summary>
        /// Removes the selected quantity row and moves the selection to the row before it. Example:
        /// with four rows and index 2 deleted, index 1 is selected; deleting index 0 keeps index 0,
        /// which is now the former second row; deleting the last remaining row gives -1, no
        /// selection.
        /// </summary>
        private void DeleteQuoteQuantity()
        {
            int quoteQuantityIndex = quoteQuantitiesDataGrid.SelectedIndex;

            // SelectedIndex is -1 when no row is selected, so there is nothing to delete.
            if (quoteQuantityIndex == -1)
            {
                return;
            }

            BusinessObjects.QuoteQuantity quoteQuantity = quoteQuantitiesDataGrid.Items.GetItemAt(quoteQuantityIndex) as BusinessObjects.QuoteQuantity;

            if (quoteQuantity != null)
            {
                // The flag keeps the grid events raised by the removal and the selection change
                // from running a recalculation.
                IsProcessing = true;

                _masterQuote.DeleteQuoteQuantity(quoteQuantity);

                // The new index is taken from the list count after deletion, so it never points
                // past the end of the shortened list.
                if (_masterQuote.QuoteQuantityList.Count > 0)
                {
                    if (quoteQuantityIndex > 0)
                    {
                        quoteQuantityIndex--;
                    }
                }
                else
                {
                    quoteQuantityIndex = -1;
                }

                quoteQuantitiesDataGrid.SelectedIndex = quoteQuantityIndex;

                IsProcessing = false;
                IsEdit = true;
                SetMainButtonsStatus();
            }
        }

        #endregion

        #region Quote Button Event Methods

        /// <summary>
        /// Recalculates and saves the whole quote, then refreshes the main buttons to match the
        /// saved state.
        /// </summary>
        private void RecalculateButton_Click(object sender, RoutedEventArgs e)
        {
            RecalculateAndSaveAll();
            SetMainButtonsStatus();            
        }

        /// <summary>
        /// Asks the user which rates to refresh; the dialog returns null on cancel, and then only
        /// the button states are refreshed.
        /// </summary>
        private void UpdateRatesButton_Click(object sender, RoutedEventArgs e)
        {
            QuoteUpdateRatesUtil quoteUpdateRatesUtil = UIManager.UIManager.ShowQuoteUpdateRatesOptionDialog();

            if (quoteUpdateRatesUtil != null)
            {
                bool quoteMarkupMaterialPercentageShow = false;

                // Material markup is shown only when DoNotShowMarkupsOnIndividualBOMItems is
                // explicitly false; a true or null value, or missing division parameters, leave it
                // false. This setting differs from UseMarkup, which the grid paths read.
                if (UserContext.CurrentDivision.DivisionParameter != null &&
                    UserContext.CurrentDivision.DivisionParameter.DoNotShowMarkupsOnIndividualBOMItems != null)
                {
                    bool? doNotShowMarkupsOnIndividualBOMItems = UserContext.CurrentDivision.DivisionParameter.DoNotShowMarkupsOnIndividualBOMItems;

                    if (doNotShowMarkupsOnIndividualBOMItems.HasValue == true && doNotShowMarkupsOnIndividualBOMItems.Value == false)
                    {
                        quoteMarkupMaterialPercentageShow = true;
                    }
                }

                UpdateRates(quoteUpdateRatesUtil, quoteMarkupMaterialPercentageShow);
            }

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Refreshes rates on the master quote's assemblies in two passes, operation assemblies
        /// from cached operations and item assemblies from items or item vendors, then
        /// recalculates, saves and reopens the master quote. Assemblies with an OperationFK count
        /// as operation rows and those without as item rows, so each assembly is handled in at most
        /// one pass.
        /// </summary>
        private void UpdateRates(QuoteUpdateRatesUtil quoteUpdateRatesUtil, bool quoteMarkupMaterialPercentageShow)
        {
            if (_itemManager == null ||
                _masterQuote == null)
            {
                return;
            }

            // The operation cache is copied to a list once so each assembly looks up its operation
            // in memory rather than going back to the cache.
            List<Operation> operationList = CachedData.OperationList.ToList();

            _itemManager.FindAll();
            // Vendor rows are loaded once here and searched in memory for each item assembly
            // below.
            List<ItemVendor> itemVendorList = _itemVendorManager.FindAll();

            // When the dialog names an overhead rate type, the quote takes the cached instance
            // with the same Id rather than the object the dialog returned.
            if (quoteUpdateRatesUtil.OverheadRateType != null)
            {
                _masterQuote.OverheadRateType = CachedData.OverheadRateTypeList.Where<OverheadRateType>(delegate(OverheadRateType o)
                                                                                                            {
                                                                                                                return o.Id == quoteUpdateRatesUtil.OverheadRateType.Id; 
                                                                                                            }
                                                                                                       ).FirstOrDefault<OverheadRateType>();                
            }

            List<QuoteAssembly> quoteAssemblyList = null;

            if (quoteUpdateRatesUtil.Operation == true)
            {
                // get assembly which contains operation in master quote

                if (quoteUpdateRatesUtil.UpdateAssembly == true)
                {
                    // UpdateAssembly widens the pass to every operation assembly in the master
                    // quote; otherwise only the part of the tree shown on screen is touched.
                    quoteAssemblyList = (from quoteAssembly in _masterQuote.QuoteAssemblyList
                                         where quoteAssembly.OperationFK != null
                                         select quoteAssembly).ToList<QuoteAssembly>();
                }
                else
                {
                    // When the screen shows the master quote, the scope is its own top-level rows,
                    // those with no ParentQuoteFK; for a child quote it is the rows whose
                    // ParentQuoteFK is that child's Id.
                    if (_childQuote.Id == _masterQuote.Id)
                    {
                        quoteAssemblyList = (from quoteAssembly in _masterQuote.QuoteAssemblyList
                                             where quoteAssembly.OperationFK != null &&
                                                   quoteAssembly.ParentQuoteFK == null
                                             select quoteAssembly).ToList<QuoteAssembly>();
                    }
                    else
                    {
                        quoteAssemblyList = (from quoteAssembly in _masterQuote.QuoteAssemblyList
                                             where quoteAssembly.OperationFK != null &&
                                                   quoteAssembly.ParentQuoteFK == _childQuote.Id
                                             select quoteAssembly).ToList<QuoteAssembly>();
                    }
                }

                // The loop works over a separate filtered list, so replacing rows in
                // QuoteAssemblyList does not disturb the iteration.
                int quoteAssemblyCount = quoteAssemblyList.Count;
                
                for (int i = 0; i < quoteAssemblyCount; i++)
                {
                    QuoteAssembly currentQuoteAssembly = quoteAssemblyList[i];
                    // The position in the master list is taken before the row is changed, so it
                    // can be put back at the same place.
                    int quoteAssemblyIndex = _masterQuote.QuoteAssemblyList.IndexOf(currentQuoteAssembly);

                    // The operation is matched by Id against the cached list, so the rates come
                    // from the cached copy, not from the object attached to the assembly.
                    Operation operation = operationList.Where<Operation>(delegate(Operation operation1)
                                                                         {
                                                                             return operation1.Id == currentQuoteAssembly.Operation.Id;
                                                                         }
                                                                        ).FirstOrDefault<Operation>();

                    currentQuoteAssembly.CopyRateFromOperation(operation, quoteUpdateRatesUtil.OverheadRateType);

                    // Setup and run are recalculated after the rates are copied, since both are
                    // based on the new rates.
                    currentQuoteAssembly.CalculateSetup(CachedData.LookupTableValueList);
                    currentQuoteAssembly.CalculateRun(CachedData.LookupTableValueList);

                    currentQuoteAssembly.IsChanged = true;
                    // Removing the row and inserting it again at the same index raises remove and
                    // add notifications on the collection, so bound views show the changed row in
                    // its old place.
                    _masterQuote.QuoteAssemblyList.RemoveAt(quoteAssemblyIndex);
                    _masterQuote.QuoteAssemblyList.Insert(quoteAssemblyIndex, currentQuoteAssembly);
                }
            }

            // The item pass runs if any item category was ticked; the same scope rules as the
            // operation pass choose which rows are visited.
            if (quoteUpdateRatesUtil.Standard == true ||
                quoteUpdateRatesUtil.Material == true ||
                quoteUpdateRatesUtil.Hardware_Supplies == true ||
                quoteUpdateRatesUtil.OutsideProcessing == true ||
                quoteUpdateRatesUtil.Kit == true)
            {
                // get assembly which contains item in master quote

                if (quoteUpdateRatesUtil.UpdateAssembly == true)
                {
                    quoteAssemblyList = (from quoteAssembly in _masterQuote.QuoteAssemblyList
                                         where quoteAssembly.OperationFK == null
                                         select quoteAssembly).ToList<QuoteAssembly>();
                }
                else
                {
                    if (_childQuote.Id == _masterQuote.Id)
                    {
                        quoteAssemblyList = (from quoteAssembly in _masterQuote.QuoteAssemblyList
                                             where quoteAssembly.OperationFK == null &&
                                                   quoteAssembly.ParentQuoteFK == null
                                             select quoteAssembly).ToList<QuoteAssembly>();
                    }
                    else
                    {
                        quoteAssemblyList = (from quoteAssembly in _masterQuote.QuoteAssemblyList
                                             where quoteAssembly.OperationFK == null &&
                                                   quoteAssembly.ParentQuoteFK == _childQuote.Id
                                             select quoteAssembly).ToList<QuoteAssembly>();
                    }
                }

                int quoteAssemblyCount = quoteAssemblyList.Count;

                for (int i = 0; i < quoteAssemblyCount; i++)
                {
                    QuoteAssembly currentQuoteAssembly = quoteAssemblyList[i];
                    int quoteAssemblyIndex = _masterQuote.QuoteAssemblyList.IndexOf(currentQuoteAssembly);

                    // Rows with no item, or an item with no type, are skipped, since the type code
                    // is what decides whether a row is updated.
                    Item currentItem = currentQuoteAssembly.Item;

                    if (currentItem == null)
                    {
                        continue;
                    }

                    ItemType itemType = currentItem.ItemType;

                    if (itemType == null)
                    {
                        continue;
                    }

                    // With UpdateType off, every item row in scope is updated whatever its type.
                    // With UpdateType on, a row is updated only when its type code matches a
                    // ticked category; for example, with only Material ticked, just rows of type
                    // "002" change.
                    if (quoteUpdateRatesUtil.UpdateType == false ||
                        (quoteUpdateRatesUtil.UpdateType == true &&
                         (
                           (itemType.Code.Equals("001") == true && quoteUpdateRatesUtil.Standard == true) ||
                           (itemType.Code.Equals("002") == true && quoteUpdateRatesUtil.Material == true) ||
                           (itemType.Code.Equals("003") == true && quoteUpdateRatesUtil.Hardware_Supplies == true) ||
                           (itemType.Code.Equals("005") == true && quoteUpdateRatesUtil.OutsideProcessing == true) ||
                           (itemType.Code.Equals("006") == true && quoteUpdateRatesUtil.Kit == true)
                          )
                        )
                       )
                    {
                        // A row tied to a party takes its break-out from the ItemVendor for that
                        // item and party; if no such vendor row exists, the row is left unchanged.
                        // A row with no party takes it from the item itself.
                        Party currentParty = currentQuoteAssembly.Party;

                        if (currentParty != null)
                        {
                            ItemVendor itemVendor = itemVendorList.Where<ItemVendor>(delegate(ItemVendor itemVendor1)
                                                                                     {
                                                                                         return itemVendor1.Item.Id == currentItem.Id &&
                                                                                                itemVendor1.Party.Id == currentParty.Id;
                                                                                     }
                                                                                    ).FirstOrDefault<ItemVendor>();

                            if (itemVendor != null)
                            {
                                currentQuoteAssembly.CopyBreakOutFromItemVendor(itemVendor, quoteMarkupMaterialPercentageShow);  
                            }
                        }
                        else
                        {
                            currentQuoteAssembly.CopyBreakOutFromItem(currentItem, quoteMarkupMaterialPercentageShow);
                        }

                        // PartsRequired drives the cost and price below; a null value is treated
                        // as zero parts.
                        decimal parts = 0;

                        if (currentQuoteAssembly.PartsRequired != null)
                        {
                            parts = currentQuoteAssembly.PartsRequired.Value;
                        }

                        // Type "002" rows also get stock pieces, parts-per-blank scrap, piece
                        // weight and stock scrap recomputed, in this order, after the break-out
                        // copy.
                        if (itemType.Code.Equals("002") == true)
                        {
                            currentQuoteAssembly.StockPieces = currentQuoteAssembly.CalculateStockPieces();
                            currentQuoteAssembly.PartsPerBlankScrapPercentage = currentQuoteAssembly.CalculatePartsPerBlankScrapPercentage();
                            currentQuoteAssembly.PieceWeight = currentQuoteAssembly.CalculateStockPiecesWeight();
                            currentQuoteAssembly.StockPiecesScrapPercentage = currentQuoteAssembly.CalculateStockPiecesScrapPercentage();
                        }

                        // Whether setup is inclusive of the minimum comes from the division
                        // parameters and is false unless explicitly true.
                        bool itemSetupInclusiveOfMinimum = false;
                        if (UserContext.CurrentDivision.DivisionParameter != null)
                        {
                            bool? setupChargeInclusive = UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum;

                            if (setupChargeInclusive.HasValue == true && setupChargeInclusive.Value == true)
                            {
                                itemSetupInclusiveOfMinimum = true;
                            }
                        }

                        // Cost is set first because price is calculated from that new piece cost.
                        decimal pieceCost = currentQuoteAssembly.CalculateCost(parts, itemSetupInclusiveOfMinimum);
                        currentQuoteAssembly.PieceCost = pieceCost;
                        currentQuoteAssembly.PiecePrice = currentQuoteAssembly.CalculatePrice(parts, pieceCost);

                        // IsChanged marks the row for saving, and the remove and insert again
                        // refresh the bound list.
                        currentQuoteAssembly.IsChanged = true;
                        _masterQuote.QuoteAssemblyList.RemoveAt(quoteAssemblyIndex);
                        _masterQuote.QuoteAssemblyList.Insert(quoteAssemblyIndex, currentQuoteAssembly);
                    }
                }
            }

            // After the assembly changes the whole quote is recalculated, then saved and reopened
            // so the screen shows the saved data.
            RecalculateAll(_masterQuote);

            SaveData();
            OpenExistParentQuote(_masterQuote, false);
        }

        /// <summary>
        /// Deletes the assemblies below the given one from the quote, depth first, so each row's
        /// children go before the row itself. Passing null starts from the root rows, those with no
        /// ParentQuoteAssemblyFK, and so clears the whole tree. The given assembly itself is not
        /// deleted here; the caller or the outer recursive call does that.
        /// </summary>
        private void DeleteChildQuoteAssembly(Lorrania.BusinessObjects.Quote quote, QuoteAssembly quoteAssembly)
        {
            List<QuoteAssembly> quoteAssemblyList = null;

            if (quoteAssembly != null)
            {
                // Children are picked up by ParentQuoteAssemblyFK equal to the parent's Id and
                // copied into a new list, so deleting from the quote does not disturb this loop.
                quoteAssemblyList = (from quoteAssembly1 in quote.QuoteAssemblyList
                                     where quoteAssembly1.ParentQuoteAssemblyFK == quoteAssembly.Id
                                     select quoteAssembly1).ToList<QuoteAssembly>();
            }
            else
            {
                quoteAssemblyList = (from quoteAssembly1 in quote.QuoteAssemblyList
                                     where quoteAssembly1.ParentQuoteAssemblyFK == null
                                     select quoteAssembly1).ToList<QuoteAssembly>();
            }

            int quoteAssemblyCount = quoteAssemblyList.Count;
            
            for (int i = 0; i < quoteAssemblyCount; i++)
            {
                QuoteAssembly currentQuoteAssembly = quoteAssemblyList[i];

                // The recursion runs before DeleteQuoteAssembly, so a row's descendants are gone
                // before the row is removed.
                DeleteChildQuoteAssembly(quote, currentQuoteAssembly);

                quote.DeleteQuoteAssembly(currentQuoteAssembly);
            }
        }

        #endregion
        
        #region Item Button Event Methods

        /// <summary>
        /// The dialog returns a bit mask of what to copy to the item; nothing is changed unless the
        /// user confirms with OK.
        /// </summary>
        private void UpdateItemButton_Click(object sender, RoutedEventArgs e)
        {
            int updateModules = -1;

            System.Windows.Forms.DialogResult dialogResult = UIManager.UIManager.ShowQuoteUpdateItemOptionDialog(out updateModules);

            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                 UpdateItem(updateModules);
            }

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Writes the master quote's figures back onto the quoted item and saves it. Bit 0x01 of
        /// updateModules copies the quantity breaks and bit 0x02 copies the weight; both may be
        /// set, and IsChanged and the save happen in every case once the item is found.
        /// </summary>
        private void UpdateItem(int updateModules)
        {
            if (_itemManager == null)
            {
                return;
            }

            if (_masterQuote == null)
            {
                return;
            }

            Item item = _masterQuote.Item;

            if (item == null)
            {
                return;
            }

            // The item is read again from the manager by Id, so the save works on a fresh copy,
            // not on the one attached to the quote.
            item = _itemManager.FindById(item.Id);

            if (item == null)
            {
                return;
            }

            // The item holds eight numbered slots per field, for example Quantity1 to Quantity8,
            // which are found by name through reflection; a name that does not exist is skipped.
            if ((updateModules & 0x01) == 0x01)
            {
                int quantityCount = _masterQuote.QuoteQuantityList.Count;
                Type itemType;
                PropertyInfo propertyInfo;

                // Slots past the quote's quantity count are cleared. Example: with three quote
                // quantities, slots 1 to 3 get rows 0 to 2 and slots 4 to 8 are set to null;
                // quantities past the eighth are not copied.
                for (int i = 0; i < 8; i++)
                {
                    itemType = item.GetType();

                    if (itemType == null)
                    {
                        continue;
                    }

                    if (i >= quantityCount)
                    {
                        propertyInfo = itemType.GetProperty("Quantity" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, null, null);
                        }

                        propertyInfo = itemType.GetProperty("Price" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, null, null);
                        }

                        propertyInfo = itemType.GetProperty("MarkupPercentage" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, null, null);
                        }

                        propertyInfo = itemType.GetProperty("SellPrice" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, null, null);
                        }

                        propertyInfo = itemType.GetProperty("MarkupPercentageMaterial" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, null, null);
                        }

                        propertyInfo = itemType.GetProperty("MarkupPercentageHardware" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, null, null);
                        }

                        propertyInfo = itemType.GetProperty("MarkupPercentageOutsideProcessing" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, null, null);
                        }

                        propertyInfo = itemType.GetProperty("MarkupPercentageLabor" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, null, null);
                        }
                    }
                    else
                    {
                        // Slot i + 1 takes row i: Quantity from Quantity, Price from the row's
                        // Cost, MarkupPercentage from MarkupPercentage and SellPrice from the
                        // row's Price.
                        BusinessObjects.QuoteQuantity quoteQuantity = _masterQuote.QuoteQuantityList[i];

                        propertyInfo = itemType.GetProperty("Quantity" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, quoteQuantity.Quantity, null);
                        }

                        propertyInfo = itemType.GetProperty("Price" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, quoteQuantity.Cost, null);
                        }

                        propertyInfo = itemType.GetProperty("MarkupPercentage" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, quoteQuantity.MarkupPercentage, null);
                        }

                        propertyInfo = itemType.GetProperty("SellPrice" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, quoteQuantity.Price, null);
                        }

                        propertyInfo = itemType.GetProperty("MarkupPercentageMaterial" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, quoteQuantity.Price, null);
                        }

                        propertyInfo = itemType.GetProperty("MarkupPercentageHardware" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, quoteQuantity.Price, null);
                        }

                        propertyInfo = itemType.GetProperty("MarkupPercentageOutsideProcessing" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, quoteQuantity.Price, null);
                        }

                        propertyInfo = itemType.GetProperty("MarkupPercentageLabor" + (i + 1).ToString());

                        if (propertyInfo != null)
                        {
                            propertyInfo.SetValue(item, quoteQuantity.Price, null);
                        }
                    }
                }
            }

            if ((updateModules & 0x02) == 0x02)
            {
                // Bit 0x02 copies the quote's calculated weight onto the item.
                item.Weight = _masterQuote.QuoteWeight;
            }

            item.IsChanged = true;

            try
            {
                // The save runs in a transaction that is completed only if Save returns; on an
                // exception the user sees the full exception text and the item stays unsaved.
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    _itemManager.Save(item);

                    lorraniaTransaction.Complete();
                }
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
            }
        }

        #endregion

        #region Update Master Quote Button Event Methods

        /// <summary>
        /// Works only from a child quote; when the master quote itself is shown, the user is told
        /// so and nothing happens.
        /// </summary>
        private void UpdateMasterQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            if (_childQuote.Id == _masterQuote.Id)
            {
                UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("Quote", "MasterQuoteSelectedDialogMessage"));
                return;
            }

            int subLevels = -1;

            // The target is the quote linked to the assembly selected in the tree. With no
            // selection, a non-assembly header or no linked quote, the click does nothing.
            TreeViewItem selectedTreeViewItem = quoteTreeView.SelectedItem as TreeViewItem;

            if (selectedTreeViewItem != null)
            {
                QuoteAssembly quoteAssembly = selectedTreeViewItem.Header as QuoteAssembly;

                if (quoteAssembly != null)
                {
                    BusinessObjects.Quote quote = quoteAssembly.ItemQuote;

                    if (quote != null)
                    {
                        // The dialog also returns how many sub-levels below the selected assembly
                        // to copy.
                        System.Windows.Forms.DialogResult dialogResult = UIManager.UIManager.ShowQuoteUpdateMasterQuoteOptionDialog(quote, out subLevels);

                        if (dialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            UpdateMasterQuote(quoteAssembly, subLevels);
                            SetMainButtonsStatus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every assembly of the quote linked to the given assembly with copies of the
        /// master quote's assemblies below it, limited by subLevels, then recalculates and saves
        /// that quote. The master quote itself is only read here.
        /// </summary>
        private void UpdateMasterQuote(QuoteAssembly quoteAssembly, int subLevels)
        {
            if (quoteAssembly == null)
            {
                return;
            }

            BusinessObjects.Quote quote = quoteAssembly.ItemQuote;

            if (quote == null)
            {
                return;
            }

            // The linked quote and its assemblies are loaded fresh from storage, so the delete and
            // copy below act on stored data, not on the in-memory object.
            quote = _quoteManager.FindById(quote.Id);

            if (quote == null)
            {
                return;
            }

            List<QuoteAssembly> quoteAssemblyList = _quoteAssemblyManager.FindByQuoteId(quote.Id);

            if (quoteAssemblyList != null)
            {
                quote.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>(quoteAssemblyList);
            }

            // If no assembly list is found, an empty collection stands in, so the delete and add
            // below always have a list to work on.
            if (quote.QuoteAssemblyList == null)
            {
                quote.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>();
            }

            // Passing null deletes the whole existing tree of the target quote before the new
            // copies are added.
            DeleteChildQuoteAssembly(quote, null);

            quoteAssemblyList = new List<QuoteAssembly>();

            // The copies are built into a new list from a snapshot of the master list, starting at
            // the given assembly and going subLevels deep.
            QuoteAssembly.CopyQuoteAssembly(_masterQuote.QuoteAssemblyList.ToList<QuoteAssembly>(), quoteAssemblyList, quoteAssembly, null, subLevels);

            int quoteAssemblyCount = quoteAssemblyList.Count;
            
            for (int i = 0; i < quoteAssemblyCount; i++)
            {
                QuoteAssembly currentQuoteAssembly =  quoteAssemblyList[i];

                // Each copy is pointed at the target quote before it is added, so it is saved
                // under that quote and not under the master.
                currentQuoteAssembly.QuoteFK = quote.Id;

                quote.AddQuoteAssembly(currentQuoteAssembly);
            }

            // The target quote is recalculated from its new assemblies, then saved in a
            // transaction; on failure the user sees the exception text and the quote is not saved.
            RecalculateAll(quote);

            try
            {
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    _quoteManager.Save(quote);

                    lorraniaTransaction.Complete();                    
                }
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
            }            
        }

        #endregion

    }
}
