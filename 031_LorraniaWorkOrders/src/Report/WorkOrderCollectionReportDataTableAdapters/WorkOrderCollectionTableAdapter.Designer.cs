namespace Lorrania.WorkOrders.Report.WorkOrderCollectionReportDataTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class WorkOrderCollectionTableAdapter : global::System.ComponentModel.Component {
        private global::System.Data.SqlClient.SqlDataAdapter _adapter;
        private global::System.Data.SqlClient.SqlConnection _connection;
        private global::System.Data.SqlClient.SqlTransaction _transaction;
        private global::System.Data.SqlClient.SqlCommand[] _commandCollection;
        private bool _clearBeforeFill;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public WorkOrderCollectionTableAdapter() {
            this.ClearBeforeFill = true;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::System.Data.SqlClient.SqlDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::System.Data.SqlClient.SqlConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::System.Data.SqlClient.SqlTransaction Transaction {
            get {
                return this._transaction;
            }
            set {
                this._transaction = value;
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.DeleteCommand != null))) {
                    this.Adapter.DeleteCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.InsertCommand != null))) {
                    this.Adapter.InsertCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.UpdateCommand != null))) {
                    this.Adapter.UpdateCommand.Transaction = this._transaction;
                }
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::System.Data.SqlClient.SqlCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::System.Data.SqlClient.SqlDataAdapter();
             global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "WorkOrderCollection";
            tableMapping.ColumnMappings.Add("Item_ItemPK", "Item_ItemPK");
            tableMapping.ColumnMappings.Add("Item_PartNumber", "Item_PartNumber");
            tableMapping.ColumnMappings.Add("Item_Revision", "Item_Revision");
            tableMapping.ColumnMappings.Add("Item_Description", "Item_Description");
            tableMapping.ColumnMappings.Add("Item_MaximumQuantityOnHand", "Item_MaximumQuantityOnHand");
            tableMapping.ColumnMappings.Add("Item_MinimumQuantityOrder", "Item_MinimumQuantityOrder");
            tableMapping.ColumnMappings.Add("Item_ReorderPoint", "Item_ReorderPoint");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_WorkOrderCollectionPK", "WorkOrderCollection_WorkOrderCollectionPK");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_WorkOrderAssemblyNumber", "WorkOrderCollection_WorkOrderAssemblyNumber");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_WorkOrderNumber", "WorkOrderCollection_WorkOrderNumber");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_Completed", "WorkOrderCollection_Completed");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_Rework", "WorkOrderCollection_Rework");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_DateStamp", "WorkOrderCollection_DateStamp");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_EstimatedRunTime", "WorkOrderCollection_EstimatedRunTime");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_EstimatedSetupTime", "WorkOrderCollection_EstimatedSetupTime");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_EmployeeOverheadRate", "WorkOrderCollection_EmployeeOverheadRate");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_EmployeeOvertimeRate", "WorkOrderCollection_EmployeeOvertimeRate");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_EmployeeWageRate", "WorkOrderCollection_EmployeeWageRate");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_Hours", "WorkOrderCollection_Hours");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_MultiplePercent", "WorkOrderCollection_MultiplePercent");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_Quantity", "WorkOrderCollection_Quantity");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_Scrapped", "WorkOrderCollection_Scrapped");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_WorkCenterOverheadRate", "WorkOrderCollection_WorkCenterOverheadRate");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_TimeOff", "WorkOrderCollection_TimeOff");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_TimeOn", "WorkOrderCollection_TimeOn");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_NestIntegration", "WorkOrderCollection_NestIntegration");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_Comment", "WorkOrderCollection_Comment");
            tableMapping.ColumnMappings.Add("WorkCenter_WorkCenterPK", "WorkCenter_WorkCenterPK");
            tableMapping.ColumnMappings.Add("WorkCenter_LagTime", "WorkCenter_LagTime");
            tableMapping.ColumnMappings.Add("WorkCenter_Code", "WorkCenter_Code");
            tableMapping.ColumnMappings.Add("WorkCenter_Description", "WorkCenter_Description");
            tableMapping.ColumnMappings.Add("WorkCenter_Active", "WorkCenter_Active");
            tableMapping.ColumnMappings.Add("WorkCenter_Monday", "WorkCenter_Monday");
            tableMapping.ColumnMappings.Add("WorkCenter_Tuesday", "WorkCenter_Tuesday");
            tableMapping.ColumnMappings.Add("WorkCenter_Wednesday", "WorkCenter_Wednesday");
            tableMapping.ColumnMappings.Add("WorkCenter_Thursday", "WorkCenter_Thursday");
            tableMapping.ColumnMappings.Add("WorkCenter_Friday", "WorkCenter_Friday");
            tableMapping.ColumnMappings.Add("WorkCenter_Saturday", "WorkCenter_Saturday");
            tableMapping.ColumnMappings.Add("WorkCenter_Sunday", "WorkCenter_Sunday");
            tableMapping.ColumnMappings.Add("WorkCenter_MondayHours", "WorkCenter_MondayHours");
            tableMapping.ColumnMappings.Add("WorkCenter_TuesdayHours", "WorkCenter_TuesdayHours");
            tableMapping.ColumnMappings.Add("WorkCenter_WednesdayHours", "WorkCenter_WednesdayHours");
            tableMapping.ColumnMappings.Add("WorkCenter_ThursdayHours", "WorkCenter_ThursdayHours");
            tableMapping.ColumnMappings.Add("WorkCenter_FridayHours", "WorkCenter_FridayHours");
            tableMapping.ColumnMappings.Add("WorkCenter_SaturdayHours", "WorkCenter_SaturdayHours");
            tableMapping.ColumnMappings.Add("WorkCenter_SundayHours", "WorkCenter_SundayHours");
            tableMapping.ColumnMappings.Add("WorkCenter_CapacityHours", "WorkCenter_CapacityHours");
            tableMapping.ColumnMappings.Add("WorkCenter_WaitTime", "WorkCenter_WaitTime");
            tableMapping.ColumnMappings.Add("WorkCenter_PercentOfProductivity", "WorkCenter_PercentOfProductivity");
            tableMapping.ColumnMappings.Add("WorkCenter_AverageEmployeeRate", "WorkCenter_AverageEmployeeRate");
            tableMapping.ColumnMappings.Add("WorkCenter_HourlyOverHead", "WorkCenter_HourlyOverHead");
            tableMapping.ColumnMappings.Add("WorkCenter_HourlyRate", "WorkCenter_HourlyRate");
            tableMapping.ColumnMappings.Add("WorkCenter_ManufactureSupplies", "WorkCenter_ManufactureSupplies");
            tableMapping.ColumnMappings.Add("WorkCenter_MonthlyPayments", "WorkCenter_MonthlyPayments");
            tableMapping.ColumnMappings.Add("WorkCenter_MonthlyMiscellaneous", "WorkCenter_MonthlyMiscellaneous");
            tableMapping.ColumnMappings.Add("WorkCenter_SetupRate", "WorkCenter_SetupRate");
            tableMapping.ColumnMappings.Add("WorkCenter_SquareFeetSpace", "WorkCenter_SquareFeetSpace");
            tableMapping.ColumnMappings.Add("WorkCenter_MinutesPerPart", "WorkCenter_MinutesPerPart");
            tableMapping.ColumnMappings.Add("WorkCenter_SetupTime", "WorkCenter_SetupTime");
            tableMapping.ColumnMappings.Add("WorkCenter_StagingTime", "WorkCenter_StagingTime");
            tableMapping.ColumnMappings.Add("WorkCenter_TransitTime", "WorkCenter_TransitTime");
            tableMapping.ColumnMappings.Add("WorkCenter_TearDownTime", "WorkCenter_TearDownTime");
            tableMapping.ColumnMappings.Add("WorkCenter_Comment", "WorkCenter_Comment");
            tableMapping.ColumnMappings.Add("Item_ExpectReleaseDays", "Item_ExpectReleaseDays");
            tableMapping.ColumnMappings.Add("Item_LeadTime", "Item_LeadTime");
            tableMapping.ColumnMappings.Add("Item_NumberOfDaysBetweenCycleCounts", "Item_NumberOfDaysBetweenCycleCounts");
            tableMapping.ColumnMappings.Add("Item_ProjectedDays", "Item_ProjectedDays");
            tableMapping.ColumnMappings.Add("Item_ProductDays", "Item_ProductDays");
            tableMapping.ColumnMappings.Add("Item_Backflush", "Item_Backflush");
            tableMapping.ColumnMappings.Add("Item_Inventoriable", "Item_Inventoriable");
            tableMapping.ColumnMappings.Add("Item_Pull", "Item_Pull");
            tableMapping.ColumnMappings.Add("Item_Purchase", "Item_Purchase");
            tableMapping.ColumnMappings.Add("Item_Taxable", "Item_Taxable");
            tableMapping.ColumnMappings.Add("Item_InactiveDate", "Item_InactiveDate");
            tableMapping.ColumnMappings.Add("Item_LastCycleCountDate", "Item_LastCycleCountDate");
            tableMapping.ColumnMappings.Add("Item_Weight", "Item_Weight");
            tableMapping.ColumnMappings.Add("Item_StockLength", "Item_StockLength");
            tableMapping.ColumnMappings.Add("Item_StockWidth", "Item_StockWidth");
            tableMapping.ColumnMappings.Add("Item_Thickness", "Item_Thickness");
            tableMapping.ColumnMappings.Add("Item_Tolerance", "Item_Tolerance");
            tableMapping.ColumnMappings.Add("Item_WeightFactor", "Item_WeightFactor");
            tableMapping.ColumnMappings.Add("Item_FixedPrice", "Item_FixedPrice");
            tableMapping.ColumnMappings.Add("Item_HistoricGrossWeight", "Item_HistoricGrossWeight");
            tableMapping.ColumnMappings.Add("Item_MinimumCharge", "Item_MinimumCharge");
            tableMapping.ColumnMappings.Add("Item_SetupCharge", "Item_SetupCharge");
            tableMapping.ColumnMappings.Add("Item_VendorUnit", "Item_VendorUnit");
            tableMapping.ColumnMappings.Add("Item_DrawingRevision", "Item_DrawingRevision");
            tableMapping.ColumnMappings.Add("Item_GrainDirection", "Item_GrainDirection");
            tableMapping.ColumnMappings.Add("Item_SerialNumber", "Item_SerialNumber");
            tableMapping.ColumnMappings.Add("Item_DrawingNumber", "Item_DrawingNumber");
            tableMapping.ColumnMappings.Add("Item_OtherDescription", "Item_OtherDescription");
            tableMapping.ColumnMappings.Add("Item_VendorPartNumber", "Item_VendorPartNumber");
            tableMapping.ColumnMappings.Add("Item_Comment", "Item_Comment");
            tableMapping.ColumnMappings.Add("Item_ShippingNotes", "Item_ShippingNotes");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDate1", "Item_UserDefinedDate1");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDate2", "Item_UserDefinedDate2");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDate3", "Item_UserDefinedDate3");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDate4", "Item_UserDefinedDate4");
            tableMapping.ColumnMappings.Add("Item_UserDefinedChar1", "Item_UserDefinedChar1");
            tableMapping.ColumnMappings.Add("Item_UserDefinedChar2", "Item_UserDefinedChar2");
            tableMapping.ColumnMappings.Add("Item_UserDefinedChar3", "Item_UserDefinedChar3");
            tableMapping.ColumnMappings.Add("Item_UserDefinedChar4", "Item_UserDefinedChar4");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDecimal1", "Item_UserDefinedDecimal1");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDecimal2", "Item_UserDefinedDecimal2");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDecimal3", "Item_UserDefinedDecimal3");
            tableMapping.ColumnMappings.Add("Item_UserDefinedDecimal4", "Item_UserDefinedDecimal4");
            tableMapping.ColumnMappings.Add("Item_Quantity1", "Item_Quantity1");
            tableMapping.ColumnMappings.Add("Item_Price1", "Item_Price1");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage1", "Item_MarkupPercentage1");
            tableMapping.ColumnMappings.Add("Item_SellPrice1", "Item_SellPrice1");
            tableMapping.ColumnMappings.Add("Item_Quantity2", "Item_Quantity2");
            tableMapping.ColumnMappings.Add("Item_Price2", "Item_Price2");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage2", "Item_MarkupPercentage2");
            tableMapping.ColumnMappings.Add("Item_SellPrice2", "Item_SellPrice2");
            tableMapping.ColumnMappings.Add("Item_Quantity3", "Item_Quantity3");
            tableMapping.ColumnMappings.Add("Item_Price3", "Item_Price3");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage3", "Item_MarkupPercentage3");
            tableMapping.ColumnMappings.Add("Item_SellPrice3", "Item_SellPrice3");
            tableMapping.ColumnMappings.Add("Item_Quantity4", "Item_Quantity4");
            tableMapping.ColumnMappings.Add("Item_Price4", "Item_Price4");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage4", "Item_MarkupPercentage4");
            tableMapping.ColumnMappings.Add("Item_SellPrice4", "Item_SellPrice4");
            tableMapping.ColumnMappings.Add("Item_Quantity5", "Item_Quantity5");
            tableMapping.ColumnMappings.Add("Item_Price5", "Item_Price5");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage5", "Item_MarkupPercentage5");
            tableMapping.ColumnMappings.Add("Item_SellPrice5", "Item_SellPrice5");
            tableMapping.ColumnMappings.Add("Item_Quantity6", "Item_Quantity6");
            tableMapping.ColumnMappings.Add("Item_Price6", "Item_Price6");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage6", "Item_MarkupPercentage6");
            tableMapping.ColumnMappings.Add("Item_SellPrice6", "Item_SellPrice6");
            tableMapping.ColumnMappings.Add("Item_Quantity7", "Item_Quantity7");
            tableMapping.ColumnMappings.Add("Item_Price7", "Item_Price7");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage7", "Item_MarkupPercentage7");
            tableMapping.ColumnMappings.Add("Item_SellPrice7", "Item_SellPrice7");
            tableMapping.ColumnMappings.Add("Item_Quantity8", "Item_Quantity8");
            tableMapping.ColumnMappings.Add("Item_Price8", "Item_Price8");
            tableMapping.ColumnMappings.Add("Item_MarkupPercentage8", "Item_MarkupPercentage8");
            tableMapping.ColumnMappings.Add("Item_SellPrice8", "Item_SellPrice8");
            tableMapping.ColumnMappings.Add("Machine_MachinePK", "Machine_MachinePK");
            tableMapping.ColumnMappings.Add("Machine_ExpectedAvailabilityTime", "Machine_ExpectedAvailabilityTime");
            tableMapping.ColumnMappings.Add("Machine_ModelYear", "Machine_ModelYear");
            tableMapping.ColumnMappings.Add("Machine_AssetNumber", "Machine_AssetNumber");
            tableMapping.ColumnMappings.Add("Machine_MachineDescription", "Machine_MachineDescription");
            tableMapping.ColumnMappings.Add("Machine_MachineNumber", "Machine_MachineNumber");
            tableMapping.ColumnMappings.Add("Machine_MeterUnitName", "Machine_MeterUnitName");
            tableMapping.ColumnMappings.Add("Machine_ModelNumber", "Machine_ModelNumber");
            tableMapping.ColumnMappings.Add("Machine_Notes", "Machine_Notes");
            tableMapping.ColumnMappings.Add("Machine_Purpose", "Machine_Purpose");
            tableMapping.ColumnMappings.Add("Machine_SerialNumber", "Machine_SerialNumber");
            tableMapping.ColumnMappings.Add("Machine_CapacityHours", "Machine_CapacityHours");
            tableMapping.ColumnMappings.Add("Machine_HourlyOverHead", "Machine_HourlyOverHead");
            tableMapping.ColumnMappings.Add("Machine_LagTime", "Machine_LagTime");
            tableMapping.ColumnMappings.Add("Machine_LastMeterReading", "Machine_LastMeterReading");
            tableMapping.ColumnMappings.Add("Machine_MeterWeeklyConsuming", "Machine_MeterWeeklyConsuming");
            tableMapping.ColumnMappings.Add("Machine_PercentOfProductivity", "Machine_PercentOfProductivity");
            tableMapping.ColumnMappings.Add("Machine_MondayHours", "Machine_MondayHours");
            tableMapping.ColumnMappings.Add("Machine_TuesdayHours", "Machine_TuesdayHours");
            tableMapping.ColumnMappings.Add("Machine_WednesdayHours", "Machine_WednesdayHours");
            tableMapping.ColumnMappings.Add("Machine_ThursdayHours", "Machine_ThursdayHours");
            tableMapping.ColumnMappings.Add("Machine_FridayHours", "Machine_FridayHours");
            tableMapping.ColumnMappings.Add("Machine_SaturdayHours", "Machine_SaturdayHours");
            tableMapping.ColumnMappings.Add("Machine_SundayHours", "Machine_SundayHours");
            tableMapping.ColumnMappings.Add("Machine_Monday", "Machine_Monday");
            tableMapping.ColumnMappings.Add("Machine_Tuesday", "Machine_Tuesday");
            tableMapping.ColumnMappings.Add("Machine_Wednesday", "Machine_Wednesday");
            tableMapping.ColumnMappings.Add("Machine_Thursday", "Machine_Thursday");
            tableMapping.ColumnMappings.Add("Machine_Friday", "Machine_Friday");
            tableMapping.ColumnMappings.Add("Machine_Saturday", "Machine_Saturday");
            tableMapping.ColumnMappings.Add("Machine_Sunday", "Machine_Sunday");
            tableMapping.ColumnMappings.Add("Machine_AvailableIn", "Machine_AvailableIn");
            tableMapping.ColumnMappings.Add("Machine_LastMaintenanceDate", "Machine_LastMaintenanceDate");
            tableMapping.ColumnMappings.Add("Machine_LastMeterReadingDate", "Machine_LastMeterReadingDate");
            tableMapping.ColumnMappings.Add("Machine_WarrantyStartDate", "Machine_WarrantyStartDate");
            tableMapping.ColumnMappings.Add("Machine_WarrantyEndDate", "Machine_WarrantyEndDate");
            tableMapping.ColumnMappings.Add("Router_RouterPK", "Router_RouterPK");
            tableMapping.ColumnMappings.Add("Router_ExpectReleaseDays", "Router_ExpectReleaseDays");
            tableMapping.ColumnMappings.Add("Router_LeadTime", "Router_LeadTime");
            tableMapping.ColumnMappings.Add("Router_OnDockDaysHardware", "Router_OnDockDaysHardware");
            tableMapping.ColumnMappings.Add("Router_OnDockDaysMaterial", "Router_OnDockDaysMaterial");
            tableMapping.ColumnMappings.Add("Router_OnDockDaysOutsideProcessing", "Router_OnDockDaysOutsideProcessing");
            tableMapping.ColumnMappings.Add("Router_ProjectedDays", "Router_ProjectedDays");
            tableMapping.ColumnMappings.Add("Router_ProductDays", "Router_ProductDays");
            tableMapping.ColumnMappings.Add("Router_ItemDescription", "Router_ItemDescription");
            tableMapping.ColumnMappings.Add("Router_QuoteNumber", "Router_QuoteNumber");
            tableMapping.ColumnMappings.Add("Router_RouterNumber", "Router_RouterNumber");
            tableMapping.ColumnMappings.Add("Router_PartNumber", "Router_PartNumber");
            tableMapping.ColumnMappings.Add("Router_Revision", "Router_Revision");
            tableMapping.ColumnMappings.Add("Router_Comment", "Router_Comment");
            tableMapping.ColumnMappings.Add("Router_Lock", "Router_Lock");
            tableMapping.ColumnMappings.Add("Router_EngineeringChange", "Router_EngineeringChange");
            tableMapping.ColumnMappings.Add("Router_DefaultRouter", "Router_DefaultRouter");
            tableMapping.ColumnMappings.Add("Router_RouterType", "Router_RouterType");
            tableMapping.ColumnMappings.Add("Router_DateStamp", "Router_DateStamp");
            tableMapping.ColumnMappings.Add("Router_LastChangedDateStamp", "Router_LastChangedDateStamp");
            tableMapping.ColumnMappings.Add("Router_LastReviewDateStamp", "Router_LastReviewDateStamp");
            tableMapping.ColumnMappings.Add("Router_LastTreeRefresh", "Router_LastTreeRefresh");
            tableMapping.ColumnMappings.Add("Department_DepartmentPK", "Department_DepartmentPK");
            tableMapping.ColumnMappings.Add("Department_Name", "Department_Name");
            tableMapping.ColumnMappings.Add("Department_Leader", "Department_Leader");
            tableMapping.ColumnMappings.Add("Employee_UserPK", "Employee_UserPK");
            tableMapping.ColumnMappings.Add("Employee_FirstName", "Employee_FirstName");
            tableMapping.ColumnMappings.Add("Employee_LastName", "Employee_LastName");
            tableMapping.ColumnMappings.Add("TrackingComment_TrackingCommentPK", "TrackingComment_TrackingCommentPK");
            tableMapping.ColumnMappings.Add("TrackingComment_Code", "TrackingComment_Code");
            tableMapping.ColumnMappings.Add("TrackingComment_Description", "TrackingComment_Description");
            tableMapping.ColumnMappings.Add("TypeOfHours_WorkOrderTypeOfHourPK", "TypeOfHours_WorkOrderTypeOfHourPK");
            tableMapping.ColumnMappings.Add("TypeOfHours_Code", "TypeOfHours_Code");
            tableMapping.ColumnMappings.Add("TypeOfHours_Description", "TypeOfHours_Description");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_IsOvertime", "WorkOrderCollection_IsOvertime");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_Unattended", "WorkOrderCollection_Unattended");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_UnattendedPercentage", "WorkOrderCollection_UnattendedPercentage");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_Helper", "WorkOrderCollection_Helper");
            tableMapping.ColumnMappings.Add("WorkOrderCollection_IsActive", "WorkOrderCollection_IsActive");
            tableMapping.ColumnMappings.Add("WorkCenter_DoNotShowOnWhiteboard", "WorkCenter_DoNotShowOnWhiteboard");
            tableMapping.ColumnMappings.Add("WorkCenter_NonProductionAsset", "WorkCenter_NonProductionAsset");
            tableMapping.ColumnMappings.Add("WorkCenter_AverageEmployeeOverheadRate", "WorkCenter_AverageEmployeeOverheadRate");
            tableMapping.ColumnMappings.Add("Item_MinimumWeeksSafetyStock", "Item_MinimumWeeksSafetyStock");
            tableMapping.ColumnMappings.Add("Item_ManufacturedItem", "Item_ManufacturedItem");
            tableMapping.ColumnMappings.Add("Item_MPSItem", "Item_MPSItem");
            tableMapping.ColumnMappings.Add("Item_CommodityUnits", "Item_CommodityUnits");
            tableMapping.ColumnMappings.Add("Item_BuildBufferPercentage", "Item_BuildBufferPercentage");
            tableMapping.ColumnMappings.Add("Item_EstimatedAnnualUsage", "Item_EstimatedAnnualUsage");
            tableMapping.ColumnMappings.Add("Item_OptimumBuildQuantity", "Item_OptimumBuildQuantity");
            tableMapping.ColumnMappings.Add("Item_PartPerContainer", "Item_PartPerContainer");
            tableMapping.ColumnMappings.Add("Item_ItemField", "Item_ItemField");
            tableMapping.ColumnMappings.Add("Item_ProgramNumber", "Item_ProgramNumber");
            tableMapping.ColumnMappings.Add("Item_BuyerIDNumber", "Item_BuyerIDNumber");
            tableMapping.ColumnMappings.Add("Item_ProductCode", "Item_ProductCode");
            tableMapping.ColumnMappings.Add("Item_UPCComsumerPackagingCode", "Item_UPCComsumerPackagingCode");
            tableMapping.ColumnMappings.Add("Item_CommodityCost", "Item_CommodityCost");
            tableMapping.ColumnMappings.Add("Item_CommodityPercentage", "Item_CommodityPercentage");
            tableMapping.ColumnMappings.Add("Item_CommodityPrice", "Item_CommodityPrice");
            tableMapping.ColumnMappings.Add("Item_MSRP1", "Item_MSRP1");
            tableMapping.ColumnMappings.Add("Item_MSRP2", "Item_MSRP2");
            tableMapping.ColumnMappings.Add("Item_MSRP3", "Item_MSRP3");
            tableMapping.ColumnMappings.Add("Item_MSRP4", "Item_MSRP4");
            tableMapping.ColumnMappings.Add("Item_MSRP5", "Item_MSRP5");
            tableMapping.ColumnMappings.Add("Item_MSRP6", "Item_MSRP6");
            tableMapping.ColumnMappings.Add("Item_MSRP7", "Item_MSRP7");
            tableMapping.ColumnMappings.Add("Item_MSRP8", "Item_MSRP8");
            tableMapping.ColumnMappings.Add("Machine_MondayStartTimeMinutes", "Machine_MondayStartTimeMinutes");
            tableMapping.ColumnMappings.Add("Machine_TuesdayStartTimeMinutes", "Machine_TuesdayStartTimeMinutes");
            tableMapping.ColumnMappings.Add("Machine_WednesdayStarTimeMinutes", "Machine_WednesdayStarTimeMinutes");
            tableMapping.ColumnMappings.Add("Machine_ThursdayStartTimeMinutes", "Machine_ThursdayStartTimeMinutes");
            tableMapping.ColumnMappings.Add("Machine_FridayStartTimeMinutes", "Machine_FridayStartTimeMinutes");
            tableMapping.ColumnMappings.Add("Machine_SaturdayStartTimeMinutes", "Machine_SaturdayStartTimeMinutes");
            tableMapping.ColumnMappings.Add("Machine_SundayStartTimeMinutes", "Machine_SundayStartTimeMinutes");
            this._adapter.TableMappings.Add(tableMapping);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.SqlClient.SqlConnection();
            this._connection.ConnectionString = Lorrania.WorkOrders.Properties.Settings.Default.DRAMETECConnectionString;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.SqlClient.SqlCommand[1];
            this._commandCollection[0] = new global::System.Data.SqlClient.SqlCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT woc.WorkOrderCollectionPK AS WorkOrderCollection_WorkOrderCollectionPK, woc" +
                ".WorkOrderAssemblyNumber AS WorkOrderCollection_WorkOrderAssemblyNumber, woc.Wor" +
                "kOrderNumber AS WorkOrderCollection_WorkOrderNumber, woc.Completed AS WorkOrderC" +
                "ollection_Completed, woc.Rework AS WorkOrderCollection_Rework, woc.DateStamp AS " +
                "WorkOrderCollection_DateStamp, woc.EstimatedRunTime AS WorkOrderCollection_Estim" +
                "atedRunTime, woc.EstimatedSetupTime AS WorkOrderCollection_EstimatedSetupTime, w" +
                "oc.EmployeeOverheadRate AS WorkOrderCollection_EmployeeOverheadRate, woc.Employe" +
                "eOvertimeRate AS WorkOrderCollection_EmployeeOvertimeRate, woc.EmployeeWageRate " +
                "AS WorkOrderCollection_EmployeeWageRate, woc.Hours AS WorkOrderCollection_Hours," +
                " woc.IsOvertime AS WorkOrderCollection_IsOvertime, woc.MultiplePercent AS WorkOr" +
                "derCollection_MultiplePercent, woc.Quantity AS WorkOrderCollection_Quantity, woc" +
                ".Scrapped AS WorkOrderCollection_Scrapped, woc.WorkCenterOverheadRate AS WorkOrd" +
                "erCollection_WorkCenterOverheadRate, woc.Unattended AS WorkOrderCollection_Unatt" +
                "ended, woc.UnattendedPercentage AS WorkOrderCollection_UnattendedPercentage, woc" +
                ".Helper AS WorkOrderCollection_Helper, woc.TimeOff AS WorkOrderCollection_TimeOf" +
                "f, woc.TimeOn AS WorkOrderCollection_TimeOn, woc.NestIntegration AS WorkOrderCol" +
                "lection_NestIntegration, woc.Comment AS WorkOrderCollection_Comment, woc.IsActiv" +
                "e AS WorkOrderCollection_IsActive, \r\n\twc.WorkCenterPK AS WorkCenter_WorkCenterP" +
                "K, wc.LagTime AS WorkCenter_LagTime, wc.Code AS WorkCenter_Code, wc.Description A" +
                "S WorkCenter_Description, wc.Active AS WorkCenter_Active, wc.DoNotShowOnWhiteboar" +
                "d AS WorkCenter_DoNotShowOnWhiteboard, wc.NonProductionAsset AS WorkCenter_NonPro" +
                "ductionAsset, wc.Monday AS WorkCenter_Monday, wc.Tuesday AS WorkCenter_Tuesday, w" +
                "c.Wednesday AS WorkCenter_Wednesday, wc.Thursday AS WorkCenter_Thursday, wc.Frida" +
                "y AS WorkCenter_Friday, wc.Saturday AS WorkCenter_Saturday, wc.Sunday AS WorkCent" +
                "er_Sunday, wc.MondayHours AS WorkCenter_MondayHours, wc.TuesdayHours AS WorkCenter" +
                "_TuesdayHours, wc.WednesdayHours AS WorkCenter_WednesdayHours, wc.ThursdayHours A" +
                "S WorkCenter_ThursdayHours, wc.FridayHours AS WorkCenter_FridayHours, wc.Saturday" +
                "Hours AS WorkCenter_SaturdayHours, wc.SundayHours AS WorkCenter_SundayHours, wc.C" +
                "apacityHours AS WorkCenter_CapacityHours, wc.WaitTime AS WorkCenter_WaitTime, wc." +
                "PercentOfProductivity AS WorkCenter_PercentOfProductivity, wc.AverageEmployeeRate" +
                " AS WorkCenter_AverageEmployeeRate, wc.AverageEmployeeOverheadRate AS WorkCenter_" +
                "AverageEmployeeOverheadRate, wc.HourlyOverHead AS WorkCenter_HourlyOverHead, wc.H" +
                "ourlyRate AS WorkCenter_HourlyRate, wc.ManufactureSupplies AS WorkCenter_Manufact" +
                "ureSupplies, wc.MonthlyPayments AS WorkCenter_MonthlyPayments, wc.MonthlyMiscell" +
                "aneous AS WorkCenter_MonthlyMiscellaneous, wc.SetupRate AS WorkCenter_SetupRate, " +
                "wc.SquareFeetSpace AS WorkCenter_SquareFeetSpace, wc.MinutesPerPart AS WorkCenter" +
                "_MinutesPerPart, wc.SetupTime AS WorkCenter_SetupTime, wc.StagingTime AS WorkCent" +
                "er_StagingTime, wc.TransitTime AS WorkCenter_TransitTime, wc.TearDownTime AS Work" +
                "Center_TearDownTime, wc.Comment AS WorkCenter_Comment, \r\n\tit.ItemPK AS Item_Item" +
                "PK, it.MinimumWeeksSafetyStock AS Item_MinimumWeeksSafetyStock, it.ExpectReleaseD" +
                "ays AS Item_ExpectReleaseDays, it.LeadTime AS Item_LeadTime, it.NumberOfDaysBetwe" +
                "enCycleCounts AS Item_NumberOfDaysBetweenCycleCounts, it.ProjectedDays AS Item_Pr" +
                "ojectedDays, it.ProductDays AS Item_ProductDays, it.Backflush AS Item_Backflush, " +
                "it.Inventoriable AS Item_Inventoriable, it.ManufacturedItem AS Item_ManufacturedI" +
                "tem, it.MPSItem AS Item_MPSItem, it.Pull AS Item_Pull, it.Purchase AS Item_Purcha" +
                "se, it.Taxable AS Item_Taxable, it.InactiveDate AS Item_InactiveDate, it.LastCycl" +
                "eCountDate AS Item_LastCycleCountDate, it.CommodityUnits AS Item_CommodityUnits, i" +
                "t.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, it.MinimumQuantityOrder AS " +
                "Item_MinimumQuantityOrder, it.ReorderPoint AS Item_ReorderPoint, it.Weight AS Ite" +
                "m_Weight, it.BuildBufferPercentage AS Item_BuildBufferPercentage, it.EstimatedAnn" +
                "ualUsage AS Item_EstimatedAnnualUsage, it.OptimumBuildQuantity AS Item_OptimumBui" +
                "ldQuantity, it.PartPerContainer AS Item_PartPerContainer, it.StockLength AS Item_S" +
                "tockLength, it.StockWidth AS Item_StockWidth, it.Thickness AS Item_Thickness, it." +
                "Tolerance AS Item_Tolerance, it.WeightFactor AS Item_WeightFactor, it.FixedPrice " +
                "AS Item_FixedPrice, it.HistoricGrossWeight AS Item_HistoricGrossWeight, it.Minimu" +
                "mCharge AS Item_MinimumCharge, it.SetupCharge AS Item_SetupCharge, it.VendorUnit " +
                "AS Item_VendorUnit, it.DrawingRevision AS Item_DrawingRevision, it.Revision AS It" +
                "em_Revision, it.ItemField AS Item_ItemField, it.GrainDirection AS Item_GrainDirec" +
                "tion, it.ProgramNumber AS Item_ProgramNumber, it.SerialNumber AS Item_SerialNumbe" +
                "r, it.BuyerIDNumber AS Item_BuyerIDNumber, it.Description AS Item_Description, it." +
                "DrawingNumber AS Item_DrawingNumber, it.OtherDescription AS Item_OtherDescription," +
                " it.PartNumber AS Item_PartNumber, it.VendorPartNumber AS Item_VendorPartNumber, i" +
                "t.ProductCode AS Item_ProductCode, it.UPCComsumerPackagingCode AS Item_UPCComsume" +
                "rPackagingCode, it.Comment AS Item_Comment, it.ShippingNotes AS Item_ShippingNote" +
                "s, it.UserDefinedDate1 AS Item_UserDefinedDate1, it.UserDefinedDate2 AS Item_User" +
                "DefinedDate2, it.UserDefinedDate3 AS Item_UserDefinedDate3, it.UserDefinedDate4 A" +
                "S Item_UserDefinedDate4, it.UserDefinedChar1 AS Item_UserDefinedChar1, it.UserDef" +
                "inedChar2 AS Item_UserDefinedChar2, it.UserDefinedChar3 AS Item_UserDefinedChar3," +
                " it.UserDefinedChar4 AS Item_UserDefinedChar4, it.UserDefinedDecimal1 AS Item_Use" +
                "rDefinedDecimal1, it.UserDefinedDecimal2 AS Item_UserDefinedDecimal2, it.UserDefi" +
                "nedDecimal3 AS Item_UserDefinedDecimal3, it.UserDefinedDecimal4 AS Item_UserDefin" +
                "edDecimal4, it.CommodityCost AS Item_CommodityCost, it.CommodityPercentage AS Item" +
                "_CommodityPercentage, it.CommodityPrice AS Item_CommodityPrice, it.Quantity1 AS I" +
                "tem_Quantity1, it.Price1 AS Item_Price1, it.MarkupPercentage1 AS Item_MarkupPerce" +
                "ntage1, it.SellPrice1 AS Item_SellPrice1, it.MSRP1 AS Item_MSRP1, it.Quantity2 AS" +
                " Item_Quantity2, it.Price2 AS Item_Price2, it.MarkupPercentage2 AS Item_MarkupPer" +
                "centage2, it.SellPrice2 AS Item_SellPrice2, it.MSRP2 AS Item_MSRP2, it.Quantity3 A" +
                "S Item_Quantity3, it.Price3 AS Item_Price3, it.MarkupPercentage3 AS Item_MarkupPe" +
                "rcentage3, it.SellPrice3 AS Item_SellPrice3, it.MSRP3 AS Item_MSRP3, it.Quantity4 " +
                "AS Item_Quantity4, it.Price4 AS Item_Price4, it.MarkupPercentage4 AS Item_MarkupP" +
                "ercentage4, it.SellPrice4 AS Item_SellPrice4, it.MSRP4 AS Item_MSRP4, it.Quantity5" +
                " AS Item_Quantity5, it.Price5 AS Item_Price5, it.MarkupPercentage5 AS Item_MarkupP" +
                "ercentage5, it.SellPrice5 AS Item_SellPrice5, it.MSRP5 AS Item_MSRP5, it.Quantity6" +
                " AS Item_Quantity6, it.Price6 AS Item_Price6, it.MarkupPercentage6 AS Item_MarkupP" +
                "ercentage6, it.SellPrice6 AS Item_SellPrice6, it.MSRP6 AS Item_MSRP6, it.Quantity7" +
                " AS Item_Quantity7, it.Price7 AS Item_Price7, it.MarkupPercentage7 AS Item_MarkupP" +
                "ercentage7, it.SellPrice7 AS Item_SellPrice7, it.MSRP7 AS Item_MSRP7, it.Quantity8" +
                " AS Item_Quantity8, it.Price8 AS Item_Price8, it.MarkupPercentage8 AS Item_MarkupP" +
                "ercentage8, it.SellPrice8 AS Item_SellPrice8, it.MSRP8 AS Item_MSRP8, \r\n\tma.Machin" +
                "ePK AS Machine_MachinePK, ma.ExpectedAvailabilityTime AS Machine_ExpectedAvailabil" +
                "ityTime, ma.ModelYear AS Machine_ModelYear, ma.AssetNumber AS Machine_AssetNumber" +
                ", ma.MachineDescription AS Machine_MachineDescription, ma.MachineNumber AS Machin" +
                "e_MachineNumber, ma.MeterUnitName AS Machine_MeterUnitName, ma.ModelNumber AS Mac" +
                "hine_ModelNumber, ma.Notes AS Machine_Notes, ma.Purpose AS Machine_Purpose, ma.Se" +
                "rialNumber AS Machine_SerialNumber, ma.CapacityHours AS Machine_CapacityHours, ma" +
                ".HourlyOverHead AS Machine_HourlyOverHead, ma.LagTime AS Machine_LagTime, ma.LastM" +
                "eterReading AS Machine_LastMeterReading, ma.MeterWeeklyConsuming AS Machine_MeterW" +
                "eeklyConsuming, ma.PercentOfProductivity AS Machine_PercentOfProductivity, ma.Mond" +
                "ayHours AS Machine_MondayHours, ma.TuesdayHours AS Machine_TuesdayHours, ma.Wedne" +
                "sdayHours AS Machine_WednesdayHours, ma.ThursdayHours AS Machine_ThursdayHours, m" +
                "a.FridayHours AS Machine_FridayHours, ma.SaturdayHours AS Machine_SaturdayHours, " +
                "ma.SundayHours AS Machine_SundayHours, ma.Monday AS Machine_Monday, ma.Tuesday AS" +
                " Machine_Tuesday, ma.Wednesday AS Machine_Wednesday, ma.Thursday AS Machine_Thurs" +
                "day, ma.Friday AS Machine_Friday, ma.Saturday AS Machine_Saturday, ma.Sunday AS M" +
                "achine_Sunday, ma.AvailableIn AS Machine_AvailableIn, ma.LastMaintenanceDate AS M" +
                "achine_LastMaintenanceDate, ma.LastMeterReadingDate AS Machine_LastMeterReadingDa" +
                "te, ma.WarrantyStartDate AS Machine_WarrantyStartDate, ma.WarrantyEndDate AS Machi" +
                "ne_WarrantyEndDate, ma.MondayStartTimeMinutes AS Machine_MondayStartTimeMinutes, m" +
                "a.TuesdayStartTimeMinutes AS Machine_TuesdayStartTimeMinutes, ma.WednesdayStarTim" +
                "eMinutes AS Machine_WednesdayStarTimeMinutes, ma.ThursdayStartTimeMinutes AS Machi" +
                "ne_ThursdayStartTimeMinutes, ma.FridayStartTimeMinutes AS Machine_FridayStartTimeM" +
                "inutes, ma.SaturdayStartTimeMinutes AS Machine_SaturdayStartTimeMinutes, ma.Sunday" +
                "StartTimeMinutes AS Machine_SundayStartTimeMinutes, \r\n\trt.RouterPK AS Router_Rou" +
                "terPK, rt.ExpectReleaseDays AS Router_ExpectReleaseDays, rt.LeadTime AS Router_Le" +
                "adTime, rt.OnDockDaysHardware AS Router_OnDockDaysHardware, rt.OnDockDaysMaterial " +
                "AS Router_OnDockDaysMaterial, rt.OnDockDaysOutsideProcessing AS Router_OnDockDaysO" +
                "utsideProcessing, rt.ProjectedDays AS Router_ProjectedDays, rt.ProductDays AS Rou" +
                "ter_ProductDays, rt.ItemDescription AS Router_ItemDescription, rt.QuoteNumber AS " +
                "Router_QuoteNumber, rt.RouterNumber AS Router_RouterNumber, rt.PartNumber AS Rout" +
                "er_PartNumber, rt.Revision AS Router_Revision, rt.Comment AS Router_Comment, rt.L" +
                "ock AS Router_Lock, rt.EngineeringChange AS Router_EngineeringChange, rt.DefaultR" +
                "outer AS Router_DefaultRouter, rt.RouterType AS Router_RouterType, rt.DateStamp A" +
                "S Router_DateStamp, rt.LastChangedDateStamp AS Router_LastChangedDateStamp, rt.La" +
                "stReviewDateStamp AS Router_LastReviewDateStamp, rt.LastTreeRefresh AS Router_Las" +
                "tTreeRefresh, \r\n\tdp.DepartmentPK AS Department_DepartmentPK, dp.Name AS Departme" +
                "nt_Name, dp.Leader AS Department_Leader, \r\n\tem.UserPK AS Employee_UserPK, em.Firs" +
                "tName AS Employee_FirstName, em.LastName AS Employee_LastName, \r\n\ttc.TrackingComm" +
                "entPK AS TrackingComment_TrackingCommentPK, tc.Code AS TrackingComment_Code, tc.De" +
                "scription AS TrackingComment_Description, \r\n\tth.WorkOrderTypeOfHourPK AS TypeOfHo" +
                "urs_WorkOrderTypeOfHourPK, th.Code AS TypeOfHours_Code, th.Description AS TypeOfHo" +
                "urs_Description \r\n\r\nFROM WorkOrderCollection woc  \r\n\t\tLEFT JOIN  WorkCenter wc O" +
                "N woc.WorkCenterFK = wc.WorkCenterPK  \r\n\t\tLEFT JOIN  Router rt ON woc.RouterFK =" +
                " rt.RouterPK  \r\n\t\tLEFT JOIN  Department dp ON wc.DepartmentFK = dp.DepartmentPK " +
                " \r\n\t\tLEFT JOIN  Item it ON rt.ItemFK = it.ItemPK  \r\n\t\tLEFT JOIN  Machine ma ON wo" +
                "c.MachineFK = ma.MachinePK  \r\n\t\tLEFT JOIN  TrackingComment tc ON woc.TrackingComm" +
                "entFK = tc.TrackingCommentPK  \r\n\t\tLEFT JOIN  [User] em ON woc.EmployeeFK = em.User" +
                "PK  \r\n\t\tLEFT JOIN  Shift sh ON em.ShiftFK = sh.ShiftPK  \r\n\t\tLEFT JOIN  WorkOrderT" +
                "ypeOfHour th ON woc.WorkOrderTypeOfHourFK = th.WorkOrderTypeOfHourPK  ";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Fill(Lorrania.WorkOrders.Report.WorkOrderCollectionReportData.WorkOrderCollectionDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual Lorrania.WorkOrders.Report.WorkOrderCollectionReportData.WorkOrderCollectionDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            Lorrania.WorkOrders.Report.WorkOrderCollectionReportData.WorkOrderCollectionDataTable dataTable = new Lorrania.WorkOrders.Report.WorkOrderCollectionReportData.WorkOrderCollectionDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}

#pragma warning restore 1591
