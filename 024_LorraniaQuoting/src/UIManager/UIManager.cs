/*
 * Opens the request-for-quote and quote screens of the quoting client. Each static method fetches
 * a localized title with LorraniaGUILanguage.GetGUIText, builds the matching control from the
 * given business objects, and passes both to ShowDockWindow, ShowRightTopDockWindow, ShowDialog or
 * ShowResizeDialog, which come from the base UIManager. The dialog helpers read the control's
 * DialogResult once that call returns. They hand back either that result or the control's
 * ReturnData, leaving null when the user did not confirm with OK. The recent-quote helpers search
 * the dock window groups to reuse an open window before creating one, and the bill-of-material
 * detail helpers choose among three detail controls by the item's type code.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using TabControl = System.Windows.Controls.TabControl;
using TabItem = System.Windows.Controls.TabItem;

using Lorrania.Client.UIManager;
using Lorrania.Resources;

using Lorrania.BusinessObjects;

using Lorrania.Client.Security;
using Lorrania.Controls;

using DevComponents.WpfDock;

using Lorrania.Quoting.Report;


using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Log;

namespace Lorrania.Quoting.UIManager
{
    /// <summary>
    /// A static front end for the quoting screens that shares its short name with its base class,
    /// so the base is named through its full namespace. Every member is static, so the dock groups
    /// and dialog helpers it uses are reached as inherited statics rather than through an instance.
    /// </summary>
    public class UIManager : Lorrania.Client.UIManager.UIManager
    {
        #region Request For Quote

        /// <summary>
        /// Opens the request-for-quote maintenance window with no existing request by forwarding
        /// null to the overload below.
        /// </summary>
        public static void ShowRequestForQuoteMaintenanceWindow()
        {
            ShowRequestForQuoteMaintenanceWindow(null);
        }

        /// <summary>
        /// Each call builds a new RequestForQuoteMaintenance and docks it; unlike
        /// ShowQuoteRecentViewWindow, nothing here looks for an already open window first.
        /// </summary>
        public static void ShowRequestForQuoteMaintenanceWindow(RequestForQuote currentRequestForQuote)
        {
            string text = LorraniaGUILanguage.GetGUIText("RequestForQuoteMaintenance", "Title");
            RequestForQuoteMaintenance control = new RequestForQuoteMaintenance(currentRequestForQuote);
            ShowDockWindow(text, control);
        }

        /// <summary>
        /// The three overloads of this dialog differ only in the third argument (a status, an item
        /// or a quote), which selects the matching RequestForQuoteLineMaintenance constructor. The
        /// title, the 930 by 600 size and the result handling are the same in all three.
        /// </summary>
        public static RequestForQuoteLine ShowRequestForQuoteLineMaintenanceDialog(RequestForQuoteLine currentRequestForQuoteLine, RequestForQuote currentRequestForQuote, RequestForQuoteStatus requestForQuoteStatus,  decimal currentFreightPerPound)
        {
            // Stays null unless the user confirms with OK, so a null return means the dialog was
            // cancelled or closed; the as cast also yields null if ReturnData holds some other
            // type.
            RequestForQuoteLine returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("RequestForQuoteLineMaintenance", "Title");
            RequestForQuoteLineMaintenance control = new RequestForQuoteLineMaintenance(
                currentRequestForQuoteLine, currentRequestForQuote, requestForQuoteStatus, currentFreightPerPound);

            ShowResizeDialog(text, control, 930, 600);
            // DialogResult is read right after ShowResizeDialog, which relies on that call
            // returning only once the dialog has closed.
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                //모달창에 있는 데이타를 가져가는 경우에는 return 값이 있어야 한다.
                returnData = control.ReturnData as RequestForQuoteLine;
            }
            return returnData;
        }

        /// <summary>
        /// Same flow as the status overload, but the control is seeded with an item.
        /// </summary>
        public static RequestForQuoteLine ShowRequestForQuoteLineMaintenanceDialog(RequestForQuoteLine currentRequestForQuoteLine, RequestForQuote currentRequestForQuote, Item currentItem,  decimal currentFreightPerPound)
        {
            RequestForQuoteLine returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("RequestForQuoteLineMaintenance", "Title");
            RequestForQuoteLineMaintenance control = new RequestForQuoteLineMaintenance(
                currentRequestForQuoteLine, currentRequestForQuote, currentItem, currentFreightPerPound);

            ShowResizeDialog(text, control, 930, 600);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                //모달창에 있는 데이타를 가져가는 경우에는 return 값이 있어야 한다.
                returnData = control.ReturnData as RequestForQuoteLine;
            }
            return returnData;
        }
        /// <summary>
        /// Same flow again, seeded with a quote; callers treat a null return the same way as with
        /// the other two overloads.
        /// </summary>
        public static RequestForQuoteLine ShowRequestForQuoteLineMaintenanceDialog(RequestForQuoteLine currentRequestForQuoteLine, RequestForQuote currentRequestForQuote, Lorrania.BusinessObjects.Quote currentQuote,  decimal currentFreightPerPound)
        {
            RequestForQuoteLine returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("RequestForQuoteLineMaintenance", "Title");
            RequestForQuoteLineMaintenance control = new RequestForQuoteLineMaintenance(currentRequestForQuoteLine, currentRequestForQuote, currentQuote, currentFreightPerPound);

            ShowResizeDialog(text, control, 930, 600);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                //모달창에 있는 데이타를 가져가는 경우에는 return 값이 있어야 한다.
                returnData = control.ReturnData as RequestForQuoteLine;
            }
            return returnData;
        }

        /// <summary>
        /// Only the DialogResult goes back to the caller; unlike the maintenance dialogs, no
        /// ReturnData is read from the control.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowRequestForQuoteLineQuantityDialog(RequestForQuoteLine currentRequestForQuoteLine, Item currentItem,
            ItemVendor currentItemVendor, Lorrania.BusinessObjects.Quote currentQuote, decimal currentFreightPerPound)
        {
            string text = LorraniaGUILanguage.GetGUIText("RequestForQuoteLineQuantity", "Title");
            RequestForQuoteLineQuantity control = new RequestForQuoteLineQuantity(currentRequestForQuoteLine, currentItem,
                currentItemVendor, currentQuote, currentFreightPerPound);
            ShowDialog(text, control, 280, 405);
            return control.DialogResult;
        }

        /// <summary>
        /// Shares the RequestForQuoteLineQuantity title key with the dialog above but uses the
        /// custom price control, shown wider at 490 by 405; again only DialogResult is returned.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowRequestForQuoteLineQuantityCustomPrice(RequestForQuoteLine currentRequestForQuoteLine, Item currentItem,
            ItemVendor currentItemVendor, Lorrania.BusinessObjects.Quote currentQuote, decimal currentFreightPerPound)
        {
            string text = LorraniaGUILanguage.GetGUIText("RequestForQuoteLineQuantity", "Title");
            RequestForQuoteLineQuantityCustomPrice control = new RequestForQuoteLineQuantityCustomPrice(currentRequestForQuoteLine, currentItem,
                currentItemVendor, currentQuote, currentFreightPerPound);
            ShowDialog(text, control, 490, 405);
            return control.DialogResult;
        }

        /// <summary>
        /// Returns the edited quantity only on OK and null otherwise, as the line maintenance
        /// dialogs do.
        /// </summary>
        public static Lorrania.BusinessObjects.RequestForQuoteLineQuantity ShowRequestForQuoteLineQuantityMaintenanceDialog(Lorrania.BusinessObjects.RequestForQuoteLineQuantity currentRequestForQuoteLineQuantity, Party currentCustomer, Item currentItem, Lorrania.BusinessObjects.Quote currentQuote)
        {
            Lorrania.BusinessObjects.RequestForQuoteLineQuantity returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("RequestForQuoteLineQuantityMaintenance", "Title");
            RequestForQuoteLineQuantityMaintenance control = new RequestForQuoteLineQuantityMaintenance(currentRequestForQuoteLineQuantity, currentCustomer, currentItem, currentQuote);

            ShowDialog(text, control, 670, 290);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                //모달창에 있는 데이타를 가져가는 경우에는 return 값이 있어야 한다.
                returnData = control.ReturnData as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;
            }
            return returnData;
        }

        /// <summary>
        /// Reports two things: the DialogResult as the return value and, through the ref parameter,
        /// the control's SelectionOption.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowRequestForQuotePickQuantitySourceDialog(
              RequestForQuoteLine requestForQuoteLine
            , Lorrania.BusinessObjects.Quote quote
            , ObservableCollection<Lorrania.BusinessObjects.QuoteQuantity> quoteQuantityList
            , ref int selectOption)
        {
            // Reuses the QuoteCopyOption title key, the same one ShowQuoteCopyOptionDialog uses.
            string text = LorraniaGUILanguage.GetGUIText("QuoteCopyOption", "Title");
            RequestForQuotePickQuantitySource control = new RequestForQuotePickQuantitySource(requestForQuoteLine, quote, quoteQuantityList);

            ShowDialog(text, control, 500, 480);
            // selectOption is overwritten whatever the user chose, even on cancel, so the caller
            // must check the returned DialogResult before relying on it.
            selectOption = control.SelectionOption;
            return control.DialogResult;
        }

        /// <summary>
        /// Docks a new report window with no arguments; like the maintenance window, a fresh
        /// control is created on each call.
        /// </summary>
        public static void ShowRequestForQuoteReportWindow()
        {
            string text = LorraniaGUILanguage.GetGUIText("RequestForQuoteReport", "Title");
            RequestForQuoteReport control = new RequestForQuoteReport();
            ShowDockWindow(text, control);
        }

        #endregion

        #region Quote

        /// <summary>
        /// Opens an empty quote window by forwarding null.
        /// </summary>
        public static void ShowQuoteWindow()
        {
            ShowQuoteWindow(null);
        }

        public static void ShowQuoteWindow(Lorrania.BusinessObjects.Quote currentQuote)
        {
            string text = LorraniaGUILanguage.GetGUIText("Quote", "Title");
            // Quote here is the screen control from this namespace; the business object of the
            // same name is written as Lorrania.BusinessObjects.Quote.
            Quote control = new Quote(currentQuote);
            ShowDockWindow(text, control);
        }

        /// <summary>
        /// Shows the recent-quote list in the right top dock group, reusing one that is already
        /// open. Windows are matched by their ControlTitle against the localized title, and a match
        /// is only reloaded instead of being duplicated.
        /// </summary>
        public static void ShowQuoteRecentViewWindow()
        {
            bool isExistWindow = false;
            string text = LorraniaGUILanguage.GetGUIText("QuoteRecentView", "Title");
            for (int i = 0; i < RightTopDockWindowGroup.Items.Count; i++)
            {
                LorraniaDockWindow dw = RightTopDockWindowGroup.Items[i] as LorraniaDockWindow;
                RecentView mu = dw.Content as RecentView;
                // Matching is by title text, so a RecentView opened under another title would not
                // be found and a second one would be created.
                if (mu.ControlTitle == text)
                {
                    // Refreshes the existing list so it shows current entries, then stops at the
                    // first match.
                    mu.ReloadDataGrid();
                    isExistWindow = true;
                    break;
                }
            }

            if (!isExistWindow)
            {
                // The new list gets ShowRecentQuote as its callback, which is how picking an entry
                // opens that quote.
                RecentView control = new RecentView("201", ShowRecentQuote);
                ShowRightTopDockWindow(text, control);
            }
        }

        /// <summary>
        /// Opens a quote picked from the recent list and prefers an existing quote screen. It tries
        /// the selected dock window first, then the first quote screen found in DockWindowGroup,
        /// and opens a new window only if neither holds one.
        /// </summary>
        public static void ShowRecentQuote(BusinessEntityBase entity)
        {
            // The recent list hands over a BusinessEntityBase, so it is cast back to the business
            // quote here.
            Lorrania.BusinessObjects.Quote entity1 = entity as Lorrania.BusinessObjects.Quote;

            bool isExistWindow = false;
            // If there is no selected LorraniaDockWindow, the search below is skipped entirely and
            // a new quote window is opened.
            LorraniaDockWindow dw = DockWindowGroup.SelectedDockWindow as LorraniaDockWindow;
            if (dw != null)
            {
                // A hidden selected window is made visible and the group is told to refresh its
                // visibility, even when that window turns out not to hold a quote screen.
                if (!dw.IsVisible)
                {
                    dw.Visibility = System.Windows.Visibility.Visible;
                    DockWindowGroup.UpdateVisibility();
                }

                // GetType equality matches the Quote control exactly, so a control derived from
                // Quote would not count as a quote screen.
                if (dw.Content.GetType() == typeof(Quote))
                {
                    isExistWindow = true;
                    OpenRecentQuote(dw.Content as Quote, entity1);
                }
                else
                {
                    // Scans the group in order and loads the quote into the first quote screen,
                    // then selects and focuses that window so the user sees it.
                    for (int i = 0; i < DockWindowGroup.Items.Count; i++)
                    {
                        dw = DockWindowGroup.Items[i] as LorraniaDockWindow;
                        if (dw.Content.GetType() == typeof(Quote))
                        {
                            isExistWindow = true;
                            OpenRecentQuote(dw.Content as Quote, entity1);
                            dw.IsSelected = true;
                            dw.FocusContent();
                            break;
                        }
                    }
                }

            }

            if (!isExistWindow)
            {
                // A fresh copy is fetched by quote number through the IQuoteManager from
                // ManagerFactory, while the reuse paths above pass the entity from the recent list
                // as it is.
                IQuoteManager m_Manager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
                Lorrania.BusinessObjects.Quote entity2 = m_Manager.FindByQuoteNumber(entity1.QuoteNumber);
                ShowQuoteWindow(entity2);
            }
        }

        /// <summary>
        /// Does nothing if either the screen or the quote is null; otherwise it loads the quote,
        /// its item and true into the screen through OpenExistingQuote.
        /// </summary>
        private static void OpenRecentQuote(Quote quoteWindow, Lorrania.BusinessObjects.Quote quote)
        {
            if (quoteWindow != null && quote != null)
            {
                quoteWindow.OpenExistingQuote(quote.Item, quote, true);
            }
        }

        /// <summary>
        /// Returns only the DialogResult of the operation editor, which is shown at 1040 by 745
        /// through ShowResizeDialog.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowQuoteOperationDialog(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly parentQuoteAssembly, QuoteAssembly currentQuoteAssembly)
        {
            string text = LorraniaGUILanguage.GetGUIText("QuoteOperation", "Title");
            QuoteOperation control = new QuoteOperation(masterQuote, parentQuoteAssembly, currentQuoteAssembly);

            ShowResizeDialog(text, control, 1040, 745);
            return control.DialogResult;
        }

        /// <summary>
        /// Same pattern for the bill of material editor, with a title taken from the Common section
        /// rather than a section of its own.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowQuoteBillOfMaterialDialog(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly parentQuoteAssembly, QuoteAssembly currentQuoteAssembly)
        {
            string text = LorraniaGUILanguage.GetGUIText("Common", "BillOfMaterial");
            QuoteBillOfMaterial control = new QuoteBillOfMaterial(masterQuote, parentQuoteAssembly, currentQuoteAssembly);

            ShowResizeDialog(text, control, 1000, 645);
            return control.DialogResult;
        }

        /// <summary>
        /// Picks the detail control from the item's type. The type is looked up in
        /// CachedData.ItemTypeList by code: the five listed codes open the hardware detail, "005"
        /// opens the outside processing detail, and any other code opens the material detail. For
        /// example, an item whose type code is "005" gets the 1065 by 510 outside processing
        /// dialog.
        /// </summary>
        public static QuoteAssembly ShowQuoteBillOfMaterialDetailDialog(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly parentQuoteAssembly, Item currentItem)
        {
            QuoteAssembly returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("QuoteBillOfMaterialDetail", "Title");

            // With no item or no item type, no dialog is shown and null is returned.
            if (currentItem != null && currentItem.ItemType != null)
            {
                ItemType currentItemType = CachedData.ItemTypeList.Where(it => it.Code == currentItem.ItemType.Code).FirstOrDefault();
                // When the code is missing from the cache, currentItemType is null, the switch
                // gets null and falls to default, so the material detail opens.
                switch (currentItemType != null ? currentItemType.Code : null)
                {
                    case "003":
                    case "006":
                    case "004":
                    case "001":
                    case "007":

                        QuoteBillOfMaterialHardwareDetail controlHardware = new QuoteBillOfMaterialHardwareDetail(masterQuote, parentQuoteAssembly, currentItem);
                        ShowResizeDialog(text, controlHardware, 1075, 510);
                        if (controlHardware.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            // Each branch takes ReturnData only on OK, leaving null otherwise.
                            returnData = controlHardware.ReturnData as QuoteAssembly;
                        }
                        break;
                    case "005":
                        QuoteBillOfMaterialOutsideProcessingDetail controlOutsideProcessing = new QuoteBillOfMaterialOutsideProcessingDetail(masterQuote, parentQuoteAssembly, currentItem);
                        ShowResizeDialog(text, controlOutsideProcessing, 1065, 510);
                        if (controlOutsideProcessing.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            returnData = controlOutsideProcessing.ReturnData as QuoteAssembly;
                        }
                        break;
                    default:
                        QuoteBillOfMaterialMaterialDetail controlMaterial = new QuoteBillOfMaterialMaterialDetail(masterQuote, parentQuoteAssembly, currentItem);
                        ShowResizeDialog(text, controlMaterial,  1055, 635);
                        if (controlMaterial.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            returnData = controlMaterial.ReturnData as QuoteAssembly;
                        }
                        break;
                }


            }
            return returnData;
        }
        /// <summary>
        /// Adds a quote as a component rather than an item. It always uses the quote detail control
        /// at 660 by 265 and returns the new assembly on OK, or null.
        /// </summary>
        public static QuoteAssembly ShowQuoteBillOfMaterialDetailDialog(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly parentQuoteAssembly, Lorrania.BusinessObjects.Quote currentQuote)
        {
            QuoteAssembly returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("QuoteBillOfMaterialDetail", "Title");
            QuoteBillOfMaterialQuoteDetail control = new QuoteBillOfMaterialQuoteDetail(masterQuote, parentQuoteAssembly,  currentQuote);
            
            ShowResizeDialog(text, control, 660, 265);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnData = control.ReturnData as QuoteAssembly;
            }
            return returnData;
        }

        /// <summary>
        /// Edits an existing assembly line; a null input or an assembly flagged
        /// IsQuoteAssemblyOperation returns null without a dialog. An assembly with an item uses
        /// the same type-code switch as the item overload, but the controls are built from the
        /// assembly. One without an item is treated as a quote component and shown in the quote
        /// detail control.
        /// </summary>
        public static QuoteAssembly ShowQuoteBillOfMaterialDetailDialog(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly currentQuoteAssembly)
        {
            QuoteAssembly returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("QuoteBillOfMaterialDetail", "Title");

            if (currentQuoteAssembly != null)
            {
                if (!currentQuoteAssembly.IsQuoteAssemblyOperation)
                {
                    Item selectItem = currentQuoteAssembly.Item;
                    if (selectItem != null)
                    {
                        // An item without an item type falls through with no dialog and null is
                        // returned, unlike a missing item, which goes to the else branch.
                        if (selectItem.ItemType != null)
                        {
                            ItemType currentItemType = CachedData.ItemTypeList.Where(itemType1 => itemType1.Code == selectItem.ItemType.Code).FirstOrDefault();
                            switch (currentItemType != null ? currentItemType.Code : null)
                            {
                                case "003":
                                case "006":
                                case "004":
                                case "001":
                                case "007":

                                    QuoteBillOfMaterialHardwareDetail controlHardware = new QuoteBillOfMaterialHardwareDetail(masterQuote, currentQuoteAssembly);
                                    ShowResizeDialog(text, controlHardware, 1075, 510);
                                    if (controlHardware.DialogResult == System.Windows.Forms.DialogResult.OK)
                                    {
                                        returnData = controlHardware.ReturnData as QuoteAssembly;
                                    }
                                    break;
                                case "005":
                                    QuoteBillOfMaterialOutsideProcessingDetail controlOutsideProcessing = new QuoteBillOfMaterialOutsideProcessingDetail(masterQuote, currentQuoteAssembly);
                                    ShowResizeDialog(text, controlOutsideProcessing, 1065, 510);
                                    if (controlOutsideProcessing.DialogResult == System.Windows.Forms.DialogResult.OK)
                                    {
                                        returnData = controlOutsideProcessing.ReturnData as QuoteAssembly;
                                    }
                                    break;
                                default:
                                    QuoteBillOfMaterialMaterialDetail controlMaterial = new QuoteBillOfMaterialMaterialDetail(masterQuote, currentQuoteAssembly);
                                    ShowResizeDialog(text, controlMaterial, 1055, 635);
                                    if (controlMaterial.DialogResult == System.Windows.Forms.DialogResult.OK)
                                    {
                                        returnData = controlMaterial.ReturnData as QuoteAssembly;
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // This path uses ShowDialog at 650 by 260, not ShowResizeDialog as the
                        // item paths do.
                        QuoteBillOfMaterialQuoteDetail control = new QuoteBillOfMaterialQuoteDetail(masterQuote, currentQuoteAssembly);
                        ShowDialog(text, control, 650, 260);
                        if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            returnData = control.ReturnData as QuoteAssembly;
                        }
                    }
                }
            }
            return returnData;
        }
        

        /// <summary>
        /// On OK, hands back SelectedQuoteQuantity rather than ReturnData; returns null otherwise.
        /// </summary>
        public static Lorrania.BusinessObjects.QuoteQuantity ShowQuotePickQuoteQuantityDialog(Lorrania.BusinessObjects.Quote currentQuote)
        {
            Lorrania.BusinessObjects.QuoteQuantity returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("QuotePickQuoteQuantity", "Title");
            QuotePickQuoteQuantity control = new QuotePickQuoteQuantity(currentQuote);
            ShowResizeDialog(text, control, 680, 410);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnData = control.SelectedQuoteQuantity;
            }
            return returnData;
        }

        /// <summary>
        /// Returns the machine from ReturnData on OK and null otherwise; the control gets the work
        /// center alongside the machine being edited.
        /// </summary>
        public static QuoteAssemblyMachine ShowQuoteAssemblyMachineDialog(QuoteAssemblyMachine currentQuoteAssemblyMachine, WorkCenter workCenter)
        {
            QuoteAssemblyMachine returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("QuoteAssemblyMachine", "Title");
            QuoteAssemblyMachineWindow control = new QuoteAssemblyMachineWindow(currentQuoteAssemblyMachine, workCenter);
            ShowDialog(text, control, 315, 110);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnData = control.ReturnData as QuoteAssemblyMachine;
            }
            return returnData;
        }

        /// <summary>
        /// Returns only the DialogResult; no value is read from the control.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowQuoteQuantityDialog(Lorrania.BusinessObjects.Quote currentQuote)
        {
            string text = LorraniaGUILanguage.GetGUIText("QuoteQuantity", "Title");
            QuoteQuantity control = new QuoteQuantity(currentQuote);
            ShowDialog(text, control, 380, 405);
            return control.DialogResult;
        }

        /// <summary>
        /// updateModules is copied from the control after it closes, whether or not the user chose
        /// OK, so callers check the DialogResult before using it.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowQuoteUpdateItemOptionDialog(out int updateModules)
        {
            string text = LorraniaGUILanguage.GetGUIText("QuoteUpdateItemOption", "Title");
            QuoteUpdateItemOption control = new QuoteUpdateItemOption();
            ShowDialog(text, control, 220, 175);
            updateModules = control.UpdateModules;
            return control.DialogResult;
        }

        /// <summary>
        /// Returns the control's QuoteUpdateRatesUtil on OK and null otherwise, so null alone tells
        /// the caller the user backed out.
        /// </summary>
        public static QuoteUpdateRatesUtil ShowQuoteUpdateRatesOptionDialog()
        {
            string text = LorraniaGUILanguage.GetGUIText("QuoteUpdateRatesOption", "Title");
            QuoteUpdateRatesOption control = new QuoteUpdateRatesOption();
            ShowDialog(text, control, 285, 235);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return control.QuoteUpdateRatesUtil;
            }
            return null;
        }

        /// <summary>
        /// subLevels is filled from the control whatever the result, like updateModules above.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowQuoteUpdateMasterQuoteOptionDialog(Lorrania.BusinessObjects.Quote quote, out int subLevels)
        {
            string text = LorraniaGUILanguage.GetGUIText("QuoteUpdateMasterQuoteOption", "Title");
            QuoteUpdateMasterQuoteOption control = new QuoteUpdateMasterQuoteOption(quote);
            ShowDialog(text, control, 260, 130);
            subLevels  = control.SubLevels;
            return control.DialogResult;
        }

        /// <summary>
        /// item goes into the control before it opens and is read back after it closes, so the
        /// caller's variable takes whatever the control holds, even on cancel. copyModules is set
        /// the same way.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowQuoteCopyOptionDialog(ref Item item, out int copyModules)
        {
            string text = LorraniaGUILanguage.GetGUIText("QuoteCopyOption", "Title");
            QuoteCopyOption control = new QuoteCopyOption();
            control.Item = item;

            ShowDialog(text, control, 320, 200);
            item = control.Item;
            copyModules = control.CopyModules;
            return control.DialogResult;
        }

        /// <summary>
        /// Returns the quote from ReturnData on OK and null otherwise.
        /// </summary>
        public static Lorrania.BusinessObjects.Quote ShowQuickQuoteDialog(Lorrania.BusinessObjects.Quote quote)
        {
            Lorrania.BusinessObjects.Quote returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("QuickQuote", "Title");
            QuickQuote control = new QuickQuote(quote);
            ShowDialog(text, control, 950, 580);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnData = control.ReturnData as Lorrania.BusinessObjects.Quote;
            }
            return returnData;
        }

        /// <summary>
        /// Returns the control's BomCollection on OK and null otherwise, so callers can tell a
        /// cancel by the null.
        /// </summary>
        public static ObservableCollection<QuoteAssembly> ShowQuoteBomQuickAddDialog(Lorrania.BusinessObjects.Quote quote)
        {
            ObservableCollection<QuoteAssembly> returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("QuoteBomQuickAdd", "Title");
            QuoteBomQuickAdd control = new QuoteBomQuickAdd(quote);
            ShowDialog(text, control, 810, 270);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnData = control.BomCollection;
            }
            return returnData;
        }

        /// <summary>
        /// Same as the BOM quick add, but returns OperationCollection.
        /// </summary>
        public static ObservableCollection<QuoteAssembly> ShowQuoteOperationQuickAddDialog(Lorrania.BusinessObjects.Quote quote)
        {
            ObservableCollection<QuoteAssembly> returnData = null;
            string text = LorraniaGUILanguage.GetGUIText("QuoteOperationQuickAdd", "Title");
            QuoteOperationQuickAdd control = new QuoteOperationQuickAdd(quote);
            ShowDialog(text, control, 860, 245);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnData = control.OperationCollection;
            }
            return returnData;
        }

        /// <summary>
        /// The title is a fixed string rather than a GUIText lookup, and resizing is turned off;
        /// autoClose and customerName go straight to the SplashScreen control.
        /// </summary>
        public static void ShowSplashScreen(bool autoClose, string customerName)
        {
            string text = "LORRANIA Quote It";
            SplashScreen control = new SplashScreen(autoClose, customerName);
            ShowDialog(text, control, 320, 200, System.Windows.ResizeMode.NoResize);
        }

        /// <summary>
        /// The title comes from the License section; the popup lives in
        /// Lorrania.Client.CommonDialogs and cannot be resized.
        /// </summary>
        public static void ShowLicenseQuoteItPopup()
        {
            string text = LorraniaGUILanguage.GetGUIText("License", "LicenseQuoteItTitle");
            Lorrania.Client.CommonDialogs.LicenseQuoteItPopup control = new Lorrania.Client.CommonDialogs.LicenseQuoteItPopup();
            ShowDialog(text, control, 500, 420, System.Windows.ResizeMode.NoResize);
        }

        /// <summary>
        /// Looks for the installation guide PDF next to the entry assembly and opens it with
        /// Process.Start; if the file is missing, an error box is shown instead.
        /// </summary>
        public static void ShowHelpFile()
        {
            // The folder comes from the entry assembly's location, so the file must sit beside the
            // executable rather than in the current working directory.
            string fileName = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\LORRANIA Quote It Installation Guide.pdf";
            if (System.IO.File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
            }
            else
            {
                // Unlike the window titles, this message is a fixed English string with no GUIText
                // lookup.
                System.Windows.MessageBox.Show("Help file not found!", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }
        #endregion

    }
}
