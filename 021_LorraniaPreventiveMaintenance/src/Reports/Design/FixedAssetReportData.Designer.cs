namespace Lorrania.PreventiveMaintenance.Reports.Design {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("FixedAssetReportData")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class FixedAssetReportData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class DataTable1DataTable : global::System.Data.TypedTableBase<DataTable1Row> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnFixedAsset_FixedAssetPK = new global::System.Data.DataColumn("FixedAsset_FixedAssetPK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_FixedAssetPK);
                this.columnFixedAsset_ActiveRepairCostFlag = new global::System.Data.DataColumn("FixedAsset_ActiveRepairCostFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_ActiveRepairCostFlag);
                this.columnFixedAsset_Description = new global::System.Data.DataColumn("FixedAsset_Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_Description);
                this.columnFixedAsset_FullDepreciatedDate = new global::System.Data.DataColumn("FixedAsset_FullDepreciatedDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_FullDepreciatedDate);
                this.columnFixedAsset_ServiceStartDate = new global::System.Data.DataColumn("FixedAsset_ServiceStartDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_ServiceStartDate);
                this.columnFixedAsset_AdditionalCost = new global::System.Data.DataColumn("FixedAsset_AdditionalCost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_AdditionalCost);
                this.columnFixedAsset_EconomicLife = new global::System.Data.DataColumn("FixedAsset_EconomicLife", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_EconomicLife);
                this.columnFixedAsset_ResidualValue = new global::System.Data.DataColumn("FixedAsset_ResidualValue", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_ResidualValue);
                this.columnFixedAsset_MonthlyDepreciation = new global::System.Data.DataColumn("FixedAsset_MonthlyDepreciation", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_MonthlyDepreciation);
                this.columnFixedAsset_MonthsOfDepreciation = new global::System.Data.DataColumn("FixedAsset_MonthsOfDepreciation", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_MonthsOfDepreciation);
                this.columnFixedAsset_PurchasePrice = new global::System.Data.DataColumn("FixedAsset_PurchasePrice", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_PurchasePrice);
                this.columnFixedAsset_RepairCostTotal = new global::System.Data.DataColumn("FixedAsset_RepairCostTotal", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_RepairCostTotal);
                this.columnFixedAsset_Comment = new global::System.Data.DataColumn("FixedAsset_Comment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_Comment);
                this.columnMachine_MachinePK = new global::System.Data.DataColumn("Machine_MachinePK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_MachinePK);
                this.columnMachine_ExpectedAvailabilityTime = new global::System.Data.DataColumn("Machine_ExpectedAvailabilityTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_ExpectedAvailabilityTime);
                this.columnMachine_ModelYear = new global::System.Data.DataColumn("Machine_ModelYear", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_ModelYear);
                this.columnMachine_AssetNumber = new global::System.Data.DataColumn("Machine_AssetNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_AssetNumber);
                this.columnMachine_MachineDescription = new global::System.Data.DataColumn("Machine_MachineDescription", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_MachineDescription);
                this.columnMachine_MachineNumber = new global::System.Data.DataColumn("Machine_MachineNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_MachineNumber);
                this.columnMachine_MeterUnitName = new global::System.Data.DataColumn("Machine_MeterUnitName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_MeterUnitName);
                this.columnMachine_ModelNumber = new global::System.Data.DataColumn("Machine_ModelNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_ModelNumber);
                this.columnMachine_Notes = new global::System.Data.DataColumn("Machine_Notes", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_Notes);
                this.columnMachine_Purpose = new global::System.Data.DataColumn("Machine_Purpose", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_Purpose);
                this.columnMachine_SerialNumber = new global::System.Data.DataColumn("Machine_SerialNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_SerialNumber);
                this.columnMachine_CapacityHours = new global::System.Data.DataColumn("Machine_CapacityHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_CapacityHours);
                this.columnMachine_HourlyOverHead = new global::System.Data.DataColumn("Machine_HourlyOverHead", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_HourlyOverHead);
                this.columnMachine_LagTime = new global::System.Data.DataColumn("Machine_LagTime", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_LagTime);
                this.columnMachine_LastMeterReading = new global::System.Data.DataColumn("Machine_LastMeterReading", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_LastMeterReading);
                this.columnMachine_MeterWeeklyConsuming = new global::System.Data.DataColumn("Machine_MeterWeeklyConsuming", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_MeterWeeklyConsuming);
                this.columnMachine_PercentOfProductivity = new global::System.Data.DataColumn("Machine_PercentOfProductivity", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_PercentOfProductivity);
                this.columnMachine_MondayHours = new global::System.Data.DataColumn("Machine_MondayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_MondayHours);
                this.columnMachine_TuesdayHours = new global::System.Data.DataColumn("Machine_TuesdayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_TuesdayHours);
                this.columnMachine_WednesdayHours = new global::System.Data.DataColumn("Machine_WednesdayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_WednesdayHours);
                this.columnMachine_ThursdayHours = new global::System.Data.DataColumn("Machine_ThursdayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_ThursdayHours);
                this.columnMachine_FridayHours = new global::System.Data.DataColumn("Machine_FridayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_FridayHours);
                this.columnMachine_SaturdayHours = new global::System.Data.DataColumn("Machine_SaturdayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_SaturdayHours);
                this.columnMachine_SundayHours = new global::System.Data.DataColumn("Machine_SundayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_SundayHours);
                this.columnMachine_Monday = new global::System.Data.DataColumn("Machine_Monday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_Monday);
                this.columnMachine_Tuesday = new global::System.Data.DataColumn("Machine_Tuesday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_Tuesday);
                this.columnMachine_Wednesday = new global::System.Data.DataColumn("Machine_Wednesday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_Wednesday);
                this.columnMachine_Thursday = new global::System.Data.DataColumn("Machine_Thursday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_Thursday);
                this.columnMachine_Friday = new global::System.Data.DataColumn("Machine_Friday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_Friday);
                this.columnMachine_Saturday = new global::System.Data.DataColumn("Machine_Saturday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_Saturday);
                this.columnMachine_Sunday = new global::System.Data.DataColumn("Machine_Sunday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_Sunday);
                this.columnMachine_AvailableIn = new global::System.Data.DataColumn("Machine_AvailableIn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_AvailableIn);
                this.columnMachine_LastMaintenanceDate = new global::System.Data.DataColumn("Machine_LastMaintenanceDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_LastMaintenanceDate);
                this.columnMachine_LastMeterReadingDate = new global::System.Data.DataColumn("Machine_LastMeterReadingDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_LastMeterReadingDate);
                this.columnMachine_WarrantyStartDate = new global::System.Data.DataColumn("Machine_WarrantyStartDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_WarrantyStartDate);
                this.columnMachine_WarrantyEndDate = new global::System.Data.DataColumn("Machine_WarrantyEndDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_WarrantyEndDate);
                this.columnMachine_MondayStartTimeMinutes = new global::System.Data.DataColumn("Machine_MondayStartTimeMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_MondayStartTimeMinutes);
                this.columnMachine_TuesdayStartTimeMinutes = new global::System.Data.DataColumn("Machine_TuesdayStartTimeMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_TuesdayStartTimeMinutes);
                this.columnMachine_WednesdayStarTimeMinutes = new global::System.Data.DataColumn("Machine_WednesdayStarTimeMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_WednesdayStarTimeMinutes);
                this.columnMachine_ThursdayStartTimeMinutes = new global::System.Data.DataColumn("Machine_ThursdayStartTimeMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_ThursdayStartTimeMinutes);
                this.columnMachine_FridayStartTimeMinutes = new global::System.Data.DataColumn("Machine_FridayStartTimeMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_FridayStartTimeMinutes);
                this.columnMachine_SaturdayStartTimeMinutes = new global::System.Data.DataColumn("Machine_SaturdayStartTimeMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_SaturdayStartTimeMinutes);
                this.columnMachine_SundayStartTimeMinutes = new global::System.Data.DataColumn("Machine_SundayStartTimeMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachine_SundayStartTimeMinutes);
                this.columnWorkCenter_WorkCenterPK = new global::System.Data.DataColumn("WorkCenter_WorkCenterPK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_WorkCenterPK);
                this.columnWorkCenter_LagTime = new global::System.Data.DataColumn("WorkCenter_LagTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_LagTime);
                this.columnWorkCenter_Code = new global::System.Data.DataColumn("WorkCenter_Code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_Code);
                this.columnWorkCenter_Description = new global::System.Data.DataColumn("WorkCenter_Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_Description);
                this.columnWorkCenter_Active = new global::System.Data.DataColumn("WorkCenter_Active", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_Active);
                this.columnWorkCenter_Monday = new global::System.Data.DataColumn("WorkCenter_Monday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_Monday);
                this.columnWorkCenter_Tuesday = new global::System.Data.DataColumn("WorkCenter_Tuesday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_Tuesday);
                this.columnWorkCenter_Wednesday = new global::System.Data.DataColumn("WorkCenter_Wednesday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_Wednesday);
                this.columnWorkCenter_Thursday = new global::System.Data.DataColumn("WorkCenter_Thursday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_Thursday);
                this.columnWorkCenter_Friday = new global::System.Data.DataColumn("WorkCenter_Friday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_Friday);
                this.columnWorkCenter_Saturday = new global::System.Data.DataColumn("WorkCenter_Saturday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_Saturday);
                this.columnWorkCenter_Sunday = new global::System.Data.DataColumn("WorkCenter_Sunday", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_Sunday);
                this.columnWorkCenter_MondayHours = new global::System.Data.DataColumn("WorkCenter_MondayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_MondayHours);
                this.columnWorkCenter_TuesdayHours = new global::System.Data.DataColumn("WorkCenter_TuesdayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_TuesdayHours);
                this.columnWorkCenter_WednesdayHours = new global::System.Data.DataColumn("WorkCenter_WednesdayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_WednesdayHours);
                this.columnWorkCenter_ThursdayHours = new global::System.Data.DataColumn("WorkCenter_ThursdayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_ThursdayHours);
                this.columnWorkCenter_FridayHours = new global::System.Data.DataColumn("WorkCenter_FridayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_FridayHours);
                this.columnWorkCenter_SaturdayHours = new global::System.Data.DataColumn("WorkCenter_SaturdayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_SaturdayHours);
                this.columnWorkCenter_SundayHours = new global::System.Data.DataColumn("WorkCenter_SundayHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_SundayHours);
                this.columnWorkCenter_CapacityHours = new global::System.Data.DataColumn("WorkCenter_CapacityHours", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_CapacityHours);
                this.columnWorkCenter_WaitTime = new global::System.Data.DataColumn("WorkCenter_WaitTime", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_WaitTime);
                this.columnWorkCenter_PercentOfProductivity = new global::System.Data.DataColumn("WorkCenter_PercentOfProductivity", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_PercentOfProductivity);
                this.columnWorkCenter_AverageEmployeeRate = new global::System.Data.DataColumn("WorkCenter_AverageEmployeeRate", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_AverageEmployeeRate);
                this.columnWorkCenter_AverageEmployeeOverheadRate = new global::System.Data.DataColumn("WorkCenter_AverageEmployeeOverheadRate", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_AverageEmployeeOverheadRate);
                this.columnWorkCenter_HourlyOverHead = new global::System.Data.DataColumn("WorkCenter_HourlyOverHead", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_HourlyOverHead);
                this.columnWorkCenter_HourlyRate = new global::System.Data.DataColumn("WorkCenter_HourlyRate", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_HourlyRate);
                this.columnWorkCenter_ManufactureSupplies = new global::System.Data.DataColumn("WorkCenter_ManufactureSupplies", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_ManufactureSupplies);
                this.columnWorkCenter_MonthlyPayments = new global::System.Data.DataColumn("WorkCenter_MonthlyPayments", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_MonthlyPayments);
                this.columnWorkCenter_MonthlyMiscellaneous = new global::System.Data.DataColumn("WorkCenter_MonthlyMiscellaneous", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_MonthlyMiscellaneous);
                this.columnWorkCenter_SetupRate = new global::System.Data.DataColumn("WorkCenter_SetupRate", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_SetupRate);
                this.columnWorkCenter_SquareFeetSpace = new global::System.Data.DataColumn("WorkCenter_SquareFeetSpace", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_SquareFeetSpace);
                this.columnWorkCenter_MinutesPerPart = new global::System.Data.DataColumn("WorkCenter_MinutesPerPart", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_MinutesPerPart);
                this.columnWorkCenter_SetupTime = new global::System.Data.DataColumn("WorkCenter_SetupTime", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_SetupTime);
                this.columnWorkCenter_StagingTime = new global::System.Data.DataColumn("WorkCenter_StagingTime", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_StagingTime);
                this.columnWorkCenter_TransitTime = new global::System.Data.DataColumn("WorkCenter_TransitTime", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_TransitTime);
                this.columnWorkCenter_TearDownTime = new global::System.Data.DataColumn("WorkCenter_TearDownTime", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_TearDownTime);
                this.columnWorkCenter_Comment = new global::System.Data.DataColumn("WorkCenter_Comment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_Comment);
                this.columnWorkCenter_DoNotShowOnWhiteboard = new global::System.Data.DataColumn("WorkCenter_DoNotShowOnWhiteboard", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkCenter_DoNotShowOnWhiteboard);
                this.columnDepartment_DepartmentPK = new global::System.Data.DataColumn("Department_DepartmentPK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartment_DepartmentPK);
                this.columnDepartment_Name = new global::System.Data.DataColumn("Department_Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartment_Name);
                this.columnDepartment_Leader = new global::System.Data.DataColumn("Department_Leader", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartment_Leader);
                this.columnMachineCategory_MachineCategoryPK = new global::System.Data.DataColumn("MachineCategory_MachineCategoryPK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachineCategory_MachineCategoryPK);
                this.columnMachineCategory_Code = new global::System.Data.DataColumn("MachineCategory_Code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachineCategory_Code);
                this.columnMachineCategory_Description = new global::System.Data.DataColumn("MachineCategory_Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachineCategory_Description);
                this.columnMachineType_MachineTypePK = new global::System.Data.DataColumn("MachineType_MachineTypePK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachineType_MachineTypePK);
                this.columnMachineType_Code = new global::System.Data.DataColumn("MachineType_Code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachineType_Code);
                this.columnMachineType_Description = new global::System.Data.DataColumn("MachineType_Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachineType_Description);
                this.columnSite_SitePK = new global::System.Data.DataColumn("Site_SitePK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSite_SitePK);
                this.columnSite_Code = new global::System.Data.DataColumn("Site_Code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSite_Code);
                this.columnSite_Description = new global::System.Data.DataColumn("Site_Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSite_Description);
                this.columnFixedAsset_MonthsDepreciated = new global::System.Data.DataColumn("FixedAsset_MonthsDepreciated", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_MonthsDepreciated);
                this.columnFixedAsset_AccumulatedDepreciation = new global::System.Data.DataColumn("FixedAsset_AccumulatedDepreciation", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFixedAsset_AccumulatedDepreciation);
                this.columnFixedAsset_FixedAssetPK.AutoIncrement = true;
                this.columnFixedAsset_FixedAssetPK.AutoIncrementSeed = -1;
                this.columnFixedAsset_FixedAssetPK.AutoIncrementStep = -1;
                this.columnFixedAsset_FixedAssetPK.AllowDBNull = false;
                this.columnFixedAsset_FixedAssetPK.ReadOnly = true;
                this.columnFixedAsset_Description.MaxLength = 100;
                this.columnFixedAsset_Comment.MaxLength = 2147483647;
                this.columnMachine_MachinePK.AutoIncrement = true;
                this.columnMachine_MachinePK.AutoIncrementSeed = -1;
                this.columnMachine_MachinePK.AutoIncrementStep = -1;
                this.columnMachine_MachinePK.ReadOnly = true;
                this.columnMachine_AssetNumber.MaxLength = 50;
                this.columnMachine_MachineDescription.MaxLength = 100;
                this.columnMachine_MachineNumber.MaxLength = 50;
                this.columnMachine_MeterUnitName.MaxLength = 50;
                this.columnMachine_ModelNumber.MaxLength = 50;
                this.columnMachine_Notes.MaxLength = 2147483647;
                this.columnMachine_Purpose.MaxLength = 250;
                this.columnMachine_SerialNumber.MaxLength = 50;
                this.columnWorkCenter_WorkCenterPK.AutoIncrement = true;
                this.columnWorkCenter_WorkCenterPK.AutoIncrementSeed = -1;
                this.columnWorkCenter_WorkCenterPK.AutoIncrementStep = -1;
                this.columnWorkCenter_WorkCenterPK.ReadOnly = true;
                this.columnWorkCenter_Code.MaxLength = 20;
                this.columnWorkCenter_Description.MaxLength = 100;
                this.columnWorkCenter_Comment.MaxLength = 2147483647;
                this.columnDepartment_DepartmentPK.AutoIncrement = true;
                this.columnDepartment_DepartmentPK.AutoIncrementSeed = -1;
                this.columnDepartment_DepartmentPK.AutoIncrementStep = -1;
                this.columnDepartment_DepartmentPK.ReadOnly = true;
                this.columnDepartment_Name.MaxLength = 50;
                this.columnDepartment_Leader.MaxLength = 50;
                this.columnMachineCategory_MachineCategoryPK.AutoIncrement = true;
                this.columnMachineCategory_MachineCategoryPK.AutoIncrementSeed = -1;
                this.columnMachineCategory_MachineCategoryPK.AutoIncrementStep = -1;
                this.columnMachineCategory_MachineCategoryPK.ReadOnly = true;
                this.columnMachineCategory_Code.MaxLength = 50;
                this.columnMachineCategory_Description.MaxLength = 100;
                this.columnMachineType_MachineTypePK.AutoIncrement = true;
                this.columnMachineType_MachineTypePK.AutoIncrementSeed = -1;
                this.columnMachineType_MachineTypePK.AutoIncrementStep = -1;
                this.columnMachineType_MachineTypePK.ReadOnly = true;
                this.columnMachineType_Code.MaxLength = 50;
                this.columnMachineType_Description.MaxLength = 100;
                this.columnSite_SitePK.AutoIncrement = true;
                this.columnSite_SitePK.AutoIncrementSeed = -1;
                this.columnSite_SitePK.AutoIncrementStep = -1;
                this.columnSite_SitePK.ReadOnly = true;
                this.columnSite_Code.MaxLength = 50;
                this.columnSite_Description.MaxLength = 100;
                this.columnFixedAsset_MonthsDepreciated.ReadOnly = true;
                this.columnFixedAsset_AccumulatedDepreciation.ReadOnly = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataTable1Row NewDataTable1Row() {
                return ((DataTable1Row)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DataTable1Row(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(DataTable1Row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DataTable1RowChanged != null)) {
                    this.DataTable1RowChanged(this, new DataTable1RowChangeEvent(((DataTable1Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DataTable1RowChanging != null)) {
                    this.DataTable1RowChanging(this, new DataTable1RowChangeEvent(((DataTable1Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DataTable1RowDeleted != null)) {
                    this.DataTable1RowDeleted(this, new DataTable1RowChangeEvent(((DataTable1Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DataTable1RowDeleting != null)) {
                    this.DataTable1RowDeleting(this, new DataTable1RowChangeEvent(((DataTable1Row)(e.Row)), e.Action));
                }
            }
        }
    }
}
#pragma warning restore 1591
