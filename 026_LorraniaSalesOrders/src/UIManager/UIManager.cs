/*
 * Opens the sales-order screens either as modal dialogs or as docked windows, leaving the hosting
 * to the inherited ShowDialog, ShowDockWindow and ShowRightTopDockWindow helpers. Each dialog
 * helper fetches a localized title, builds the control and shows it at a fixed size. After the
 * dialog closes, most helpers read the control's result only when DialogResult is OK and return
 * null otherwise. The recent-view panel calls back into ShowRecentSalesOrder. That method reuses a
 * docked sales order window when one exists and loads the order through the manager into a new
 * window only when none is found.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.SalesOrders.Util;
using Lorrania.Services;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Resources;
using DevComponents.WpfDock;
using Lorrania.Client.Log;

namespace Lorrania.SalesOrders.UIManager
{
    public class UIManager : Lorrania.Client.UIManager.UIManager
    {
        /// <summary>
        /// The logs list is passed by ref into the control's constructor, so if the constructor
        /// assigns a new list to it, the caller's variable refers to that list afterwards.
        /// </summary>
        public static SalesOrder ShowSalesOrderDiscountWindow(SalesOrder salesOrder, ref List<ActivityLog> logs)
        {
            SalesOrder retval = null;
            string title = LorraniaGUILanguage.GetGUIText("SalesOrderDiscounts", "Title");
            SalesOrderDiscount salesOrderDiscountWindow = new SalesOrderDiscount(salesOrder, ref logs);
            ShowDialog(title, salesOrderDiscountWindow, 420, 625);
            if (salesOrderDiscountWindow.DialogResult == DialogResult.OK)
            {
                // The as cast gives null if ReturnData is not a SalesOrder, so the caller sees the
                // same null it gets when the dialog is cancelled.
                retval = salesOrderDiscountWindow.ReturnData as SalesOrder;
            }

            return retval;
        }

        public static void ShowSalesOrdersReport()
        {
            string title = LorraniaGUILanguage.GetGUIText("Common", "SalesOrderReport");
            SalesOrdersReport SalesOrderreportWindow = new SalesOrdersReport();
            ShowDockWindow(title, SalesOrderreportWindow);
        }


        public static void ShowSalesOrderWindow()
        {
            string title = LorraniaGUILanguage.GetGUIText("SalesOrderMain", "Title");
            SalesOrderMain salesOrderMainWindow = new SalesOrderMain();

            ShowDockWindow(title, salesOrderMainWindow);
        }

        public static ChangeDates ShowChangeDatesWindow(System.DateTime date, LorraniaUserContext user)
        {
            string title = LorraniaGUILanguage.GetGUIText("SalesOrderDates", "Title");
            SalesOrderDates changeDateWindow = new SalesOrderDates(date, user);
            ShowDialog(title, changeDateWindow, 330, 165);
            if (changeDateWindow.DialogResult == DialogResult.OK)
            {
                // The result comes from the control's ChangeDates property instead of ReturnData.
                return changeDateWindow.ChangeDates;
            }

            return null;
        }

        public static SalesOrderLine ShowSalesOrderLineWindow(SalesOrderLine salesOrderLine, SalesOrder salesOrder, SalesOrderLineItemType salesOrderLineItemType, Lorrania.BusinessObjects.Enums.FileMode mode, SalesOrderPermissions permissions, ref List<ActivityLog> logs, bool isRMA)
        {
            SalesOrderLine returnSalesOrderLine = null;
            string title = LorraniaGUILanguage.GetGUIText("SalesOrderLineWindow", "Title");
            SalesOrderLineWindow salesOrderLineWindow = new SalesOrderLineWindow(salesOrderLine, salesOrder, salesOrderLineItemType, mode, permissions, ref logs, isRMA);
            ShowDialog(title, salesOrderLineWindow, 1100, 690);
            if (salesOrderLineWindow.DialogResult == DialogResult.OK)
            {
                returnSalesOrderLine = salesOrderLineWindow.ReturnData as SalesOrderLine;
            }
            return returnSalesOrderLine;
        }

        public static SalesOrderLine ShowSalesOrderLotWindow(SalesOrderLine salesOrderLine, ref List<ActivityLog> logs)
        {
            SalesOrderLine returnSalesOrderLine = null;
            string title = LorraniaGUILanguage.GetGUIText("SalesOrderLot", "Title");
            SalesOrderLot salesOrderLotWindow = new SalesOrderLot(salesOrderLine, ref logs);
            ShowDialog(title, salesOrderLotWindow, 390, 440);
            if (salesOrderLotWindow.DialogResult == DialogResult.OK)
            {
                returnSalesOrderLine = salesOrderLotWindow.ReturnData as SalesOrderLine;
            }
            return returnSalesOrderLine;
        }

        /// <summary>
        /// This overload builds the lot control without an activity log list.
        /// </summary>
        public static SalesOrderLine ShowSalesOrderLotWindow(SalesOrderLine salesOrderLine)
        {
            SalesOrderLine returnSalesOrderLine = null;
            string title = LorraniaGUILanguage.GetGUIText("SalesOrderLot", "Title");
            SalesOrderLot salesOrderLotWindow = new SalesOrderLot(salesOrderLine);
            ShowDialog(title, salesOrderLotWindow, 390, 440);
            if (salesOrderLotWindow.DialogResult == DialogResult.OK)
            {
                returnSalesOrderLine = salesOrderLotWindow.ReturnData as SalesOrderLine;
            }
            return returnSalesOrderLine;
        }

        public static SalesOrderLineLot ShowSalesOrderLotEditWindow(SalesOrderLineLot salesOrderLineLot, SalesOrder salesOrder, SalesOrderLine salesOrderLine, Lorrania.BusinessObjects.Enums.FileMode mode, SalesOrderPermissions permissions, ref List<ActivityLog> logs)
        {
            SalesOrderLineLot returnSalesOrderLineLot = null;
            string title = LorraniaGUILanguage.GetGUIText("SalesOrderLotEdit", "Title");
            SalesOrderLotEdit salesOrderLotEditWindow = new SalesOrderLotEdit(salesOrderLineLot, salesOrder, salesOrderLine, mode, permissions, ref logs);
            ShowDialog(title, salesOrderLotEditWindow, 940, 510);
            if (salesOrderLotEditWindow.DialogResult == DialogResult.OK)
            {
                returnSalesOrderLineLot = salesOrderLotEditWindow.ReturnData as SalesOrderLineLot;
            }
            return returnSalesOrderLineLot;
        }

        public static SalesOrder ShowSalesOrderNewWindow(Party customer, bool isRMA)
        {
            string title = LorraniaGUILanguage.GetGUIText("SalesOrderNew", "Title");
            SalesOrderNew salesOrderNewWindow = new SalesOrderNew(customer, isRMA);
            // DialogResult is not checked here, so the result depends only on whether the control
            // set ReturnData to a SalesOrder, whichever way the dialog closed.
            ShowDialog(title, salesOrderNewWindow, 950, 600);
            return salesOrderNewWindow.ReturnData as SalesOrder;
        }

        public static SalesOrderSalesperson ShowSalesOrderSalespersonMaintenanceDialog(SalesOrderSalesperson salesOrderSalesPerson, Party customer)
        {
            string title = LorraniaGUILanguage.GetGUIText("SalesOrderSalesperson", "Title");
            SalesOrderSalespersonMaintenance window = new SalesOrderSalespersonMaintenance(salesOrderSalesPerson, customer);

            ShowDialog(title, window, 350, 140);

            if (window.DialogResult == DialogResult.OK)
            {
                // The result is read from the control's typed SalesOrderSalesperson property
                // rather than ReturnData.
                return window.SalesOrderSalesperson;
            }
            return null;
        }

        /// <summary>
        /// This overload opens the main window on a given order; ShowRecentSalesOrder uses it when
        /// no sales order window is already docked.
        /// </summary>
        public static void ShowSalesOrderWindow(SalesOrder currentSalesOrder)
        {
            string title = LorraniaGUILanguage.GetGUIText("SalesOrderMain", "Title");
            SalesOrderMain salesOrderMainWindow = new SalesOrderMain(currentSalesOrder);

            ShowDockWindow(title, salesOrderMainWindow);
        }

        public static void ShowSalesOrderRecentViewWindow()
        {
            bool isWindowExist = false;
            string title = LorraniaGUILanguage.GetGUIText("SalesOrderRecentView", "Title");
            // The right-top dock group is scanned for a recent view whose title matches the
            // localized title. A match has its grid reloaded instead of a second panel being
            // added.
            for (int index = 0; index < RightTopDockWindowGroup.Items.Count; index++)
            {
                LorraniaDockWindow moduleNameWindow = RightTopDockWindowGroup.Items[index] as LorraniaDockWindow;
                RecentView window = moduleNameWindow.Content as RecentView;

                if (window.ControlTitle == title)
                {
                    window.ReloadDataGrid();
                    isWindowExist = true;

                    break;
                }
            }

            if (!isWindowExist)
            {
                // ShowRecentSalesOrder is handed to the view as its callback, and it receives the
                // chosen entity as a BusinessEntityBase.
                RecentView recentViewWindow = new RecentView("029", ShowRecentSalesOrder);

                ShowRightTopDockWindow(title, recentViewWindow);
            }
        }

        /// <summary>
        /// Tries the selected dock window first, then any docked SalesOrderMain. Only when neither
        /// exists does it fetch the order and open a new main window.
        /// </summary>
        private static void ShowRecentSalesOrder(BusinessEntityBase entity)
        {
            SalesOrder salesOrder = entity as SalesOrder;
            bool hasOpen = false;

            LorraniaDockWindow currentLorraniaDockWindow = DockWindowGroup.SelectedDockWindow as LorraniaDockWindow;

            if (currentLorraniaDockWindow != null)
            {
                // A hidden selected window is made visible, and the group visibility is refreshed
                // before the window is reused.
                if (!currentLorraniaDockWindow.IsVisible)
                {
                    currentLorraniaDockWindow.Visibility = Visibility.Visible;
                    DockWindowGroup.UpdateVisibility();
                }

                // This is an exact type comparison, so content of a type derived from
                // SalesOrderMain would not count as a match.
                if (currentLorraniaDockWindow.Content.GetType() == typeof(SalesOrderMain))
                {
                    hasOpen = true;
                    OpenRecentSalesOrder(currentLorraniaDockWindow.Content as SalesOrderMain, salesOrder);
                }
                else
                {
                    // The first docked SalesOrderMain found is given the order, then selected and
                    // focused so that it comes to the front.
                    for (int index = 0; index < DockWindowGroup.Items.Count; index++)
                    {
                        currentLorraniaDockWindow = DockWindowGroup.Items[index] as LorraniaDockWindow;

                        if (currentLorraniaDockWindow.Content.GetType() == typeof(SalesOrderMain))
                        {
                            hasOpen = true;
                            OpenRecentSalesOrder(currentLorraniaDockWindow.Content as SalesOrderMain, salesOrder);
                            currentLorraniaDockWindow.IsSelected = true;
                            currentLorraniaDockWindow.FocusContent();
                            break;
                        }
                    }
                }
            }

            // When no window was reused, the order is looked up again by Id, so the new window
            // shows the manager's copy rather than the entity passed in.
            if (!hasOpen)
            {
                ISalesOrderManager manager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();

                SalesOrder salesOrderResults = manager.FindById(salesOrder.Id);

                ShowSalesOrderWindow(salesOrderResults);
            }
        }

        private static void OpenRecentSalesOrder(SalesOrderMain salesOrderMainWindow, SalesOrder salesOrder)
        {
            // If either argument is null, nothing is opened. The caller has already set hasOpen,
            // so no new window is created either.
            if (salesOrderMainWindow != null && salesOrder != null)
            {
                salesOrderMainWindow.OpenSalesOrder(salesOrder);
            }
        }
    }
}
