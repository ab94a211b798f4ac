/*
 * Handles the quote window's copy, print, document, help, refresh, update-from-master, comment and
 * quick-quote actions, all working on the shared fields _masterQuote, _childQuote and _item and on
 * the manager fields. Copying builds a new quote from the master and a picked item, saves it
 * inside a LorraniaTransaction and then switches the window to it. Printing runs in a fixed order:
 * an options dialog, then LoadReportData to build the data, then CreateReport to pick the design
 * class, then loading the binary layout, then SetReportParameters, and finally ProcessReport.
 * Updating from the master swaps the child quote's assembly rows in the master, then recalculates,
 * saves and reopens the quote.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lorrania.BusinessObjects;
using Lorrania.Client.Report;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Quoting.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using LorraniaClientUIManager = Lorrania.Client.UIManager;
using LorraniaClientReport = Lorrania.Client.Report.Report;


namespace Lorrania.Quoting
{
    // ===========================================================================================
    // Quote
    /// <summary>
    /// Quote Window Class
    /// </summary>
    public partial class Quote : LorraniaWindowUserControl
    {
        /// <summary>
        /// Button handler; all the work is in Copy.
        /// </summary>
        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            Copy();
        }

        /// <summary>
        /// Creates and saves a copy of the master quote for an item picked in a dialog, then opens
        /// the copy.
        /// </summary>
        private void Copy()
        {
            // Check changes
            if (base.IsEdit)
            {
                // While the window is in edit mode, a true result from ValidateSaveData stops the
                // copy before any dialog is shown.
                if (ValidateSaveData())
                    return;
            }

            // Starts as the master quote's item and is passed by ref, so the dialog can replace
            // it; the comparison before opening the item relies on this starting value.
            Lorrania.BusinessObjects.Item pickedItem = _masterQuote.Item;
            int masterQuoteCopyOption;

            // The dialog returns the chosen copy options as a bit mask through
            // masterQuoteCopyOption.
            DialogResult dialogResult = Lorrania.Quoting.UIManager.UIManager.ShowQuoteCopyOptionDialog(ref pickedItem, out masterQuoteCopyOption);

            // Any result other than OK, such as Cancel, leaves the master quote untouched.
            if (dialogResult != DialogResult.OK)
            {
                // Quit method if no item has been selected
                return;
            }

            // Get item by PK and all children
            pickedItem = _itemManager.FindById(pickedItem.Id);

            // Decodes the bit mask: 1 means operations, 2 means bill of material, 4 means child
            // quotes. For example, 5 (1 + 4) includes operations and child quotes but not the bill
            // of material. The flags are set on the source quote before any copying begins.
            _masterQuote.IncludeOperationWhenCopy = (masterQuoteCopyOption & 1) == 1;
            _masterQuote.IncludeBillOfMaterialWhenCopy = (masterQuoteCopyOption & 2) == 2;
            _masterQuote.IncludeChildQuoteWhenCopy = (masterQuoteCopyOption & 4) == 4;

            // A fresh quote object receives the master's data without its key.
            Lorrania.BusinessObjects.Quote newMasterQuote = new Lorrania.BusinessObjects.Quote();
            newMasterQuote.CopyWithOutPKFrom(_masterQuote);

            // Copy info from item
            CopyFromItem(newMasterQuote, pickedItem);
            // Assemblies and quantities are copied after the item data has been applied.
            newMasterQuote.CopyAssembliesAndQuantitiesFrom(_masterQuote);

            // Recalculates the copy before saving, so the stored values match the new item and
            // options.
            RecalculateAll(newMasterQuote);

            try
            {
                // Complete is only reached if Save does not throw. On an exception, the full
                // exception text is shown and the method returns without opening anything.
                using (LorraniaTransaction ts = new LorraniaTransaction())
                {
                    if (_quoteManager != null && newMasterQuote != null)
                        _quoteManager.Save(newMasterQuote);

                    ts.Complete();
                }
            }
            catch (Exception ex)
            {
                LorraniaClientUIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                return;
            }

            // Open Item if new Item
            if (!pickedItem.Equals(_masterQuote.Item))
            {
                OpenExistItem(pickedItem);
            }

            // Open Quote
            OpenExistParentQuote(newMasterQuote, true);
        }

        /// <summary>
        /// Shows a localized error, with the quote number inserted into the message text.
        /// </summary>
        public void ShowQuoteNotFound(string QuoteNumber)
        {
            LorraniaClientUIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Quote", "CannotFindQuoteNumberDialogMessage", QuoteNumber));
        }

        /// <summary>
        /// Button handler; all the work is in PrintReport.
        /// </summary>
        protected void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            PrintReport();
        }

        /// <summary>
        /// These values are only starting values; the options dialog may overwrite each of them
        /// through ref. CreateReport is handed to the dialog as the report factory.
        /// </summary>
        protected virtual void PrintReport()
        {
            ReportDivision reportDivision = null;
            LorraniaClientReport.ReportOutput reportOutput = LorraniaClientReport.ReportOutput.Print;
            LorraniaClientReport.ReportAction reportAction = LorraniaClientReport.ReportAction.Preview;
            bool autoprint = false;

            // Show dialog to enter print options
            LorraniaClientUIManager.UIManager.ShowPrintReportOptionDialog(ReportGroupCode, ref reportDivision
                                                                   , ref reportOutput, ref reportAction, ref autoprint, CreateReport);

            // A null reportDivision after the dialog means nothing is printed.
            if (reportDivision != null)
            {
                // Load the report data
                object dataSource = LoadReportData(reportDivision);

                // LoadReportData returns null when the division, report or report type is missing,
                // or when no quantity is picked for the tree report, so printing stops here.
                if (dataSource == null)
                    return;

                // Builds the design class for the report type, then loads the stored binary layout
                // into it before the data source is attached.
                LorraniaReport report = CreateReport(reportDivision);
                LorraniaClientReport.LoadReportFromBinary(report, reportDivision.ReportContent);
                report.DataSource = dataSource;

                // Set report parameters
                SetReportParameters(report);

                // Only used to receive the out values from ProcessReport.
                string fileFullPath = string.Empty;
                int totalSheet = 0;

                // Process Report
                LorraniaClientReport.ProcessReport(report, reportDivision.Description, reportOutput, reportAction, autoprint, out fileFullPath, out totalSheet);
            }
        }

        /// <summary>
        /// Maps ReportType.Code to a report design class. It returns null when the division or
        /// report is null, or when the code matches none of the three cases.
        /// </summary>
        private LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport lorraniaReport = null;

            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report report = reportDivision.Report;
                if (report != null)
                {
                    ReportType reportType = report.ReportType;

                    switch (reportType.Code)
                    {
                        case "015001":
                            lorraniaReport = new Lorrania.Quoting.Report.Design.QuoteReport();
                            break;

                        case "015002":
                            lorraniaReport = new Lorrania.Quoting.Report.Design.QuoteAssemblyReport();
                            break;

                        case "015003":
                            lorraniaReport = new Lorrania.Quoting.Report.Design.QuoteAssemblyTreeReport();
                            break;
                    }
                }
            }

            return lorraniaReport;
        }

        /// <summary>
        /// Prepares the quote data for the chosen report and returns it as a collection holding one
        /// quote. The assembly lists are rebuilt on _masterQuote each time, so the report sees its
        /// current state.
        /// </summary>
        protected virtual object LoadReportData(ReportDivision reportDivision)
        {
            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report report = reportDivision.Report;
                if (report != null)
                {
                    ReportType reportType = report.ReportType;
                    if (reportType != null)
                    {
                        if (reportType.Code == "015003")
                        {
                            // The tree report works on a single quantity, so the user picks one.
                            // If the pick is null, control falls through to return null.
                            BusinessObjects.QuoteQuantity pickedQuoteQuantit = UIManager.UIManager.ShowQuotePickQuoteQuantityDialog(_masterQuote);
                            if (pickedQuoteQuantit != null)
                            {
                                pickedQuoteQuantit.QuoteOperationAssemblyList = _masterQuote.QuoteOperationAssemblyList;
                                if (pickedQuoteQuantit != null)
                                {
                                    // Regenerates the bill of material, operation and quote
                                    // assembly lists on the master, then attaches them to the
                                    // picked quantity.
                                    _masterQuote.CreateQuoteBillOfMaterialAssemblyList();
                                    _masterQuote.CreateQuoteOperationAssemblyList();
                                    _masterQuote.CreateQuoteQuoteAssemblyList();

                                    pickedQuoteQuantit.QuoteBillOfMaterialAssemblyList = _masterQuote.QuoteBillOfMaterialAssemblyList;
                                    pickedQuoteQuantit.QuoteOperationAssemblyList = _masterQuote.QuoteOperationAssemblyList;
                                    pickedQuoteQuantit.QuoteQuoteAssemblyList = _masterQuote.QuoteQuoteAssemblyList;

                                    ObservableCollection<Lorrania.BusinessObjects.Quote> returnValue = new ObservableCollection<Lorrania.BusinessObjects.Quote>();

                                    // A copy of the master, children included, gets a quantity
                                    // list holding only the picked quantity, so the report shows
                                    // just that one quantity.
                                    Lorrania.BusinessObjects.Quote quote = new Lorrania.BusinessObjects.Quote();
                                    quote.CopyIncludeChildrenFrom(_masterQuote);
                                    quote.QuoteQuantityList = new ObservableCollection<BusinessObjects.QuoteQuantity>();
                                    quote.QuoteQuantityList.Add(pickedQuoteQuantit);

                                    returnValue.Add(quote);

                                    return returnValue;
                                }
                            }
                        }
                        else if (reportType.Code == "015002")
                        {
                            // Division parameters that are missing or null default to false
                            // through the ?? operator.
                            bool useMarkup = false;
                            bool setupChargeInclusiveOfMinimum = false;

                            if (base.UserContext.CurrentDivision.DivisionParameter != null)
                            {
                                useMarkup = base.UserContext.CurrentDivision.DivisionParameter.UseMarkup ?? false;
                                setupChargeInclusiveOfMinimum = base.UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum ?? false;
                            }

                            // Builds every assembly list on the master. The quantity list comes
                            // last and takes the cached lookup values and both division flags.
                            _masterQuote.CreateQuoteBillOfMaterialAssemblyList();
                            _masterQuote.CreateQuoteNotIncludeInPiecePriceAssemblyList();
                            _masterQuote.CreateQuoteMaterialAssemblyList(setupChargeInclusiveOfMinimum);
                            _masterQuote.CreateQuoteHardwareAssemblyList();
                            _masterQuote.CreateQuoteOutsideProcessingAssemblyList();
                            _masterQuote.CreateQuoteStandardAssemblyList();
                            _masterQuote.CreateQuoteMiscellaneousAssemblyList();
                            _masterQuote.CreateQuoteOperationAssemblyList();
                            _masterQuote.CreateQuoteQuantityAssemblyList(CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum, useMarkup);

                            // Wraps the live _masterQuote rather than a copy, so the lists built
                            // above stay on the window's quote.
                            return new ObservableCollection<Lorrania.BusinessObjects.Quote>(new Lorrania.BusinessObjects.Quote[] { _masterQuote });
                        }
                        else
                        {
                            // The same preparation as the previous branch, applied to every other
                            // report type code.
                            bool useMarkup = false;
                            bool setupChargeInclusiveOfMinimum = false;

                            if (base.UserContext.CurrentDivision.DivisionParameter != null)
                            {
                                useMarkup = base.UserContext.CurrentDivision.DivisionParameter.UseMarkup ?? false;
                                setupChargeInclusiveOfMinimum = base.UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum ?? false;
                            }

                            _masterQuote.CreateQuoteBillOfMaterialAssemblyList();
                            _masterQuote.CreateQuoteNotIncludeInPiecePriceAssemblyList();
                            _masterQuote.CreateQuoteMaterialAssemblyList(setupChargeInclusiveOfMinimum);
                            _masterQuote.CreateQuoteHardwareAssemblyList();
                            _masterQuote.CreateQuoteOutsideProcessingAssemblyList();
                            _masterQuote.CreateQuoteStandardAssemblyList();
                            _masterQuote.CreateQuoteMiscellaneousAssemblyList();
                            _masterQuote.CreateQuoteOperationAssemblyList();
                            _masterQuote.CreateQuoteQuantityAssemblyList(CachedData.LookupTableValueList, setupChargeInclusiveOfMinimum, useMarkup);

                            return new ObservableCollection<Lorrania.BusinessObjects.Quote>(new Lorrania.BusinessObjects.Quote[] { _masterQuote });
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// An empty hook; a derived window can override it to set report parameters before
        /// ProcessReport runs.
        /// </summary>
        protected virtual void SetReportParameters(LorraniaReport report)
        {

        }

        private void DocumentItemButton_Click(object sender, RoutedEventArgs e)
        {
            // Looks up the document type by its cached code. FirstOrDefault yields null if no
            // cached type has that code, and that null is passed on as is.
            DocumentType docType = CachedData.DocumentTypeList.Where(dt => dt.Code == "002").FirstOrDefault();
            UIManager.UIManager.ShowPickDocumentWindow(_item.Id.ToString(), docType);
        }

        private void DocumentButton_Click(object sender, RoutedEventArgs e)
        {
            DocumentType docType = CachedData.DocumentTypeList.Where(dt => dt.Code == "005").FirstOrDefault();
            // Documents are keyed by the master quote's Id as a string. The button caption is
            // refreshed after the pick window returns.
            UIManager.UIManager.ShowPickDocumentWindow(_masterQuote.Id.ToString(), docType);
            LoadDocumentAmount();
        }

        private void AdvControl_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Any change in the advanced control marks the window as edited.
            ChangeEditStatus();
        }

        protected virtual void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the training help window for this screen's topic code.
            UIManager.UIManager.ShowTrainingHelpWindow("201");
        }

        private void DFXAnalyzerButton_Click(object sender, RoutedEventArgs e)
        {
            // Only runs when a child quote with an item is loaded. A true result from the details
            // window reopens the child quote to show its updated data, and any exception is shown
            // as a message box.
            if (_childQuote != null && _childQuote.Item != null)
            {
                try
                {
                    bool ret = LorraniaClientUIManager.UIManager.ShowMetamationItemDetailsWindow(_childQuote.Item);

                    if (ret)
                        OpenExistChildQuote(_childQuote);
                }
                catch (Exception ex)
                {
                    LorraniaClientUIManager.UIManager.ShowErrorMessageBox(ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns 0 when there is no master quote or the manager returns no list; otherwise it
        /// returns the number of documents found for the master quote's Id.
        /// </summary>
        private decimal GetDocumentCount()
        {
            if (_masterQuote == null)
                return 0;

            var documentList = _documentManager.FindByQuoteId(_masterQuote.Id, true);
            if (documentList == null)
                return 0;

            return documentList.Count;
        }

        private void LoadDocumentAmount()
        {
            decimal docCount = GetDocumentCount();
            // The count is inserted into the localized caption of the documents button.
            this.documentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents", docCount.ToString());
        }

        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            // Reloads the item and then the parent quote from the current fields, discarding what
            // is shown on screen.
            OpenExistItem(_item);
            OpenExistParentQuote(_masterQuote, true);
        }

        private void UpdateFromMasterQuoteMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Updating a quote from itself is refused with an information message.
            if (_childQuote.Id == _masterQuote.Id)
            {
                // Show "Cannot update from itself" message dialog
                LorraniaClientUIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("Quote", "MasterQuoteSelectedDialogMessage"));
                return;
            }

            // Continues only when the user confirms.
            if (!LorraniaClientUIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Quote", "UpdateFromMasterConfirmationDialogMessage")))
            {
                // Quit the update if the user hit "Cancel" button on the confirmation dialog
                return;
            }

            // Collection for storing the deleted bill of material and operation

            List<QuoteAssembly> removeList = _masterQuote.QuoteAssemblyList.Where(q => q.ParentQuoteFK == _childQuote.Id && q.ItemQuoteFK == null).ToList();

            // Get the bill of material and operation
            List<QuoteAssembly> quoteAssemblyList = _quoteAssemblyManager.FindImmediatlyChildernOperationAndBom(_childQuote.Id);

            // Get the selected quote assembly
            var selectedQuoteAssembly = _masterQuote.QuoteAssemblyList.Where(q => q.ItemQuoteFK == _childQuote.Id).FirstOrDefault();

            // Remove items from collection
            for (int i = 0; i < removeList.Count; i++)
            {
                // Matching rows are moved from the live list into DeletedQuoteAssemblyList, so the
                // save can remove them. The removal list is built with ToList beforehand, so
                // changing the collection inside the loop does not disturb it.
                QuoteAssembly item = removeList[i];
                _masterQuote.QuoteAssemblyList.Remove(item);
                _masterQuote.DeletedQuoteAssemblyList.Add(item);
            }

            for (int i = 0; i < quoteAssemblyList.Count; i++)
            {
                // Each bill of material and operation row read for the child quote is copied
                // without its key. The master quote is reloaded by Id for every row, and each row
                // is attached to a fresh load of the assembly row that links the child quote, when
                // that row exists.
                QuoteAssembly sourceItem = quoteAssemblyList[i];
                QuoteAssembly destinationItem = new QuoteAssembly();
                destinationItem.CopyWithOutPKFrom(sourceItem);
                destinationItem.MasterQuote = _quoteManager.FindById(_masterQuote.Id);
                if (selectedQuoteAssembly != null)
                {
                    destinationItem.ParentQuoteAssembly = _quoteAssemblyManager.FindById(selectedQuoteAssembly.Id);
                }

                _masterQuote.QuoteAssemblyList.Add(destinationItem);
            }

            // Bill of Material price must be recalculated because the user can update from a master quote.
            RecalculateAll(_masterQuote);
            // Saves the master only after the rows are swapped and the prices recalculated; the
            // quote is then reopened to show the new rows.
            SaveData();

            // Refresh the bill of material and operation
            OpenExistParentQuote(_masterQuote, false);
        }

        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // A null result from the editor leaves the comment unchanged.
            string Comment = LorraniaClientUIManager.UIManager.ShowCommentEditorPopup("301", commentTextBox.Text);

            if (Comment != null)
            {
                _masterQuote.Comment = Comment;
            }
        }

        private void QuickQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            // Passing null opens the dialog without an existing quote. A returned quote is
            // reloaded by Id, and its item and quote are then opened in the window.
            Lorrania.BusinessObjects.Quote pickedQuote = UIManager.UIManager.ShowQuickQuoteDialog(null);

            if (pickedQuote != null)
            {
                _masterQuote = _quoteManager.FindById(pickedQuote.Id);
                OpenExistItem(_masterQuote.Item);
                OpenExistParentQuote(_masterQuote, true);
            }
        }

        private void EditQuickQutoeMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (_masterQuote != null)
            {
                // Passes the current master to the dialog for editing, then reloads and reopens
                // whatever quote the dialog returns.
                Lorrania.BusinessObjects.Quote pickedQuote = UIManager.UIManager.ShowQuickQuoteDialog(_masterQuote);

                if (pickedQuote != null)
                {
                    _masterQuote = _quoteManager.FindById(pickedQuote.Id);
                    OpenExistItem(_masterQuote.Item);
                    OpenExistParentQuote(_masterQuote, true);
                }
            }
        }
    }
}
