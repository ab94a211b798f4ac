/*
 * Handles the project, quote, freight, customer, document and comment actions on a
 * request-for-quote maintenance screen, working on the shared RequestForQuote object and the
 * selected line held in _requestForQuoteLine. Most handlers change RequestForQuote, set IsChanged,
 * then call ChangeEditStatus so the screen's edit state follows the change. The quote path runs
 * UpdateQuantitiesFromQuote, then LoadQuantitiesData, LoadQuoteData with LoadAssembliesData, and
 * then CopyQuantity with CopyQuantityFromQuote, in that order. That chain copies a quote's
 * quantity breaks onto the selected line, saves them when the line already exists, and
 * recalculates the request. Batch saves run inside a LorraniaTransaction that is completed only
 * after every save has returned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;


using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Code;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;
using Lorrania.Persistence;
using Lorrania.Quoting.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Quoting
{
    public partial class RequestForQuoteMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region # 主畫面按鈕 ... Approve All Line
        /// <summary>
        /// Marks as approved every line that has a Quote and whose QuoteRequired and QuoteCompleted
        /// are both true, saving each one through _requestForQuoteLineManager. All saves share one
        /// transaction. Afterwards the grid is reloaded, the first row (if any) is selected and the
        /// totals are recalculated.
        /// </summary>
        private void ApproveAllLine()
        {
            using (LorraniaTransaction transaction = new LorraniaTransaction())
            {
                // If any Save throws, transaction.Complete is skipped and the error text is shown.
                // The reload below still runs in that case, so the grid shows what
                // LoadRequestForQuoteLinesDataGridData returns after the failure.
                try
                {
                    int iCount = RequestForQuote.RequestForQuoteLineList.Count;

                    for (int i = 0; i < iCount; i++)
                    {
                        RequestForQuoteLine loop_requestForQuoteLine = RequestForQuote.RequestForQuoteLineList[i];

                        if (loop_requestForQuoteLine.Quote != null)
                        {
                            // Both flags are compared with == true, so a false or null value in
                            // either one leaves the line unapproved and unsaved.
                            if (loop_requestForQuoteLine.QuoteRequired == true && loop_requestForQuoteLine.QuoteCompleted == true)
                            {
                                loop_requestForQuoteLine.QuoteApproved = true;
                                // IsChanged is set explicitly alongside the approval flag before
                                // the line is handed to Save.
                                loop_requestForQuoteLine.IsChanged = true;
                                _requestForQuoteLineManager.Save(loop_requestForQuoteLine);
                            }
                        }
                    }
                    // Complete is reached only when every save in the loop has returned without an
                    // exception.
                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(ex.ToString());
                }
            }

            LoadRequestForQuoteLinesDataGridData();
            // IsProcessing is held true while the selection is moved in code, and it is cleared
            // once _requestForQuoteLine has been taken from the grid.
            IsProcessing = true;
            // The selection is first cleared to -1 and then set to row 0. For an empty grid it
            // stays at -1, and _requestForQuoteLine becomes null.
            this.requestForQuoteLinesDataGrid.SelectedIndex = -1;

            if (this.requestForQuoteLinesDataGrid.Items.Count > 0)
            {
                this.requestForQuoteLinesDataGrid.SelectedIndex = 0;
            }

            _requestForQuoteLine = this.requestForQuoteLinesDataGrid.SelectedItem as RequestForQuoteLine;
            IsProcessing = false;

            RecalculateRequestForQuote();
        }
        #endregion

        #region # 主畫面按鈕 ... Document Item Button
        /// <summary>
        /// Opens the document picker for the item of the selected grid line. It uses the cached
        /// document type whose Code is "002" and the item's Id as the key.
        /// </summary>
        private void DocumentItemButton_Click(object sender, RoutedEventArgs e)
        {
            RequestForQuoteLine request_for_quote_line = this.requestForQuoteLinesDataGrid.SelectedItem as RequestForQuoteLine;

            DocumentType item_document_type = CachedData.DocumentTypeList
                .Where(documentType1 => documentType1.Code == "002")
                .FirstOrDefault();

            Lorrania.Client.UIManager.UIManager.ShowPickDocumentWindow(request_for_quote_line.Item.Id.ToString(), item_document_type);
        }
        #endregion

        #region # 主畫面按鈕 ... Document Button
        /// <summary>
        /// Opens the document picker keyed by this request's Id, using the cached document type
        /// with Code "006". It then refreshes the count shown on the Documents button.
        /// </summary>
        private void DocumentButton_Click(object sender, RoutedEventArgs e)
        {
            DocumentType request_for_quote_document_type = CachedData.DocumentTypeList.Where(dt => dt.Code == "006")
                .FirstOrDefault();

            Lorrania.Client.UIManager.UIManager.ShowPickDocumentWindow(this.RequestForQuote.Id.ToString(),
                                                       request_for_quote_document_type);
            // The count is read again after ShowPickDocumentWindow returns, so the button label
            // reflects any documents added or removed in the picker.
            LoadDocumentAmount();
        }
        #endregion

        #region # 主畫面按鈕 ... Create Sales Order Button
        /// <summary>
        /// Shows the create-sales-order dialog for this request. A null result means no order was
        /// created, and nothing else happens.
        /// </summary>
        private void CreateSalesOrderButton_Click(object sender, RoutedEventArgs e)
        {
            SalesOrder sales_order = Lorrania.Client.UIManager.UIManager.ShowRequestForQuoteCreateSalesOrderDialog(RequestForQuote);

            if (sales_order != null)
            {
                // The purchase order number from the new sales order is copied only into an empty
                // text box. A number the user has already typed is kept.
                if (this.purchaseOrderNumberTextBox.Text == string.Empty)
                {
                    this.purchaseOrderNumberTextBox.Text = sales_order.PurchaseOrderNumber;
                }

                Lorrania.Client.UIManager.UIManager.ShowInformationMessageBox(
                    LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance",
                                              "SalesOrderSavedDialogMessage",
                                              sales_order.Id.ToString())
                    );
            }
        }
        #endregion

        #region # Project
        /// <summary>
        /// Both Key.Enter and Key.Return are checked, and either one commits the typed project ID
        /// through SetProject.
        /// </summary>
        private void ProjectTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                SetProject();
            }
        }

        /// <summary>
        /// Applies the project ID typed in projectTextBox to RequestForQuote. Empty text with a
        /// project set clears the project, and empty text with no project does nothing. Text equal
        /// to the current ProjectID also does nothing. Any other text is looked up, and a
        /// successful lookup assigns the project and marks the request changed.
        /// </summary>
        private void SetProject()
        {
            if (this.projectTextBox.Text.Length == 0 && RequestForQuote.Project != null)
            {
                RequestForQuote.Project = null;
                RequestForQuote.IsChanged = true;
                ChangeEditStatus();
                // This return keeps the cleared-project case from reaching the lookup branch
                // below.
                return;
            }

            if (this.projectTextBox.Text.Length > 0)
            {
                // A lookup runs only when no project is assigned yet or the typed ID differs from
                // the assigned ProjectID, so pressing Enter again on the same ID has no effect.
                if (RequestForQuote.Project == null || this.projectTextBox.Text != RequestForQuote.Project.ProjectID)
                {
                    Project project = _projectManager.FindByProjectID(this.projectTextBox.Text);

                    // When the ID is unknown, only a warning is shown. The typed text stays in the
                    // box and RequestForQuote.Project keeps its previous value.
                    if (project == null)
                    {
                        Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "ProjectNotFoundWarning"));
                        return;
                    }

                    RequestForQuote.Project = project;
                    RequestForQuote.IsChanged = true;
                    ChangeEditStatus();

                    Lorrania.Client.UIManager.UIManager.ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "ProjectSetMessage"));
                }
            }
        }
        #endregion

        #region # Create Project
        private void ProjectCreateButton_Click(object sender, RoutedEventArgs e)
        {
            CreateProject();
        }

        /// <summary>
        /// Opens the project-create dialog with the cached project status whose Code equals
        /// ProjectStatusCode.RFQ. If a project comes back, it is attached to this request.
        /// </summary>
        private void CreateProject()
        {
            ProjectStatus projectStatus = CachedData.ProjectStatusList
                .Where(p => p.Code == ProjectStatusCode.RFQ)
                .FirstOrDefault();

            Project project = Lorrania.Maintenance.UIManager.UIManager.ShowProjectCreateDialog(projectStatus);

            if (project != null)
            {
                // The project returned by the dialog is replaced with the one FindById returns for
                // its ProjectPK before it is assigned.
                project = _projectManager.FindById(project.ProjectPK);
                RequestForQuote.Project = project;
                RequestForQuote.IsChanged = true;
                ChangeEditStatus();
            }
        }
        #endregion

        #region # View Project
        /// <summary>
        /// Opens the edit dialog for the current project. If it returns a project, that project is
        /// re-read by ProjectPK and assigned back. IsChanged and ChangeEditStatus are not touched
        /// here.
        /// </summary>
        private void ProjectViewButton_Click(object sender, RoutedEventArgs e)
        {
            Project project = Lorrania.Maintenance.UIManager.UIManager.ShowProjectEditDialog(RequestForQuote.Project);

            if (project != null)
            {
                project = _projectManager.FindById(project.ProjectPK);
                RequestForQuote.Project = project;
            }
        }
        #endregion

        #region # Find Project
        /// <summary>
        /// Lets the user search for a project, then re-reads the chosen one by ProjectPK and
        /// attaches it. The request is marked changed and its edit status is refreshed.
        /// </summary>
        private void ProjectFindButton_Click(object sender, RoutedEventArgs e)
        {
            Project project = Lorrania.Maintenance.UIManager.UIManager.ShowProjectSearchDialog();

            if (project != null)
            {
                project = _projectManager.FindById(project.ProjectPK);
                RequestForQuote.Project = project;
                RequestForQuote.IsChanged = true;
                ChangeEditStatus();
            }
        }
        #endregion

        #region # Open Quote Button (Quote Tab)
        /// <summary>
        /// Shows the selected line's quote. Before that, it fills Quote.Item from IItemManager when
        /// the navigation property is null but ItemFK holds an id.
        /// </summary>
        private void OpenQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            if (_requestForQuoteLine.Quote.Item == null)
            {
                // ItemFK is nullable; when it has no value, Item stays null and the quote is shown
                // without an item.
                if (_requestForQuoteLine.Quote.ItemFK != null)
                {
                    IItemManager itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();

                    _requestForQuoteLine.Quote.Item = itemManager.FindById(_requestForQuoteLine.Quote.ItemFK.Value);
                }
            }
            Lorrania.Quoting.UIManager.UIManager.ShowRecentQuote(_requestForQuoteLine.Quote);
        }
        #endregion

        #region # Update Quantities From Quote Button (Quote Tab)
        private void UpdateQuantitiesFromQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            UpdateQuantitiesFromQuote();
        }

        /// <summary>
        /// Reloads the selected line's quantities and the line's quote with its assemblies, then
        /// offers to copy the quote's quantity breaks onto the line. The load steps must come
        /// first: CopyQuantityFromQuote reads RequestForQuoteLineQuantityList.Count and the quote's
        /// Id.
        /// </summary>
        private void UpdateQuantitiesFromQuote()
        {
            IsProcessing = true;

            // _quote starts as the line's Quote. LoadQuoteData then replaces it with the copy read
            // from _quoteManager, and that copy is what CopyQuantity receives.
            _quote = _requestForQuoteLine.Quote;
            LoadQuantitiesData();
            LoadQuoteData();
            CopyQuantity(_quote);

            IsProcessing = false;
            RecalculateRequestForQuote();
            ChangeEditStatus();
        }

        /// <summary>
        /// Refreshes the selected line's RequestForQuoteLineQuantityList from storage. It makes
        /// sure the list is never left null, because CopyQuantityFromQuote reads its Count
        /// directly.
        /// </summary>
        private void LoadQuantitiesData()
        {
            IsProcessing = true;

            if (_requestForQuoteLine != null)
            {
                // New lines have no stored quantities, so they keep their in-memory list. A saved
                // line's list is replaced by a new collection only when the lookup returns a
                // non-null list.
                if (_requestForQuoteLine.IsNew == false && _requestForQuoteLineQuantityManager != null)
                {
                    List<Lorrania.BusinessObjects.RequestForQuoteLineQuantity> requestForQuoteLineQuantityList = _requestForQuoteLineQuantityManager.FindByRequestForQuoteLineId(_requestForQuoteLine.Id);

                    if (requestForQuoteLineQuantityList != null)
                    {
                        _requestForQuoteLine.RequestForQuoteLineQuantityList = new ObservableCollection<Lorrania.BusinessObjects.RequestForQuoteLineQuantity>(requestForQuoteLineQuantityList);
                    }
                }

                if (_requestForQuoteLine.RequestForQuoteLineQuantityList == null)
                {
                    _requestForQuoteLine.RequestForQuoteLineQuantityList = new ObservableCollection<Lorrania.BusinessObjects.RequestForQuoteLineQuantity>();
                }
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Replaces _quote with the result of _quoteManager.FindById for the same Id, then attaches
        /// its assemblies. It does nothing when _quote is null.
        /// </summary>
        private void LoadQuoteData()
        {
            if (_quote == null)
            {
                return;
            }

            _quote = _quoteManager.FindById(_quote.Id);

            LoadAssembliesData();
        }

        /// <summary>
        /// Loads the quote's assemblies and gives each assembly its formula variables. All
        /// variables for the quote are fetched in one call and split per assembly by
        /// QuoteAssemblyFK. Those with FormulaType true go to the Run list and those with
        /// FormulaType false go to the Setup list.
        /// </summary>
        private void LoadAssembliesData()
        {
            if (_quote == null)
            {
                return;
            }

            List<QuoteAssembly> quoteAssemblyList = _quoteAssemblyManager.FindByQuoteId2(_quote.Id);

            if (quoteAssemblyList != null)
            {
                _quote.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>(quoteAssemblyList);
            }

            // After this step QuoteAssemblyList is non-null even when the lookup returned null, so
            // the Count read below is always valid.
            if (_quote.QuoteAssemblyList == null)
            {
                _quote.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>();
            }

            List<QuoteAssemblyFormulaVariable> AllQuoteAssemblyFormulaVariableList = _quoteAssemblyFormulaVariableManager.FindByQuoteId(_quote.Id);

            // If the variable lookup returns null, the assemblies keep whatever Run and Setup
            // lists they already had.
            if (AllQuoteAssemblyFormulaVariableList != null)
            {
                int quoteAssemblyCount = _quote.QuoteAssemblyList.Count;
                int i;
                for (i = 0; i < quoteAssemblyCount; i++)
                {
                    QuoteAssembly currentQuoteAssembly = _quote.QuoteAssemblyList[i];

                    // For example, if assembly Id 7 has three variables with FormulaType true,
                    // true and false, its Run list gets the two true ones and its Setup list gets
                    // the false one.
                    List<QuoteAssemblyFormulaVariable> runQuoteAssemblyFormulaVariableList = AllQuoteAssemblyFormulaVariableList
                                                                                                .Where(quoteAssemblyFormulaVariable1 => quoteAssemblyFormulaVariable1.QuoteAssemblyFK == currentQuoteAssembly.Id
                                                                                                                                     && quoteAssemblyFormulaVariable1.FormulaType == true)
                                                                                                .ToList();

                    if (runQuoteAssemblyFormulaVariableList != null)
                    {
                        currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>(runQuoteAssemblyFormulaVariableList);
                    }

                    if (currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList == null)
                    {
                        currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                    }

                    List<QuoteAssemblyFormulaVariable> setupQuoteAssemblyFormulaVariableList = AllQuoteAssemblyFormulaVariableList
                                                                                                .Where(quoteAssemblyFormulaVariable1 => quoteAssemblyFormulaVariable1.QuoteAssemblyFK == currentQuoteAssembly.Id
                                                                                                                                     && quoteAssemblyFormulaVariable1.FormulaType == false)
                                                                                                .ToList();

                    if (setupQuoteAssemblyFormulaVariableList != null)
                    {
                        currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>(setupQuoteAssemblyFormulaVariableList);
                    }

                    if (currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList == null)
                    {
                        currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                    }
                }
            }
        }

        /// <summary>
        /// Runs CopyQuantityFromQuote and, only when it reports a change, refreshes the line and
        /// screen state. A saved line is re-read by Id and swapped into RequestForQuote, and the
        /// grid selection moves to the re-read copy.
        /// </summary>
        private void CopyQuantity(Lorrania.BusinessObjects.Quote quote)
        {
            if (CopyQuantityFromQuote(quote))
            {
                if (_requestForQuoteLine.IsNew == false)
                {
                    // The line is re-read after the quantities were saved, so the grid shows the
                    // line as it is stored, not the in-memory object that was edited.
                    RequestForQuoteLine copiedRequestForQuoteLine = _requestForQuoteLineManager.FindById(_requestForQuoteLine.Id);

                    IsProcessing = true;
                    RequestForQuote.ReplaceRequestForQuoteLine(_requestForQuoteLine, copiedRequestForQuoteLine);

                    this.requestForQuoteLinesDataGrid.SelectedItem = copiedRequestForQuoteLine;
                    // _requestForQuoteLine must point at the swapped-in object too, otherwise
                    // later handlers would keep editing the instance that was replaced.
                    _requestForQuoteLine = copiedRequestForQuoteLine;

                    IsProcessing = false;
                }

                // A new request goes through ChangeEditStatus, and an existing one only has its
                // main buttons refreshed with SetMainButtonsStatus.
                if (RequestForQuote.IsNew)
                {
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }

                RecalculateRequestForQuote();
            }
        }

        /// <summary>
        /// Copies the quote's quantity breaks onto the selected line and returns true when anything
        /// was applied. It returns false if the quote, either manager, the quote's quantity list or
        /// the cached price type with Code "003" is missing. For a saved line, the quantities are
        /// then written in one transaction.
        /// </summary>
        private bool CopyQuantityFromQuote(Lorrania.BusinessObjects.Quote quote)
        {
            if (quote == null)
            {
                return false;
            }

            if (_requestForQuoteLineManager == null)
            {
                return false;
            }

            if (_quoteQuantityManager == null)
            {
                return false;
            }

            List<Lorrania.BusinessObjects.QuoteQuantity> quoteQuantityList = _quoteQuantityManager.FindByQuoteId(quote.Id);

            if (quoteQuantityList == null)
            {
                return false;
            }

            PriceType priceType = CachedData.PriceTypeList.Where(priceType1 => priceType1.Code.Equals("003")).FirstOrDefault();

            if (priceType == null)
            {
                return false;
            }

            IsProcessing = true;

            // updateMode 0 means nothing was chosen or copied. The value 2 means the line's
            // quantities are replaced by the quote's. Any other value the pick dialog sets through
            // ref is not used locally, but it still leads to the save step below.
            int updateMode = 0;

            int quoteQuantityCount = quoteQuantityList.Count;

            // The branch depends on whether the line already has quantities. Only in that case is
            // the user asked which source to keep.
            if (_requestForQuoteLine.RequestForQuoteLineQuantityList.Count > 0)
            {
                if (quoteQuantityCount > 0)
                {
                    // The dialog receives the line, the quote and a copy of the quote quantities,
                    // and it reports the chosen mode through the ref parameter.
                    System.Windows.Forms.DialogResult dialogResult = Lorrania.Quoting.UIManager.UIManager.ShowRequestForQuotePickQuantitySourceDialog(_requestForQuoteLine, quote, new ObservableCollection<Lorrania.BusinessObjects.QuoteQuantity>(quoteQuantityList), ref updateMode);

                    // Cancelling or closing the dialog abandons the copy, and the line's
                    // quantities stay untouched.
                    if (dialogResult != System.Windows.Forms.DialogResult.OK)
                    {
                        IsProcessing = false;

                        return false;
                    }
                    // Example: a line holds 2 quantities and the quote has 3. With mode 2, the
                    // line's quantities are removed and 3 new ones built from the quote are added.
                    if (updateMode == 2)
                    {
                        _requestForQuoteLine.DeleteAllRequestForQuoteLineQuantity();

                        for (int i = 0; i < quoteQuantityCount; i++)
                        {
                            Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = quoteQuantityList[i];
                            Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                            requestForQuoteLineQuantity.Quantity = quoteQuantity.Quantity;
                            requestForQuoteLineQuantity.Delivery = quoteQuantity.Delivery;
                            requestForQuoteLineQuantity.MarkupPercentage = quoteQuantity.MarkupPercentage;
                            // Every copied quantity gets the cached price type with Code "003",
                            // not a value taken from the quote quantity.
                            requestForQuoteLineQuantity.PriceType = priceType;
                            requestForQuoteLineQuantity.Cost = quoteQuantity.Cost;
                            requestForQuoteLineQuantity.Price = quoteQuantity.Price;
                            requestForQuoteLineQuantity.ExtendedPrice = quoteQuantity.ExtendedPrice;
                            requestForQuoteLineQuantity.EstimatedHours = quoteQuantity.EstimatedHours;
                            requestForQuoteLineQuantity.SetupTime = quoteQuantity.SetupTime;
                            requestForQuoteLineQuantity.SetupLaborCost = quoteQuantity.SetupLaborCost;
                            requestForQuoteLineQuantity.SetupEquipmentCharge = quoteQuantity.SetupEquipmentCharge;
                            requestForQuoteLineQuantity.SetupCost = quoteQuantity.SetupCost;
                            requestForQuoteLineQuantity.SetupPrice = quoteQuantity.SetupPrice;
                            requestForQuoteLineQuantity.RunTime = quoteQuantity.RunTime;
                            requestForQuoteLineQuantity.RunLaborCost = quoteQuantity.RunLaborCost;
                            requestForQuoteLineQuantity.RunEquipmentCharge = quoteQuantity.RunEquipmentCharge;
                            requestForQuoteLineQuantity.RunCost = quoteQuantity.RunCost;
                            requestForQuoteLineQuantity.RunPrice = quoteQuantity.RunPrice;
                            // The quote's MaterialCost, HardwareCost, OutsideProcessingCost and
                            // their Price counterparts are stored in the line's Unit fields.
                            requestForQuoteLineQuantity.MaterialUnitCost = quoteQuantity.MaterialCost;
                            requestForQuoteLineQuantity.MaterialUnitPrice = quoteQuantity.MaterialPrice;
                            requestForQuoteLineQuantity.HardwareUnitCost = quoteQuantity.HardwareCost;
                            requestForQuoteLineQuantity.HardwareUnitPrice = quoteQuantity.HardwarePrice;
                            requestForQuoteLineQuantity.OutsideProcessingUnitCost = quoteQuantity.OutsideProcessingCost;
                            requestForQuoteLineQuantity.OutsideProcessingUnitPrice = quoteQuantity.OutsideProcessingPrice;
                            // Each copy has PrimaryPrice false and VendorUnit 1, and is flagged
                            // IsChanged so the later Save writes it.
                            requestForQuoteLineQuantity.PrimaryPrice = false;
                            requestForQuoteLineQuantity.VendorUnit = 1;
                            requestForQuoteLineQuantity.IsChanged = true;

                            _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
                        }
                    }
                }
            }
            else
            {
                // When the line has no quantities, the quote's quantities are copied without
                // asking. If the quote has none either, updateMode stays 0 and the method returns
                // false.
                if (quoteQuantityCount > 0)
                {
                    for (int i = 0; i < quoteQuantityCount; i++)
                    {
                        Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = quoteQuantityList[i];
                        Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity = new Lorrania.BusinessObjects.RequestForQuoteLineQuantity();
                        requestForQuoteLineQuantity.Quantity = quoteQuantity.Quantity;
                        requestForQuoteLineQuantity.Delivery = quoteQuantity.Delivery;
                        requestForQuoteLineQuantity.MarkupPercentage = quoteQuantity.MarkupPercentage;
                        requestForQuoteLineQuantity.PriceType = priceType;
                        requestForQuoteLineQuantity.Cost = quoteQuantity.Cost;
                        requestForQuoteLineQuantity.Price = quoteQuantity.Price;
                        requestForQuoteLineQuantity.ExtendedPrice = quoteQuantity.ExtendedPrice;
                        requestForQuoteLineQuantity.EstimatedHours = quoteQuantity.EstimatedHours;
                        requestForQuoteLineQuantity.SetupTime = quoteQuantity.SetupTime;
                        requestForQuoteLineQuantity.SetupLaborCost = quoteQuantity.SetupLaborCost;
                        requestForQuoteLineQuantity.SetupEquipmentCharge = quoteQuantity.SetupEquipmentCharge;
                        requestForQuoteLineQuantity.SetupCost = quoteQuantity.SetupCost;
                        requestForQuoteLineQuantity.SetupPrice = quoteQuantity.SetupPrice;
                        requestForQuoteLineQuantity.RunTime = quoteQuantity.RunTime;
                        requestForQuoteLineQuantity.RunLaborCost = quoteQuantity.RunLaborCost;
                        requestForQuoteLineQuantity.RunEquipmentCharge = quoteQuantity.RunEquipmentCharge;
                        requestForQuoteLineQuantity.RunCost = quoteQuantity.RunCost;
                        requestForQuoteLineQuantity.RunPrice = quoteQuantity.RunPrice;
                        requestForQuoteLineQuantity.MaterialUnitCost = quoteQuantity.MaterialCost;
                        requestForQuoteLineQuantity.MaterialUnitPrice = quoteQuantity.MaterialPrice;
                        requestForQuoteLineQuantity.HardwareUnitCost = quoteQuantity.HardwareCost;
                        requestForQuoteLineQuantity.HardwareUnitPrice = quoteQuantity.HardwarePrice;
                        requestForQuoteLineQuantity.OutsideProcessingUnitCost = quoteQuantity.OutsideProcessingCost;
                        requestForQuoteLineQuantity.OutsideProcessingUnitPrice = quoteQuantity.OutsideProcessingPrice;
                        requestForQuoteLineQuantity.PrimaryPrice = false;
                        requestForQuoteLineQuantity.VendorUnit = 1;
                        requestForQuoteLineQuantity.IsChanged = true;

                        _requestForQuoteLine.AddRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
                    }

                    // Setting mode 2 here sends this silent copy through the same save path as an
                    // explicit replace.
                    updateMode = 2;
                }
            }

            IsProcessing = false;

            // New lines are not written here, so their copied quantities stay in memory and the
            // method still returns true for mode 2.
            if (_requestForQuoteLine.IsNew == false)
            {
                if (updateMode > 0)
                {
                    IsProcessing = true;

                    try
                    {
                        using (LorraniaTransaction transaction = new LorraniaTransaction())
                        {
                            int deleteRequestForQuoteLineQuantityListCount = _requestForQuoteLine.DeleteRequestForQuoteLineQuantityList.Count;

                            // Removed quantities are deleted only in mode 2. In any other positive
                            // mode, the save loop below still runs over the current list.
                            if (updateMode == 2
                                && deleteRequestForQuoteLineQuantityListCount > 0)
                            {
                                for (int i = 0; i < deleteRequestForQuoteLineQuantityListCount; i++)
                                {
                                    Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLine.DeleteRequestForQuoteLineQuantityList[i];
                                    _requestForQuoteLineQuantityManager.Delete(requestForQuoteLineQuantity);
                                }
                            }

                            // quoteQuantityCount is reused here to hold the line's own quantity
                            // count, not the quote's.
                            quoteQuantityCount = _requestForQuoteLine.RequestForQuoteLineQuantityList.Count;

                            for (int i = 0; i < quoteQuantityCount; i++)
                            {
                                Lorrania.BusinessObjects.RequestForQuoteLineQuantity requestForQuoteLineQuantity = _requestForQuoteLine.RequestForQuoteLineQuantityList[i];
                                // Each quantity is linked back to _requestForQuoteLine before
                                // Save, including the ones just created by the copy.
                                requestForQuoteLineQuantity.RequestForQuoteLine = _requestForQuoteLine;
                                _requestForQuoteLineQuantityManager.Save(requestForQuoteLineQuantity);
                            }

                            // Complete runs only after every delete and save has returned. An
                            // exception skips it and goes to the catch below.
                            transaction.Complete();
                        }
                    }
                    catch (Exception ex)
                    {
                        Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteLineMaintenance", "UnableSaveRequestForQuoteLineQuantityErrorDialogMessage", ex.ToString()));

                        IsProcessing = false;
                        // On failure, the error is shown and false is returned, so CopyQuantity
                        // does not swap the line or recalculate.
                        return false;
                    }

                    IsProcessing = false;
                }
            }

            return updateMode > 0;
        }
        #endregion

        #region # Freight Per Pound
        /// <summary>
        /// Records FreightPerPound when the box gets focus, so LostFocus can tell whether the user
        /// changed it.
        /// </summary>
        private void FreightPerPoundTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            _orginalFreightPerPound = RequestForQuote.FreightPerPound;
        }

        /// <summary>
        /// When FreightPerPound has changed and the user confirms, this saves the request, applies
        /// the new rate through UpdateSurchargeByRequestForQuoteId and reopens the request.
        /// Declining only skips those steps, and the edited value stays in RequestForQuote.
        /// </summary>
        private void FreightPerPoundTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (RequestForQuote.FreightPerPound != _orginalFreightPerPound)
            {
                bool confirm = Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "UpdateSurchargeConfirmationDialogMessage"));
                if (confirm == false)
                {
                    return;
                }

                // ValidateSaveData runs first, and SaveData is called only when it returns true.
                // The surcharge update needs the request to be saved before it runs.
                if (ValidateSaveData() && SaveData())
                {
                    // A null rate is sent as 0. For example, clearing the box after it held 1.25
                    // updates the surcharge with 0.
                    decimal freightPerPound = 0;

                    if (RequestForQuote.FreightPerPound != null)
                    {
                        freightPerPound = RequestForQuote.FreightPerPound.Value;
                    }
                    _requestForQuoteManager.UpdateSurchargeByRequestForQuoteId(RequestForQuote.Id, freightPerPound);

                    // The request is reopened after the update so the screen shows the values
                    // changed by UpdateSurchargeByRequestForQuoteId.
                    OpenExist(RequestForQuote);
                }
            }
        }
        #endregion

        #region # Freight Amount
        /// <summary>
        /// Records FreightAmount on focus so LostFocus recalculates only when the value actually
        /// changed.
        /// </summary>
        private void FreightAmountTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            _orginalFreightAmount = RequestForQuote.FreightAmount;
        }

        private void FreightAmountTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (RequestForQuote.FreightAmount != _orginalFreightAmount)
            {
                RecalculateRequestForQuote();
            }
        }
        #endregion

        #region # Customer = Find
        /// <summary>
        /// The customer lookup event on the text box hands off to EditCustomer.
        /// </summary>
        private void CustomerTextBox_LookUp(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            EditCustomer();
        }
        #endregion

        #region # Customer = Summary
        private void ShowCustomerSummaryButton_Click(object sender, RoutedEventArgs e)
        {
            Lorrania.Client.UIManager.UIManager.ShowCustomerSummaryWindow(RequestForQuote.Customer);
        }
        #endregion

        #region # DocumentCount(using in load data)
        /// <summary>
        /// Counts the documents that _documentManager finds for this request, passing true as the
        /// second argument. It returns 0 when there is no request or the lookup returns null.
        /// </summary>
        private decimal GetDocumentCount()
        {
            if (this.RequestForQuote == null)
            {
                return 0;
            }
            List<Document> documentList = _documentManager.FindByRequestForQuoteId(this.RequestForQuote.Id, true);

            if (documentList == null)
            {
                return 0;
            }

            return documentList.Count;
        }

        /// <summary>
        /// Writes the count into the Documents button label through the "Common"/"Documents" GUI
        /// text. For example, 3 documents pass "3" as the text argument.
        /// </summary>
        private void LoadDocumentAmount()
        {
            decimal documentAmount = GetDocumentCount();
            this.documentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents", documentAmount.ToString());
        }
        #endregion

        #region # 備註(popup)
        /// <summary>
        /// Opens the comment editor popup with "201" and the current comment text. A null result
        /// leaves the comment unchanged, while any string, including an empty one, replaces it.
        /// </summary>
        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            string comment = Lorrania.Client.UIManager.UIManager.ShowCommentEditorPopup("201", this.commentsTextBox.Text);

            if (comment != null)
            {
                this.RequestForQuote.Comment = comment;
            }
        }
        #endregion
    }
}
