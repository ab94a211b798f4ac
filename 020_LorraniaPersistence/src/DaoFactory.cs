/*
 * Builds one process-wide registry that maps DAO interface types to one shared implementation
 * object each, so callers get data-access objects by interface rather than creating them. The
 * first call to GetInstance creates the factory under a lock. Its private constructor eagerly
 * creates the implementations and stores each one through Add, keyed by the generic type argument.
 * GetDao then looks an object up by that same type and casts it back. Every caller therefore
 * shares the same DAO instances for the life of the process, and a lookup only succeeds when the
 * caller names exactly the type used at registration.
 */
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence.CapacityPlanning.Dao;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.Accounting.DaoImpl;
using Lorrania.Persistence.CapacityPlanning.DaoImpl;
using Lorrania.Persistence.Query.DaoImpl;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Persistence.HumanResource.DaoImpl;
using Lorrania.Persistence.Invoices.DaoImpl;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Persistence.PurchaseOrders.DaoImpl;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.Persistence.SalesOrders.DaoImpl;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Persistence.TimeClock.DaoImpl;
using Lorrania.Persistence.WorkOrders.DaoImpl;
using System.Collections;
using System;

namespace Lorrania.Persistence
{
    /// <summary>
    /// Singleton registry. The constructor is private, so GetInstance is the only way to get an
    /// instance, and once set the instance is never replaced or cleared.
    /// </summary>
    public class DaoFactory
    {
        /// <summary>
        /// Maps a System.Type (the T given to Add) to the object registered for it. Hashtable.Add
        /// throws ArgumentException when the key is already present, so each type can be registered
        /// only once. The indexer returns null for an absent key instead of throwing, which is how
        /// GetDao reports a miss.
        /// </summary>
        private Hashtable _daos = new Hashtable();
        /// <summary>
        /// Null until the first GetInstance call that gets through the whole constructor. It is
        /// written only inside the lock and is read without it on later calls.
        /// </summary>
        private static DaoFactory _instance;
        /// <summary>
        /// Private monitor object, so no outside code can lock on the same object and hold up or
        /// interfere with the first construction.
        /// </summary>
        private static object _syncRoot = new object();

