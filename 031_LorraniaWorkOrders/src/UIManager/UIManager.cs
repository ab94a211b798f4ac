using System;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Resources;
using Lorrania.WorkOrders.Scheduling;
using Lorrania.WorkOrders.Scheduling.CellControls;
using Lorrania.WorkOrders.Scheduling.WhiteBoardControls;
using Lorrania.BusinessObjects.Enums;


namespace Lorrania.WorkOrders.UIManager
{
	/// <summary>
	/// <u>Project</u>: Lorrania.WorkOrders<br/>
	/// <u>File</u>: UIManager.cs<br/>
	/// <u>Description</u>: Work Order UIManager<br/>
	/// <u>Create Date</u>: 09/21/10<br/>
	/// <u>Modify Date</u>: 01/02/11<br/>
	/// </summary>
	public class UIManager : Lorrania.Client.UIManager.UIManager
	{
		#region Methods

        /// <summary>
        /// <u>Description</u>: ShowWorkOrderLabelPrintOption<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: order - type WorkerOrder<br/>
        /// <u>Output</u>: type WorkerOrder<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 09/21/10<br/>
        /// <u>Modify Date</u>: 10/20/10<br/>
        /// </summary>
        public static WorkOrder ShowWorkOrderLabelPrintOption(WorkOrder order)
        {
            string title = LorraniaGUILanguage.GetGUIText("WorkOrderLabelPrintOption", "Title");
            WorkOrderLabelPrintOption uc = new WorkOrderLabelPrintOption(order);
            ShowDialog(title, uc, 400, 610);

            return uc.ReturnWorkOrder;
        }

        /// <summary>
        /// <u>Description</u>: ShowCreateRouterFromQuote<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: router - type Router<br/>
        /// <u>Output</u>: Router - type Router<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/07/11<br/>
        /// <u>Modify Date</u>: 04/12/2011<br/>
        /// </summary>
        public static Router ShowCreateRouterFromQuote(Router router)
        {
            string title = LorraniaGUILanguage.GetGUIText("CreateRouterFromQuote", "Title");
            CreateRouterFromQuote uc = new CreateRouterFromQuote(router);
            ShowDialog(title, uc, 630, 270);
            return uc.Router;
        }

        /// <summary>
        /// <u>Description</u>: ShowLaborEfficiencyReport<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/13/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowLaborEfficiencyReport()
        {
            var wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "LaborEfficiencyReport");
            var reportUc = new LaborEfficiencyReport();
            ShowDockWindow(wrapperTitle, reportUc);
        }


