using System;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using Lorrania.Client.Util;
using Lorrania.Controls;

namespace Lorrania.Client.UIManager
{
    /// <summary>
    /// Called first by each program's App start-up: Initialize for what all programs' screens
    /// share, then the variant of the program, which marks the user context the screens read
    /// (before and after logon) with its project code.
    /// </summary>
    public static class LorraniaUI
    {
        /// <summary>
        /// The program's ribbon bars, one row each: the x:Name of the ribbon tab in its main window and
        /// the bar's class in the window's namespace + ".Controls.Ribbons.RibbonBars" (this part cannot
        /// name the programs' classes). Set by the program's Initialize…, placed by PlaceRibbonBars.
        /// </summary>
        private static string[,] _ribbonBars;

        /// <summary>
        /// Makes WPF show numbers and dates in the format of the user's culture, as the currency
        /// format the programs build from CultureInfo.CurrentCulture does.
        /// </summary>
        public static void Initialize()
        {
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        public static void InitializeTrak()
        {
            UIManager.CurrentUserContext.Project = ProjectType.Tracking;
            _ribbonBars = new[,]
            {
                { "maintenanceRibbonTab", "LorraniaMaintenanceItemRibbonBar" },
                { "maintenanceRibbonTab", "LorraniaMaintenanceOperationRibbonBar" },
                { "maintenanceRibbonTab", "LorraniaMaintenanceOrganizationRibbonBar" },
                { "maintenanceRibbonTab", "LorraniaMaintenancePartyRibbonBar" },
                { "maintenanceRibbonTab", "LorraniaMaintenanceAccountingRibbonBar" },
                { "maintenanceRibbonTab", "LorraniaMaintenanceRibbonBar" },
                { "quotingRibbonTab", "LorraniaQuotingRibbonBar" },
                { "salesOrderRibbonTab", "SalesOrdersRibbonBar" },
                { "workOrderRibbonTab", "LorraniaWorkOrderRibbonBar" },
                { "schedulingRibbonTab", "LorraniaSchedulingRibbonBar" },
                { "purchaseOrderRibbonTab", "LorraniaPurchaseOrderRibbonBar" },
                { "inventoryRibbonTab", "LorraniaInventoryRibbonBar" },
                { "invoicesRibbonTab", "LorraniaInvoiceRibbonBar" },
                { "timeClockRibbonTab", "LorraniaTimeClockRibbonBar" },
                { "timeClockRibbonTab", "LorraniaTimeClockMaintenanceRibbonBar" },
                { "timeClockRibbonTab", "LorraniaHumanResourceMaintenanceRibbonBar" },
                { "accountingRibbonTab", "LorraniaAccountingRibbonBar" },
                { "preventiveMaintenanceRibbonTab", "LorraniaPreventiveMaintenanceRibbonBar" },
                { "helpRibbonTab", "DrameTecHelpRibbonBar" },
            };
        }

        public static void InitializeQuoteIt()
        {
            UIManager.CurrentUserContext.Project = ProjectType.Quoting;
            _ribbonBars = new[,]
            {
                { "quotingRibbonTab", "LorraniaQuotingRibbonBar" },
                { "maintenanceRibbonTab", "LorraniaMaintenanceOrganizationRibbonBar" },
                { "maintenanceRibbonTab", "LorraniaMaintenancePartyRibbonBar" },
                { "maintenanceRibbonTab", "LorraniaMaintenanceMiscellaneousRibbonBar" },
                { "helpRibbonTab", "LorraniaHelpRibbonBar" },
            };
        }

        public static void InitializePreventiveMaintenance()
        {
            UIManager.CurrentUserContext.Project = ProjectType.PreventiveMaintenance;
            _ribbonBars = new[,]
            {
                { "preventiveMaintenanceRibbonTab", "LorraniaPreventiveMaintenanceRibbonBar" },
                { "preventiveMaintenanceRibbonTab", "LorraniaApplicationRibbonBar" },
                { "maintenanceRibbonTab", "LorraniaMaintenanceOrganizationRibbonBar" },
                { "maintenanceRibbonTab", "LorraniaMaintenancePartyRibbonBar" },
                { "maintenanceRibbonTab", "LorraniaMaintenanceAccountingRibbonBar" },
            };
        }

        /// <summary>
        /// Puts the bars named by the program's Initialize… into the tabs of its main window, once, when
        /// the window is initialised, as the bars written in a tab's XAML go in.
        /// </summary>
        public static void PlaceRibbonBars(FrameworkElement window)
        {
            string barNamespace = window.GetType().Namespace + ".Controls.Ribbons.RibbonBars.";
            for (int i = 0; i < _ribbonBars.GetLength(0); i++)
                ((LorraniaRibbonTab)window.FindName(_ribbonBars[i, 0])).Items.Add((UIElement)
                    Activator.CreateInstance(window.GetType().Assembly.GetType(barNamespace + _ribbonBars[i, 1], true)));
        }
    }

    /// <summary>
    /// The project code Trak passes to Util.SetTrailConnectionSetup when its connection set-up is
    /// missing.
    /// </summary>
    public static class State_ConnectionSetup
    {
        public const int IncompleteGeneration = ProjectType.Tracking;
    }
}