        /// <summary>
        /// Constructor - Loads all of the DAO objects into the factory
        /// </summary>
        private DaoFactory()
        {
			// Each registration names the interface explicitly as the type argument, and that
			// interface becomes the key. Writing Add(new AccountingMethodDao()) instead would let
			// the compiler infer the concrete class as T, and GetDao<IAccountingMethodDao>() would
			// then return null. All these objects are created here, on the thread that first calls
			// GetInstance, while the lock is held. If any of them throws, or an interface appears
			// twice, the exception leaves the constructor and no instance is stored.
			this.Add<IAccountingMethodDao>(new AccountingMethodDao());
			this.Add<IActivityLogDao>(new ActivityLogDao());
			this.Add<IActivityLogTypeDao>(new ActivityLogTypeDao());
			this.Add<IAddressDao>(new AddressDao());
			this.Add<IAddressTypeDao>(new AddressTypeDao());
			this.Add<IApplicationTypeDao>(new ApplicationTypeDao());
			this.Add<IBillPaymentApplyDao>(new BillPaymentApplyDao());
			this.Add<IBillPaymentApplyCreditDao>(new BillPaymentApplyCreditDao());
			this.Add<IBillPaymentCheckDao>(new BillPaymentCheckDao());
			this.Add<IBillPaymentCheckStatusDao>(new BillPaymentCheckStatusDao());
			this.Add<IBillPaymentDao>(new BillPaymentDao());
			this.Add<IBillPaymentStatusDao>(new BillPaymentStatusDao());
			this.Add<IBulletinMessageDao>(new BulletinMessageDao());
			this.Add<ICachedTableDao>(new CachedTableDao());
			this.Add<ICalculationTypeDao>(new CalculationTypeDao());
			this.Add<ICalendarPeriodDao>(new CalendarPeriodDao());
			this.Add<ICapacityPlanningItemDao>(new CapacityPlanningItemDao());
			this.Add<ICapacityPlanningScheduleCalendarDao>(new CapacityPlanningScheduleCalendarDao());
			// Lookups must use the interface name exactly as written here. For example, the
			// ScheduledItem spelling in this entry and the ScheduleItem spelling in the next are
			// two distinct keys.
			this.Add<ICapacityPlanningScheduledItemBillOfMaterialDao>(new CapacityPlanningScheduledItemBillOfMaterialDao());
			this.Add<ICapacityPlanningScheduleItemInventoryDao>(new CapacityPlanningScheduleItemInventoryDao());
			this.Add<ICapacityPlanningScheduleOpenPurchaseOrderDao>(new CapacityPlanningScheduleOpenPurchaseOrderDao());
			this.Add<ICapacityPlanningScheduleOpenWorkOrderDao>(new CapacityPlanningScheduleOpenWorkOrderDao());
			this.Add<ICapacityPlanningScheduleWorkCenterDao>(new CapacityPlanningScheduleWorkCenterDao());
			this.Add<ICatalogDao>(new CatalogDao());
			this.Add<ICatalogCategoryDao>(new CatalogCategoryDao());
			this.Add<ICatalogTypeDao>(new CatalogTypeDao());
			this.Add<ICellDao>(new CellDao());
			this.Add<ICellMachineDao>(new CellMachineDao());
			this.Add<ICertificationTypeDao>(new CertificationTypeDao());
			this.Add<ICompanyBenefitDao>(new CompanyBenefitDao());
			this.Add<ICommentDao>(new CommentDao());
			this.Add<ICommentTypeDao>(new CommentTypeDao());
			this.Add<ICommodityDao>(new CommodityDao());
			this.Add<IConfirmingStatementDao>(new ConfirmingStatementDao());
			this.Add<ICorrectiveActionTypeDao>(new CorrectiveActionTypeDao());
			this.Add<ICountryDao>(new CountryDao());
			this.Add<ICustomerAgingDao>(new CustomerAgingDao());
			this.Add<ICustomerDepositDao>(new CustomerDepositDao());
			this.Add<ICustomerDepositLineDao>(new CustomerDepositLineDao());
			this.Add<ICustomerDepositStatusDao>(new CustomerDepositStatusDao());
			this.Add<ICustomerGroupDao>(new CustomerGroupDao());
			this.Add<ICustomerPaymentApplyCreditDao>(new CustomerPaymentApplyCreditDao());
			this.Add<ICustomerPaymentApplyDao>(new CustomerPaymentApplyDao());
			this.Add<ICustomerPaymentDao>(new CustomerPaymentDao());
			this.Add<ICustomerPaymentStatusDao>(new CustomerPaymentStatusDao());
			this.Add<ICustomerPaymentTypeDao>(new CustomerPaymentTypeDao());
			this.Add<ICurrencyCodeDao>(new CurrencyCodeDao());
			this.Add<ICycleTypeDao>(new CycleTypeDao());
			this.Add<IDaysOffDao>(new DaysOffDao());
			this.Add<IDaysOffDivisionDao>(new DaysOffDivisionDao());
			this.Add<IDefaultPropertyValueDao>(new DefaultPropertyValueDao());
			this.Add<IDepartmentDao>(new DepartmentDao());
			this.Add<IDivisionDao>(new DivisionDao());
			this.Add<IDiscountDao>(new DiscountDao());
			this.Add<IDispositionTypeDao>(new DispositionTypeDao());
			this.Add<IDivisionParameterDao>(new DivisionParameterDao());
			this.Add<IDocumentDao>(new DocumentDao());
			this.Add<IDocumentTypeDao>(new DocumentTypeDao());
			this.Add<IEmploymentTypeDao>(new EmploymentTypeDao());
			this.Add<IEmploymentTypeAccrualDao>(new EmploymentTypeAccrualDao());
			this.Add<IFailureTypeDao>(new FailureTypeDao());
			this.Add<IFreightCodeDao>(new FreightCodeDao());
			this.Add<IFiscalCalendarDao>(new FiscalCalendarDao());
			this.Add<IFixedAssetDao>(new FixedAssetDao());
			// Query DAOs are registered and returned just like the others. The factory only pairs
			// a type key with an object and draws no distinction between kinds of DAO.
			this.Add<IFixedAssetQueryDao>(new FixedAssetQueryDao());
			this.Add<IGeneralJournalEntryDao>(new GeneralJournalEntryDao());
			this.Add<IGeneralJournalEntryLineDao>(new GeneralJournalEntryLineDao());
			this.Add<IGeneralJournalEntryStatusDao>(new GeneralJournalEntryStatusDao());
			this.Add<IGeneralLedgerAccountDao>(new GeneralLedgerAccountDao());
			this.Add<IGeneralLedgerAccountTypeDao>(new GeneralLedgerAccountTypeDao());
			this.Add<IGeneralLedgerDetailDao>(new GeneralLedgerDetailDao());
			this.Add<IGeneralLedgerSummaryTotalDao>(new GeneralLedgerSummaryTotalDao());
			this.Add<IHRAdditionalInfoDao>(new HRAdditionalInfoDao());
			this.Add<IHRAdditionalInfoTypeDao>(new HRAdditionalInfoTypeDao());
			this.Add<IHRAddressDao>(new HRAddressDao());
			this.Add<IHRAwardDao>(new HRAwardDao());
			this.Add<IHRBenefitDao>(new HRBenefitDao());
			this.Add<IHRCertificateDao>(new HRCertificateDao());
			this.Add<IHRDependentDao>(new HRDependentDao());
			this.Add<IHREducationDao>(new HREducationDao());
			this.Add<IHREmergencyInfoDao>(new HREmergencyInfoDao());
			this.Add<IHREvaluationTypeDao>(new HREvaluationTypeDao());
			this.Add<IHREvaluationCategoryDao>(new HREvaluationCategoryDao());
			this.Add<IHREvaluationDao>(new HREvaluationDao());
			this.Add<IHREvaluationScoreDao>(new HREvaluationScoreDao());
			this.Add<IHRTrainingDao>(new HRTrainingDao());
			this.Add<IHRWarningDao>(new HRWarningDao());
			this.Add<IHRWorkHistoryDao>(new HRWorkHistoryDao());
			this.Add<IIntegrityCheckDao>(new IntegrityCheckDao());
			this.Add<IImportExportScriptDao>(new ImportExportScriptDao());
			this.Add<IImportExportTypeDao>(new ImportExportTypeDao());
			this.Add<IInvoiceDao>(new InvoiceDao());
			this.Add<IInvoiceLineDao>(new InvoiceLineDao());
			this.Add<IInvoiceLineItemTypeDao>(new InvoiceLineItemTypeDao());
			this.Add<IInvoicePaymentDao>(new InvoicePaymentDao());
			this.Add<IInvoiceQueryDao>(new InvoiceQueryDao());
			this.Add<IInvoiceSalespersonDao>(new InvoiceSalespersonDao());
			this.Add<IInvoiceStatusDao>(new InvoiceStatusDao());
			this.Add<IItemCatalogCategoryDao>(new ItemCatalogCategoryDao());
			this.Add<IItemClassDao>(new ItemClassDao());
			this.Add<IItemDivisionDao>(new ItemDivisionDao());
			this.Add<IItemDao>(new ItemDao());
			this.Add<IItemSerialNumberDao>(new ItemSerialNumberDao());
			this.Add<IItemInventoryDao>(new ItemInventoryDao());
			this.Add<IItemInventoryTransactionDao>(new ItemInventoryTransactionDao());
			this.Add<IItemInventoryLocationDao>(new ItemInventoryLocationDao());
			this.Add<IItemInventoryTransactionTypeDao>(new ItemInventoryTransactionTypeDao());
			this.Add<IItemInventoryWorkSheetDao>(new ItemInventoryWorkSheetDao());
			this.Add<IItemInventoryWorkSheetItemDao>(new ItemInventoryWorkSheetItemDao());
			this.Add<IItemMasterProductionScheduleDao>(new ItemMasterProductionScheduleDao());
			this.Add<IItemMPSForecastDao>(new ItemMPSForecastDao());
			this.Add<IItemMPSTypeDao>(new ItemMPSTypeDao());
			this.Add<IItemNumberDao>(new ItemNumberDao());
			this.Add<IItemKitDao>(new ItemKitDao());
			this.Add<IItemQueryDao>(new ItemQueryDao());
			this.Add<IItemShippedQueryDao>(new ItemShippedQueryDao());
			this.Add<IItemSubstitutionDao>(new ItemSubstitutionDao());
			this.Add<IItemTypeDao>(new ItemTypeDao());
			this.Add<IItemVendorDao>(new ItemVendorDao());
			this.Add<IKitComponentsShowTypeDao>(new KitComponentsShowTypeDao());
			this.Add<IKitDao>(new KitDao());
			this.Add<IKitTypeDao>(new KitTypeDao());
			// The stored value can be any object assignable to the interface, so the implementing
			// class needs no particular naming. GetDao<ILaborCollectionQueryDao>() returns this
			// LaborCollectionQuery instance.
			this.Add<ILaborCollectionQueryDao>(new LaborCollectionQuery());
			this.Add<ILocationDao>(new LocationDao());
			this.Add<ILocationTypeDao>(new LocationTypeDao());
			this.Add<ILockedFileDao>(new LockedFileDao());
			this.Add<ILockedFileTypeDao>(new LockedFileTypeDao());
			this.Add<ILookupTableDao>(new LookupTableDao());
			this.Add<ILookupTableTypeDao>(new LookupTableTypeDao());
			this.Add<ILookupTableValueDao>(new LookupTableValueDao());
			this.Add<IMachineAvailabilityDao>(new MachineAvailabilityDao());
			this.Add<IMachineCategoryDao>(new MachineCategoryDao());
			this.Add<IMachineMaintenanceCycleTypeDao>(new MachineMaintenanceCycleTypeDao());
			this.Add<IMachineMaintenancePriorityDao>(new MachineMaintenancePriorityDao());
			this.Add<IMachineMaintenanceScheduleDao>(new MachineMaintenanceScheduleDao());
			this.Add<IMachineMaintenanceScheduleRequestDao>(new MachineMaintenanceScheduleRequestDao());
			this.Add<IMachineMaintenanceScheduleRequestStatusDao>(new MachineMaintenanceScheduleRequestStatusDao());
			this.Add<IMachineMaintenanceScheduleTypeDao>(new MachineMaintenanceScheduleTypeDao());
			this.Add<IMachineMaintenanceScheduleWorkOrderActivityDao>(new MachineMaintenanceScheduleWorkOrderActivityDao());
			this.Add<IMachineMaintenanceScheduleWorkOrderDao>(new MachineMaintenanceScheduleWorkOrderDao());
			this.Add<IMachineMaintenanceScheduleWorkOrderStatusDao>(new MachineMaintenanceScheduleWorkOrderStatusDao());
			this.Add<IMachineMaintenanceRequiredItemDao>(new MachineMaintenanceRequiredItemDao());
			this.Add<IMachineStatusDao>(new MachineStatusDao());
			this.Add<IMachineDao>(new MachineDao());
			this.Add<IMachineSetupDao>(new MachineSetupDao());
			this.Add<IMachineSetupTypeDao>(new MachineSetupTypeDao());
			this.Add<IMachineTypeDao>(new MachineTypeDao());
			this.Add<IMachineUsageReadingDao>(new MachineUsageReadingDao());
			this.Add<IMachineUsageReadingTypeDao>(new MachineUsageReadingTypeDao());
			this.Add<IManifestDao>(new ManifestDao());
			this.Add<IManifestDropLocationDao>(new ManifestDropLocationDao());
			this.Add<IManifestLineDao>(new ManifestLineDao());
			this.Add<IManifestStatusDao>(new ManifestStatusDao());
			this.Add<IModuleDao>(new ModuleDao());
			this.Add<IModulePermissionDao>(new ModulePermissionDao());
			this.Add<IMRPDetailDao>(new MRPDetailDao());
			this.Add<IMRPDao>(new MRPDao());
			this.Add<IMRPQueryDao>(new MRPQueryDao());
			this.Add<IZalteVexDataDao>(new ZalteVexDataDao());
			this.Add<IZalteVexStatusDao>(new ZalteVexStatusDao());
			this.Add<IOperationDao>(new OperationDao());
			this.Add<IOperationFormulaDao>(new OperationFormulaDao());
			this.Add<IOperationFormulaTypeDao>(new OperationFormulaTypeDao());
			this.Add<IOperationFormulaVariableDao>(new OperationFormulaVariableDao());
			this.Add<IOperationFormulaVariableTypeDao>(new OperationFormulaVariableTypeDao());
			this.Add<IOperationOperationRelationDao>(new OperationOperationRelationDao());
			this.Add<IOverheadRateTypeDao>(new OverheadRateTypeDao());
			this.Add<IOrganizationDao>(new OrganizationDao());
			// Registration order has no effect on lookup, because entries are found by type key
			// alone. This entry sitting among the Party registrations changes nothing.
			this.Add<IItemPackagingDao>(new ItemPackagingDao());
			this.Add<IPartyBuyerDao>(new PartyBuyerDao());
			this.Add<IPartyDao>(new PartyDao());
			this.Add<IPartyCustomerGroupDao>(new PartyCustomerGroupDao());
			this.Add<IPartyDivisionDao>(new PartyDivisionDao());
			this.Add<IPartySalespersonDao>(new PartySalespersonDao());
			this.Add<IPartySupplierDao>(new PartySupplierDao());
			this.Add<IPayPeriodDao>(new PayPeriodDao());
			this.Add<IPaymentMethodDao>(new PaymentMethodDao());
			this.Add<IPayrollCycleDao>(new PayrollCycleDao());
			this.Add<IPickListDao>(new PickListDao());
			this.Add<IPickListGroupDao>(new PickListGroupDao());
			this.Add<IPickListItemDao>(new PickListItemDao());
			this.Add<IPictureDao>(new PictureDao());
			this.Add<IPriceTypeDao>(new PriceTypeDao());
			this.Add<IProjectDao>(new ProjectDao());
			this.Add<IProjectStatusDao>(new ProjectStatusDao());
			this.Add<IPurchaseItemHistoryQueryDao>(new PurchaseItemHistoryQueryDao());
			this.Add<IPurchaseOrderDao>(new PurchaseOrderDao());
			this.Add<IPurchaseOrderLineDao>(new PurchaseOrderLineDao());
			this.Add<IPurchaseOrderLineStatusDao>(new PurchaseOrderLineStatusDao());
			this.Add<IPurchaseOrderLineRequirementDao>(new PurchaseOrderLineRequirementDao());
			this.Add<IPurchaseOrderQueryDao>(new PurchaseOrderQueryDao());
			this.Add<IPurchaseOrderReceivingDao>(new PurchaseOrderReceivingDao());
			this.Add<IPurchaseOrderReceivingLineDao>(new PurchaseOrderReceivingLineDao());
			this.Add<IPurchaseOrderReceivingLineStatusDao>(new PurchaseOrderReceivingLineStatusDao());
			this.Add<IPurchaseOrderReceivingLineRequirementDao>(new PurchaseOrderReceivingLineRequirementDao());
			this.Add<IPurchaseOrderReceivingQueryDao>(new PurchaseOrderReceivingQueryDao());
			this.Add<IPurchaseOrderReceivingStatusDao>(new PurchaseOrderReceivingStatusDao());
			this.Add<IPurchaseOrderRequestDao>(new PurchaseOrderRequestDao());
			this.Add<IPurchaseOrderRequestStatusDao>(new PurchaseOrderRequestStatusDao());
			this.Add<IPurchaseOrderBidStatusDao>(new PurchaseOrderBidStatusDao());
			this.Add<IPurchaseOrderStatusDao>(new PurchaseOrderStatusDao());
			this.Add<IPurchaseOrderSupplierDao>(new PurchaseOrderSupplierDao());
			this.Add<IPurchaseRFQDao>(new PurchaseRFQDao());
			this.Add<IPurchaseRFQLineDao>(new PurchaseRFQLineDao());
			this.Add<IPurchaseRFQStatusDao>(new PurchaseRFQStatusDao());
			this.Add<IPurchaseRFQSupplierDao>(new PurchaseRFQSupplierDao());
			this.Add<IPurchaseRFQSupplierLineDao>(new PurchaseRFQSupplierLineDao());
			this.Add<IPurchaseRFQueryDao>(new PurchaseRFQueryDao());
			this.Add<IQualityControlDao>(new QualityControlDao());
			this.Add<IQualityControlQueryDao>(new QualityControlQueryDao());
			this.Add<IQualityControlStatusDao>(new QualityControlStatusDao());
			this.Add<IQualityLevelDao>(new QualityLevelDao());
			this.Add<IQuoteAssemblyDao>(new QuoteAssemblyDao());
			this.Add<IQuoteAssemblyFormulaVariableDao>(new QuoteAssemblyFormulaVariableDao());
			this.Add<IQuoteBuyerDao>(new QuoteBuyerDao());
			this.Add<IQuoteDao>(new QuoteDao());
			this.Add<IQuoteAssemblyMachineDao>(new QuoteAssemblyMachineDao());
			this.Add<IQuoteQuantityDao>(new QuoteQuantityDao());
			this.Add<IQuoteSalespersonDao>(new QuoteSalespersonDao());
			this.Add<IQuoteStatusDao>(new QuoteStatusDao());
			this.Add<IRegionDao>(new RegionDao());
			this.Add<IRejectionTypeDao>(new RejectionTypeDao());
			this.Add<IReminderTypeDao>(new ReminderTypeDao());
			this.Add<IReorderPolicyDao>(new ReorderPolicyDao());
			this.Add<IReportDao>(new ReportDao());
			this.Add<IReportDivisionDao>(new ReportDivisionDao());
			this.Add<IReportDivisionUserDao>(new ReportDivisionUserDao());
			this.Add<IReportFilterCriteriaDao>(new ReportFilterCriteriaDao());
			this.Add<IReportGroupDao>(new ReportGroupDao());
			this.Add<IReportTypeDao>(new ReportTypeDao());
			this.Add<IRequestForQuoteDao>(new RequestForQuoteDao());
			this.Add<IRequestForQuoteLineDao>(new RequestForQuoteLineDao());
			this.Add<IRequestForQuoteLineQuantityDao>(new RequestForQuoteLineQuantityDao());
			this.Add<IRequestForQuoteStatusDao>(new RequestForQuoteStatusDao());
			this.Add<IRouterDao>(new RouterDao());
			this.Add<IRouterWorkCenterDao>(new RouterWorkCenterDao());
			this.Add<IRouterWorkCenterMachineDao>(new RouterWorkCenterMachineDao());
			this.Add<IRouterStatusDao>(new RouterStatusDao());
			this.Add<ISalesOrderDao>(new SalesOrderDao());
			this.Add<ISalesOrderCorrespondanceDao>(new SalesOrderCorrespondanceDao());
			this.Add<ISalesOrderCorrespondanceTypeDao>(new SalesOrderCorrespondanceTypeDao());
			this.Add<ISalesOrderLineDao>(new SalesOrderLineDao());
			this.Add<ISalesOrderLineItemInventoryLocationDao>(new SalesOrderLineItemInventoryLocationDao());
			this.Add<ISalesOrderLineItemTypeDao>(new SalesOrderLineItemTypeDao());
			this.Add<ISalesOrderLineLotDao>(new SalesOrderLineLotDao());
			this.Add<ISalesOrderLineLotStatusDao>(new SalesOrderLineLotStatusDao());
			this.Add<ISalesOrderQueryDao>(new SalesOrderQueryDao());
			this.Add<ISalesOrderSalespersonDao>(new SalesOrderSalespersonDao());
			this.Add<ISalesOrderStatusDao>(new SalesOrderStatusDao());
			this.Add<ISalesTaxDao>(new SalesTaxDao());
			this.Add<ISalesTaxRoundingTypeDao>(new SalesTaxRoundingTypeDao());
			this.Add<ISalesTaxTypeDao>(new SalesTaxTypeDao());
			this.Add<IScheduleDao>(new ScheduleDao());
			this.Add<IScheduleTypeDao>(new ScheduleTypeDao());
			this.Add<IScheduleResourceDao>(new ScheduleResourceDao());
			this.Add<IScheduleResourceExceptionDao>(new ScheduleResourceExceptionDao());
			this.Add<IScheduleDetailPredecessorDao>(new ScheduleDetailPredecessorDao());
			this.Add<IScheduleDetailDao>(new ScheduleDetailDao());
			this.Add<ISchedulingModeDao>(new SchedulingModeDao());
			this.Add<ISecurityGroupDao>(new SecurityGroupDao());
			this.Add<ISecurityGroupModuleDao>(new SecurityGroupModuleDao());
			this.Add<ISecurityGroupModulePermissionDao>(new SecurityGroupModulePermissionDao());
			this.Add<IShiftDao>(new ShiftDao());
			this.Add<IShippingMethodTypeDao>(new ShippingMethodTypeDao());
			this.Add<IShipViaDao>(new ShipViaDao());
			this.Add<ISiteDao>(new SiteDao());
			this.Add<ISparePartDao>(new SparePartDao());
			this.Add<IStartupWidgetDao>(new StartupWidgetDao());
			this.Add<IStateDao>(new StateDao());
			this.Add<ISupplierAgingDao>(new SupplierAgingDao());
			this.Add<ITermDao>(new TermDao());
			this.Add<ITermTypeDao>(new TermTypeDao());
			this.Add<ITimeClockAccrualDao>(new TimeClockAccrualDao());
			this.Add<ITimeClockEntryTypeDao>(new TimeClockEntryTypeDao());
			this.Add<ITimeClockEntryDao>(new TimeClockEntryDao());
			this.Add<ITimeCardDao>(new TimeCardDao());
			this.Add<ITimeCardTotalDao>(new TimeCardTotalDao());
			this.Add<ITrackingCommentDao>(new TrackingCommentDao());
			this.Add<ITrainingHelpDao>(new TrainingHelpDao());
			this.Add<IUnitOfMeasureDao>(new UnitOfMeasureDao());
			this.Add<IUnitOfMeasureSetDao>(new UnitOfMeasureSetDao());
			this.Add<IUserDao>(new UserDao());
			this.Add<IUserAccrualDao>(new UserAccrualDao());
			this.Add<IUserCodeCategoryDao>(new UserCodeCategoryDao());
			this.Add<IUserCodeItemDao>(new UserCodeItemDao());
			this.Add<IUserDivisionDao>(new UserDivisionDao());
			this.Add<IUserStartupWidgetDao>(new UserStartupWidgetDao());
			this.Add<IUserAccrualLogDao>(new UserAccrualLogDao());
			this.Add<IViewLogDao>(new ViewLogDao());
			this.Add<IWorkCenterDao>(new WorkCenterDao());
			this.Add<IWorkCenterTypeDao>(new WorkCenterTypeDao());
			this.Add<IWorkCenterEmployeeDao>(new WorkCenterEmployeeDao());
			this.Add<IWorkOrderAssemblyBOMStatusDao>(new WorkOrderAssemblyBOMStatusDao());
			this.Add<IWorkOrderAssemblyDao>(new WorkOrderAssemblyDao());
			this.Add<IWorkOrderAssemblyLaborStatusDao>(new WorkOrderAssemblyLaborStatusDao());
			this.Add<IWorkOrderCollectionDao>(new WorkOrderCollectionDao());
			this.Add<IWorkOrderCompletionDao>(new WorkOrderCompletionDao());
			this.Add<IWorkOrderDao>(new WorkOrderDao());
			this.Add<IWorkOrderJobDao>(new WorkOrderJobDao());
			this.Add<IWorkOrderIssuingDao>(new WorkOrderIssuingDao());
			this.Add<IWorkOrderNestDao>(new WorkOrderNestDao());
			this.Add<IWorkOrderNestStatusDao>(new WorkOrderNestStatusDao());
			this.Add<IWorkOrderProgramDao>(new WorkOrderProgramDao());
			this.Add<IWorkOrderProgramCollectionDao>(new WorkOrderProgramCollectionDao());
			this.Add<IWorkOrderProgramWorkOrderDao>(new WorkOrderProgramWorkOrderDao());
			this.Add<IWorkOrderQueryDao>(new WorkOrderQueryDao());
			this.Add<IWorkOrderReleaseDao>(new WorkOrderReleaseDao());
			this.Add<IWorkOrderStatusDao>(new WorkOrderStatusDao());
			this.Add<IWorkOrderTotalDao>(new WorkOrderTotalDao());
			// To register another DAO, add an Add line with its interface as the type argument.
			// That interface must not already appear above, otherwise Hashtable.Add throws
			// ArgumentException and every GetInstance call then fails the same way.
			this.Add<IWorkOrderTypeOfHourDao>(new WorkOrderTypeOfHourDao());
		}

