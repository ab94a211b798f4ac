/*
 * Opens the screens of the preventive-maintenance client, each from a static method that fetches a
 * localized title with LorraniaGUILanguage.GetGUIText, builds a new control and passes both to the
 * inherited ShowDockWindow or ShowDialog. Dock-window methods return nothing. Dialog methods read
 * the control's DialogResult as soon as ShowDialog returns, and hand back its ReturnData as the
 * expected business object, or null. Overloads without arguments forward null to the overload that
 * takes an entity. Support and help files beside the entry assembly are started with Process.Start
 * after a check that they exist, and no state is kept between calls.
 */
using System;
using System.Windows;

using Lorrania.Client.CommonDialogs;
using Lorrania.Client.UIManager;
using Lorrania.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Resources;
using DevExpress.XtraPrinting;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraReports.UI;

namespace Lorrania.PreventiveMaintenance.UIManager
{
    /// <summary>
    /// Derives from the client UIManager to reuse ShowDockWindow and ShowDialog. The base is
    /// written with its full namespace because this class has the same simple name, so a bare
    /// UIManager here could name this class instead of the client one.
    /// </summary>
    public class UIManager : Lorrania.Client.UIManager.UIManager
    {
        #region SiteMaintenance

        /// <summary>
        /// Each call builds a new SiteMaintenance control, so every opening starts with fresh state
        /// and does not reuse an earlier instance. The title comes from section "SiteMaintenance",
        /// key "Title".
        /// </summary>
        public static void ShowSiteMaintenanceWindow()
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("SiteMaintenance", "Title");
            SiteMaintenance obj = new SiteMaintenance();
            ShowDockWindow(windowTitle, obj);
        }
        #endregion

        #region ReminderTypeMaintenance

