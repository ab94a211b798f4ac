/*
 * Gathers static helpers the kiosk uses to show its screens: pages sent through a shared
 * NavigationService, modal dialogs hosted by the base client UIManager, and standalone WPF
 * windows. Most methods build a control, open it, and then read the outcome from that control,
 * such as a Windows Forms DialogResult, a flag or ReturnData. They turn that outcome into a bool,
 * an object or null. The quick-entry methods chain ShowKeypad, ShowNumberKeypad, a manager lookup
 * through ManagerFactory and then the matching window. MainNavigationService and MainProgressBar
 * are static state that must be set before the navigation and progress-bar methods run.
 */
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Threading;
using log4net;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Kios.WorkOrders;
using Lorrania.Kiosk.Controls;
using Lorrania.Kiosk.InventoryPages;
using Lorrania.Kiosk.TimeClockPages;
using Lorrania.Kiosk.WorkOrderPages;
using Lorrania.Kiosk.WorkOrders;
using Lorrania.Resources;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using System;
using System.Collections.Generic;

using Lorrania.Services;

namespace Lorrania.Kiosk.UIManager
{
    public class UIManager : Lorrania.Client.UIManager.UIManager
    {

        /// <summary>
        /// Target of every Navigate call and of the page-showing methods here; while it is still
        /// null those methods throw a NullReferenceException, so it has to be assigned first.
        /// </summary>
        public static NavigationService MainNavigationService = null;
        /// <summary>
        /// Bar toggled by ShowProgressBar and HideProgressBar; both read its Dispatcher directly,
        /// so it must be assigned before either is called.
        /// </summary>
        public static ProgressBar MainProgressBar = null;

        public static Lorrania.BusinessObjects.SecurityGroupModulePermission MaintenancePermission { get; set; }

        //Delegate to Refresh the Control from LaborTrackingMainControl after clock in/ clock out.
        public delegate void RefreshLaborControlDelegate();
        /// <summary>
        /// Static event raised by RefreshLaborControl; being static, it keeps each subscriber
        /// reachable until that subscriber removes its handler.
        /// </summary>
        public static event RefreshLaborControlDelegate RefreshLaborControlEvent;

        /// <summary>
        /// Opens the nest clock-in screen as a page in the main navigation frame rather than as a
        /// dialog, so nothing is returned to the caller.
        /// </summary>
        public static void ShowClockInWorkOrderNestWindow()
        {

            string title = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("ClockInWorkOrderNest", "Title");
            ClockInWorkOrderNest clockInWorkOrderNest = new ClockInWorkOrderNest();
            Lorrania.Client.UIManager.UIManager.ShowPage(MainNavigationService, title, clockInWorkOrderNest);

        }

        public static void ShowClockOutWorkOrderNestWindow()
        {

            string title = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("ClockOutWorkOrderNest", "Title");
            ClockOutWorkOrderNest clockInWorkOrderNest = new ClockOutWorkOrderNest();
            Lorrania.Client.UIManager.UIManager.ShowPage(MainNavigationService, title, clockInWorkOrderNest);

        }


        /// <summary>
        /// Returns true only when the ClockInWorkOrderProgram control reports a Windows Forms
        /// DialogResult of OK after ShowResizeDialog returns.
        /// </summary>
        public static bool ShowClockInWorkOrderProgramWindow(WorkOrderNest workOrderNest, WorkOrderProgram workOrderProgram)
        {
            string title = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("ClockInWorkOrderProgram", "Title");

            ClockInWorkOrderProgram clockInWorkOrder = new ClockInWorkOrderProgram(workOrderNest, workOrderProgram);
            Lorrania.Client.UIManager.UIManager.ShowResizeDialog(title, clockInWorkOrder, 600, 300);

            return clockInWorkOrder.DialogResult == System.Windows.Forms.DialogResult.OK;
        }