		/// <summary>
		/// Double-checked lazy creation. The outer null test lets every call after the first skip
		/// the lock. The inner test stops two threads that both saw null from each building a
		/// factory. For example, thread A and thread B both pass the outer test. A takes the lock
		/// and builds the factory while B waits. When B gets the lock, it sees the instance A
		/// stored and returns it.
		/// </summary>
		public static DaoFactory GetInstance()
        {
            if (_instance == null)
            {
                // A C# lock is re-entrant for the thread that holds it, and _instance is assigned
                // only after the constructor returns. So a DAO constructor that called GetInstance
                // itself would pass both null tests and start building another factory
                // recursively. DAO constructors must not reach back into this factory.
                lock (_syncRoot)
                {
                    // Need to do this again here because another thread
                    // could have done this while the current thread
                    // was waiting for a lock on the current object.
                    if (_instance == null)
                    {
                        // The field is assigned only after the whole constructor completes. A
                        // constructor exception therefore reaches this call's caller, leaves
                        // _instance null, and the next GetInstance call retries the full
                        // construction from the start.
                        _instance = new DaoFactory();
                    }
                }
            }

            // After the first successful construction, every caller on every thread gets this same
            // object, and with it the same DAO instances.
            return _instance;
        }

        /// <summary>
        /// Adds a DAO into the factory
        /// </summary>
        public void Add<T>(T t)
        {
            // The key is typeof(T), the compile-time type argument, not t.GetType(). When T is
            // inferred from the argument, the concrete class becomes the key instead of its
            // interface. Hashtable accepts a null value, so Add<IFoo>(null) occupies the key, and
            // GetDao<IFoo>() then returns null just as for an unregistered type. Because Add is
            // public, entries can also be added after construction, with the same duplicate-key
            // rule.
            _daos.Add(typeof(T), t);
        }

        /// <summary>
        /// Retrieves a DAO object
        /// </summary>
        /// <typeparam name="T">The Type of DAO to retrieve</typeparam>
        /// <returns>The DAO registered for T</returns>
        public T GetDao<T>()
        {
            // The lookup needs the exact Type used at registration, so asking for a base interface
            // or the implementing class misses. A miss returns null from the Hashtable. The cast
            // turns that into null for a reference-type T, while for a value-type T unboxing null
            // throws NullReferenceException. A hit always casts successfully, because Add stored a
            // T under typeof(T). For example, after Add<IUserDao>(new UserDao()),
            // GetDao<IUserDao>() returns that UserDao, while GetDao<UserDao>() returns null.
            return (T)_daos[typeof(T)];
        }
    }
}
