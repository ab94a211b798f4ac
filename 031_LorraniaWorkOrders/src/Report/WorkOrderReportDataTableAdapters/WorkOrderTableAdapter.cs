/*
 * Loads every work order from the shop database into a typed WorkOrder table, with each order's
 * totals, customer, status, purchase order, release material and inventory figures flattened into
 * one row. The connection, the adapter and the single select command are built lazily on first use
 * and then cached in fields, so the first caller fixes the connection string. Fill or GetData
 * assigns the cached select command to the adapter and then lets the adapter run it and copy rows
 * through the column mappings set up in InitAdapter. Setting Connection or Transaction pushes the
 * new value onto every command the class holds, so later fills run on that connection or
 * transaction.
 */
namespace Lorrania.WorkOrders.Report.WorkOrderReportDataTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class WorkOrderTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Built on first read of Adapter; it holds only the table mapping, and Fill and GetData
        /// give it its select command on each call.
        /// </summary>
        private global::System.Data.SqlClient.SqlDataAdapter _adapter;
        
        /// <summary>
        /// Cached connection shared by every command in the class; null until Connection is first
        /// read or set.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;
        
        /// <summary>
        /// Last transaction handed in through Transaction; it is stored here and also copied onto
        /// each command, and the commands are what the adapter actually uses.
        /// </summary>
        private global::System.Data.SqlClient.SqlTransaction _transaction;
        
        /// <summary>
        /// Holds the select query at index 0; it is created on the first read of CommandCollection
        /// and reused by every later fill.
        /// </summary>
        private global::System.Data.SqlClient.SqlCommand[] _commandCollection;
        
        /// <summary>
        /// Read only by Fill, which empties the target table first when this is true.
        /// </summary>
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public WorkOrderTableAdapter() {
            // Defaults to true, so repeated Fill calls on the same table replace its rows rather
            // than adding to them.
            this.ClearBeforeFill = true;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::System.Data.SqlClient.SqlDataAdapter Adapter {
            // The adapter is built on first access, so any path that touches Adapter, including
            // the Connection and Transaction setters, also creates the table mapping.
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::System.Data.SqlClient.SqlConnection Connection {
            // Returns the cached connection without opening it; opening and closing are left to
            // the adapter during Fill.
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            // Stores the new connection first and only then touches the commands. If
            // CommandCollection has not been built yet, InitCommandCollection reads
            // this.Connection and picks up the value just stored.
            set {
                this._connection = value;
                // InitAdapter assigns no insert, delete or update command, so these three checks
                // find null unless something else has put commands on the adapter, and only the
                // command collection is updated.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection here may create the select command, which then takes
                // the connection assigned above; entries already built are pointed at the new
                // connection too.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::System.Data.SqlClient.SqlCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::System.Data.SqlClient.SqlTransaction Transaction {
            get {
                return this._transaction;
            }
            // Copies the transaction onto every command so that a fill runs inside it. A null
            // value detaches the commands from any earlier transaction.
            set {
                this._transaction = value;
                // Every slot is dereferenced without a null check; InitCommandCollection fills the
                // one slot it creates, so the loop finds a command there.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // The Adapter getter builds the adapter when it is missing, so this test always
                // passes and only the command checks decide whether anything is set.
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

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::System.Data.SqlClient.SqlCommand[] CommandCollection {
            // Built once on first read and kept, so edits to the query or its connection should go
            // through this array rather than a fresh command.
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }

        /// <summary>
        /// GetData ignores this flag because it always fills a new table; only Fill consults it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            // The adapter starts with no commands at all; the select command is attached on each
            // call to Fill or GetData.
            this._adapter = new global::System.Data.SqlClient.SqlDataAdapter();
            // One mapping links the query's result set to the typed WorkOrder table and lists each
            // column the adapter copies across.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // The adapter names the first result set of a query "Table", so this source name is
            // what matches the select command's output to the mapping.
            tableMapping.SourceTable = "Table";
            // Rows from the source table are routed to the data set table named here, which is the
            // typed WorkOrder table.
            tableMapping.DataSetTable = "WorkOrder";
            // Every mapping pairs a query alias with a table column of the same name, so renaming
            // an alias in the query without changing its mapping and table column leaves that
            // typed column unfilled.
            tableMapping.ColumnMappings.Add("WorkOrder_WorkOrderPK", "WorkOrder_WorkOrderPK");
            tableMapping.ColumnMappings.Add("WorkOrder_CellNumber", "WorkOrder_CellNumber");
            tableMapping.ColumnMappings.Add("WorkOrder_ExpediterNumber", "WorkOrder_ExpediterNumber");
            tableMapping.ColumnMappings.Add("WorkOrder_Priority", "WorkOrder_Priority");
            tableMapping.ColumnMappings.Add("WorkOrder_PartNumber", "WorkOrder_PartNumber");
            tableMapping.ColumnMappings.Add("WorkOrder_Revision", "WorkOrder_Revision");
            tableMapping.ColumnMappings.Add("WorkOrder_WorkOrderNumber", "WorkOrder_WorkOrderNumber");
            tableMapping.ColumnMappings.Add("WorkOrder_CostingQuantity", "WorkOrder_CostingQuantity");
            tableMapping.ColumnMappings.Add("WorkOrder_EstimatedCost", "WorkOrder_EstimatedCost");
            tableMapping.ColumnMappings.Add("WorkOrder_QuantityRequired", "WorkOrder_QuantityRequired");
            tableMapping.ColumnMappings.Add("WorkOrder_QuantityFab", "WorkOrder_QuantityFab");
            tableMapping.ColumnMappings.Add("WorkOrder_CreateDate", "WorkOrder_CreateDate");
            tableMapping.ColumnMappings.Add("WorkOrder_ClosedDate", "WorkOrder_ClosedDate");
            tableMapping.ColumnMappings.Add("WorkOrder_ConfirmedDate", "WorkOrder_ConfirmedDate");
            tableMapping.ColumnMappings.Add("WorkOrder_DueDate", "WorkOrder_DueDate");
            tableMapping.ColumnMappings.Add("WorkOrder_InitialReleaseDate", "WorkOrder_InitialReleaseDate");
            tableMapping.ColumnMappings.Add("WorkOrder_PlannedStartDate", "WorkOrder_PlannedStartDate");
            tableMapping.ColumnMappings.Add("WorkOrder_ReleasedDate", "WorkOrder_ReleasedDate");
            tableMapping.ColumnMappings.Add("WorkOrder_ReleasedToManufacturingDate", "WorkOrder_ReleasedToManufacturingDate");
            tableMapping.ColumnMappings.Add("WorkOrder_SchedulingExpectedCompletionDate", "WorkOrder_SchedulingExpectedCompletionDate");
            tableMapping.ColumnMappings.Add("WorkOrder_SchedulingExpectedStartDate", "WorkOrder_SchedulingExpectedStartDate");
            tableMapping.ColumnMappings.Add("WorkOrder_SchedulingStartDateOverride", "WorkOrder_SchedulingStartDateOverride");
            tableMapping.ColumnMappings.Add("WorkOrder_WorkOrderCostReviewDate", "WorkOrder_WorkOrderCostReviewDate");
            tableMapping.ColumnMappings.Add("WorkOrder_CertificationOfPerformanceRequired", "WorkOrder_CertificationOfPerformanceRequired");
            tableMapping.ColumnMappings.Add("WorkOrder_HardwareApprovedSupplierRequired", "WorkOrder_HardwareApprovedSupplierRequired");
            tableMapping.ColumnMappings.Add("WorkOrder_MaterialApprovedSupplierRequired", "WorkOrder_MaterialApprovedSupplierRequired");
            tableMapping.ColumnMappings.Add("WorkOrder_OutsideProcessingApprovedSupplierRequired", "WorkOrder_OutsideProcessingApprovedSupplierRequired");
            tableMapping.ColumnMappings.Add("WorkOrder_PopUpNotifyWOCommentsBit", "WorkOrder_PopUpNotifyWOCommentsBit");
            tableMapping.ColumnMappings.Add("WorkOrder_Printed", "WorkOrder_Printed");
            tableMapping.ColumnMappings.Add("WorkOrder_RemoveFromSchedule", "WorkOrder_RemoveFromSchedule");
            tableMapping.ColumnMappings.Add("WorkOrder_RequiresSource", "WorkOrder_RequiresSource");
            tableMapping.ColumnMappings.Add("WorkOrder_UserDefinedBit1", "WorkOrder_UserDefinedBit1");
            tableMapping.ColumnMappings.Add("WorkOrder_UserDefinedBit2", "WorkOrder_UserDefinedBit2");
            tableMapping.ColumnMappings.Add("WorkOrder_UserDefinedBit3", "WorkOrder_UserDefinedBit3");
            tableMapping.ColumnMappings.Add("WorkOrder_UserDefinedDate1", "WorkOrder_UserDefinedDate1");
            tableMapping.ColumnMappings.Add("WorkOrder_UserDefinedDate2", "WorkOrder_UserDefinedDate2");
            tableMapping.ColumnMappings.Add("WorkOrder_UserDefinedDate3", "WorkOrder_UserDefinedDate3");
            tableMapping.ColumnMappings.Add("WorkOrder_UserDefinedText1", "WorkOrder_UserDefinedText1");
            tableMapping.ColumnMappings.Add("WorkOrder_UserDefinedText2", "WorkOrder_UserDefinedText2");
            tableMapping.ColumnMappings.Add("WorkOrder_UserDefinedText3", "WorkOrder_UserDefinedText3");
            tableMapping.ColumnMappings.Add("WorkOrder_ManufacturingNotes", "WorkOrder_ManufacturingNotes");
            tableMapping.ColumnMappings.Add("WorkOrder_PopUpNotifyWOComments", "WorkOrder_PopUpNotifyWOComments");
            tableMapping.ColumnMappings.Add("WorkOrder_ReworkNotes", "WorkOrder_ReworkNotes");
            tableMapping.ColumnMappings.Add("WorkOrder_ShippingNotes", "WorkOrder_ShippingNotes");
            tableMapping.ColumnMappings.Add("WorkOrder_WorkOrderComments", "WorkOrder_WorkOrderComments");
            // The query selects pa.PartyPK and pa.Name twice under the same aliases. When the
            // adapter meets duplicate column names it appends 1 to the later copy, which is what
            // the next two mappings pick up.
            tableMapping.ColumnMappings.Add("Party_PartyPK", "Party_PartyPK");
            tableMapping.ColumnMappings.Add("Party_Name", "Party_Name");
            // Both this pair and the pair above come from the single customer join on
            // wo.CustomerFK, so for a given row the two pairs always hold the same values.
            tableMapping.ColumnMappings.Add("Party_PartyPK1", "Party_PartyPK1");
            tableMapping.ColumnMappings.Add("Party_Name1", "Party_Name1");
            // Status columns come from the join on wo.WorkOrderStatusFK and are null when an order
            // has no status.
            tableMapping.ColumnMappings.Add("WorkOrderStatus_WorkOrderStatusPK", "WorkOrderStatus_WorkOrderStatusPK");
            tableMapping.ColumnMappings.Add("WorkOrderStatus_Description", "WorkOrderStatus_Description");
            // The part item is joined on wo.ItemFK; when that key is null these columns are null,
            // and so are the inventory columns that depend on them.
            tableMapping.ColumnMappings.Add("Item_ItemPK", "Item_ItemPK");
            tableMapping.ColumnMappings.Add("Item_PartNumber", "Item_PartNumber");
            tableMapping.ColumnMappings.Add("Item_Revision", "Item_Revision");
            tableMapping.ColumnMappings.Add("Item_Description", "Item_Description");
            tableMapping.ColumnMappings.Add("Item_MaximumQuantityOnHand", "Item_MaximumQuantityOnHand");
            tableMapping.ColumnMappings.Add("Item_MinimumQuantityOrder", "Item_MinimumQuantityOrder");
            tableMapping.ColumnMappings.Add("Item_ReorderPoint", "Item_ReorderPoint");
            tableMapping.ColumnMappings.Add("WorkOrder_CustomerOnDockDate", "WorkOrder_CustomerOnDockDate");
            tableMapping.ColumnMappings.Add("WorkOrder_EstimatedCompletionDate", "WorkOrder_EstimatedCompletionDate");
            tableMapping.ColumnMappings.Add("WorkOrder_EstimatedStartDate", "WorkOrder_EstimatedStartDate");
            tableMapping.ColumnMappings.Add("WorkOrder_StartDate", "WorkOrder_StartDate");
            // Comes from WorkOrderJob rows whose WorkOrderFK points at the order. An order with
            // several job rows yields one result row per job, each carrying its own purchase
            // order.
            tableMapping.ColumnMappings.Add("WorkOrderJob_PurchaseOrderNumber", "WorkOrderJob_PurchaseOrderNumber");
            // Inventory is reached through the part item's ItemInventoryFK, not from the work
            // order directly, so an order without an item also has no inventory figures.
            tableMapping.ColumnMappings.Add("ItemInventory_ItemInventoryPK", "ItemInventory_ItemInventoryPK");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityOnHand", "ItemInventory_QuantityOnHand");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityDemand", "ItemInventory_QuantityDemand");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityWorkInProcess", "ItemInventory_QuantityWorkInProcess");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityPull", "ItemInventory_QuantityPull");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityOrdered", "ItemInventory_QuantityOrdered");
            tableMapping.ColumnMappings.Add("ItemInventory_StandardCost", "ItemInventory_StandardCost");
            tableMapping.ColumnMappings.Add("ItemInventory_LastCost", "ItemInventory_LastCost");
            tableMapping.ColumnMappings.Add("ItemInventory_AverageCost", "ItemInventory_AverageCost");
            tableMapping.ColumnMappings.Add("ItemInventory_LastTransactionDate", "ItemInventory_LastTransactionDate");
            tableMapping.ColumnMappings.Add("WorkOrder_ItemDescription", "WorkOrder_ItemDescription");
            tableMapping.ColumnMappings.Add("WorkOrder_Rework", "WorkOrder_Rework");
            // Totals come from the join on wo.WorkOrderTotalFK; the plain, Rework and Estimated
            // columns of each cost are separate fields read as they are stored and are not
            // computed here.
            tableMapping.ColumnMappings.Add("WorkOrderTotal_WorkOrderTotalPK", "WorkOrderTotal_WorkOrderTotalPK");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_DirectLaborRework", "WorkOrderTotal_DirectLaborRework");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_HardwareCostsRework", "WorkOrderTotal_HardwareCostsRework");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_HoursLeft", "WorkOrderTotal_HoursLeft");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_MaterialCostsRework", "WorkOrderTotal_MaterialCostsRework");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_OutsideProcessingCostsRework", "WorkOrderTotal_OutsideProcessingCostsRework");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_ProfitRework", "WorkOrderTotal_ProfitRework");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_QuantityCompleted", "WorkOrderTotal_QuantityCompleted");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_SalesRevenuesRework", "WorkOrderTotal_SalesRevenuesRework");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_TotalActualHours", "WorkOrderTotal_TotalActualHours");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_TotalEstimatedHours", "WorkOrderTotal_TotalEstimatedHours");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_LastWorkedDate", "WorkOrderTotal_LastWorkedDate");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_LastTransactionDate", "WorkOrderTotal_LastTransactionDate");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_DirectLaborEstimated", "WorkOrderTotal_DirectLaborEstimated");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_EmployeeOverheadEstimated", "WorkOrderTotal_EmployeeOverheadEstimated");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_EmployeeOverheadRework", "WorkOrderTotal_EmployeeOverheadRework");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_HardwareCostsEstimated", "WorkOrderTotal_HardwareCostsEstimated");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_MaterialCostsEstimated", "WorkOrderTotal_MaterialCostsEstimated");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_OutsideProcessingCostsEstimated", "WorkOrderTotal_OutsideProcessingCostsEstimated");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_ProfitEstimated", "WorkOrderTotal_ProfitEstimated");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_SalesRevenuesEstimated", "WorkOrderTotal_SalesRevenuesEstimated");
            tableMapping.ColumnMappings.Add("WorkOrder_ExternalReferenceNumber", "WorkOrder_ExternalReferenceNumber");
            tableMapping.ColumnMappings.Add("WorkOrder_MRPQuantity", "WorkOrder_MRPQuantity");
            tableMapping.ColumnMappings.Add("WorkOrder_ProductionDueDate", "WorkOrder_ProductionDueDate");
            tableMapping.ColumnMappings.Add("WorkOrder_ProductionStartDate", "WorkOrder_ProductionStartDate");
            tableMapping.ColumnMappings.Add("WorkOrder_DoNotShowThoseWithFixedSchedules", "WorkOrder_DoNotShowThoseWithFixedSchedules");
            tableMapping.ColumnMappings.Add("WorkOrder_DoNotShowThoseSayingDoNotSchedule", "WorkOrder_DoNotShowThoseSayingDoNotSchedule");
            tableMapping.ColumnMappings.Add("WorkOrder_ReleaseProcessing", "WorkOrder_ReleaseProcessing");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_TotalReworkHours", "WorkOrderTotal_TotalReworkHours");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_DirectLabor", "WorkOrderTotal_DirectLabor");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_EmployeeOverhead", "WorkOrderTotal_EmployeeOverhead");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_WorkCenterOverhead", "WorkOrderTotal_WorkCenterOverhead");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_WorkCenterOverheadRework", "WorkOrderTotal_WorkCenterOverheadRework");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_WorkCenterOverheadEstimated", "WorkOrderTotal_WorkCenterOverheadEstimated");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_MaterialCosts", "WorkOrderTotal_MaterialCosts");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_HardwareCosts", "WorkOrderTotal_HardwareCosts");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_OutsideProcessingCosts", "WorkOrderTotal_OutsideProcessingCosts");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_ProductCosts", "WorkOrderTotal_ProductCosts");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_ProductCostsRework", "WorkOrderTotal_ProductCostsRework");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_ProductCostsEstimated", "WorkOrderTotal_ProductCostsEstimated");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_SalesCommissions", "WorkOrderTotal_SalesCommissions");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_SalesCommissionsRework", "WorkOrderTotal_SalesCommissionsRework");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_SalesCommissionsEstimated", "WorkOrderTotal_SalesCommissionsEstimated");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_Profit", "WorkOrderTotal_Profit");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_SalesRevenues", "WorkOrderTotal_SalesRevenues");
            tableMapping.ColumnMappings.Add("WorkOrderTotal_LastLaborCollectionDate", "WorkOrderTotal_LastLaborCollectionDate");
            tableMapping.ColumnMappings.Add("ItemInventory_QuantityReserved", "ItemInventory_QuantityReserved");
            tableMapping.ColumnMappings.Add("ItemInventory_LastOrderDate", "ItemInventory_LastOrderDate");
            // Release columns come from WorkOrderRelease rows that point back at the order, so an
            // order with several releases appears once per release.
            tableMapping.ColumnMappings.Add("WorkOrderRelease_WorkOrderReleasePK", "WorkOrderRelease_WorkOrderReleasePK");
            tableMapping.ColumnMappings.Add("WorkOrderRelease_MaterialDescription", "WorkOrderRelease_MaterialDescription");
            tableMapping.ColumnMappings.Add("WorkOrderRelease_CurrentLocation", "WorkOrderRelease_CurrentLocation");
            // Stock sizes come from a second join on Item, this time through the release's
            // MaterialItemFK; without a release there is no material item and both sizes are null.
            tableMapping.ColumnMappings.Add("MaterialItem_StockLength", "MaterialItem_StockLength");
            tableMapping.ColumnMappings.Add("MaterialItem_StockWidth", "MaterialItem_StockWidth");
            // Registering the mapping on the adapter is what makes Fill route columns by these
            // names; a mapping built but not added would be ignored.
            this._adapter.TableMappings.Add(tableMapping);
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            // Creates the connection unopened and caches it in _connection, so later reads of
            // Connection return this same object.
            this._connection = new global::System.Data.SqlClient.SqlConnection();
            // The connection string is read from application settings once, on first use; changing
            // the setting afterwards does not affect a connection already cached here.
            this._connection.ConnectionString = Lorrania.WorkOrders.Properties.Settings.Default.DRAMETECConnectionString;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            // Exactly one command is created, and Fill and GetData both use index 0.
            this._commandCollection = new global::System.Data.SqlClient.SqlCommand[1];
            this._commandCollection[0] = new global::System.Data.SqlClient.SqlCommand();
            // Reading this.Connection builds the connection if needed. When the Connection setter
            // triggered this method, the field already holds the newly assigned value.
            this._commandCollection[0].Connection = this.Connection;
            // Selects every work order, since there is no WHERE clause and no parameter, and
            // attaches related rows through outer joins so an order is never dropped for lacking
            // any of them. The joins to WorkOrderRelease and WorkOrderJob can multiply rows: an
            // order with 2 releases and 3 job rows gives 2 × 3 = 6 rows. DISTINCT removes only
            // rows identical in every selected column, so those 6 rows all stay when their release
            // and purchase order values differ. An order with no release gets null release and
            // material columns, because the material join keys on wr.MaterialItemFK.
            this._commandCollection[0].CommandText = @"SELECT DISTINCT wo.WorkOrderPK AS WorkOrder_WorkOrderPK, wo.CellNumber AS WorkOrder_CellNumber, wo.ExpediterNumber AS WorkOrder_ExpediterNumber, wo.Priority AS WorkOrder_Priority, wo.ExternalReferenceNumber AS WorkOrder_ExternalReferenceNumber, wo.ItemDescription AS WorkOrder_ItemDescription, wo.PartNumber AS WorkOrder_PartNumber, wo.Revision AS WorkOrder_Revision, wo.WorkOrderNumber AS WorkOrder_WorkOrderNumber, wo.CostingQuantity AS WorkOrder_CostingQuantity, wo.EstimatedCost AS WorkOrder_EstimatedCost, wo.MRPQuantity AS WorkOrder_MRPQuantity, wo.QuantityRequired AS WorkOrder_QuantityRequired, wo.QuantityFab AS WorkOrder_QuantityFab, wo.CreateDate AS WorkOrder_CreateDate, wo.ClosedDate AS WorkOrder_ClosedDate, wo.ConfirmedDate AS WorkOrder_ConfirmedDate, wo.CustomerOnDockDate AS WorkOrder_CustomerOnDockDate, wo.DueDate AS WorkOrder_DueDate, wo.EstimatedCompletionDate AS WorkOrder_EstimatedCompletionDate, wo.EstimatedStartDate AS WorkOrder_EstimatedStartDate, wo.InitialReleaseDate AS WorkOrder_InitialReleaseDate, wo.PlannedStartDate AS WorkOrder_PlannedStartDate, wo.ProductionDueDate AS WorkOrder_ProductionDueDate, wo.ProductionStartDate AS WorkOrder_ProductionStartDate, wo.ReleasedDate AS WorkOrder_ReleasedDate, wo.ReleasedToManufacturingDate AS WorkOrder_ReleasedToManufacturingDate, wo.SchedulingExpectedCompletionDate AS WorkOrder_SchedulingExpectedCompletionDate, wo.SchedulingExpectedStartDate AS WorkOrder_SchedulingExpectedStartDate, wo.SchedulingStartDateOverride AS WorkOrder_SchedulingStartDateOverride, wo.StartDate AS WorkOrder_StartDate, wo.WorkOrderCostReviewDate AS WorkOrder_WorkOrderCostReviewDate, wo.CertificationOfPerformanceRequired AS WorkOrder_CertificationOfPerformanceRequired, wo.DoNotShowThoseWithFixedSchedules AS WorkOrder_DoNotShowThoseWithFixedSchedules, wo.DoNotShowThoseSayingDoNotSchedule AS WorkOrder_DoNotShowThoseSayingDoNotSchedule, wo.HardwareApprovedSupplierRequired AS WorkOrder_HardwareApprovedSupplierRequired, wo.MaterialApprovedSupplierRequired AS WorkOrder_MaterialApprovedSupplierRequired, wo.OutsideProcessingApprovedSupplierRequired AS WorkOrder_OutsideProcessingApprovedSupplierRequired, wo.PopUpNotifyWOCommentsBit AS WorkOrder_PopUpNotifyWOCommentsBit, wo.Printed AS WorkOrder_Printed, wo.RemoveFromSchedule AS WorkOrder_RemoveFromSchedule, wo.RequiresSource AS WorkOrder_RequiresSource, wo.Rework AS WorkOrder_Rework, wo.UserDefinedBit1 AS WorkOrder_UserDefinedBit1, wo.UserDefinedBit2 AS WorkOrder_UserDefinedBit2, wo.UserDefinedBit3 AS WorkOrder_UserDefinedBit3, wo.UserDefinedDate1 AS WorkOrder_UserDefinedDate1, wo.UserDefinedDate2 AS WorkOrder_UserDefinedDate2, wo.UserDefinedDate3 AS WorkOrder_UserDefinedDate3, wo.UserDefinedText1 AS WorkOrder_UserDefinedText1, wo.UserDefinedText2 AS WorkOrder_UserDefinedText2, wo.UserDefinedText3 AS WorkOrder_UserDefinedText3, wo.ManufacturingNotes AS WorkOrder_ManufacturingNotes, wo.PopUpNotifyWOComments AS WorkOrder_PopUpNotifyWOComments, wo.ReworkNotes AS WorkOrder_ReworkNotes, wo.ShippingNotes AS WorkOrder_ShippingNotes, wo.WorkOrderComments AS WorkOrder_WorkOrderComments, wo.ReleaseProcessing AS WorkOrder_ReleaseProcessing, wt.WorkOrderTotalPK AS WorkOrderTotal_WorkOrderTotalPK, wt.TotalActualHours AS WorkOrderTotal_TotalActualHours, wt.TotalReworkHours AS WorkOrderTotal_TotalReworkHours, wt.TotalEstimatedHours AS WorkOrderTotal_TotalEstimatedHours, wt.DirectLabor AS WorkOrderTotal_DirectLabor, wt.DirectLaborRework AS WorkOrderTotal_DirectLaborRework, wt.DirectLaborEstimated AS WorkOrderTotal_DirectLaborEstimated, wt.EmployeeOverhead AS WorkOrderTotal_EmployeeOverhead, wt.EmployeeOverheadRework AS WorkOrderTotal_EmployeeOverheadRework, wt.EmployeeOverheadEstimated AS WorkOrderTotal_EmployeeOverheadEstimated, wt.WorkCenterOverhead AS WorkOrderTotal_WorkCenterOverhead, wt.WorkCenterOverheadRework AS WorkOrderTotal_WorkCenterOverheadRework, wt.WorkCenterOverheadEstimated AS WorkOrderTotal_WorkCenterOverheadEstimated, wt.MaterialCosts AS WorkOrderTotal_MaterialCosts, wt.HardwareCostsRework AS WorkOrderTotal_HardwareCostsRework, wt.MaterialCostsEstimated AS WorkOrderTotal_MaterialCostsEstimated, wt.HardwareCosts AS WorkOrderTotal_HardwareCosts, wt.MaterialCostsRework AS WorkOrderTotal_MaterialCostsRework, wt.HardwareCostsEstimated AS WorkOrderTotal_HardwareCostsEstimated, wt.OutsideProcessingCosts AS WorkOrderTotal_OutsideProcessingCosts, wt.OutsideProcessingCostsRework AS WorkOrderTotal_OutsideProcessingCostsRework, wt.OutsideProcessingCostsEstimated AS WorkOrderTotal_OutsideProcessingCostsEstimated, wt.ProductCosts AS WorkOrderTotal_ProductCosts, wt.ProductCostsRework AS WorkOrderTotal_ProductCostsRework, wt.ProductCostsEstimated AS WorkOrderTotal_ProductCostsEstimated, wt.SalesCommissions AS WorkOrderTotal_SalesCommissions, wt.SalesCommissionsRework AS WorkOrderTotal_SalesCommissionsRework, wt.SalesCommissionsEstimated AS WorkOrderTotal_SalesCommissionsEstimated, wt.Profit AS WorkOrderTotal_Profit, wt.ProfitEstimated AS WorkOrderTotal_ProfitEstimated, wt.ProfitRework AS WorkOrderTotal_ProfitRework, wt.QuantityCompleted AS WorkOrderTotal_QuantityCompleted, wt.SalesRevenues AS WorkOrderTotal_SalesRevenues, wt.SalesRevenuesEstimated AS WorkOrderTotal_SalesRevenuesEstimated, wt.SalesRevenuesRework AS WorkOrderTotal_SalesRevenuesRework, wt.HoursLeft AS WorkOrderTotal_HoursLeft, wt.LastWorkedDate AS WorkOrderTotal_LastWorkedDate, wt.LastTransactionDate AS WorkOrderTotal_LastTransactionDate, wt.LastLaborCollectionDate AS WorkOrderTotal_LastLaborCollectionDate, ii.ItemInventoryPK AS ItemInventory_ItemInventoryPK, ii.QuantityOnHand AS ItemInventory_QuantityOnHand, ii.QuantityReserved AS ItemInventory_QuantityReserved, ii.QuantityDemand AS ItemInventory_QuantityDemand, ii.QuantityWorkInProcess AS ItemInventory_QuantityWorkInProcess, ii.QuantityPull AS ItemInventory_QuantityPull, ii.QuantityOrdered AS ItemInventory_QuantityOrdered, ii.StandardCost AS ItemInventory_StandardCost, ii.LastCost AS ItemInventory_LastCost, ii.AverageCost AS ItemInventory_AverageCost, ii.LastOrderDate AS ItemInventory_LastOrderDate, ii.LastTransactionDate AS ItemInventory_LastTransactionDate, wr.WorkOrderReleasePK AS WorkOrderRelease_WorkOrderReleasePK, 
                                            wr.MaterialDescription AS WorkOrderRelease_MaterialDescription,
                                            wr.CurrentLocation AS WorkOrderRelease_CurrentLocation, pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, ws.WorkOrderStatusPK AS WorkOrderStatus_WorkOrderStatusPK, 
                    ws.Description AS WorkOrderStatus_Description, wj.PurchaseOrderNumber AS WorkOrderJob_PurchaseOrderNumber, mt.StockLength AS MaterialItem_StockLength, mt.StockWidth AS MaterialItem_StockWidth,it.ItemPK AS Item_ItemPK, 
                    it.PartNumber AS Item_PartNumber,  
                    it.Revision AS Item_Revision, 
                    it.Description AS Item_Description, 
                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, 
                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, 
                    it.ReorderPoint AS Item_ReorderPoint
                   