        public static bool ShowClockOutWorkOrderProgramWindow(WorkOrderProgram workOrderProgram)
        {
            string title = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("ClockOutWorkOrderProgram", "Title");

            ClockOutWorkOrderProgram clockOutWorkOrderProgram = new ClockOutWorkOrderProgram(workOrderProgram);
            Lorrania.Client.UIManager.UIManager.ShowResizeDialog(title, clockOutWorkOrderProgram, 950, 600);

            return clockOutWorkOrderProgram.DialogResult == System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Returns the control's ReturnData as a WorkOrderCollection; the as cast yields null when
        /// no data or data of another type was left, so callers must check for null.
        /// </summary>
        public static WorkOrderCollection ShowClockOutWorkOrderCollectionWindow(WorkOrderCollection workOrderCollection)
        {
            string title = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("ClockOutWorkOrderCollection", "Title");

            ClockOutWorkOrderCollection clockOutWOCollection = new ClockOutWorkOrderCollection(workOrderCollection);
            Lorrania.Client.UIManager.UIManager.ShowResizeDialog(title, clockOutWOCollection, 950, 600);

            return (clockOutWOCollection.ReturnData as WorkOrderCollection);
        }

        public static void RefreshLaborControl()
        {
            // The null check covers the case where no handler has subscribed, in which invoking
            // the event would throw.
            if (RefreshLaborControlEvent != null)
            {
                RefreshLaborControlEvent();
            }
        }

        /// <summary>
        /// Shows the password prompt for the given user and returns the prompt's PasswordAccepted
        /// flag rather than a dialog result.
        /// </summary>
        public static bool ShowEnterPasswordPopUp(Lorrania.BusinessObjects.User user)
        {
            string title = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("EnterPasswordPopUp", "Title");
            EnterPasswordPopUp enterPassWindows = new EnterPasswordPopUp(user);
            Lorrania.Client.UIManager.UIManager.ShowDialog(title, enterPassWindows, 380, 195);
            return enterPassWindows.PasswordAccepted;
        }

        public static bool ShowWorkOrderClockInWindow(WorkOrderAssembly workOrderAssembly)
        {
            string title = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("WOClockInWindow", "Title");
            WOClockInWindow woCIWindow = new WOClockInWindow(workOrderAssembly);

            Lorrania.Client.UIManager.UIManager.ShowDialog(title, woCIWindow, 1000, 620);

            return woCIWindow.DialogResult == System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Asks for a labor ID on the keypad; ShowNumberKeypad returns null on cancel or on
        /// non-integer text, and both end in false. For an entry of 42, FindLaborByIdFast(42) is
        /// called; a found assembly goes to ShowWorkOrderClockInWindow, whose result is returned,
        /// while a missing one shows the not-found warning and returns false.
        /// </summary>
        public static bool ShowQuickWorkOrderClockInWindow()
        {
            int? labId = UIManager.ShowNumberKeypad(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("WOClockInWindow", "QuickClockInQuestion"));

            if (labId != null)
            {
                IWorkOrderAssemblyManager woaManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
                WorkOrderAssembly woAssembly = woaManager.FindLaborByIdFast((int)labId);
                if (woAssembly != null)
                {
                    return ShowWorkOrderClockInWindow(woAssembly);
                }
                else
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("WOClockInWindow", "WOADoesNotExistWarning"));
                }
            }

            return false;
        }


        /// <summary>
        /// Uses a plain WPF window instead of the base dialog helpers; ShowDialog returns bool?, so
        /// only an explicit true counts as success, and a null collection returns false without
        /// opening anything.
        /// </summary>
        public static bool ShowWorkOrderClockOutWindow(WorkOrderCollection woCollection)
        {
            if (woCollection != null)
            {
                WOClockOutWindow woCOWindow = new WOClockOutWindow(woCollection);
                woCOWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                // Topmost keeps the clock-out window above other windows while it is open.
                woCOWindow.Topmost = true;
                bool? result = woCOWindow.ShowDialog();
                return (result.HasValue && result.Value);
            }
            return false;
        }

