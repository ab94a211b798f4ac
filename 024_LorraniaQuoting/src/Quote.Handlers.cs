/*
 * Handles the quote window: edit tracking, recalculation and saving, item and quote lookups,
 * adding and deleting a quote, choosing the customer and salesperson, and the quote tree's
 * selection, double-click and drag-and-drop. Text and value changes go through ChangeEditStatus,
 * which marks _masterQuote changed and sets IsEdit, unless IsProcessing is set. SaveData sets
 * IsProcessing for as long as it runs, and clears IsEdit only when the save succeeds. Actions that
 * change figures call RecalculateAll before SaveData, and after a successful save they usually
 * reopen the quote with OpenExistParentQuote. Which controls are enabled is derived from the
 * loaded _item, _masterQuote and _childQuote and from the permission objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Quoting
{
    /// <summary>
    /// The quote window's handlers that Quote.LayoutBuilder wires (item and quote search, add and delete of a
    /// quote, customer and salesperson, the quote tree) and the edit, recalculate and save steps the
    /// other pieces call.
    /// </summary>
    public partial class Quote
    {
        #region Edit, recalculate and save

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            ChangeEditStatus();
        }

        private void TextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
        }

        /// <summary>
        /// Every text box and numeric editor ends up here, so all edits share the IsProcessing and
        /// null-quote guards.
        /// </summary>
        private void ChangeEditStatus()
        {
            // While IsProcessing is set, as it is during SaveData, changes raised by code do not
            // mark the quote edited.
            if (IsProcessing || _masterQuote == null)
                return;

            _masterQuote.IsChanged = true;
            // SetMainButtonsStatus runs only on the first edit, when IsEdit turns true. That call
            // enables Save and Reset for a user who may modify the quote.
            if (!IsEdit)
            {
                IsEdit = true;
                SetMainButtonsStatus();
            }
        }

        /// <summary>
        /// Weight and every quantity of the quote again, with the division's markup and setup options.
        /// </summary>
        private void RecalculateAll(BusinessObjects.Quote quote)
        {
            // If either list is null, nothing is recalculated, so RecalculateQuantities never runs
            // without assemblies and quantities.
            if (quote == null || quote.QuoteAssemblyList == null || quote.QuoteQuantityList == null)
                return;

            DivisionParameter divisionParameter = UserContext.CurrentDivision.DivisionParameter;
            // Both flags are compared with == true, so a missing DivisionParameter, or a flag that
            // is not set, counts as false.
            bool useMarkup = divisionParameter != null && divisionParameter.UseMarkup == true;
            bool setupChargeInclusiveOfMinimum = divisionParameter != null && divisionParameter.SetupChargeInclusiveOfMinimum == true;

            quote.RecalculateQuoteWeight();
            // RecalculateQuantities receives the cached lookup table values together with the two
            // division options.
            quote.RecalculateQuantities(CachedData.LookupTableValueList, useMarkup, setupChargeInclusiveOfMinimum);
            quote.IsChanged = true;
            // Every quantity is flagged as changed along with the quote, so all the recalculated
            // rows count as edited.
            foreach (BusinessObjects.QuoteQuantity quoteQuantity in quote.QuoteQuantityList)
                quoteQuantity.IsChanged = true;
        }

        /// <summary>
        /// Reloads the quote with what its dialogs saved, recalculates it and saves the new figures.
        /// </summary>
        private void RecalculateAndSaveAll()
        {
            if (_masterQuote == null)
                return;

            // The quote is reopened before SaveData and reopened again only if the save succeeds.
            // If the save fails, the window stays as the first reopen left it, and SaveData has
            // already shown the error.
            OpenExistParentQuote(_masterQuote, false);
            if (SaveData())
                OpenExistParentQuote(_masterQuote, false);
        }

        /// <summary>
        /// Recalculates and saves without reopening, unlike SaveButton_Click, so the window keeps
        /// the objects it already holds.
        /// </summary>
        private void SaveQuantittiesData()
        {
            RecalculateAll(_masterQuote);
            SaveData();
        }

        /// <summary>
        /// Always returns true, so the validation checks in SaveButton_Click and
        /// AddQuoteButton_Click never stop a save.
        /// </summary>
        private bool ValidateSaveData()
        {
            return true;
        }

        private bool SaveData()
        {
            // Returns false without any message when there is no quote or no quote manager.
            if (_masterQuote == null || _quoteManager == null)
                return false;

            // IsProcessing is cleared on both the failure path and the success path, so it never
            // stays set after this method returns.
            IsProcessing = true;
            try
            {
                // The stamp is set before the transaction, so the object keeps it even if the save
                // fails.
                _masterQuote.LastUpdateDateStamp = DateTime.Now;
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    // If Save throws, Complete is skipped and the using block disposes the
                    // transaction without completing it.
                    _quoteManager.Save(_masterQuote);
                    transaction.Complete();
                }
            }
            catch (Exception exception)
            {
                // The message contains the full exception text, stack trace included. IsEdit is
                // left as it was, so the edit is still pending.
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                IsProcessing = false;
                return false;
            }

            IsProcessing = false;
            // Only a successful save clears IsEdit. This method does not refresh the buttons
            // itself.
            IsEdit = false;
            return true;
        }

        /// <summary>
        /// The main buttons by the permissions the window loads: quote maintenance, copy, rate
        /// update and documents.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // hasQuote also requires the permission object, so the lines below can read
            // _maintenancePermission without a null test.
            bool hasQuote = _masterQuote != null && _maintenancePermission != null;
            bool modify = hasQuote && _maintenancePermission.ModifyPrivilege == true;
            // Save and Reset need modify rights and a pending edit. Recalculate needs only modify
            // rights.
            saveButton.IsEnabled = modify && IsEdit;
            resetButton.IsEnabled = modify && IsEdit;
            copyButton.IsEnabled = hasQuote && _copyQuotePermission != null && _copyQuotePermission.AccessPrivilege == true;
            recalculateButton.IsEnabled = modify;
            updateRatesMenuItem.IsEnabled = modify && _updateRatesPermission != null && _updateRatesPermission.AccessPrivilege == true;
            documentButton.IsEnabled = hasQuote && _documentPermission != null && _documentPermission.AccessPrivilege == true;
            printButton.IsEnabled = hasQuote;
            // Adding a quote depends on an open item, not on an open quote, so it can be enabled
            // while no quote is shown.
            addQuoteButton.IsEnabled = _item != null && _maintenancePermission != null && _maintenancePermission.AddPrivilege == true;
            deleteQuoteButton.IsEnabled = hasQuote && _maintenancePermission.DeletePrivilege == true;
        }

        /// <summary>
        /// The item, quote and child quote controls by what is loaded and the quote maintenance
        /// permission, as the router screen sets its own.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // _maintenancePermission is read without a null check, so it must be set before this
            // method runs. A user without access has the window closed.
            if (_maintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
                return;
            }

            bool modify = _maintenancePermission.ModifyPrivilege == true;
            bool item = _item != null;
            // The flags nest: quote requires item, and childQuote requires quote. So with no item,
            // every quote control is disabled even if _masterQuote is set.
            bool quote = item && _masterQuote != null;
            bool childQuote = quote && _childQuote != null;
            // The search boxes and search buttons are enabled unconditionally, so a lookup can
            // start with nothing loaded.
            searchPartNumberTextBox.IsEnabled = true;
            searchItemButton.IsEnabled = true;
            addItemButton.IsEnabled = _maintenancePermission.AddPrivilege == true;
            searchQuoteNumberTextBox.IsEnabled = true;
            searchQuoteButton.IsEnabled = true;
            editItemButton.IsEnabled = item && modify;
            documentItemButton.IsEnabled = item && modify;
            // The DFX analyzer needs only an item, not modify rights.
            dfxAnalyzerButton.IsEnabled = item;
            quickQuoteButton.IsEnabled = quote && modify;
            refreshButton.IsEnabled = quote;
            quoteTreeView.IsEnabled = quote;
            quoteQuantitiesDataGrid.IsEnabled = quote;
            foreach (UIElement control in new UIElement[] { customerTextBox, searchCustomerButton, quoteNumberTextBox, lockCheckBox, partNumberTextBox,
                revisionTextBox, salespersonTextBox, searchSalespersonButton, salespersonCommissionPercentageTextBox, divisionComboBox,
                externalReferenceNumberTextBox, quotePurposeTextBox, quoteWeightTextBox, commentTextBoxEditButton, commentTextBox })
            {
                control.IsEnabled = quote && modify;
            }
            foreach (UIElement control in new UIElement[] { descriptionTextBox, otherDescriptionTextBox, drawingNumberTextBox, drawingRevisionTextBox, userDefinedTextBox })
            {
                // These boxes are bound to Item paths by SetChildQuoteBinding, and they are
                // enabled only while a child quote is open.
                control.IsEnabled = childQuote && modify;
            }
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Validation is checked only when there is a pending edit. A Save without an edit
            // still recalculates and saves.
            if (IsEdit && !ValidateSaveData())
                return;

            // The quote is recalculated before it is saved, so the stored figures match the
            // current inputs.
            RecalculateAll(_masterQuote);
            if (SaveData())
                OpenExistParentQuote(_masterQuote, false);
        }

        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            // Reset is only a reopen of the master quote, with the same false argument that is
            // used after a save.
            OpenExistParentQuote(_masterQuote, false);
        }

        /// <summary>
        /// The paths are relative to each box's DataContext, which this method does not set. The
        /// part number and revision detail boxes are bound here but are not in the child-quote list
        /// of SetControlsStatus.
        /// </summary>
        private void SetChildQuoteBinding()
        {
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Item.Description");
            otherDescriptionTextBox.SetBinding(TextBox.TextProperty, "Item.OtherDescription");
            partNumberItemDetailsTextBox.SetBinding(TextBox.TextProperty, "Item.PartNumber");
            revisionItemDetailsTextBox.SetBinding(TextBox.TextProperty, "Item.Revision");
            drawingNumberTextBox.SetBinding(TextBox.TextProperty, "Item.DrawingNumber");
            drawingRevisionTextBox.SetBinding(TextBox.TextProperty, "Item.DrawingRevision");
            userDefinedTextBox.SetBinding(TextBox.TextProperty, "Item.UserDefined1");
        }

        private void CopyFromItem(BusinessObjects.Quote quote, Item item)
        {
            quote.Item = item;
            if (item != null)
            {
                // A customer that is already set is kept. Otherwise the customer is taken from the
                // cached party list by the item's party id, and it stays null when the cache has
                // no match.
                if (quote.Customer == null && item.Party != null)
                    quote.Customer = CachedData.PartyList.Where(p => p.Id == item.Party.Id).FirstOrDefault();
                quote.PartNumber = item.PartNumber;
                quote.Revision = item.Revision;
            }
            else
            {
                // A null item clears the part number and revision, so the quote does not keep the
                // part of an earlier item.
                quote.PartNumber = null;
                quote.Revision = null;
            }
        }

        /// <summary>
        /// The salesperson and, from the customer's salesperson record, the commission.
        /// </summary>
        private void CopyFromSalesperson(BusinessObjects.Quote quote, Party salesperson)
        {
            quote.Salesperson = salesperson;
            // The commission is cleared first. It stays null unless the salesperson, the customer,
            // the manager and a matching record all exist.
            quote.SalespersonCommissionPercentage = null;

            IPartySalespersonManager partySalespersonManager = ManagerFactory.GetInstance().GetManager<IPartySalespersonManager>();
            if (salesperson != null && quote.Customer != null && partySalespersonManager != null)
            {
                // For example, customer 12 with salesperson 7 looks up the pair (12, 7) and copies
                // that record's CommissionPercentage.
                PartySalesperson partySalesperson = partySalespersonManager.FindFirstByPartyIdAndSalespersonId(quote.Customer.Id, salesperson.Id);
                if (partySalesperson != null)
                    quote.SalespersonCommissionPercentage = partySalesperson.CommissionPercentage;
            }

            // The quote is recalculated and the grid reloaded so that the quantities shown follow
            // the new commission. This method does not call ChangeEditStatus.
            RecalculateAll(quote);
            LoadQuoteQuantitiesDataGridData();
        }

        #endregion

        #region Item

        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter runs the search. Any other key returns at once.
            if (e.Key != Key.Return)
                return;

            string partNumber = searchPartNumberTextBox.Text.Trim();
            _quoteSearchBy = QuoteDictionary.QuoteSearchByEnum.PartNumber;
            // An empty part number clears both the item and the quote.
            if (partNumber.Length == 0)
            {
                OpenExistItem(null);
                OpenExistParentQuote(null, true);
                return;
            }

            // When no item has this part number, the advanced search opens instead, starting from
            // the typed text.
            Item item = _itemManager.FindByPartNumber(partNumber);
            if (item == null)
            {
                SearchItemButton_Click(null, null);
                return;
            }

            OpenExistItem(item);
            OpenExistParentQuote(item, true);
        }

        private void SearchPartNumberTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // While IsProcessing is set, text put in by code does not switch the quote search mode
            // back to part number.
            if (!IsProcessing)
                _quoteSearchBy = QuoteDictionary.QuoteSearchByEnum.PartNumber;
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The remembered settings go to the dialog by ref. They are stored back only when an
            // item is picked, so a cancelled search keeps the previous settings.
            int searchType = _itemSearchType;
            int searchBy = _itemSearchBy;
            int searchAt = _itemSearchAt;
            string value = searchPartNumberTextBox.Text.Trim();
            bool includeArchive = _itemIncludeArchive;
            bool includeAllDivisions = _itemIncludeAllDivisions;
            Item item = null;

            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref value, ref includeArchive, ref item, ref includeAllDivisions, false);

            if (item != null)
            {
                _itemSearchType = searchType;
                _itemSearchBy = searchBy;
                _itemSearchAt = searchAt;
                _itemSearchValue = value;
                _itemIncludeArchive = includeArchive;
                _itemIncludeAllDivisions = includeAllDivisions;

                OpenExistItem(item);
                OpenExistParentQuote(item, true);
            }
        }

        private void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The quick-add dialog starts with the typed part number. A null result leaves the
            // window unchanged.
            Item item = UIManager.UIManager.ShowItemQuickAddDialog(searchPartNumberTextBox.Text);
            if (item != null)
            {
                OpenExistItem(item);
                OpenExistParentQuote(item, true);
            }
        }

        private void EditItemButton_Click(object sender, RoutedEventArgs e)
        {
            Lorrania.Maintenance.UIManager.UIManager.ShowItemMaintenanceWindow(_item);
        }

        #endregion

        #region Quote

        private void SearchQuoteNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
                return;

            _quoteSearchValue = searchQuoteNumberTextBox.Text.Trim();
            _quoteSearchBy = QuoteDictionary.QuoteSearchByEnum.QuoteNumber;
            // An empty quote number passes null to OpenExistParentQuote with false. Unlike the
            // empty part-number search, it does not clear the item.
            if (_quoteSearchValue.Length == 0)
            {
                OpenExistParentQuote(null, false);
                return;
            }

            BusinessObjects.Quote quote = _quoteManager.FindByQuoteNumber(_quoteSearchValue);
            if (quote == null)
            {
                // An unknown number only shows a message, and the open quote stays in place.
                ShowQuoteNotFound(_quoteSearchValue);
                return;
            }

            // The quote opens together with its own item, which may differ from the item that was
            // loaded before.
            OpenExistingQuote(quote.Item, quote, true);
        }

        private void SearchQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            QuoteDictionary.QuoteSearchByEnum searchBy = _quoteSearchBy;
            SearchDictionary.SearchAtEnumBasic searchAt = _quoteSearchAt;
            // The starting text follows the last search mode: the part-number box after a
            // PartNumber search, otherwise the quote-number box.
            string value = _quoteSearchBy == QuoteDictionary.QuoteSearchByEnum.PartNumber
                ? searchPartNumberTextBox.Text.Trim() : searchQuoteNumberTextBox.Text.Trim();
            BusinessObjects.Quote quote = null;

            UIManager.UIManager.ShowQuoteAdvanceSearchDialog(ref searchBy, ref searchAt, ref value, ref quote, _item);

            // The search settings are kept only when a quote is picked. The current _item is
            // passed to the dialog.
            if (quote != null)
            {
                _quoteSearchBy = searchBy;
                _quoteSearchAt = searchAt;
                _quoteSearchValue = value;
                OpenExistingQuote(quote.Item, quote, true);
            }
        }

        /// <summary>
        /// A new quote of the open item, saved at once so that it has its number.
        /// </summary>
        private void AddQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            if (_item == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Quote", "NoSelectedItemDialogMessage"));
                return;
            }

            // A pending edit is saved first. If that save fails, no new quote is created and the
            // edit stays pending.
            if (IsEdit && !(ValidateSaveData() && SaveData()))
                return;

            BusinessObjects.Quote quote = new BusinessObjects.Quote();
            quote.DateStamp = DateTime.Today;
            quote.LastUpdateDateStamp = DateTime.Now;
            quote.Division = UserContext.CurrentDivision;
            quote.User = UserContext.CurrentUser;
            quote.QuoteType = (byte)QuoteTypeEnum.Quote;
            quote.Lock = false;
            // The item is fetched again by its id instead of using _item. CopyFromItem then fills
            // in the part number and revision, and also the customer from the item's party.
            CopyFromItem(quote, _itemManager.FindById(_item.Id));
            quote.IsChanged = true;

            // SaveData works only on _masterQuote, so the new quote is put there before the save
            // and removed again if the save fails.
            _masterQuote = quote;
            if (!SaveData())
            {
                _masterQuote = null;
                return;
            }

            // The quote that is opened is the one FindLastByItemId returns for the item, not the
            // object that was just saved.
            OpenExistParentQuote(_quoteManager.FindLastByItemId(_item.Id), true);
        }

        private void DeleteQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is deleted unless a quote is open and the user confirms.
            if (_masterQuote == null
                || !UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage")))
                return;

            try
            {
                // Every delete runs inside one LorraniaTransaction, and Complete is called only
                // after the quote itself has been deleted.
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    // Its lines (those under a child quote line first, each with its formula
                    // variables) and its quantities hold the quote's key: they go first.
                    List<QuoteAssembly> quoteAssemblyList = _masterQuote.QuoteAssemblyList.ToList();
                    // Each pass deletes the lines that no remaining line names as its parent, so
                    // children go before parents. For example, with A parent of B and B parent of
                    // C, the passes delete C, then B, then A.
                    while (quoteAssemblyList.Count > 0)
                    {
                        // ToList takes a snapshot of the leaves, so quoteAssemblyList can be
                        // changed inside the loop.
                        foreach (QuoteAssembly quoteAssembly in quoteAssemblyList.Where(line => !quoteAssemblyList.Any(child => child.ParentQuoteAssemblyFK == line.Id)).ToList())
                        {
                            foreach (QuoteAssemblyFormulaVariable variable in quoteAssembly.SetupQuoteAssemblyFormulaVariableList.Concat(quoteAssembly.RunQuoteAssemblyFormulaVariableList))
                                _quoteAssemblyFormulaVariableManager.Delete(variable);
                            _quoteAssemblyManager.Delete(quoteAssembly);
                            quoteAssemblyList.Remove(quoteAssembly);
                        }
                    }
                    foreach (BusinessObjects.QuoteQuantity quoteQuantity in _masterQuote.QuoteQuantityList)
                        _quoteQuantityManager.Delete(quoteQuantity);
                    _quoteManager.Delete(_masterQuote);
                    transaction.Complete();
                }
            }
            catch (Exception exception)
            {
                // After an error, the quote and IsEdit stay as they were.
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exception.ToString()));
                return;
            }

            // IsEdit is cleared because the edited quote no longer exists. The item's quote is
            // then reopened with true.
            IsEdit = false;
            OpenExistParentQuote(_item, true);
        }

        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            // The search always starts from customers by name with empty text. Unlike the item and
            // quote searches, it keeps no settings between calls.
            int searchType = (int)PartyAdvancedSearchTypeEnum.Customer;
            int searchBy = (int)PartySearchByEnum.Name;
            int searchAt = (int)PartySearchAtEnum.StartWith;
            string value = string.Empty;
            Party party = null;

            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref value, null, true, ref party, PartySearchEnum.Customer, false);

            if (party != null && _masterQuote != null)
            {
                // The customer and its currency code change together. The commission and the
                // quantities are not recalculated here, unlike when the salesperson changes.
                _masterQuote.Customer = party;
                _masterQuote.CurrencyCode = party.CurrencyCode;
                ChangeEditStatus();
            }
        }

        private void SearchSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            SearchSalesperson();
        }

        #endregion

        #region Quote tree

        private void CollapseAllLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Items that are not TreeViewItem turn into null through the as cast, and
            // ExpandTreeViewItemAndChildren ignores null.
            foreach (object item in quoteTreeView.Items)
                ExpandTreeViewItemAndChildren(item as TreeViewItem, false);
        }

        private void ExpandAllLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            foreach (object item in quoteTreeView.Items)
                ExpandTreeViewItemAndChildren(item as TreeViewItem, true);
        }

        /// <summary>
        /// Recurses through every nested TreeViewItem and gives each one the same expanded state.
        /// </summary>
        private static void ExpandTreeViewItemAndChildren(TreeViewItem treeViewItem, bool expand)
        {
            if (treeViewItem == null)
                return;

            treeViewItem.IsExpanded = expand;
            foreach (object item in treeViewItem.Items)
                ExpandTreeViewItemAndChildren(item as TreeViewItem, expand);
        }

        /// <summary>
        /// The quote a tree item belongs to: the master quote, or the child quote of the nearest
        /// bill-of-material line that is a quote.
        /// </summary>
        private BusinessObjects.Quote GetTreeViewItemQuote(TreeViewItem treeViewItem)
        {
            // The walk starts at the item itself. A line that carries an ItemQuote is checked
            // before the master quote header, so a node inside a child quote gets that child. For
            // example, an operation under line X whose ItemQuote is Q2 returns Q2.
            for (; treeViewItem != null; treeViewItem = treeViewItem.Parent as TreeViewItem)
            {
                QuoteAssembly quoteAssembly = treeViewItem.Header as QuoteAssembly;
                if (quoteAssembly != null && quoteAssembly.ItemQuote != null)
                    return quoteAssembly.ItemQuote;
                if (treeViewItem.Header is BusinessObjects.Quote)
                    return _masterQuote;
            }
            return _masterQuote;
        }

        /// <summary>
        /// The child-quote line a tree item lies under; null under the master quote.
        /// </summary>
        private static QuoteAssembly GetParentQuoteAssembly(TreeViewItem treeViewItem)
        {
            // The walk starts at the parent, so a child-quote line returns the line above it, or
            // null, and never itself.
            for (treeViewItem = treeViewItem.Parent as TreeViewItem; treeViewItem != null; treeViewItem = treeViewItem.Parent as TreeViewItem)
            {
                QuoteAssembly quoteAssembly = treeViewItem.Header as QuoteAssembly;
                if (quoteAssembly != null && quoteAssembly.ItemQuote != null)
                    return quoteAssembly;
            }
            return null;
        }

        private void QuoteTreeView_Selected(object sender, RoutedEventArgs e)
        {
            TreeViewItem treeViewItem = e.OriginalSource as TreeViewItem;
            // Selections made while IsProcessing is set are ignored.
            if (treeViewItem == null || IsProcessing)
                return;

            BusinessObjects.Quote quote = GetTreeViewItemQuote(treeViewItem);
            // A child quote opens only when its Id differs from the one already open, so moving
            // between nodes of the same quote does not reload it.
            if (quote != null && (_childQuote == null || _childQuote.Id != quote.Id))
                OpenExistChildQuote(quote);
        }

        /// <summary>
        /// Opens the operation or bill-of-material line of the item, or adds one under the
        /// Operation or Bill Of Material heading; what the dialogs save is then recalculated.
        /// </summary>
        private void QuoteTreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TreeViewItem treeViewItem = quoteTreeView.SelectedItem as TreeViewItem;
            if (treeViewItem == null || _masterQuote == null)
                return;

            e.Handled = true;
            QuoteAssembly quoteAssembly = treeViewItem.Header as QuoteAssembly;
            bool changed;
            // The header picks the dialog. An operation line opens the operation dialog and any
            // other line opens the detail dialog. The Operation heading is matched against its
            // localized text, and any other string heading opens the bill-of-material dialog.
            if (quoteAssembly != null && quoteAssembly.IsQuoteAssemblyOperation)
            {
                changed = UIManager.UIManager.ShowQuoteOperationDialog(_masterQuote, GetParentQuoteAssembly(treeViewItem), quoteAssembly) == System.Windows.Forms.DialogResult.OK;
            }
            else if (quoteAssembly != null)
            {
                // The detail dialog counts as a change when it returns an object. The other
                // dialogs count only when they return OK.
                changed = UIManager.UIManager.ShowQuoteBillOfMaterialDetailDialog(_masterQuote, quoteAssembly) != null;
            }
            else if (treeViewItem.Header as string == LorraniaGUILanguage.GetGUIText("Quote", "OperationTreeViewItemHeader"))
            {
                changed = UIManager.UIManager.ShowQuoteOperationDialog(_masterQuote, GetParentQuoteAssembly(treeViewItem), null) == System.Windows.Forms.DialogResult.OK;
            }
            else if (treeViewItem.Header is string)
            {
                changed = UIManager.UIManager.ShowQuoteBillOfMaterialDialog(_masterQuote, GetParentQuoteAssembly(treeViewItem), null) == System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                // Any other header, such as the quote itself, does nothing.
                return;
            }

            if (changed)
                RecalculateAndSaveAll();
        }

        private void QuoteTreeView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a left press records the start point that MouseMove measures the drag from.
            if (e.ChangedButton == MouseButton.Left)
                _lastMousePosition = e.GetPosition(quoteTreeView);
        }

        /// <summary>
        /// Drags a bill-of-material line of the selected item once the mouse has moved far enough.
        /// </summary>
        private void QuoteTreeView_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            // If both minimum distances were 4, a move of (3, 2) would be ignored and a move of
            // (5, 0) would start a drag.
            Vector moved = e.GetPosition(quoteTreeView) - _lastMousePosition;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
                && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;

            TreeViewItem treeViewItem = quoteTreeView.SelectedItem as TreeViewItem;
            QuoteAssembly quoteAssembly = treeViewItem != null ? treeViewItem.Header as QuoteAssembly : null;
            // Operations cannot be dragged. DoDragDrop does not return until the drop ends.
            if (quoteAssembly != null && !quoteAssembly.IsQuoteAssemblyOperation)
                DragDrop.DoDragDrop(quoteTreeView, quoteAssembly, DragDropEffects.Move);
        }

        /// <summary>
        /// The operation of the same quote under the mouse, the one a dragged line can be put to.
        /// </summary>
        private static QuoteAssembly GetDropOperation(DragEventArgs e)
        {
            QuoteAssembly line = e.Data.GetData(typeof(QuoteAssembly)) as QuoteAssembly;
            DependencyObject element = e.OriginalSource as DependencyObject;
            // Climbs the visual tree from the element under the mouse until it reaches the
            // TreeViewItem that holds it.
            while (element != null && !(element is TreeViewItem))
                element = VisualTreeHelper.GetParent(element);

            QuoteAssembly operation = element != null ? ((TreeViewItem)element).Header as QuoteAssembly : null;
            // The target must be an operation with the same ParentQuoteAssemblyFK as the dragged
            // line, so a line cannot move into another child quote. For example, both under
            // assembly 40 is accepted, but 40 and null is not.
            if (line == null || operation == null || !operation.IsQuoteAssemblyOperation
                || operation.ParentQuoteAssemblyFK != line.ParentQuoteAssemblyFK)
                return null;
            return operation;
        }

        private void QuoteTreeView_DragOver(object sender, DragEventArgs e)
        {
            // The Move cursor shows only over a valid operation. Everywhere else the drop is
            // refused.
            e.Effects = GetDropOperation(e) != null ? DragDropEffects.Move : DragDropEffects.None;
            e.Handled = true;
        }

        /// <summary>
        /// Puts the dragged bill-of-material line to the operation it is dropped on (the line takes
        /// the operation's sequence number).
        /// </summary>
        private void QuoteTreeView_Drop(object sender, DragEventArgs e)
        {
            QuoteAssembly operation = GetDropOperation(e);
            if (operation == null)
                return;

            QuoteAssembly line = (QuoteAssembly)e.Data.GetData(typeof(QuoteAssembly));
            // The line is tied to the operation only by its SequenceNumber. Dropped on operation
            // 30, it gets 30.
            line.SequenceNumber = operation.SequenceNumber;
            line.IsChanged = true;
            // The quote is marked as edited and the tree is rebuilt, but nothing is stored until
            // it is saved.
            ChangeEditStatus();
            LoadQuoteTreeData();
            e.Handled = true;
        }

        #endregion
    }
}
