/*
 * Maps work order option enums to display text for screens and reports: date ranges, view choice,
 * release status, search type, work order and bill of materials sorting, bill of materials dates,
 * and work center loading, view, sort and status. Each table lives in its own static field, is
 * filled on the first read of its property, and is returned as the same instance on every later
 * read. Because of this, each text is fetched only once per table. All texts come from
 * LorraniaGUILanguage.GetGUIText, with "Common" as the first argument for most entries and another
 * group name for a few. The tables share no state, and reading one never fills another.
 */
using System;
using System.Collections.Generic;
using Lorrania.Resources;
using static Lorrania.BusinessObjects.Enums.WorkOrderDictionary;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.Dictionary
{
    /// <summary>
    /// Derives from the business-object class of the same name, so the base must be written with
    /// its full namespace. Inside this namespace, the short name WorkOrderDictionary refers to this
    /// class.
    /// </summary>
    public class WorkOrderDictionary : Lorrania.BusinessObjects.Enums.WorkOrderDictionary
    {
        /// <summary>
        /// Stays null until WorkOrderDateRangeOptions is first read. Nothing in this class resets
        /// it, so the texts fetched at that moment are kept from then on.
        /// </summary>
        private static Dictionary<WorkOrderDateRangeOptionsEnum, String> _workOrderDateRangeOptionsEnum;
        public static Dictionary<WorkOrderDateRangeOptionsEnum, String> WorkOrderDateRangeOptions
        {
            get
            {
                // Only the first read gets past this check. Every later read returns the
                // dictionary already stored.
                if (_workOrderDateRangeOptionsEnum == null)
                {
                    // The field is assigned before the Adds run. If a GetGUIText call or an Add
                    // throws, the field keeps the entries added so far, and later reads return
                    // that shorter table without building it again.
                    _workOrderDateRangeOptionsEnum = new Dictionary<WorkOrderDateRangeOptionsEnum, String>();
                    // None comes first and uses the shared "None" text. WorkOrderSortOptions and
                    // WorkOrderBOMSortOptions fetch the same "Common"/"None" text.
                    _workOrderDateRangeOptionsEnum.Add(WorkOrderDateRangeOptionsEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None"));
                    _workOrderDateRangeOptionsEnum.Add(WorkOrderDateRangeOptionsEnum.DueDate, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _workOrderDateRangeOptionsEnum.Add(WorkOrderDateRangeOptionsEnum.ExpectedReleaseDate, LorraniaGUILanguage.GetGUIText("Common", "ExpectedReleaseDate"));
                    _workOrderDateRangeOptionsEnum.Add(WorkOrderDateRangeOptionsEnum.ClosedDate, LorraniaGUILanguage.GetGUIText("Common", "ClosedDate"));
                }
                return _workOrderDateRangeOptionsEnum;
            }
        }


        /// <summary>
        /// Holds the all-or-single choice for work orders. WorkOrderWorkCenterViewOptions is built
        /// with the same two keys and texts, but in its own dictionary, so a change made through
        /// one property is not seen through the other.
        /// </summary>
        private static Dictionary<CommonViewOptionsEnum, String> _workOrderViewOptionsEnum;
        public static Dictionary<CommonViewOptionsEnum, String> WorkOrderViewOptions
        {
            get
            {
                if (_workOrderViewOptionsEnum == null)
                {
                    _workOrderViewOptionsEnum = new Dictionary<CommonViewOptionsEnum, String>();
                    _workOrderViewOptionsEnum.Add(CommonViewOptionsEnum.All, LorraniaGUILanguage.GetGUIText("Common", "All"));
                    // The Single text is fetched from the "LaborCollectionViewOptionsDictionary"
                    // group, not from "Common". Changing that group's "SingleWOQuery" entry
                    // changes both view tables in this class.
                    _workOrderViewOptionsEnum.Add(CommonViewOptionsEnum.Single, LorraniaGUILanguage.GetGUIText("LaborCollectionViewOptionsDictionary", "SingleWOQuery"));
                }
                return _workOrderViewOptionsEnum;
            }
        }

        
        /// <summary>
        /// Holds three release filters: both released and unreleased, released only, and unreleased
        /// only. All three texts come from the "WorkOrderReleaseStatusOptions" group.
        /// </summary>
        private static Dictionary<WorkOrderReleasedOptionsEnum, String> _workOrderReleasedOptionsEnum;
        public static Dictionary<WorkOrderReleasedOptionsEnum, String> WorkOrderReleasedOptions
        {
            get
            {
                if (_workOrderReleasedOptionsEnum == null)
                {
                    _workOrderReleasedOptionsEnum = new Dictionary<WorkOrderReleasedOptionsEnum, String>();
                    // The text key "ReleasedandUnreleasedWorkOrders" has a lower-case "and",
                    // unlike the enum member name. The lookup uses the key exactly as written
                    // here.
                    _workOrderReleasedOptionsEnum.Add(WorkOrderReleasedOptionsEnum.ReleasedAndUnreleasedWorkOrders, LorraniaGUILanguage.GetGUIText("WorkOrderReleaseStatusOptions", "ReleasedandUnreleasedWorkOrders"));
                    _workOrderReleasedOptionsEnum.Add(WorkOrderReleasedOptionsEnum.ReleasedWorkOrders, LorraniaGUILanguage.GetGUIText("WorkOrderReleaseStatusOptions", "ReleasedWorkOrders"));
                    _workOrderReleasedOptionsEnum.Add(WorkOrderReleasedOptionsEnum.UnreleasedWorkOrders, LorraniaGUILanguage.GetGUIText("WorkOrderReleaseStatusOptions", "UnreleasedWorkOrders"));
                }
                return _workOrderReleasedOptionsEnum;
            }
        }


        /// <summary>
        /// Lists the fields a work order search can be run on. It has seventeen entries: eight date
        /// fields, identifier fields such as work order, router, sales order and purchase order
        /// numbers, plus part, expeditor and customer.
        /// </summary>
        private static Dictionary<WorkOrderSearchTypeEnum, string> _workOrderSearchType;
        public static Dictionary<WorkOrderSearchTypeEnum, string> WorkOrderSearchType
        {
            get
            {
                // As with every table in this class, the first read builds the whole dictionary in
                // one pass, making all seventeen GetGUIText calls at that point.
                if (_workOrderSearchType == null)
                {
                    _workOrderSearchType = new Dictionary<WorkOrderSearchTypeEnum, string>();
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.ClosedDate, LorraniaGUILanguage.GetGUIText("Common", "ClosedDate"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.ConfirmedDate, LorraniaGUILanguage.GetGUIText("Common", "ConfirmedDate"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.CreateDate, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.DueDate, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.Expeditor, LorraniaGUILanguage.GetGUIText("Common", "Expeditor"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.InitialReleaseDate, LorraniaGUILanguage.GetGUIText("Common", "InitialReleaseDate"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.LastWorkedDate, LorraniaGUILanguage.GetGUIText("Common", "LastWorkedDate"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.PartDescription, LorraniaGUILanguage.GetGUIText("Common", "PartDescription"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.PlannedStartDate, LorraniaGUILanguage.GetGUIText("Common", "PlannedStartDate"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.ReleaseDate, LorraniaGUILanguage.GetGUIText("Common", "ReleaseDate"));
                    // The text key is spelled exactly like the enum member. Renaming one of them
                    // does not rename the other, so both spellings must stay in step for the
                    // lookup.
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.ReleaseToMaufacturingDate, LorraniaGUILanguage.GetGUIText("Common", "ReleaseToMaufacturingDate"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.RouterNumber, LorraniaGUILanguage.GetGUIText("Common", "RouterNumber"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.WorkOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.SalesOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "SalesOrderNumber"));
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.PurchaseOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));
                    // Every enum value in this block must be distinct, because Add throws on a
                    // repeated key the first time the property is read.
                    _workOrderSearchType.Add(WorkOrderSearchTypeEnum.Customer , LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                }
                return _workOrderSearchType;
            }
        }

        /// <summary>
        /// Lists the fifteen sort choices for work order lists. It starts with None, and then
        /// covers customer, part, dates, cell, hours, priority and item class.
        /// </summary>
        private static Dictionary<WorkOrderSortOptionsEnum, string> _workOrderSortOptions;
        public static Dictionary<WorkOrderSortOptionsEnum, string> WorkOrderSortOptions
        {
            get
            {
                if (_workOrderSortOptions == null)
                {
                    _workOrderSortOptions = new Dictionary<WorkOrderSortOptionsEnum, string>();
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.Customer, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common","PartNumber"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.DueDate , LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.WorkOrderNumber , LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.ClosedDate , LorraniaGUILanguage.GetGUIText("Common", "ClosedDate"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.ExpectedReleaseDate , LorraniaGUILanguage.GetGUIText("Common", "ExpectedReleaseDate"));
                    // This is the only entry in this table whose text comes from the
                    // "WorkOrderDictionary" group rather than "Common".
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.ExpectedCompletionDate , LorraniaGUILanguage.GetGUIText("WorkOrderDictionary", "ExpectedCompletionDate"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.CellNumber , LorraniaGUILanguage.GetGUIText("Common", "CellNumber"));
                    // ActualHours, EstimatedHours and HoursLeft are separate keys here.
                    // WorkOrderWorkCenterSortOptions reuses the first two texts under its
                    // ActualHour and EstimatedHour members.
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.ActualHours , LorraniaGUILanguage.GetGUIText("Common", "ActualHours"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.EstimatedHours , LorraniaGUILanguage.GetGUIText("Common", "EstimatedHours"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.HoursLeft , LorraniaGUILanguage.GetGUIText("Common", "HoursLeft"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.Priority , LorraniaGUILanguage.GetGUIText("Common", "Priority"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.ItemClass , LorraniaGUILanguage.GetGUIText("Common", "ItemClass"));
                    _workOrderSortOptions.Add(WorkOrderSortOptionsEnum.PlannedStartDate, LorraniaGUILanguage.GetGUIText("Common", "PlannedStartDate"));
                }
                return _workOrderSortOptions;
            }
        }

                
        /// <summary>
        /// Lists the sort choices for bill of materials lines. It has six entries, starting with
        /// None, and adds on-dock date and vendor to the part and date choices.
        /// </summary>
        private static Dictionary<WorkOrderBOMSortOptionsEnum, String> _workOrderBOMSortOptions;
        public static Dictionary<WorkOrderBOMSortOptionsEnum, String> WorkOrderBOMSortOptions
        {
            get
            {
                if (_workOrderBOMSortOptions == null)
                {
                    _workOrderBOMSortOptions = new Dictionary<WorkOrderBOMSortOptionsEnum, String>();
                    _workOrderBOMSortOptions.Add(WorkOrderBOMSortOptionsEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None"));
                    _workOrderBOMSortOptions.Add(WorkOrderBOMSortOptionsEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                    _workOrderBOMSortOptions.Add(WorkOrderBOMSortOptionsEnum.DueDate, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _workOrderBOMSortOptions.Add(WorkOrderBOMSortOptionsEnum.ExpectedReleaseDate, LorraniaGUILanguage.GetGUIText("Common", "ExpectedReleaseDate"));
                    _workOrderBOMSortOptions.Add(WorkOrderBOMSortOptionsEnum.OnDockDate, LorraniaGUILanguage.GetGUIText("Common", "OnDockDate"));
                    _workOrderBOMSortOptions.Add(WorkOrderBOMSortOptionsEnum.Vendor, LorraniaGUILanguage.GetGUIText("Common", "Vendor"));
                }
                return _workOrderBOMSortOptions;
            }
        }

        
        /// <summary>
        /// Lists five date fields for bill of materials filtering. Unlike the sort table above, it
        /// has no None entry, so every key names a real date.
        /// </summary>
        private static Dictionary<WorkOrderBOMDateOptionsEnum, String> _workOrderBOMDateOptions;
        public static Dictionary<WorkOrderBOMDateOptionsEnum, String> WorkOrderBOMDateOptions
        {
            get
            {
                if (_workOrderBOMDateOptions == null)
                {
                    _workOrderBOMDateOptions = new Dictionary<WorkOrderBOMDateOptionsEnum, String>();
                    // CustomerOnDockDate is a separate text key from the "OnDockDate" that
                    // WorkOrderBOMSortOptions uses.
                    _workOrderBOMDateOptions.Add(WorkOrderBOMDateOptionsEnum.CustomerOnDockDate, LorraniaGUILanguage.GetGUIText("Common", "CustomerOnDockDate"));
                    _workOrderBOMDateOptions.Add(WorkOrderBOMDateOptionsEnum.DueDate, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _workOrderBOMDateOptions.Add(WorkOrderBOMDateOptionsEnum.ReleaseDate, LorraniaGUILanguage.GetGUIText("Common", "ReleaseDate"));
                    _workOrderBOMDateOptions.Add(WorkOrderBOMDateOptionsEnum.EstimatedStartDate, LorraniaGUILanguage.GetGUIText("Common", "EstimatedStartDate"));
                    _workOrderBOMDateOptions.Add(WorkOrderBOMDateOptionsEnum.PlannedStartDate, LorraniaGUILanguage.GetGUIText("Common", "PlannedStartDate"));
                }
                return _workOrderBOMDateOptions;
            }
        }


        /// <summary>
        /// Lists the date choices for work center loading: All, due date, start date and component
        /// start date.
        /// </summary>
        private static Dictionary<WorkOrderWorkCenterLoadingDateOptionsEnum, String> _workOrderWorkCenterLoadingDateOptions;
        public static Dictionary<WorkOrderWorkCenterLoadingDateOptionsEnum, String> WorkOrderWorkCenterLoadingDateOptions
        {
            get
            {
                if (_workOrderWorkCenterLoadingDateOptions == null)
                {
                    _workOrderWorkCenterLoadingDateOptions = new Dictionary<WorkOrderWorkCenterLoadingDateOptionsEnum, String>();
                    _workOrderWorkCenterLoadingDateOptions.Add(WorkOrderWorkCenterLoadingDateOptionsEnum.All, LorraniaGUILanguage.GetGUIText("Common", "All"));
                    _workOrderWorkCenterLoadingDateOptions.Add(WorkOrderWorkCenterLoadingDateOptionsEnum.DueDate, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _workOrderWorkCenterLoadingDateOptions.Add(WorkOrderWorkCenterLoadingDateOptionsEnum.StartDate, LorraniaGUILanguage.GetGUIText("Common", "StartDate"));
                    // The ComponentStartDate text is taken from the
                    // "WorkOrderWorkCenterLoadingReport" group under "ComponentDateRangeLabel". So
                    // it changes with that report's label, not with a "Common" entry.
                    _workOrderWorkCenterLoadingDateOptions.Add(WorkOrderWorkCenterLoadingDateOptionsEnum.ComponentStartDate, LorraniaGUILanguage.GetGUIText("WorkOrderWorkCenterLoadingReport", "ComponentDateRangeLabel"));
                }
                return _workOrderWorkCenterLoadingDateOptions;
            }
        }


        /// <summary>
        /// Uses the same enum, texts and groups as WorkOrderViewOptions, but keeps its own cached
        /// dictionary.
        /// </summary>
        private static Dictionary<CommonViewOptionsEnum, String> _workOrderWorkCenterViewOptions;
        public static Dictionary<CommonViewOptionsEnum, String> WorkOrderWorkCenterViewOptions
        {
            get
            {
                if (_workOrderWorkCenterViewOptions == null)
                {
                    _workOrderWorkCenterViewOptions = new Dictionary<CommonViewOptionsEnum, String>();
                    _workOrderWorkCenterViewOptions.Add(CommonViewOptionsEnum.All, LorraniaGUILanguage.GetGUIText("Common", "All"));
                    _workOrderWorkCenterViewOptions.Add(CommonViewOptionsEnum.Single, LorraniaGUILanguage.GetGUIText("LaborCollectionViewOptionsDictionary", "SingleWOQuery"));
                }
                return _workOrderWorkCenterViewOptions;
            }
        }


        /// <summary>
        /// Lists the fifteen sort choices for work center views. It starts with None and mixes
        /// "Common" texts with five texts from the "WorkOrderDictionary" group.
        /// </summary>
        private static Dictionary<WorkOrderWorkCenterSortOptionsEnum, String> _workOrderWorkCenterSortOptions;
        public static Dictionary<WorkOrderWorkCenterSortOptionsEnum, String> WorkOrderWorkCenterSortOptions
        {
            get
            {
                if (_workOrderWorkCenterSortOptions == null)
                {
                    _workOrderWorkCenterSortOptions = new Dictionary<WorkOrderWorkCenterSortOptionsEnum, String>();
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None"));
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.Customer, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.WorkOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"));
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.DueDate, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    // The two hours-left choices map to different "WorkOrderDictionary" keys.
                    // WorkCenterSequenceLeftHour gets "HourLeftOnWO" and OperationSequenceLeftHour
                    // gets "HourLeftOnSeq", so the enum member names do not match their text keys.
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.WorkCenterSequenceLeftHour, LorraniaGUILanguage.GetGUIText("WorkOrderDictionary", "HourLeftOnWO"));
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.OperationSequenceLeftHour, LorraniaGUILanguage.GetGUIText("WorkOrderDictionary", "HourLeftOnSeq"));
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.ExpectedReleaseDate, LorraniaGUILanguage.GetGUIText("Common", "ExpectedReleaseDate"));
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.CellNumber, LorraniaGUILanguage.GetGUIText("Common", "CellNumber"));
                    // The singular enum members ActualHour and EstimatedHour look up the plural
                    // "ActualHours" and "EstimatedHours" keys, so they show the same text as the
                    // work order sort table.
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.ActualHour, LorraniaGUILanguage.GetGUIText("Common", "ActualHours"));
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.EstimatedHour, LorraniaGUILanguage.GetGUIText("Common", "EstimatedHours"));
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.Priority, LorraniaGUILanguage.GetGUIText("Common", "Priority"));
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.User, LorraniaGUILanguage.GetGUIText("Common", "User"));
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.StartDate, LorraniaGUILanguage.GetGUIText("Common", "StartDate"));
                    // StartDateAndTime has its own "WorkOrderDictionary" text, separate from the
                    // "Common" StartDate entry just above. This keeps both choices apart in the
                    // list.
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.StartDateAndTime, LorraniaGUILanguage.GetGUIText("WorkOrderDictionary", "StartDateAndTime"));
                    _workOrderWorkCenterSortOptions.Add(WorkOrderWorkCenterSortOptionsEnum.DefaultMachine, LorraniaGUILanguage.GetGUIText("WorkOrderDictionary", "DefaultMachine"));
                }
                return _workOrderWorkCenterSortOptions;
            }
        }


        /// <summary>
        /// Lists five work center status filters: All, current, not started, completed, and the
        /// combined current-and-not-started choice, which has its own "Common" text key.
        /// </summary>
        private static Dictionary<WorkOrderWorkCenterStatusEnum, String> _workOrderWorkCenterStatus;
        public static Dictionary<WorkOrderWorkCenterStatusEnum, String> WorkOrderWorkCenterStatus
        {
            get
            {
                if (_workOrderWorkCenterStatus == null)
                {
                    _workOrderWorkCenterStatus = new Dictionary<WorkOrderWorkCenterStatusEnum, String>();
                    _workOrderWorkCenterStatus.Add(WorkOrderWorkCenterStatusEnum.All, LorraniaGUILanguage.GetGUIText("Common", "All"));
                    _workOrderWorkCenterStatus.Add(WorkOrderWorkCenterStatusEnum.Current, LorraniaGUILanguage.GetGUIText("Common", "Current"));
                    _workOrderWorkCenterStatus.Add(WorkOrderWorkCenterStatusEnum.NotStarted, LorraniaGUILanguage.GetGUIText("Common", "NotStarted"));
                    _workOrderWorkCenterStatus.Add(WorkOrderWorkCenterStatusEnum.Completed, LorraniaGUILanguage.GetGUIText("Common", "Completed"));
                    // The combined filter is a single key of its own, not a merge of the Current
                    // and NotStarted entries, so its text is fetched separately.
                    _workOrderWorkCenterStatus.Add(WorkOrderWorkCenterStatusEnum.CurrentAndNotStarted, LorraniaGUILanguage.GetGUIText("Common", "CurrentAndNotStarted"));
                }
                return _workOrderWorkCenterStatus;
            }
        }

    }
}