        public static bool ShowKioskAdjustInventoryWindow(Item item)
        {
            // Delegates with no inventory location, so the adjustment control receives a null
            // ItemInventoryLocation.
            return ShowKioskAdjustInventoryWindow(item, null);
        }

        public static bool ShowKioskAdjustInventoryWindow(Item item, ItemInventoryLocation itemInventoryLocation)
        {
            if (item != null)
            {
                InventoryParameter invParam = new InventoryParameter();
                // The item is reloaded by Id through IItemManager, so the control works on the
                // object returned by FindById, not on the instance the caller passed.
                IItemManager itemManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IItemManager>();
                Item findItem = itemManager.FindById(item.Id);
                invParam.Item = findItem;
                invParam.ItemInventoryLocation = itemInventoryLocation;
                InventoryAdjustmentControl iac = new InventoryAdjustmentControl(invParam);
                var dialogWindow = Lorrania.Client.UIManager.UIManager.WindowCreate(iac, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("InventoryAdjustmentControl", "Title"));
                dialogWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                bool? result = dialogWindow.ShowDialog();
                // Same bool? handling as the clock-out window: false unless ShowDialog returned
                // true; a null item returns false without showing a window.
                return (result.HasValue && result.Value);
            }
            return false;
        }

        public static void ShowIssueBOMMainControl(WorkOrderRelease woRelease)
        {
            if (woRelease != null)
            {
                IssueBomMainControl mainCtrl = new IssueBomMainControl(woRelease);
                // The window size comes from the control's own Window_Width and Window_Height, and
                // the window is made resizable; the method returns nothing once the modal window
                // closes.
                System.Windows.Window win = Lorrania.Client.UIManager.UIManager.WindowCreate(mainCtrl,
                    Lorrania.Resources.LorraniaGUILanguage.GetGUIText("IssueBomMainControl", "Title"),
                    IssueBomMainControl.Window_Width, IssueBomMainControl.Window_Height);
                win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                win.ResizeMode = System.Windows.ResizeMode.CanResize;
                win.ShowDialog();
            }
        }

        public static bool ShowIssueBomWindow(WorkOrderAssembly woAssembly)
        {
            if (woAssembly != null)
            {

                // The assembly is fetched again by Id, and that fetched object, not the argument,
                // supplies the work order and assembly passed to IssueBomWindow.
                IWorkOrderAssemblyManager workOrderAssemblyManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
                WorkOrderAssembly assembly = workOrderAssemblyManager.FindLaborByIdFast(woAssembly.Id);

                IssueBomWindow iBomWindow = new IssueBomWindow(null, assembly.WorkOrder, assembly);
                var win = Lorrania.Client.UIManager.UIManager.WindowCreate(iBomWindow, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("IssueBomWindow", "Title"));
                win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                win.ShowDialog();

                // Success is read from the IssueBomWindow control's Windows Forms DialogResult,
                // not from the bool? that ShowDialog returns.
                return (iBomWindow.DialogResult == System.Windows.Forms.DialogResult.OK);
            }
            return false;
        }

        public static bool ShowQuickIssueBomWindow()
        {
            // Same keypad-then-lookup flow as ShowQuickWorkOrderClockInWindow: a cancelled or
            // invalid entry returns false after ShowNumberKeypad's own handling, a found assembly
            // is passed to ShowIssueBomWindow, and an unknown ID shows the warning and returns
            // false.
            int? systemWorkOrderAssemblyID = UIManager.ShowNumberKeypad(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("IssueBomWindow", "QuickKeypadQuestion"));

            if (systemWorkOrderAssemblyID != null)
            {
                IWorkOrderAssemblyManager workOrderAssemblyManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
                WorkOrderAssembly assembly = workOrderAssemblyManager.FindLaborByIdFast((int)systemWorkOrderAssemblyID);
                if (assembly != null)
                {
                    return ShowIssueBomWindow(assembly);
                }
                else
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("IssueBomWindow", "WOADoesNotExistWarning"));
                }
            }