        /// <summary>
        /// Same pattern as the site window, with the "ReminderTypeMaintenance" section supplying
        /// the title.
        /// </summary>
        public static void ShowReminderTypeMaintenanceWindow()
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("ReminderTypeMaintenance", "Title");
            ReminderTypeMaintenance obj = new ReminderTypeMaintenance();
            ShowDockWindow(windowTitle, obj);
        }
        #endregion

        #region MachineTypeMaintenance

        /// <summary>
        /// Docked window for machine types, titled from the "MachineTypeMaintenance" section.
        /// </summary>
        public static void ShowMachineTypeMaintenanceWindow()
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("MachineTypeMaintenance", "Title");
            MachineTypeMaintenance obj = new MachineTypeMaintenance();
            ShowDockWindow(windowTitle, obj);
        }
        #endregion
     
        #region FixedAssetMaintenance

        /// <summary>
        /// Docked window for fixed assets, titled from the "FixedAssetMaintenance" section.
        /// </summary>
        public static void ShowFixedAssetMaintenance()
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("FixedAssetMaintenance", "Title");
            FixedAssetMaintenance obj = new FixedAssetMaintenance();
            ShowDockWindow(windowTitle, obj);
        }

        /// <summary>
        /// The title key here is "FixedAssetReportMaintenance", matching the control type rather
        /// than the method name, so a renamed text entry must follow the control.
        /// </summary>
        public static void ShowFixedAssetReportButtonWindow()
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("FixedAssetReportMaintenance", "Title");
            FixedAssetReportMaintenance obj = new FixedAssetReportMaintenance();
            ShowDockWindow(windowTitle, obj);
        }
        #endregion

        #region MachineCategoryMaintenance

        /// <summary>
        /// Docked window for machine categories, titled from the "MachineCategoryMaintenance"
        /// section.
        /// </summary>
        public static void ShowMachineCategoryMaintenanceWindow()
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("MachineCategoryMaintenance", "Title");
            MachineCategoryMaintenance obj = new MachineCategoryMaintenance();
            ShowDockWindow(windowTitle, obj);
        } 
        #endregion

        #region MachineMaintenanceScheduleTypeMaintenance

        /// <summary>
        /// Docked window for schedule types, titled from the
        /// "MachineMaintenanceScheduleTypeMaintenance" section.
        /// </summary>
        public static void ShowMachineMaintenanceScheduleTypeMaintenanceWindow()
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleTypeMaintenance", "Title");
            MachineMaintenanceScheduleTypeMaintenance obj = new MachineMaintenanceScheduleTypeMaintenance();
            ShowDockWindow(windowTitle, obj);
        }

        #endregion

        #region MachineMaintenanceScheduleMaintenance

        /// <summary>
        /// Passes null as the schedule, so the control is built with no schedule given; how it
        /// treats null is up to MachineMaintenanceScheduleMaintenance.
        /// </summary>
        public static void ShowMaintenanceScheduleMaintenanceWindow()
        {
            ShowMaintenanceScheduleMaintenanceWindow(null);
        }

        /// <summary>
        /// Callers that already hold a schedule pass it here so the new control receives it in its
        /// constructor.
        /// </summary>
        public static void ShowMaintenanceScheduleMaintenanceWindow(MachineMaintenanceSchedule machineMaintenanceSchedule)
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleMaintenance", "Title");
            MachineMaintenanceScheduleMaintenance obj = new MachineMaintenanceScheduleMaintenance(machineMaintenanceSchedule);
            ShowDockWindow(windowTitle, obj);
        }

        #endregion

        #region MachineMaintenanceRequiredItem

        /// <summary>
        /// Edits one required item in a 430 by 370 dialog; showActualQuantity is handed to the
        /// control unchanged. Returns the edited item on OK and null on any other result, so
        /// callers must treat null as "no change".
        /// </summary>
        public static MachineMaintenanceRequiredItem ShowMachineMaintenanceRequiredItemMaintenanceDialog(MachineMaintenanceRequiredItem currentMachineMaintenanceRequiredItem, bool showActualQuantity)
        {
            MachineMaintenanceRequiredItem returnItem = null;
            string title = LorraniaGUILanguage.GetGUIText("MachineMaintenanceRequiredItem", "Title");
            MaintenanceRequiredItemMaintenance obj = new MaintenanceRequiredItemMaintenance(currentMachineMaintenanceRequiredItem, showActualQuantity);

            // The result is checked right after this call, so the control's DialogResult must
            // already be set when ShowDialog returns.
            ShowDialog(title, obj, 430, 370);
            // Compares with the Windows Forms DialogResult enum, written in full because
            // System.Windows is also imported.
            if (obj.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // The as cast yields null instead of throwing when ReturnData holds another type
                // or is null, so a mismatched control also gives a null result.
                returnItem = obj.ReturnData as MachineMaintenanceRequiredItem;
            }
            return returnItem;
        }
        #endregion

        #region MachineMaintenanceScheduleWorkOrderActivity

        /// <summary>
        /// Edits one work-order activity in a 430 by 275 dialog, returning the activity on OK and
        /// null otherwise.
        /// </summary>
        public static MachineMaintenanceScheduleWorkOrderActivity ShowMachineMaintenanceScheduleWorkOrderActivityDialog(MachineMaintenanceScheduleWorkOrderActivity machineMaintenanceScheduleWorkOrderActivity)
        {
            MachineMaintenanceScheduleWorkOrderActivity returnItem = null;
            string title = LorraniaGUILanguage.GetGUIText("MaintenanceWorkOrderActivityMaintenance", "Title");
            MaintenanceWorkOrderActivityMaintenance obj = new MaintenanceWorkOrderActivityMaintenance(machineMaintenanceScheduleWorkOrderActivity);

            ShowDialog(title, obj, 430, 275);
            if (obj.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnItem = obj.ReturnData as MachineMaintenanceScheduleWorkOrderActivity;
            }
            return returnItem;
        }
        #endregion

        #region MachineMaintenanceScheduleWorkOrder

        /// <summary>
        /// Opens the work-order editor at 800 by 660 with only the work order, returning the result
        /// on OK and null otherwise.
        /// </summary>
        public static MachineMaintenanceScheduleWorkOrder ShowMachineMaintenanceScheduleWorkOrderMaintenanceDialog(MachineMaintenanceScheduleWorkOrder currentMachineMaintenanceScheduleWorkOrder)
        {
            MachineMaintenanceScheduleWorkOrder returnItem = null;
            string title = LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleWorkOrderMaintenance", "Title");
            MachineMaintenanceScheduleWorkOrderMaintenance obj = new MachineMaintenanceScheduleWorkOrderMaintenance(currentMachineMaintenanceScheduleWorkOrder);
            ShowDialog(title, obj, 800, 660);
            if (obj.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnItem = obj.ReturnData as MachineMaintenanceScheduleWorkOrder;
            }
            return returnItem;
        }

        /// <summary>
        /// Same dialog and size as the overload above, but the schedule is also handed to the
        /// control's constructor.
        /// </summary>
        public static MachineMaintenanceScheduleWorkOrder ShowMachineMaintenanceScheduleWorkOrderMaintenanceDialog(MachineMaintenanceScheduleWorkOrder currentMachineMaintenanceScheduleWorkOrder, MachineMaintenanceSchedule currentMachineMaintenanceSchedule)
        {
            MachineMaintenanceScheduleWorkOrder returnItem = null;
            string title = LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleWorkOrderMaintenance", "Title");
            MachineMaintenanceScheduleWorkOrderMaintenance obj = new MachineMaintenanceScheduleWorkOrderMaintenance(currentMachineMaintenanceScheduleWorkOrder, currentMachineMaintenanceSchedule);

            ShowDialog(title, obj, 800, 660);
            if (obj.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnItem = obj.ReturnData as MachineMaintenanceScheduleWorkOrder;
            }
            return returnItem;
        }
        #endregion

        #region GenerateMachineMaintenanceWorkOrder

        /// <summary>
        /// Passes the schedule to the generation dialog (635 by 310) and returns the schedule found
        /// in ReturnData on OK, so the caller gets a schedule back rather than a work order.
        /// </summary>
        public static MachineMaintenanceSchedule ShowGenerationWorkOrderDialog(MachineMaintenanceSchedule currentMachineMaintenanceSchedule)
        {
            MachineMaintenanceSchedule returnItem = null;
            string title = LorraniaGUILanguage.GetGUIText("GenerateMachineMaintenanceWorkOrder", "Title");
            GenerateMachineMaintenanceWorkOrder obj = new GenerateMachineMaintenanceWorkOrder(currentMachineMaintenanceSchedule);
            ShowDialog(title, obj, 635, 310);
            if (obj.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnItem = obj.ReturnData as MachineMaintenanceSchedule;
            }
            return returnItem;
        }
        #endregion

        #region MachineMaintenanceScheduleCycleMaintenance

        /// <summary>
        /// Edits the cycle of a schedule in a 370 by 230 dialog; on OK the returned value is the
        /// schedule from ReturnData, else null.
        /// </summary>
        public static MachineMaintenanceSchedule ShowMachineMaintenanceScheduleCycleMaintenanceDialog(MachineMaintenanceSchedule currentMachineMaintenanceSchedule)
        {
            MachineMaintenanceSchedule returnItem = null;
            string title = LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleCycleMaintenance", "Title");
            MachineMaintenanceScheduleCycleMaintenance obj = new MachineMaintenanceScheduleCycleMaintenance(currentMachineMaintenanceSchedule);
            ShowDialog(title, obj, 370, 230);
            if (obj.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnItem = obj.ReturnData as MachineMaintenanceSchedule;
            }
            return returnItem;
        }
        #endregion

        #region MachineMaintenanceScheduleRequestListMaintenance

        /// <summary>
        /// Opens the request list with null, so no request is passed to the control.
        /// </summary>
        public static void ShowMaintenanceScheduleRequestListWindow()
        {
            ShowMaintenanceScheduleRequestListWindow(null);
        }
        
        /// <summary>
        /// The given request, possibly null, goes to the list control's constructor; the title uses
        /// the "MachineMaintenanceScheduleRequestListMaintenance" section.
        /// </summary>
        public static void ShowMaintenanceScheduleRequestListWindow(MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest)
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleRequestListMaintenance", "Title");
            MachineMaintenanceScheduleRequestListMaintenance obj = new MachineMaintenanceScheduleRequestListMaintenance(machineMaintenanceScheduleRequest);
            ShowDockWindow(windowTitle, obj);
        }
        #endregion

        #region MachineMaintenanceScheduleRequestMaintenance

        /// <summary>
        /// Edits a request for the given machine in an 840 by 485 dialog; both arguments go to the
        /// control, and the result is the request on OK or null.
        /// </summary>
        public static MachineMaintenanceScheduleRequest ShowMachineMaintenanceScheduleRequestDialog(MachineMaintenanceScheduleRequest currentMachineMaintenanceScheduleRequest, Machine machine)
        {
            MachineMaintenanceScheduleRequest returnItem = null;
            string title = LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleRequestMaintenance", "Title");
            MachineMaintenanceScheduleRequestMaintenance obj = new MachineMaintenanceScheduleRequestMaintenance(currentMachineMaintenanceScheduleRequest, machine);
            ShowDialog(title, obj, 840, 485);
            if (obj.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnItem = obj.ReturnData as MachineMaintenanceScheduleRequest;
            }
            return returnItem;
        }
        #endregion

        #region PreventiveMaintenance

        /// <summary>
        /// Opens the work-order list with no work order passed.
        /// </summary>
        public static void ShowPreventiveMaintenanceWindow()
        {
            ShowPreventiveMaintenanceWindow(null);
        }

        /// <summary>
        /// Title comes from the "Common" section with key "MachineWorkOrders" rather than a section
        /// of its own; the work order, possibly null, goes to the list control.
        /// </summary>
        public static void ShowPreventiveMaintenanceWindow(MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder)
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("Common", "MachineWorkOrders");
            MachineMaintenanceScheduleWorkOrderListMaintenance obj = new MachineMaintenanceScheduleWorkOrderListMaintenance(machineMaintenanceScheduleWorkOrder);
            ShowDockWindow(windowTitle, obj);
        }

        #endregion
        #region MachineUsageReading

        /// <summary>
        /// Docked usage-reading window; the same title key is shared with the reading dialog below.
        /// </summary>
        public static void ShowMachineUsageReadingWindoww()
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("MachineUsageReadingWindow", "Title");
            MachineUsageReadingWindow obj = new MachineUsageReadingWindow();
            ShowDockWindow(windowTitle, obj);
        }

        /// <summary>
        /// Edits one usage reading for the given machine in a 330 by 365 dialog and returns the
        /// reading on OK, otherwise null.
        /// </summary>
        public static MachineUsageReading ShowMachineUsageReadingMaintenanceDialog(MachineUsageReading currentMachineUsageReading, Machine machine)
        {
            MachineUsageReading returnItem = null;
            string title = LorraniaGUILanguage.GetGUIText("MachineUsageReadingWindow", "Title");
            MachineUsageReadingMaintenanceDialog obj = new MachineUsageReadingMaintenanceDialog(currentMachineUsageReading, machine);
            ShowDialog(title, obj, 330, 365);
            if (obj.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnItem = obj.ReturnData as MachineUsageReading;
            }
            return returnItem;
        }
        #endregion

        #region HomeScreen

        /// <summary>
        /// Title comes from the "Application" section, key "PreventiveMaintenanceTitle", instead of
        /// a section named after the control.
        /// </summary>
        public static void ShowHomeScreen()
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("Application", "PreventiveMaintenanceTitle");
            HomeScreen obj = new HomeScreen();
            ShowDockWindow(windowTitle, obj);
        }
        #endregion

        #region SplashScreen

        /// <summary>
        /// autoClose is passed to the splash control; the dialog uses the overload that takes a
        /// resize mode, fixed at 320 by 200 with NoResize.
        /// </summary>
        public static void ShowSplashScreen(bool autoClose)
        {
            string title = "";
            SplashScreen obj = new SplashScreen(autoClose);
            ShowDialog(title, obj, 320, 200, System.Windows.ResizeMode.NoResize);
        }

        public static void ShowTeamViewer()
        {
            // The executable is looked for in the directory of the entry assembly, joined with a
            // literal backslash.
            string tvFilePath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\TeamViewerQS.exe";

            // When the file is absent a localized error with the literal caption "Error" is shown
            // and the method returns without starting anything.
            if (!File.Exists(tvFilePath))
            {
                MessageBox.Show(LorraniaGUILanguage.GetGUIText("Common", "TeamViewerQSNotFoundError"), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Starts the executable found above; nothing waits for the process or reads its
            // result.
            Process.Start(tvFilePath);
        }

        public static void ShowHelpFile()
        {
            // Built the same way as the TeamViewer path, but points at a PDF guide beside the
            // entry assembly.
            string helpFilePath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\LORRANIA Maintenance Guide.pdf";

            // Missing guide gives its own localized message key and returns before Process.Start
            // is reached.
            if (!File.Exists(helpFilePath))
            {
                MessageBox.Show(LorraniaGUILanguage.GetGUIText("Common", "HelpFileNotFoundError"), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The PDF path goes to Process.Start just as the executable does above.
            Process.Start(helpFilePath);
        }

        /// <summary>
        /// Fixed 480 by 480 license dialog with NoResize; its result is not read, so nothing is
        /// returned.
        /// </summary>
        public static void ShowLicenseMaintenancePopup()
        {
            string windowTitle = LorraniaGUILanguage.GetGUIText("License", "LicenseMaintenanceTitle");
            LicenseMaintenancePopup obj = new LicenseMaintenancePopup();
            ShowDialog(windowTitle, obj, 480, 480, System.Windows.ResizeMode.NoResize);

        }

        /// <summary>
        /// Returns true for every input; neither userContext nor obj is read, so callers always
        /// take the true branch.
        /// </summary>
        public static bool ShowCycleTypePopupForRequester(LorraniaUserContext userContext, MachineMaintenanceScheduleRequest obj)
        {
            return true;
        } 
        #endregion
    }
}