        /// <summary>
        /// <u>Description</u>: ShowLaborCollectionReport<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/13/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowLaborCollectionReport()
        {
            var wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "LaborCollectionReport");
            var reportUc = new LaborCollectionReport();
            ShowDockWindow(wrapperTitle, reportUc);
        }

        /// <summary>
        /// <u>Description</u>: ShowItemMPSWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 10/01/2010<br/>
        /// </summary>
        public static void ShowItemMPSWindow()
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "ItemMPS");
            ItemMPSMain itemMPSMainUc = new ItemMPSMain();
            ShowDockWindow(wrapperTitle, itemMPSMainUc);
        }
        /// <summary>
        /// <u>Description</u>: ShowItemMPSForecastWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: item<br/>
        ///              itemMPSType<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 10/01/2010<br/>
        /// </summary>
        public static void ShowItemMPSForecastWindow(Item item, ItemMPSType itemMPSType)
        {
            string wrapperTitle = string.Empty;
                        
            //if +/- quantity,only enter parts quantity
            //Note: Here 001 means +/- Forecast, and 002 means +/- Quantity
            if (itemMPSType.Code == "001")
            {
                wrapperTitle = LorraniaGUILanguage.GetGUIText("ItemMPSForecastWindow", "TitleForcast");
            }
            if (itemMPSType.Code == "002")
            {
                wrapperTitle = LorraniaGUILanguage.GetGUIText("ItemMPSForecastWindow", "TitleQuantity");
            }
            ItemMPSForecastWindow itemMPSForecastWindowUc = new ItemMPSForecastWindow(item,itemMPSType);
            ShowDialog(wrapperTitle, itemMPSForecastWindowUc, 480, 145);
            
        }
        /// <summary>
        /// <u>Description</u>: ShowGlobalScheduling<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 12/10/10<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowGlobalScheduling()
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("GlobalScheduling", "Title");
            GlobalScheduling globalScheduling = new GlobalScheduling();
            ShowDockWindow(wrapperTitle, globalScheduling);
        }
        
        /// <summary>
        /// <u>Description</u>: ShowMRPWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 10/16/10<br/>
        /// </summary>
        public static void ShowMRPWindow()
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("MRPMain", "Title");
            MRPMain mRPMainUc = new MRPMain();
            ShowDockWindow(wrapperTitle, mRPMainUc);
        }

        /// <summary>
        /// <u>Description</u>: ShowMRPReQueryWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/21/11<br/>
        /// </summary>
        public static MRPMainSearchCriteria ShowMRPReQueryWindow(MRPMainSearchCriteria criteria)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("MRPQueryOptions", "Title");
            MRPQueryOptions mrpQueryOptionsUc = new MRPQueryOptions(criteria);
            ShowDialog(wrapperTitle, mrpQueryOptionsUc, 415, 375);
            return mrpQueryOptionsUc.Criteria;
        }
        
        /// <summary>
        /// <u>Description</u>: ShowProductionOverview<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 09/30/10<br/>
        /// </summary>
        public static void ShowProductionOverview()
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("ProductionOverview", "Title");
            ProductionOverview productionOverviewUc = new ProductionOverview();
            ShowDockWindow(wrapperTitle, productionOverviewUc);
        }

        /// <summary>
        /// <u>Description</u>: ShowReleaseWorkOrder<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: WorkOrder - type WorkOrder<br/>
        /// <u>Output</u>: type DialogResult<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 10/23/10<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static DialogResult ShowReleaseWorkOrder(WorkOrder workOrder)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("ReleaseWorkOrder", "Title");
            ReleaseWorkOrder uc = new ReleaseWorkOrder(workOrder);
            ShowResizeDialog(wrapperTitle, uc, 890, 600);
            return uc.DialogResult;
        }

        /// <summary>
        /// <u>Description</u>: ShowRouterMainWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 09/21/10<br/>
        /// <u>Modify Date</u>: 12/20/10<br/>
        /// </summary>
        public static void ShowRouterMainWindow()
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "Routers");
            var routerMain = new RouterMain();
            ShowDockWindow(wrapperTitle, routerMain);
        }

        /// <summary>
        /// <u>Description</u>: ShowRouterMainWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: router - type Router<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 10/12/10<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowRouterMainWindow(Router router)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "Routers");
            var routerMain = new RouterMain(router);
            ShowDockWindow(wrapperTitle, routerMain);
        }

        /// <summary>
        /// <u>Description</u>: ShowRouterMainWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: item - type Item<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 10/12/10<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowRouterMainWindow(Item item)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "Routers");
            var routerMain = new RouterMain(item);
            ShowDockWindow(wrapperTitle, routerMain);
        }

        /// <summary>
        /// <u>Description</u>: ShowRouterWorkCenterDialog<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: router - type Router<br/>
        ///              currentRouterWorkCenter - type RouterWorkCenter<br/>
        /// <u>Output</u>: type List RouterWorkCenter<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 09/27/10<br/>
        /// <u>Modify Date</u>: 12/21/10<br/>
        /// </summary>
        public static List<RouterWorkCenter> ShowRouterWorkCenterDialog(Router router, RouterWorkCenter currentRouterWorkCenter)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("RouterWorkCenter", "Title");
            RouterWorkCenterWindow routerWorkCenterWindowUc = new RouterWorkCenterWindow(router, currentRouterWorkCenter);
            ShowResizeDialog(wrapperTitle, routerWorkCenterWindowUc, 990, 700);
            return routerWorkCenterWindowUc.RouterWorkCenterList;
        }

        /// <summary>
        /// <u>Description</u>: ShowRouterWorkCenterMachineDialog<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: currentRouterWorkCenterMachine - type RouterWorkCenterMachine<br/>
        ///              workCenter - type WorkCenter<br/>
        /// <u>Output</u>: type RouterWorkCenterMachine<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 09/27/10<br/>
        /// </summary>
        public static RouterWorkCenterMachine ShowRouterWorkCenterMachineDialog(RouterWorkCenterMachine currentRouterWorkCenterMachine, WorkCenter workCenter)
        {
            RouterWorkCenterMachine returnData = null;

            string wrapperTitle = LorraniaGUILanguage.GetGUIText("RouterWorkCenterMachine", "Title");
            RouterWorkCenterMachineWindow routerWorkCenterMachineWindowUc = new RouterWorkCenterMachineWindow(currentRouterWorkCenterMachine, workCenter);
            ShowDialog(wrapperTitle, routerWorkCenterMachineWindowUc, 315, 110);

            if(routerWorkCenterMachineWindowUc.DialogResult == DialogResult.OK)
            {
                returnData = routerWorkCenterMachineWindowUc.ReturnData as RouterWorkCenterMachine;
            }

            return returnData;
        }

        /// <summary>
        /// <u>Description</u>: ShowRouterBillOfMaterialDialog<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: router - type Router<br/>
        ///              currentRouterWorkCenter - type RouterWorkCenter<br/>
        /// <u>Output</u>: type List RouterWorkCenter<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 10/11/10<br/>
        /// </summary>
        public static List<RouterWorkCenter> ShowRouterBillOfMaterialDialog(Router router, RouterWorkCenter currentRouterWorkCenter, int topLevelRouterId)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "BillOfMaterial");
            RouterBOM routerBillOfMaterialWindow = new RouterBOM(router, currentRouterWorkCenter, topLevelRouterId);
            ShowDialog(wrapperTitle, routerBillOfMaterialWindow, 1000, 645);
            return routerBillOfMaterialWindow.WorkCenters;
        }

        /// <summary>
        /// <u>Description</u>: ShowRouterBillOfMaterialDetailDialog<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: routerWorkCenter - type RouterWorkCenter<br/>
        ///              masterRouter - type Router<br/>
        ///              childRouter - type Router<br/>
        ///              item - type Item<br/>
        /// <u>Output</u>: type RouterWorkCenter<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 10/14/10<br/>
        /// </summary>
        public static RouterWorkCenter ShowRouterBillOfMaterialDetailDialog(RouterWorkCenter routerWorkCenter, Router masterRouter, Router childRouter, Item item, int topLevelRouterId, decimal? partLength, decimal? partWidth)
        {
            RouterWorkCenter returnData = null;

            string wrapperTitle = LorraniaGUILanguage.GetGUIText("RouterBillOfMaterialDetail", "Title");
            RouterBomHardwareDetail routerBillOfMaterialDetailWindow;
            RouterBOMOutsideProcessingDetail routerBillOfMaterialOutsideProcessingDetailWindow;
            RouterBOMMaterialDetail routerBOMMaterialDetailWindow;
            RouterBOMRouterDetail routerBomRouterDetailWindow;

            if (masterRouter != null)
            {
                if (item != null)
                {
                    if (item.ItemType != null)
                    {
                        switch (item.ItemType.Code)
                        {
                            case "003":
                            case "006":
                            case "001":
                            case "004":
                                routerBillOfMaterialDetailWindow = new RouterBomHardwareDetail(routerWorkCenter, masterRouter, item);
                                ShowDialog(wrapperTitle, routerBillOfMaterialDetailWindow, 860, 420);
                                if(routerBillOfMaterialDetailWindow.DialogResult == DialogResult.OK)
                                {
                                    returnData = routerBillOfMaterialDetailWindow.ReturnData as RouterWorkCenter;
                                }
                                break;
                            case "005":
                                routerBillOfMaterialOutsideProcessingDetailWindow = new RouterBOMOutsideProcessingDetail(routerWorkCenter, masterRouter, item, partLength, partWidth);
                                ShowDialog(wrapperTitle, routerBillOfMaterialOutsideProcessingDetailWindow, 600, 405);
                                if (routerBillOfMaterialOutsideProcessingDetailWindow.DialogResult == DialogResult.OK)
                                {
                                    returnData = routerBillOfMaterialOutsideProcessingDetailWindow.ReturnData as RouterWorkCenter;
                                }
                                break;
                            default:
                                routerBOMMaterialDetailWindow = new RouterBOMMaterialDetail(routerWorkCenter, masterRouter, item);
                                ShowDialog(wrapperTitle, routerBOMMaterialDetailWindow, 860, 580);
                                if(routerBOMMaterialDetailWindow.DialogResult == DialogResult.OK)
                                {
                                    returnData = routerBOMMaterialDetailWindow.ReturnData as RouterWorkCenter;
                                }
                                break;
                        }
                    }
                }
                else
                {
                    routerBomRouterDetailWindow = new RouterBOMRouterDetail(routerWorkCenter, masterRouter, childRouter, topLevelRouterId);
                    ShowDialog(wrapperTitle, routerBomRouterDetailWindow, 670, 255);
                    if (routerBomRouterDetailWindow.DialogResult == DialogResult.OK)
                    {
                        returnData = routerBomRouterDetailWindow.ReturnData as RouterWorkCenter;
                    }
                }
            }

            return returnData;
        }

        /// <summary>
        /// <u>Description</u>: ShowRouterCopyOptionDialog<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: type Item, int, DialogResult<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/04/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static DialogResult ShowRouterCopyOptionDialog(ref Item item, out int copyModules)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("RouterCopyOption", "Title");

            var routerCopyOption = new RouterCopyOption();
            routerCopyOption.Item = item;
            ShowDialog(wrapperTitle, routerCopyOption, 320, 155);

            item = routerCopyOption.Item;
            copyModules = routerCopyOption.CopyModules;
            return routerCopyOption.DialogResult;
        }

        /// <summary>
        /// <u>Description</u>: ShowScheduleEditWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: schedule - type Schedule<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 12/08/10<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowScheduleEditWindow(Schedule schedule)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("ScheduleEditWindow", "Title");
            ScheduleEditWindow uc = new ScheduleEditWindow(schedule);
            ShowDialog(wrapperTitle, uc, ScheduleEditWindow.WINDOW_WIDTH, ScheduleEditWindow.WINDOW_HEIGHT);
		}

		/// <summary>
		/// <u>Description</u>: ShowScheduleResourceWindow<br/>
		/// <u>Algorithm</u>: none<br/>
		/// <br/>
		/// <u>Input</u>: scheduleResource - type ScheduleResource<br/>
		/// <u>Output</u>: type bool<br/>
		/// <u>Accessed Property</u>: none<br/>
		/// <u>Called by</u>:<br/>
		/// <u>Calling</u>:<br/>
		/// <u>Exception</u>:<br/>
		/// <u>Note</u><br/>
		/// 
		/// <u>Create Date</u>: 12/06/10<br/>
		/// <u>Modify Date</u>: 03/22/11<br/>
		/// </summary>
		public static bool ShowScheduleResourceWindow(ScheduleResource scheduleResource)
		{
			string wrapperTitle = LorraniaGUILanguage.GetGUIText("ScheduleResourceMaintenance", "Title");

			ScheduleResourceMaintenance uc = new ScheduleResourceMaintenance();
			uc.WorkingData = scheduleResource;

			ShowDialog(wrapperTitle, uc, ScheduleResourceMaintenance.WINDOW_WIDTH, ScheduleResourceMaintenance.WINDOW_HEIGHT);

			return (uc.DialogResult == DialogResult.OK);
		}
        
		/// <summary>
        /// <u>Description</u>: ShowScheduleResourceExceptionEditWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: scheduleResourceException - type ScheduleResourceException<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 12/23/10<br/>
        /// <u>Modify Date</u>: none<br/>
		/// </summary>
        public static void ShowScheduleResourceExceptionEditWindow(ScheduleResourceException scheduleResourceException)
		{
			string wrapperTitle = LorraniaGUILanguage.GetGUIText("ScheduleResourceExceptionEditWindow", "Title");

			ScheduleResourceExceptionEditWindow uc = new ScheduleResourceExceptionEditWindow(scheduleResourceException);

			ShowDialog(wrapperTitle, uc, ScheduleResourceExceptionEditWindow.WINDOW_WIDTH, ScheduleResourceExceptionEditWindow.WINDOW_HEIGHT);
		}

		/// <summary>
        /// <u>Description</u>: ShowScheduleResourceExceptionEditWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: scheduleResource - type ScheduleResource<br/>
        /// <u>Output</u>: type DialogResult<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 12/23/10<br/>
        /// <u>Modify Date</u>: none<br/>
		/// </summary>
        public static DialogResult ShowScheduleResourceExceptionEditWindow(ScheduleResource scheduleResource)
		{
			string wrapperTitle = LorraniaGUILanguage.GetGUIText("ScheduleResourceExceptionEditWindow", "Title");

			ScheduleResourceExceptionEditWindow uc = new ScheduleResourceExceptionEditWindow(scheduleResource);

			ShowDialog(wrapperTitle, uc, ScheduleResourceExceptionEditWindow.WINDOW_WIDTH, ScheduleResourceExceptionEditWindow.WINDOW_HEIGHT);

			return uc.DialogResult;
		}

        /// <summary>
        /// <u>Description</u>: ShowCellMainWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/04/11<br/>
        /// <u>Modify Date</u>: none<br/>
		/// </summary>
        public static void ShowCellMainWindow()
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("CellMain", "Title");
            CellMain cellMain = new CellMain();
            ShowDockWindow(wrapperTitle, cellMain);
        }

		/// <summary>
		/// <u>Description</u>: ShowScheduleMaintenanceWindow<br/>
		/// <u>Algorithm</u>: none<br/>
		/// <br/>
		/// <u>Input</u>: none<br/>
		/// <u>Output</u>: none<br/>
		/// <u>Accessed Property</u>: none<br/>
		/// <u>Called by</u>:<br/>
		/// <u>Calling</u>:<br/>
		/// <u>Exception</u>:<br/>
		/// <u>Note</u><br/>
		/// 
		/// <u>Create Date</u>: 03/31/11<br/>
		/// <u>Modify Date</u>: none<br/>
		/// </summary>
		public static void ShowScheduleMaintenanceWindow()
		{
			string wrapperTitle = LorraniaGUILanguage.GetGUIText("ScheduleMaintenance", "Title");
			var scheduleMaintenanceUc = new ScheduleMaintenance();
			ShowDockWindow(wrapperTitle, scheduleMaintenanceUc);
		}

		/// <summary>
		/// <u>Description</u>: ShowSchedulingOptionsWindow<br/>
		/// <u>Algorithm</u>: none<br/>
		/// <br/>
		/// <u>Input</u>: none<br/>
		/// <u>Output</u>: none<br/>
		/// <u>Accessed Property</u>: none<br/>
		/// <u>Called by</u>:<br/>
		/// <u>Calling</u>:<br/>
		/// <u>Exception</u>:<br/>
		/// <u>Note</u><br/>
		/// 
		/// <u>Create Date</u>: 02/10/10<br/>
		/// <u>Modify Date</u>: none<br/>
		/// </summary>
		public static void ShowSchedulingOptionsWindow()
		{
			string wrapperTitle = LorraniaGUILanguage.GetGUIText("SchedulingOptionsWindow", "Title");
			SchedulingOptionsWindow uc = new SchedulingOptionsWindow();
			ShowDialog(wrapperTitle, uc, 450, 225);
		}

        /// <summary>
        /// <u>Description</u>: Show Router Window<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>:<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 12/10/10<br/>
		/// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowRouterWindow(Router currentRouter)
        {
            var wrapperTitle = LorraniaGUILanguage.GetGUIText("Router", "Title");
            var routerMain = new RouterMain(currentRouter);
            ShowDockWindow(wrapperTitle, routerMain);
        }

		/// <summary>
		/// <u>Description</u>: ShowRouterRecentViewWindow<br/>
		/// <u>Algorithm</u>: none<br/>
		/// <br/>
		/// <u>Input</u>: none<br/>
		/// <u>Output</u>: none<br/>
		/// <u>Accessed Property</u>: none<br/>
		/// <u>Called by</u>:<br/>
		/// <u>Calling</u>:<br/>
		/// <u>Exception</u>:<br/>
		/// <u>Note</u><br/>
		/// 
		/// <u>Create Date</u>: 12/12/10<br/>
		/// <u>Modify Date</u>: none<br/>
		/// </summary>
		public static void ShowRouterRecentViewWindow()
		{
			// Set it to false since it has not been opened.
			bool recentViewOpened = false;
			string wrapperTitle = LorraniaGUILanguage.GetGUIText("RouterRecentView", "Title");

			for (int i = 0; i < RightTopDockWindowGroup.Items.Count; i++)
			{
				// Get DockWindow by index
				LorraniaDockWindow dockWindow = RightTopDockWindowGroup.Items[i] as LorraniaDockWindow;

				// Get LorraniaUserControl in the window.
				RecentView ruc = dockWindow.Content as RecentView;

				// Find if the RecentView has been opened every time
				if (ruc.ControlTitle == wrapperTitle)
				{
					// If it has been opened, it will be reloaded by name.
					ruc.ReloadDataGrid();

					// Set it to true since it has already been opened.
					recentViewOpened = true;
					break;
				}
			}

			if (!recentViewOpened)
			{
				var recentView = new RecentView("500", ShowRecentRouter);
				ShowRightTopDockWindow(wrapperTitle, recentView);
			}
		}

		private static void ShowRecentRouter(BusinessEntityBase entity)
		{
            Router recentRouter = entity as Router;
			bool openExist = false;
            LorraniaDockWindow selectedWindow = DockWindowGroup.SelectedDockWindow as LorraniaDockWindow;

            if (selectedWindow != null)
            {
                if (!selectedWindow.IsVisible)
                {
                    selectedWindow.Visibility = System.Windows.Visibility.Visible;
                    DockWindowGroup.UpdateVisibility();
                }

                if (selectedWindow.Content.GetType() == typeof(RouterMain))
                {
                    openExist = true;
                    OpenRecentRouter(selectedWindow.Content as RouterMain, recentRouter);
                }
                else
                {
                    for (int i = 0; i < DockWindowGroup.Items.Count; i++)
                    {
                        selectedWindow = DockWindowGroup.Items[i] as LorraniaDockWindow;
                        if (selectedWindow.Content.GetType() == typeof(RouterMain))
                        {
                            openExist = true;
                            OpenRecentRouter(selectedWindow.Content as RouterMain, recentRouter);
                            selectedWindow.IsSelected = true;
                            selectedWindow.FocusContent();
                            break;
                        }
                    }
                }                
            }

            if (!openExist)
            {
                var routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
                Router router = routerManager.FindByRouterNumber(recentRouter.RouterNumber);
                ShowRouterWindow(router);
            }
		}

        private static void OpenRecentRouter(RouterMain routerWindow, Router router)
        {
            if (routerWindow != null && router != null)
            {
                routerWindow.OpenExistItem(router.Item);
                routerWindow.OpenExistParentRouter(router, true);
            }
        }

        /// <summary>
        /// <u>Description</u>: Show Work Order Window<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>:<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 12/23/10<br/>
        /// <u>Modify Date</u>: 01/03/11<br/>
        /// </summary>
        public static void ShowWorkOrderWindow(WorkOrder currentWorkOrder)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "WorkOrders");
            var workOrderMain = new WorkOrderMain(currentWorkOrder);
            ShowDockWindow(wrapperTitle, workOrderMain);
        }

        /// <summary>
        /// <u>Description</u>: ShowWorkOrderRecentViewWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 12/24/10<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowWorkOrderRecentViewWindow()
        {
            // Set it to false since it has not been opened.
            bool recentViewOpened = false;
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderRecentView", "Title");

            for (int i = 0; i < RightTopDockWindowGroup.Items.Count; i++)
            {
                // Get DockWindow by index
                LorraniaDockWindow dockWindow = RightTopDockWindowGroup.Items[i] as LorraniaDockWindow;

                // Get LorraniaUserControl in the window.
                RecentView ruc = dockWindow.Content as RecentView;

                // Find if the RecentView has been opened every time
                if (ruc.ControlTitle == wrapperTitle)
                {
                    // If it has been opened, it will be reloaded by name.
                    ruc.ReloadDataGrid();

                    // Set it to true since it has already been opened.
                    recentViewOpened = true;
                    break;
                }
            }

            if (!recentViewOpened)
            {
                var workOrderUc = new RecentView("501", ShowRecentWorkOrder);
                ShowRightTopDockWindow(wrapperTitle, workOrderUc);
            }
        }

        private static void ShowRecentWorkOrder(BusinessEntityBase entity)
        {
            WorkOrder workOrder = entity as WorkOrder;
            bool openExist = false;
            LorraniaDockWindow selectedWindow = DockWindowGroup.SelectedDockWindow as LorraniaDockWindow;

            if (selectedWindow != null)
            {
                if (!selectedWindow.IsVisible)
                {
                    selectedWindow.Visibility = System.Windows.Visibility.Visible;
                    DockWindowGroup.UpdateVisibility();
                }

                if (selectedWindow.Content.GetType() == typeof(WorkOrderMain))
                {
                    openExist = true;
                    OpenRecentWorkOrder(selectedWindow.Content as WorkOrderMain, workOrder);
                }
                else
                {
                    for (int i = 0; i < DockWindowGroup.Items.Count; i++)
                    {
                        selectedWindow = DockWindowGroup.Items[i] as LorraniaDockWindow;
                        if (selectedWindow.Content.GetType() == typeof(WorkOrderMain))
                        {
                            openExist = true;
                            OpenRecentWorkOrder(selectedWindow.Content as WorkOrderMain, workOrder);
                            selectedWindow.IsSelected = true;
                            selectedWindow.FocusContent();
                            break;
                        }
                    }
                }
            }

            if (!openExist)
            {
                var workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
                WorkOrder order = workOrderManager.FindById(workOrder.Id);
                ShowWorkOrderWindow(order);
            }
        }

        private static void OpenRecentWorkOrder(WorkOrderMain workOrderWindow, WorkOrder workOrder)
        {
            if (workOrderWindow != null && workOrder != null)
            {
                workOrderWindow.OpenWorkOrder(workOrder);
            }
        }

        /// <summary>
        /// <u>Description</u>: Show Whiteboard Controls<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>:<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/06/10<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowWhiteboardMainWindow()
        {
            var wrapperTitle = LorraniaGUILanguage.GetGUIText("WhiteboardMain", "Title");
            var whiteboardMain = new WhiteboardMain();
            ShowDockWindow(wrapperTitle, whiteboardMain);
        }

        /// <summary>
        /// <u>Description</u>: ShowWIPMovementLocationOption<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: location - type String<br/>
        /// <u>Output</u>: string<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/11/11<br/>
        /// </summary>
        public static string ShowWIPMovementLocationOption(string location)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderCompletionWindow", "Title");
            WIPMovementLocationOption window = new WIPMovementLocationOption(location);
            ShowResizeDialog(wrapperTitle, window, 385, 115);

            if (window.DialogResult == DialogResult.OK)
            {
                return window.Location;
            }
            return string.Empty;
        }

        /// <summary>
        /// <u>Description</u>: ShowWOIssuingSaveWithRemnantWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: workOrderIssuing - type WorkOrderIssuing<br/>
        /// <u>Output</u>: type List Item<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/14/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static List<Item> ShowWOIssuingSaveWithRemnantWindow(WorkOrderIssuing workOrderIssuing)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WOIssuingSaveWithRemnantWindow", "Title");
            var window = new WOIssuingSaveWithRemnantWindow(workOrderIssuing);
            ShowResizeDialog(wrapperTitle, window, 545, 450);
            return window.ItemList;
        }

        /// <summary>
        /// <u>Description</u>: ShowWorkOrderBillOfMaterialDetailDialog<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: workOrderAssembly - type WorkOrderAssembly<br/>
        ///              workOrder - type WorkOrder<br/>
        ///              item - type Item<br/>
        ///              workOrderRelease - type WorkOrderRelease<br/>
        ///              sequenceNumberCollection - type ObservableCollection<WorkOrderAssembly><br/>
        ///              fileMode - type FileMode<br/>
        /// <u>Output</u>: type WorkOrderAssembly<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/11/11<br/>
        /// </summary>
        public static WorkOrderAssembly ShowWorkOrderBillOfMaterialDetailDialog(WorkOrderAssembly workOrderAssembly, WorkOrder workOrder, Item item, WorkOrderRelease workOrderRelease, ObservableCollection<WorkOrderAssembly> sequenceNumberCollection, FileMode fileMode)
        {
            WorkOrderAssembly returnData = null;

            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderBillOfMaterialDetailWindow", "Title");
            if(item != null && item.ItemType != null)
            {
                WorkOrderAssemblyMaterialBOMWindow woMaterialBomDetailWindow;
                WorkOrderAssemblyOutsideProcessingBOMWindow woOutsideProcessingBomWindow;
                WorkOrderAssemblyHardwareBOMWindow woHardwareBomWindow;

                switch(item.ItemType.Code)
                {
                    case "002":
                        woMaterialBomDetailWindow = new WorkOrderAssemblyMaterialBOMWindow(workOrderAssembly, workOrder, item, workOrderRelease, sequenceNumberCollection, fileMode);
                        ShowDialog(wrapperTitle, woMaterialBomDetailWindow, 890, 625);
                        if(woMaterialBomDetailWindow.DialogResult == DialogResult.OK)
                        {
                            returnData = woMaterialBomDetailWindow.ReturnData as WorkOrderAssembly;
                        }
                        break;
                    case "005":
                        woOutsideProcessingBomWindow = new WorkOrderAssemblyOutsideProcessingBOMWindow(workOrderAssembly, workOrder, item, workOrderRelease, sequenceNumberCollection, fileMode);
                        ShowDialog(wrapperTitle, woOutsideProcessingBomWindow, 630, 465);
                        if (woOutsideProcessingBomWindow.DialogResult == DialogResult.OK)
                        {
                            returnData = woOutsideProcessingBomWindow.ReturnData as WorkOrderAssembly;
                        }
                        break;
                    default:
                        woHardwareBomWindow = new WorkOrderAssemblyHardwareBOMWindow(workOrderAssembly, workOrder, item, workOrderRelease, sequenceNumberCollection, fileMode);
                        ShowDialog(wrapperTitle, woHardwareBomWindow, 890, 470);
                        if(woHardwareBomWindow.DialogResult == DialogResult.OK)
                        {
                            returnData = woHardwareBomWindow.ReturnData as WorkOrderAssembly;
                        }
                        break;
                }
            }

            return returnData;
        }

        /// <summary>
        /// <u>Description</u>: ShowWorkOrderAssemblySequenceWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: workOrderAssembly - type WorkOrderAssembly<br/>
        ///              workOrder - type WorkOrder<br/>
        ///              sequenceNumber - type int<br/>
        ///              workOrderRelease - type WorkOrderRelease<br/>
        ///              fileMode - type FileMode<br/>
        /// <u>Output</u>: type WorkOrderAssembly<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/11/11<br/>
        /// </summary>
        public static WorkOrderAssembly ShowWorkOrderAssemblySequenceWindow(WorkOrderAssembly workOrderAssembly, WorkOrder workOrder, int sequenceNumber, WorkOrderRelease workOrderRelease, FileMode fileMode)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("RouterWorkCenter", "Title");
            WorkOrderAssemblySequenceWindow woSequenceWindow = new WorkOrderAssemblySequenceWindow(workOrderAssembly, workOrder, sequenceNumber, workOrderRelease, fileMode);
            ShowResizeDialog(wrapperTitle, woSequenceWindow, 835, 525);

            if(woSequenceWindow.DialogResult == DialogResult.OK)
            {
                return woSequenceWindow.WorkOrderAssembly;
            }

            return null;
        }

        /// <summary>
        /// <u>Description</u>: ShowWorkOrderCollectionWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/11/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static WorkOrderCollection ShowWorkOrderCollectionWindow(WorkOrderCollection workOrderCollection, WorkOrder workOrder, WorkOrderAssembly workOrderAssembly, ObservableCollection<WorkOrderAssembly> workOrderAssemblyCollection, FileMode fileMode)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderCollectionWindow", "Title");
            var window = new WorkOrderCollectionWindow(workOrderCollection, workOrder, workOrderAssembly, workOrderAssemblyCollection, fileMode);
            ShowResizeDialog(wrapperTitle, window, 740, 620);

            return window.ReturnData as WorkOrderCollection;
        }

        /// <summary>
        /// <u>Description</u>: ShowWorkOrderCompletionWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: workOrder - type WorkOrder<br/>
        ///              workOrderRelease - type WorkOrderRelease<br/>
        ///              logs - type List ActivityLog<br/>
        ///              mode - type FileMode<br/>
        /// <u>Output</u>: type WorkOrderCompletion<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/12/11<br/>
        /// </summary>
        public static WorkOrderCompletion ShowWorkOrderCompletionWindow(WorkOrder workOrder, WorkOrderRelease workOrderRelease, ref List<ActivityLog> logs, FileMode mode)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderCompletionWindow", "Title");
            var window = new WorkOrderCompletionWindow(workOrder, workOrderRelease, ref logs, mode);
            ShowResizeDialog(wrapperTitle, window, 715, 320);

            return window.ReturnData as WorkOrderCompletion;
        }

        /// <summary>
        /// <u>Description</u>: ShowWorkOrderIssuingWindow<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: workOrderIssuing - type WorkOrderIssuing<br/>
        ///              workOrder - type workOrder<br/>
        ///              workOrderAssembly - type WorkOrderAssembly<br/>
        ///              workOrderAssemblyCollection - type ObservableCollection<WorkOrderAssembly><br/>
        ///              fileMode - type FileMode<br/>
        /// <u>Output</u>: type WorkOrderIssuing<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/12/11<br/>
        /// <u>Modify Date</u>: 01/20/11
        ///                     Change workOrderAssemblyCollection type from List<WorkOrderAssembly> to ObservableCollection<WorkOrderAssembly>
        /// </summary>
        public static WorkOrderIssuing ShowWorkOrderIssuingWindow(WorkOrderIssuing workOrderIssuing, WorkOrder workOrder, WorkOrderAssembly workOrderAssembly, ObservableCollection<WorkOrderAssembly> workOrderAssemblyCollection, FileMode fileMode)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderIssuingWindow", "Title");
            var window = new WorkOrderIssuingWindow(workOrderIssuing, workOrder, workOrderAssembly, workOrderAssemblyCollection, fileMode);
            ShowDialog(wrapperTitle, window, 710, 460);

            return window.ReturnData as WorkOrderIssuing;
        }

        /// <summary>
        /// <u>Description</u>: ShowWorkOrderAssemblyPickDialog<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: workOrder - type WorkOrder<br/>
        ///              workOrderAssemblyCollection - type ObservableCollection WorkOrderAssembly<br/>
        ///              resultWorkOrderAssembly - type WorkOrderAssembly<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/13/11<br/>
        /// <u>Modify Date</u>: 01/20/11<br/>
        /// <u>Modify Description</u>: Change workOrderAssemblyCollection type from List<WorkOrderAssembly> to ObservableCollection<WorkOrderAssembly><br/>
        /// </summary>
        public static void ShowWorkOrderAssemblyPickDialog(WorkOrder workOrder, ObservableCollection<WorkOrderAssembly> workOrderAssemblyCollection, ref WorkOrderAssembly resultWorkOrderAssembly)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderPickWorkOrderAssembly", "Title");
            var workOrderPickWorkOrderAssembly = new WorkOrderPickWorkOrderAssembly(workOrder, workOrderAssemblyCollection);
            ShowResizeDialog(wrapperTitle, workOrderPickWorkOrderAssembly, 725, 500);

            if(workOrderPickWorkOrderAssembly.DialogResult == DialogResult.OK)
            {
                resultWorkOrderAssembly = workOrderPickWorkOrderAssembly.SelectedWorkOrderAssembly;
            }
        }

        /// <summary>
        /// <u>Description</u>: ShowWorkOrdersReport<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/12/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowWorkOrdersReport()
        {
            var wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "WorkOrderReport");
            var reportUc = new WorkOrderReport();
            ShowDockWindow(wrapperTitle, reportUc);
        }

        /// <summary>
        /// <u>Description</u>: ShowWorkOrdersBOMReport<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/25/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowWorkOrderBOMReport()
        {
            var wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "WorkOrderBOMReport");
            var reportUc = new WorkOrderBOMReport();
            ShowDockWindow(wrapperTitle, reportUc);
        }

        
        /// <summary>
        /// <u>Description</u>: Show Work Orderss Window<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>:<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 09/08/10<br/>
        /// <u>Modify Date</u>: 10/14/10<br/>
        /// </summary>
        public static void ShowWorkOrderWindow()
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "WorkOrders");
            WorkOrderMain workOrderMain = new WorkOrderMain();
            ShowDockWindow(wrapperTitle, workOrderMain);
        }

        /// <summary>
        /// <u>Description</u>: Show Work Order Nest Window<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>:<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/03/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowWorkOrderNestWindow()
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNest");
            WorkOrderNestMain workOrderNestMain = new WorkOrderNestMain();
            ShowDockWindow(wrapperTitle, workOrderNestMain);
        }

        /// <summary>
        /// <u>Description</u>: WorkOrderNestNewDialogBox<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: workOrderNestID - type int<br/>
        ///              dueDate - type DateTime<br/>
        ///              workCenterFK - type int<br/>
        /// <u>Output</u>: type WorkOrderProgram<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/05/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static WorkOrderProgram WorkOrderNestNewDialogBox(int? workOrderNestID, DateTime? dueDate, int? workCenterFK)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderNestNew", "Title");
            WorkOrderNestNew workOrderNestNew = new WorkOrderNestNew(workOrderNestID, dueDate, workCenterFK);
            ShowResizeDialog(wrapperTitle, workOrderNestNew, 1060, 700);
            return workOrderNestNew.WorkOrderProgram;
        }

        /// <summary>
        /// <u>Description</u>: WorkOrderProgramWorkOrderAddDialogBox<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: workOrderProgram - type WorkOrderProgram<br/>
        ///              dueDate - type DateTime<br/>
        /// <u>Output</u>: type List WorkOrderProgramWorkOrder<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/21/11<br/>
        /// <u>Modify Date</u>: 01/21/11<br/>
        /// </summary>
        public static List<WorkOrderProgramWorkOrder> WorkOrderProgramWorkOrderAddDialogBox(WorkOrderProgram workOrderProgram, DateTime? dueDate)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderNestNew", "Title");
            WorkOrderNestNew workOrderNestNew = new WorkOrderNestNew(workOrderProgram, dueDate);
            ShowResizeDialog(wrapperTitle, workOrderNestNew, 1060, 700);
            return workOrderNestNew.WorkOrderProgramWorkOrderList;
        }

        /// <summary>
        /// <u>Description</u>: Show Work Order Program Window<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>:<br/>
        /// <u>Output</u>: type WorkOrderProgram<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/17/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static WorkOrderProgram ShowWorkOrderProgramWindow(WorkOrderProgram workOrderProgram)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderProgramWindow", "Title");
            WorkOrderProgramWindow workOrderNestDetail = new WorkOrderProgramWindow(workOrderProgram);
            ShowResizeDialog(wrapperTitle, workOrderNestDetail, 1000, 580);

            return workOrderNestDetail.ReturnData as WorkOrderProgram;
        }

        /// <summary>
        /// <u>Description</u>: Show Work Order Program Collection Window<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>:<br/>
        /// <u>Output</u>: type WorkOrderProgramCollection<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/17/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static WorkOrderProgramCollection ShowWorkOrderProgramCollectionWindow(WorkOrderProgram workOrderProgram, WorkOrderProgramCollection workOrderProgramCollection)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderProgramCollectionWindow", "Title");
            var window = new WorkOrderProgramCollectionWindow(workOrderProgram, workOrderProgramCollection);
            ShowDialog(wrapperTitle, window, 670, 225);
            return window.ReturnData as WorkOrderProgramCollection;
        }

        /// <summary>
        /// <u>Description</u>: Show Work Order Program Work Order Window<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>:<br/>
        /// <u>Output</u>: type WorkOrderProgramWorkOrder<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/18/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static WorkOrderProgramWorkOrder ShowWorkOrderProgramWorkOrderWindow(WorkOrderProgramWorkOrder workOrderProgramWorkOrder)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderProgramWorkOrderWindow", "Title");
            var window = new WorkOrderProgramWorkOrderWindow(workOrderProgramWorkOrder);
            ShowDialog(wrapperTitle, window, 720, 195);

            return window.ReturnData as WorkOrderProgramWorkOrder;
        }

        /// <summary>
        /// <u>Description</u>: ShowWorkOrderWorkCenterLoadingReport<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: none<br/>
        /// <u>Output</u>: none<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/28/11<br/>
        /// <u>Modify Date</u>: none<br/>
        /// </summary>
        public static void ShowWorkOrderWorkCenterLoadingReport()
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("WorkOrderWorkCenterLoadingReport", "Title");
            WorkOrderWorkCenterLoadingReport reportUc = new WorkOrderWorkCenterLoadingReport();
            ShowDockWindow(wrapperTitle, reportUc);
        }

        /// <summary>
        /// <u>Description</u>: ShowClockInWorkOrderNest<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: workOrderNest - type WorkOrderNest<br/>
        /// <u>Output</u>: type DialogResult<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/04/11<br/>
        /// </summary>
        public static DialogResult ShowClockInWorkOrderNest(WorkOrderNest workOrderNest)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("ClockInWorkOrderNest", "Title");
            var clockInWorkOrderNest = new ClockInWorkOrderNest(workOrderNest);
            ShowResizeDialog(wrapperTitle, clockInWorkOrderNest, 1000, 580);
            return clockInWorkOrderNest.DialogResult;
        }

        /// <summary>
        /// <u>Description</u>: ShowClockOutWorkOrderNest<br/>
        /// <u>Algorithm</u>: none<br/>
        /// <br/>
        /// <u>Input</u>: workOrderNest - type WorkOrderNest<br/>
        /// <u>Output</u>: type DialogResult<br/>
        /// <u>Accessed Property</u>: none<br/>
        /// <u>Called by</u>:<br/>
        /// <u>Calling</u>:<br/>
        /// <u>Exception</u>:<br/>
        /// <u>Note</u><br/>
        /// 
        /// <u>Create Date</u>: 01/06/11<br/>
        /// </summary>
        public static DialogResult ShowClockOutWorkOrderNest(WorkOrderNest workOrderNest)
        {
            string wrapperTitle = LorraniaGUILanguage.GetGUIText("ClockOutWorkOrderNest", "Title");
            var clockOutWorkOrderNest = new ClockOutWorkOrderNest(workOrderNest);
            ShowResizeDialog(wrapperTitle, clockOutWorkOrderNest, 1000, 580);
            return clockOutWorkOrderNest.DialogResult;
        }
		#region 03/31/2011 Added
		/// <summary>
		/// <u>Description</u>: ShowPrintMulitpleItemMPSReports<br/>
		/// <u>Algorithm</u>: none<br/>
		/// <br/>
		/// <u>Input</u>: collection - type ObservableCollection Item<br/>
		/// <u>Output</u>: none<br/>
		/// <u>Accessed Property</u>: none<br/>
		/// <u>Called by</u>:<br/>
		/// <u>Calling</u>:<br/>
		/// <u>Exception</u>:<br/>
		/// <u>Note</u><br/>
		/// 
		/// <u>Create Date</u>: 03/31/11<br/>
		/// <u>Modify Date</u>: none<br/>
		/// </summary>
		public static void ShowPrintMulitpleItemMPSReports(System.Collections.ObjectModel.ObservableCollection<Item> collection)
		{
			string wrapperTitle = LorraniaGUILanguage.GetGUIText("PrintMulitpleMPSReports", "Title");
			PrintMulitpleItemMPSReports printMulitpleItemMPSReports = new PrintMulitpleItemMPSReports(collection);
			ShowResizeDialog(wrapperTitle, printMulitpleItemMPSReports, 460, 430);
		}
		#endregion
		#endregion
	}
}