            return false;
        }


        /* SHOW LABOR TRACKING CONTROL
         */
        public static void ShowLaborTrackingMainControl(WorkOrderRelease woRelease)
        {
            if (woRelease != null)
            {
                // Built like ShowIssueBOMMainControl: sized from the control's Window_Width and
                // Window_Height, centered, resizable and modal.
                LaborTrackingMainControl mainCtrl = new LaborTrackingMainControl(woRelease);
                var win = Lorrania.Client.UIManager.UIManager.WindowCreate(mainCtrl,
                    Lorrania.Resources.LorraniaGUILanguage.GetGUIText("LaborTrackingMainControl", "Title"),
                    LaborTrackingMainControl.Window_Width, LaborTrackingMainControl.Window_Height);
                win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                win.ResizeMode = System.Windows.ResizeMode.CanResize;
                win.ShowDialog();
            }

        }

        /* SHOW WORK ORDER MAIN WINDOW
         */

        public static void ShowWorkOrderMainWindow(int workOrderID)
        {

            WorkOrderMainControl mainCtrl = new WorkOrderMainControl();
            // The work order search runs on the control before the window is created and shown.
            mainCtrl.FindWorkOrder(workOrderID);
            LorraniaWindow win = Lorrania.Client.UIManager.UIManager.WindowCreate(mainCtrl, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("WorkOrderMainControl", "Title"));
            win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            win.ShowDialog();

        }

        public static void ShowWorkOrderMainWindow()
        {

            int? workOrderID = UIManager.ShowNumberKeypad(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("WorkOrderMainControl", "WorkOrderSearchQuestion"));

            if (workOrderID != null)
            {
                // Open it even if work order does not exist.
                WorkOrderMainControl mainCtrl = new WorkOrderMainControl();
                // The keypad value reaches FindWorkOrder only after the null check above, so a
                // cancelled or invalid entry opens no window.
                mainCtrl.FindWorkOrder(workOrderID);
                LorraniaWindow win = Lorrania.Client.UIManager.UIManager.WindowCreate(mainCtrl, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("WorkOrderMainControl", "Title"));
                win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                win.ShowDialog();
            }
        }

        public static void NavigateWorkOrderCollectionMain()
        {
            // Each call navigates to a newly built page instance instead of reusing one.
            MainNavigationService.Navigate(new WorkOrderPages.WOCollectionMain());
        }

        /* NAVIGATE ITEM MAIN PAGE
         */
        public static void NavigateItemMainPage()
        {
            MainNavigationService.Navigate(new ItemMainPage());
        }

        /// <summary>
        ///this Method use for navigation Page from ItemActions control
        /// </summary>
        public static void NavigateItemMainPage(int itemId)
        {
            // Same as the parameterless overload, but the new ItemMainPage is built with the given
            // item Id.
            MainNavigationService.Navigate(new ItemMainPage(itemId));
        }



        /// <summary>
        /// Used for Navigation to Time sheet page
        /// </summary>
        public static void NavigateTimeSheetPage()
        {
            // The sheet is built for the current user taken from the base UIManager's
            // CurrentUserContext, so that context must be set before this is called.
            TimeSheetPage timeSheetPage = new TimeSheetPage(Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentUser);
            NavigateToPage(timeSheetPage);
        }
        /// <summary>
        /// Used for Navigate to Page
        /// </summary>
        /// <param name="page">
        /// To Which page we want to navigate ex: TimeSheetPage
        /// </param>
        public static void NavigateToPage(Page page)
        {
            MainNavigationService.Navigate(page);
        }

        public static int? ShowNumberKeypad(string question)
        {

            // Returns null on cancel; otherwise int.Parse must succeed. For example "007" yields
            // 7, while empty or non-digit text, or a value beyond int range such as 3000000000,
            // throws, which the catch turns into an error box and a null result.
            string numString = UIManager.ShowKeypad(question);
            if (numString != null)
            {
                try
                {
                    int num = int.Parse(numString);
                    return num;
                }
                catch
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("NumberKeypadWindow", "InvalidIntegerValue"));
                }
            }

            return null;

        }

        public static string ShowKeypad(string question)
        {

            NumberKeypadWindow keypad = new NumberKeypadWindow(question);
            keypad.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            Nullable<bool> result = keypad.ShowDialog();

            // Comparing the bool? with true treats both false and null from ShowDialog as
            // cancelled, so ResultValue is read only when the keypad was confirmed.
            if (result == true)
            {
                return keypad.ResultValue;
            }
            return null;
        }

        /// <summary>
        /// this method use to Show the Progress Bar
        /// </summary>
        public static void ShowProgressBar()
        {
            // BeginInvoke queues the change on the bar's UI thread, so this can be called from a
            // worker thread, and it returns before the bar is actually shown.
            MainProgressBar.Dispatcher.BeginInvoke(new Action(() =>
             {
                 MainProgressBar.Visibility = System.Windows.Visibility.Visible;
                 // Indeterminate mode animates continuously without a progress value.
                 MainProgressBar.IsIndeterminate = true;
             }));
        }
        /// <summary>
        /// this method use to hide the Progress Bar.
        /// </summary>
        public static void HideProgressBar()
        {
            MainProgressBar.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Hidden keeps the bar's layout space, unlike Collapsed, and IsIndeterminate is
                // left true for the next ShowProgressBar call.
                MainProgressBar.Visibility = System.Windows.Visibility.Hidden;
            }));
        }

        /// <summary>
        /// It will Show Document screen.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="type"></param>
        /// <param name="number"></param>
        public static Document ShowKioskDocumentWindow(Document document, DocumentType type, string number)
        {
            Document resultDocument = null;
            string title = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("DocumentWindow", "Title");
            DocumentWindow dw = new DocumentWindow(document, type, number);
            Lorrania.Client.UIManager.UIManager.ShowResizeDialog(title, dw, 570, 390);
            // Returns null unless the document control reports OK; on OK it returns the control's
            // Document property rather than the argument.
            if (dw.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                resultDocument = dw.Document;
            }

            return resultDocument;
        }
        /* This Method used to Show pick up document control 
*         */
        public static List<Document> ShowKioskPickDocumentWindow(string number, DocumentType type)
        {
            List<Document> resultDocument = null;
            string title = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("DocumentWindow", "Title");
            PickDocumentWindow dw = new PickDocumentWindow(number, type);
            Lorrania.Client.UIManager.UIManager.ShowResizeDialog(title, dw, 1000, 500);
            // Same pattern as ShowKioskDocumentWindow: null unless OK, otherwise the control's
            // PickDocumentList.
            if (dw.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                resultDocument = dw.PickDocumentList;
            }

            return resultDocument;
        }

        // To Show the Item CADCAM settings data after selecting from ItemHeaderControl.
        public static bool ShowKioskMetamationItemDetailsWindow(Item currentItem)
        {
            bool isItemSelected = false;
            string title = LorraniaGUILanguage.GetGUIText("ItemMaintenance", "CadCamDetails");
            ItemDetailsPopup dw = new ItemDetailsPopup(currentItem);
            Lorrania.Client.UIManager.UIManager.ShowDialog(title, dw, 800, 650, System.Windows.ResizeMode.CanResize);
            // Success here means only that ItemDetailsPopup left non-null ReturnData; no
            // DialogResult is checked, and the ReturnData value itself is not returned.
            if (dw.ReturnData != null)
            {
                isItemSelected = true;
            }

            return isItemSelected;
        }
    }
}
