namespace Lorrania.WorkOrders.Report {
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("WorkOrderReportData")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class WorkOrderReportData : global::System.Data.DataSet {
        
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class WorkOrderDataTable : global::System.Data.TypedTableBase<WorkOrderRow> {
            
            private global::System.Data.DataColumn columnWorkOrder_WorkOrderPK;
            
            private global::System.Data.DataColumn columnWorkOrder_CellNumber;
            
            private global::System.Data.DataColumn columnWorkOrder_ExpediterNumber;
            
            private global::System.Data.DataColumn columnWorkOrder_Priority;
            
            private global::System.Data.DataColumn columnWorkOrder_PartNumber;
            
            private global::System.Data.DataColumn columnWorkOrder_Revision;
            
            private global::System.Data.DataColumn columnWorkOrder_WorkOrderNumber;
            
            private global::System.Data.DataColumn columnWorkOrder_CostingQuantity;
            
            private global::System.Data.DataColumn columnWorkOrder_EstimatedCost;
            
            private global::System.Data.DataColumn columnWorkOrder_QuantityRequired;
            
            private global::System.Data.DataColumn columnWorkOrder_QuantityFab;
            
            private global::System.Data.DataColumn columnWorkOrder_CreateDate;
            
            private global::System.Data.DataColumn columnWorkOrder_ClosedDate;
            
            private global::System.Data.DataColumn columnWorkOrder_ConfirmedDate;
            
            private global::System.Data.DataColumn columnWorkOrder_DueDate;
            
            private global::System.Data.DataColumn columnWorkOrder_InitialReleaseDate;
            
            private global::System.Data.DataColumn columnWorkOrder_PlannedStartDate;
            
            private global::System.Data.DataColumn columnWorkOrder_ReleasedDate;
            
            private global::System.Data.DataColumn columnWorkOrder_ReleasedToManufacturingDate;
            
            private global::System.Data.DataColumn columnWorkOrder_SchedulingExpectedCompletionDate;
            
            private global::System.Data.DataColumn columnWorkOrder_SchedulingExpectedStartDate;
            
            private global::System.Data.DataColumn columnWorkOrder_SchedulingStartDateOverride;
            
            private global::System.Data.DataColumn columnWorkOrder_WorkOrderCostReviewDate;
            
            private global::System.Data.DataColumn columnWorkOrder_CertificationOfPerformanceRequired;
            
            private global::System.Data.DataColumn columnWorkOrder_HardwareApprovedSupplierRequired;
            
            private global::System.Data.DataColumn columnWorkOrder_MaterialApprovedSupplierRequired;
            
            private global::System.Data.DataColumn columnWorkOrder_OutsideProcessingApprovedSupplierRequired;
            
            private global::System.Data.DataColumn columnWorkOrder_PopUpNotifyWOCommentsBit;
            
            private global::System.Data.DataColumn columnWorkOrder_Printed;
            
            private global::System.Data.DataColumn columnWorkOrder_RemoveFromSchedule;
            
            private global::System.Data.DataColumn columnWorkOrder_RequiresSource;
            
            private global::System.Data.DataColumn columnWorkOrder_UserDefinedBit1;
            
            private global::System.Data.DataColumn columnWorkOrder_UserDefinedBit2;
            
            private global::System.Data.DataColumn columnWorkOrder_UserDefinedBit3;
            
            private global::System.Data.DataColumn columnWorkOrder_UserDefinedDate1;
            
            private global::System.Data.DataColumn columnWorkOrder_UserDefinedDate2;
            
            private global::System.Data.DataColumn columnWorkOrder_UserDefinedDate3;
            
            private global::System.Data.DataColumn columnWorkOrder_UserDefinedText1;
            
            private global::System.Data.DataColumn columnWorkOrder_UserDefinedText2;
            
            private global::System.Data.DataColumn columnWorkOrder_UserDefinedText3;
            
            private global::System.Data.DataColumn columnWorkOrder_ManufacturingNotes;
            
            private global::System.Data.DataColumn columnWorkOrder_PopUpNotifyWOComments;
            
            private global::System.Data.DataColumn columnWorkOrder_ReworkNotes;
            
            private global::System.Data.DataColumn columnWorkOrder_ShippingNotes;
            
            private global::System.Data.DataColumn columnWorkOrder_WorkOrderComments;
            
            private global::System.Data.DataColumn columnParty_PartyPK;
            
            private global::System.Data.DataColumn columnParty_Name;
            
            private global::System.Data.DataColumn columnParty_PartyPK1;
            
            private global::System.Data.DataColumn columnParty_Name1;
            
            private global::System.Data.DataColumn columnWorkOrderStatus_WorkOrderStatusPK;
            
            private global::System.Data.DataColumn columnWorkOrderStatus_Description;
            
            private global::System.Data.DataColumn columnItem_ItemPK;
            
            private global::System.Data.DataColumn columnItem_PartNumber;
            
            private global::System.Data.DataColumn columnItem_Revision;
            
            private global::System.Data.DataColumn columnItem_Description;
            
            private global::System.Data.DataColumn columnItem_MaximumQuantityOnHand;
            
            private global::System.Data.DataColumn columnItem_MinimumQuantityOrder;
            
            private global::System.Data.DataColumn columnItem_ReorderPoint;
            
            private global::System.Data.DataColumn columnWorkOrder_CustomerOnDockDate;
            
            private global::System.Data.DataColumn columnWorkOrder_EstimatedCompletionDate;
            
            private global::System.Data.DataColumn columnWorkOrder_EstimatedStartDate;
            
            private global::System.Data.DataColumn columnWorkOrder_StartDate;
            
            private global::System.Data.DataColumn columnWorkOrderJob_PurchaseOrderNumber;
            
            private global::System.Data.DataColumn columnItemInventory_ItemInventoryPK;
            
            private global::System.Data.DataColumn columnItemInventory_QuantityOnHand;
            
            private global::System.Data.DataColumn columnItemInventory_QuantityDemand;
            
            private global::System.Data.DataColumn columnItemInventory_QuantityWorkInProcess;
            
            private global::System.Data.DataColumn columnItemInventory_QuantityPull;
            
            private global::System.Data.DataColumn columnItemInventory_QuantityOrdered;
            
            private global::System.Data.DataColumn columnItemInventory_StandardCost;
            
            private global::System.Data.DataColumn columnItemInventory_LastCost;
            
            private global::System.Data.DataColumn columnItemInventory_AverageCost;
            
            private global::System.Data.DataColumn columnItemInventory_LastTransactionDate;
            
            private global::System.Data.DataColumn columnWorkOrder_ItemDescription;
            
            private global::System.Data.DataColumn columnWorkOrder_Rework;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_WorkOrderTotalPK;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_DirectLaborRework;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_HardwareCostsRework;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_HoursLeft;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_MaterialCostsRework;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_OutsideProcessingCostsRework;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_ProfitRework;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_QuantityCompleted;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_SalesRevenuesRework;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_TotalActualHours;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_TotalEstimatedHours;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_LastWorkedDate;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_LastTransactionDate;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_DirectLaborEstimated;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_EmployeeOverheadEstimated;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_EmployeeOverheadRework;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_HardwareCostsEstimated;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_MaterialCostsEstimated;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_OutsideProcessingCostsEstimated;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_ProfitEstimated;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_SalesRevenuesEstimated;
            
            private global::System.Data.DataColumn columnWorkOrder_ExternalReferenceNumber;
            
            private global::System.Data.DataColumn columnWorkOrder_MRPQuantity;
            
            private global::System.Data.DataColumn columnWorkOrder_ProductionDueDate;
            
            private global::System.Data.DataColumn columnWorkOrder_ProductionStartDate;
            
            private global::System.Data.DataColumn columnWorkOrder_DoNotShowThoseWithFixedSchedules;
            
            private global::System.Data.DataColumn columnWorkOrder_DoNotShowThoseSayingDoNotSchedule;
            
            private global::System.Data.DataColumn columnWorkOrder_ReleaseProcessing;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_TotalReworkHours;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_DirectLabor;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_EmployeeOverhead;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_WorkCenterOverhead;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_WorkCenterOverheadRework;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_WorkCenterOverheadEstimated;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_MaterialCosts;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_HardwareCosts;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_OutsideProcessingCosts;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_ProductCosts;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_ProductCostsRework;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_ProductCostsEstimated;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_SalesCommissions;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_SalesCommissionsRework;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_SalesCommissionsEstimated;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_Profit;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_SalesRevenues;
            
            private global::System.Data.DataColumn columnWorkOrderTotal_LastLaborCollectionDate;
            
            private global::System.Data.DataColumn columnItemInventory_QuantityReserved;
            
            private global::System.Data.DataColumn columnItemInventory_LastOrderDate;
            
            private global::System.Data.DataColumn columnWorkOrderRelease_WorkOrderReleasePK;
            
            private global::System.Data.DataColumn columnWorkOrderRelease_MaterialDescription;
            
            private global::System.Data.DataColumn columnWorkOrderRelease_CurrentLocation;
            
            private global::System.Data.DataColumn columnMaterialItem_StockLength;
            
            private global::System.Data.DataColumn columnMaterialItem_StockWidth;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnWorkOrder_WorkOrderPK = base.Columns["WorkOrder_WorkOrderPK"];
                this.columnWorkOrder_CellNumber = base.Columns["WorkOrder_CellNumber"];
                this.columnWorkOrder_ExpediterNumber = base.Columns["WorkOrder_ExpediterNumber"];
                this.columnWorkOrder_Priority = base.Columns["WorkOrder_Priority"];
                this.columnWorkOrder_PartNumber = base.Columns["WorkOrder_PartNumber"];
                this.columnWorkOrder_Revision = base.Columns["WorkOrder_Revision"];
                this.columnWorkOrder_WorkOrderNumber = base.Columns["WorkOrder_WorkOrderNumber"];
                this.columnWorkOrder_CostingQuantity = base.Columns["WorkOrder_CostingQuantity"];
                this.columnWorkOrder_EstimatedCost = base.Columns["WorkOrder_EstimatedCost"];
                this.columnWorkOrder_QuantityRequired = base.Columns["WorkOrder_QuantityRequired"];
                this.columnWorkOrder_QuantityFab = base.Columns["WorkOrder_QuantityFab"];
                this.columnWorkOrder_CreateDate = base.Columns["WorkOrder_CreateDate"];
                this.columnWorkOrder_ClosedDate = base.Columns["WorkOrder_ClosedDate"];
                this.columnWorkOrder_ConfirmedDate = base.Columns["WorkOrder_ConfirmedDate"];
                this.columnWorkOrder_DueDate = base.Columns["WorkOrder_DueDate"];
                this.columnWorkOrder_InitialReleaseDate = base.Columns["WorkOrder_InitialReleaseDate"];
                this.columnWorkOrder_PlannedStartDate = base.Columns["WorkOrder_PlannedStartDate"];
                this.columnWorkOrder_ReleasedDate = base.Columns["WorkOrder_ReleasedDate"];
                this.columnWorkOrder_ReleasedToManufacturingDate = base.Columns["WorkOrder_ReleasedToManufacturingDate"];
                this.columnWorkOrder_SchedulingExpectedCompletionDate = base.Columns["WorkOrder_SchedulingExpectedCompletionDate"];
                this.columnWorkOrder_SchedulingExpectedStartDate = base.Columns["WorkOrder_SchedulingExpectedStartDate"];
                this.columnWorkOrder_SchedulingStartDateOverride = base.Columns["WorkOrder_SchedulingStartDateOverride"];
                this.columnWorkOrder_WorkOrderCostReviewDate = base.Columns["WorkOrder_WorkOrderCostReviewDate"];
                this.columnWorkOrder_CertificationOfPerformanceRequired = base.Columns["WorkOrder_CertificationOfPerformanceRequired"];
                this.columnWorkOrder_HardwareApprovedSupplierRequired = base.Columns["WorkOrder_HardwareApprovedSupplierRequired"];
                this.columnWorkOrder_MaterialApprovedSupplierRequired = base.Columns["WorkOrder_MaterialApprovedSupplierRequired"];
                this.columnWorkOrder_OutsideProcessingApprovedSupplierRequired = base.Columns["WorkOrder_OutsideProcessingApprovedSupplierRequired"];
                this.columnWorkOrder_PopUpNotifyWOCommentsBit = base.Columns["WorkOrder_PopUpNotifyWOCommentsBit"];
                this.columnWorkOrder_Printed = base.Columns["WorkOrder_Printed"];
                this.columnWorkOrder_RemoveFromSchedule = base.Columns["WorkOrder_RemoveFromSchedule"];
                this.columnWorkOrder_RequiresSource = base.Columns["WorkOrder_RequiresSource"];
                this.columnWorkOrder_UserDefinedBit1 = base.Columns["WorkOrder_UserDefinedBit1"];
                this.columnWorkOrder_UserDefinedBit2 = base.Columns["WorkOrder_UserDefinedBit2"];
                this.columnWorkOrder_UserDefinedBit3 = base.Columns["WorkOrder_UserDefinedBit3"];
                this.columnWorkOrder_UserDefinedDate1 = base.Columns["WorkOrder_UserDefinedDate1"];
                this.columnWorkOrder_UserDefinedDate2 = base.Columns["WorkOrder_UserDefinedDate2"];
                this.columnWorkOrder_UserDefinedDate3 = base.Columns["WorkOrder_UserDefinedDate3"];
                this.columnWorkOrder_UserDefinedText1 = base.Columns["WorkOrder_UserDefinedText1"];
                this.columnWorkOrder_UserDefinedText2 = base.Columns["WorkOrder_UserDefinedText2"];
                this.columnWorkOrder_UserDefinedText3 = base.Columns["WorkOrder_UserDefinedText3"];
                this.columnWorkOrder_ManufacturingNotes = base.Columns["WorkOrder_ManufacturingNotes"];
                this.columnWorkOrder_PopUpNotifyWOComments = base.Columns["WorkOrder_PopUpNotifyWOComments"];
                this.columnWorkOrder_ReworkNotes = base.Columns["WorkOrder_ReworkNotes"];
                this.columnWorkOrder_ShippingNotes = base.Columns["WorkOrder_ShippingNotes"];
                this.columnWorkOrder_WorkOrderComments = base.Columns["WorkOrder_WorkOrderComments"];
                this.columnParty_PartyPK = base.Columns["Party_PartyPK"];
                this.columnParty_Name = base.Columns["Party_Name"];
                this.columnParty_PartyPK1 = base.Columns["Party_PartyPK1"];
                this.columnParty_Name1 = base.Columns["Party_Name1"];
                this.columnWorkOrderStatus_WorkOrderStatusPK = base.Columns["WorkOrderStatus_WorkOrderStatusPK"];
                this.columnWorkOrderStatus_Description = base.Columns["WorkOrderStatus_Description"];
                this.columnItem_ItemPK = base.Columns["Item_ItemPK"];
                this.columnItem_PartNumber = base.Columns["Item_PartNumber"];
                this.columnItem_Revision = base.Columns["Item_Revision"];
                this.columnItem_Description = base.Columns["Item_Description"];
                this.columnItem_MaximumQuantityOnHand = base.Columns["Item_MaximumQuantityOnHand"];
                this.columnItem_MinimumQuantityOrder = base.Columns["Item_MinimumQuantityOrder"];
                this.columnItem_ReorderPoint = base.Columns["Item_ReorderPoint"];
                this.columnWorkOrder_CustomerOnDockDate = base.Columns["WorkOrder_CustomerOnDockDate"];
                this.columnWorkOrder_EstimatedCompletionDate = base.Columns["WorkOrder_EstimatedCompletionDate"];
                this.columnWorkOrder_EstimatedStartDate = base.Columns["WorkOrder_EstimatedStartDate"];
                this.columnWorkOrder_StartDate = base.Columns["WorkOrder_StartDate"];
                this.columnWorkOrderJob_PurchaseOrderNumber = base.Columns["WorkOrderJob_PurchaseOrderNumber"];
                this.columnItemInventory_ItemInventoryPK = base.Columns["ItemInventory_ItemInventoryPK"];
                this.columnItemInventory_QuantityOnHand = base.Columns["ItemInventory_QuantityOnHand"];
                this.columnItemInventory_QuantityDemand = base.Columns["ItemInventory_QuantityDemand"];
                this.columnItemInventory_QuantityWorkInProcess = base.Columns["ItemInventory_QuantityWorkInProcess"];
                this.columnItemInventory_QuantityPull = base.Columns["ItemInventory_QuantityPull"];
                this.columnItemInventory_QuantityOrdered = base.Columns["ItemInventory_QuantityOrdered"];
                this.columnItemInventory_StandardCost = base.Columns["ItemInventory_StandardCost"];
                this.columnItemInventory_LastCost = base.Columns["ItemInventory_LastCost"];
                this.columnItemInventory_AverageCost = base.Columns["ItemInventory_AverageCost"];
                this.columnItemInventory_LastTransactionDate = base.Columns["ItemInventory_LastTransactionDate"];
                this.columnWorkOrder_ItemDescription = base.Columns["WorkOrder_ItemDescription"];
                this.columnWorkOrder_Rework = base.Columns["WorkOrder_Rework"];
                this.columnWorkOrderTotal_WorkOrderTotalPK = base.Columns["WorkOrderTotal_WorkOrderTotalPK"];
                this.columnWorkOrderTotal_DirectLaborRework = base.Columns["WorkOrderTotal_DirectLaborRework"];
                this.columnWorkOrderTotal_HardwareCostsRework = base.Columns["WorkOrderTotal_HardwareCostsRework"];
                this.columnWorkOrderTotal_HoursLeft = base.Columns["WorkOrderTotal_HoursLeft"];
                this.columnWorkOrderTotal_MaterialCostsRework = base.Columns["WorkOrderTotal_MaterialCostsRework"];
                this.columnWorkOrderTotal_OutsideProcessingCostsRework = base.Columns["WorkOrderTotal_OutsideProcessingCostsRework"];
                this.columnWorkOrderTotal_ProfitRework = base.Columns["WorkOrderTotal_ProfitRework"];
                this.columnWorkOrderTotal_QuantityCompleted = base.Columns["WorkOrderTotal_QuantityCompleted"];
                this.columnWorkOrderTotal_SalesRevenuesRework = base.Columns["WorkOrderTotal_SalesRevenuesRework"];
                this.columnWorkOrderTotal_TotalActualHours = base.Columns["WorkOrderTotal_TotalActualHours"];
                this.columnWorkOrderTotal_TotalEstimatedHours = base.Columns["WorkOrderTotal_TotalEstimatedHours"];
                this.columnWorkOrderTotal_LastWorkedDate = base.Columns["WorkOrderTotal_LastWorkedDate"];
                this.columnWorkOrderTotal_LastTransactionDate = base.Columns["WorkOrderTotal_LastTransactionDate"];
                this.columnWorkOrderTotal_DirectLaborEstimated = base.Columns["WorkOrderTotal_DirectLaborEstimated"];
                this.columnWorkOrderTotal_EmployeeOverheadEstimated = base.Columns["WorkOrderTotal_EmployeeOverheadEstimated"];
                this.columnWorkOrderTotal_EmployeeOverheadRework = base.Columns["WorkOrderTotal_EmployeeOverheadRework"];
                this.columnWorkOrderTotal_HardwareCostsEstimated = base.Columns["WorkOrderTotal_HardwareCostsEstimated"];
                this.columnWorkOrderTotal_MaterialCostsEstimated = base.Columns["WorkOrderTotal_MaterialCostsEstimated"];
                this.columnWorkOrderTotal_OutsideProcessingCostsEstimated = base.Columns["WorkOrderTotal_OutsideProcessingCostsEstimated"];
                this.columnWorkOrderTotal_ProfitEstimated = base.Columns["WorkOrderTotal_ProfitEstimated"];
                this.columnWorkOrderTotal_SalesRevenuesEstimated = base.Columns["WorkOrderTotal_SalesRevenuesEstimated"];
                this.columnWorkOrder_ExternalReferenceNumber = base.Columns["WorkOrder_ExternalReferenceNumber"];
                this.columnWorkOrder_MRPQuantity = base.Columns["WorkOrder_MRPQuantity"];
                this.columnWorkOrder_ProductionDueDate = base.Columns["WorkOrder_ProductionDueDate"];
                this.columnWorkOrder_ProductionStartDate = base.Columns["WorkOrder_ProductionStartDate"];
                this.columnWorkOrder_DoNotShowThoseWithFixedSchedules = base.Columns["WorkOrder_DoNotShowThoseWithFixedSchedules"];
                this.columnWorkOrder_DoNotShowThoseSayingDoNotSchedule = base.Columns["WorkOrder_DoNotShowThoseSayingDoNotSchedule"];
                this.columnWorkOrder_ReleaseProcessing = base.Columns["WorkOrder_ReleaseProcessing"];
                this.columnWorkOrderTotal_TotalReworkHours = base.Columns["WorkOrderTotal_TotalReworkHours"];
                this.columnWorkOrderTotal_DirectLabor = base.Columns["WorkOrderTotal_DirectLabor"];
                this.columnWorkOrderTotal_EmployeeOverhead = base.Columns["WorkOrderTotal_EmployeeOverhead"];
                this.columnWorkOrderTotal_WorkCenterOverhead = base.Columns["WorkOrderTotal_WorkCenterOverhead"];
                this.columnWorkOrderTotal_WorkCenterOverheadRework = base.Columns["WorkOrderTotal_WorkCenterOverheadRework"];
                this.columnWorkOrderTotal_WorkCenterOverheadEstimated = base.Columns["WorkOrderTotal_WorkCenterOverheadEstimated"];
                this.columnWorkOrderTotal_MaterialCosts = base.Columns["WorkOrderTotal_MaterialCosts"];
                this.columnWorkOrderTotal_HardwareCosts = base.Columns["WorkOrderTotal_HardwareCosts"];
                this.columnWorkOrderTotal_OutsideProcessingCosts = base.Columns["WorkOrderTotal_OutsideProcessingCosts"];
                this.columnWorkOrderTotal_ProductCosts = base.Columns["WorkOrderTotal_ProductCosts"];
                this.columnWorkOrderTotal_ProductCostsRework = base.Columns["WorkOrderTotal_ProductCostsRework"];
                this.columnWorkOrderTotal_ProductCostsEstimated = base.Columns["WorkOrderTotal_ProductCostsEstimated"];
                this.columnWorkOrderTotal_SalesCommissions = base.Columns["WorkOrderTotal_SalesCommissions"];
                this.columnWorkOrderTotal_SalesCommissionsRework = base.Columns["WorkOrderTotal_SalesCommissionsRework"];
                this.columnWorkOrderTotal_SalesCommissionsEstimated = base.Columns["WorkOrderTotal_SalesCommissionsEstimated"];
                this.columnWorkOrderTotal_Profit = base.Columns["WorkOrderTotal_Profit"];
                this.columnWorkOrderTotal_SalesRevenues = base.Columns["WorkOrderTotal_SalesRevenues"];
                this.columnWorkOrderTotal_LastLaborCollectionDate = base.Columns["WorkOrderTotal_LastLaborCollectionDate"];
                this.columnItemInventory_QuantityReserved = base.Columns["ItemInventory_QuantityReserved"];
                this.columnItemInventory_LastOrderDate = base.Columns["ItemInventory_LastOrderDate"];
                this.columnWorkOrderRelease_WorkOrderReleasePK = base.Columns["WorkOrderRelease_WorkOrderReleasePK"];
                this.columnWorkOrderRelease_MaterialDescription = base.Columns["WorkOrderRelease_MaterialDescription"];
                this.columnWorkOrderRelease_CurrentLocation = base.Columns["WorkOrderRelease_CurrentLocation"];
                this.columnMaterialItem_StockLength = base.Columns["MaterialItem_StockLength"];
                this.columnMaterialItem_StockWidth = base.Columns["MaterialItem_StockWidth"];
            }
        }
    }
}