FROM WorkOrder wo  
	LEFT JOIN WorkOrderRelease wr ON wr.WorkOrderFK = wo.WorkOrderPK  
	LEFT OUTER JOIN WorkOrderTotal wt ON wo.WorkOrderTotalFK = wt.WorkOrderTotalPK  
	LEFT OUTER JOIN Item it ON wo.ItemFK = it.ItemPK  
	LEFT OUTER JOIN Item mt ON wr.MaterialItemFK = mt.ItemPK  
	LEFT OUTER JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK  
	LEFT JOIN  Party pa ON wo.CustomerFK = pa.PartyPK  
	LEFT JOIN  WorkOrderStatus ws ON wo.WorkOrderStatusFK = ws.WorkOrderStatusPK  
	LEFT JOIN  WorkOrderJob wj ON wj.WorkOrderFK = wo.WorkOrderPK  ";
            // Text means the query above is sent as written rather than treated as a stored
            // procedure name.
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(WorkOrderReportData.WorkOrderDataTable dataTable) {
            // The select command is attached on every call, so the adapter always runs the cached
            // query on whatever connection and transaction were last assigned.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // With ClearBeforeFill set to false, the loaded rows are added to whatever the table
            // already holds, so calling Fill twice can show each order twice.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // The adapter opens the connection if it is closed and closes it again afterwards. The
            // return value is the number of rows it added or refreshed, which is 0 when there are
            // no work orders.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual WorkOrderReportData.WorkOrderDataTable GetData() {
            // Runs the same cached select as Fill but always into a new table, so the caller gets
            // only this query's rows.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // A fresh table is always empty, which is why this path does not need the
            // ClearBeforeFill check.
            WorkOrderReportData.WorkOrderDataTable dataTable = new WorkOrderReportData.WorkOrderDataTable();
            // The row count returned by the adapter is discarded here; callers read the row count
            // from the table itself.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}

#pragma warning restore 1591
