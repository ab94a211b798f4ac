/*
 * Maps one row of the dbo.Party table to an object that a LINQ to SQL data context can load, track
 * and save. It has one property per column, one EntitySet for each foreign key in another table
 * that points at this party, and one EntityRef for each lookup the party points to. Column and
 * reference setters raise PropertyChanging before they write and PropertyChanged after, and that
 * is how the change tracker learns what to update. Adding a child to a set runs a paired callback
 * that sets the child's back reference, and removing one runs a callback that clears it. Six
 * working lists, each with a deleted list, hold addresses, buyers, customer groups, divisions,
 * salespeople and suppliers for editing.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The roles are not separate types. They are the nullable Buyer, Customer, Salesperson,
	/// Supplier and Visitor flags on one row, so several roles can be true at once, and null stays
	/// distinct from false. The Id override further down reads and writes PartyPK.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Party")]
	public class Party : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every PropertyChanging notice passes this one shared args object, whose property name is
		/// empty. Listeners therefore learn only that this party is about to change, not which
		/// member, and no new args object is allocated per write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity key. It keeps its default of 0 until the database assigns a value on insert,
		/// unless a caller sets it first.
		/// </summary>
		private int _PartyPK;
		
		/// <summary>
		/// Foreign key fields for the lookup references further down; null means no lookup is set.
		/// Each is written in one of two ways. Its own property can write it, but refuses once the
		/// matching reference is loaded or assigned. The reference setter can also write it
		/// directly, which keeps it equal to the referenced row's key.
		/// </summary>
		private System.Nullable<int> _CurrencyCodeFK;
		
		private System.Nullable<int> _DiscountFK;
		
		/// <summary>
		/// Paired with the _User reference, not with a field named for estimators.
		/// </summary>
		private System.Nullable<int> _EstimatorFK;
		
		/// <summary>
		/// The three certification keys pair in order with _CertificationType, _CertificationType1
		/// and _CertificationType2: hardware, material, then outside processing.
		/// </summary>
		private System.Nullable<int> _HardwareCertificationFK;
		
		private System.Nullable<int> _MaterialCertificationFK;
		
		private System.Nullable<int> _OrganizationFK;
		
		private System.Nullable<int> _OutsideProcessingCertificationFK;
		
		private System.Nullable<int> _PaymentMethodFK;
		
		private System.Nullable<int> _QualityLevelFK;
		
		private System.Nullable<int> _ShipViaFK;
		
		private System.Nullable<int> _TermFK;
		
		/// <summary>
		/// Scheduling figures stored as nullable ints. This class applies no range check, so
		/// negative values and null pass to the database as given.
		/// </summary>
		private System.Nullable<int> _DaysEarly;
		
		private System.Nullable<int> _DaysLate;
		
		private System.Nullable<int> _Priority;
		
		private System.Nullable<int> _WorkOrderSchedulingDays;
		
		private System.Nullable<int> _WorkOrderShipDays;
		
		/// <summary>
		/// Nullable dates, where null means no date recorded. Each holds the DateTime exactly as it
		/// was set; this class does no time-zone conversion.
		/// </summary>
		private System.Nullable<System.DateTime> _InactiveDate;
		
		private System.Nullable<System.DateTime> _LastAuditDate;
		
		private System.Nullable<System.DateTime> _LastReviewDate;
		
		private System.Nullable<System.DateTime> _OnHoldDate;
		
		/// <summary>
		/// Role flags. Each is an independent nullable bit, so setting one never changes another.
		/// </summary>
		private System.Nullable<bool> _Buyer;
		
		private System.Nullable<bool> _Customer;
		
		private System.Nullable<bool> _Salesperson;
		
		private System.Nullable<bool> _Supplier;
		
		private System.Nullable<bool> _InvoiceToBeEmailed;
		
		private System.Nullable<bool> _CertificationOfPerformanceRequired;
		
		private System.Nullable<bool> _HardwareApprovedSupplierRequired;
		
		private System.Nullable<bool> _MaterialApprovedSupplierRequired;
		
		private System.Nullable<bool> _OutsideProcessingApprovedSupplierRequired;
		
		private System.Nullable<bool> _RequiresSource;
		
		private System.Nullable<bool> _Visitor;
		
		/// <summary>
		/// Text columns. Null and the empty string are different values here, and both are stored
		/// as given.
		/// </summary>
		private string _CellPhone;
		
		private string _Fax;
		
		private string _Name;
		
		private string _Phone;
		
		private string _ReferenceId;
		
		private string _ShortName;
		
		private string _Email;
		
		private string _Title;
		
		private string _SSNOrTaxID;
		
		private string _Website;
		
		private string _AuditComments;
		
		private string _Notes;
		
		private System.Nullable<bool> _Taxable;
		
		private System.Nullable<bool> _KeepDocumentOnFile;
		
		/// <summary>
		/// Row version bytes that the database rewrites on every insert and update. The LastAccess
		/// mapping makes it the concurrency token.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Child collections, one per foreign key column in another table that refers to PartyPK.
		/// Some types appear more than once, such as Invoices and Invoices1, PurchaseOrders through
		/// PurchaseOrders2, and QualityControls through QualityControls3. Those tables have several
		/// such keys, and the suffix selects which key, as the association attributes show.
		/// </summary>
		private EntitySet<Address> _Addresses;
		
		private EntitySet<BillPaymentApply> _BillPaymentApplies;
		
		private EntitySet<BillPaymentCheck> _BillPaymentChecks;
		
		private EntitySet<CustomerAging> _CustomerAgings;
		
		private EntitySet<CustomerDepositLine> _CustomerDepositLines;
		
		private EntitySet<CustomerPayment> _CustomerPayments;
		
		private EntitySet<GeneralJournalEntryLine> _GeneralJournalEntryLines;
		
		private EntitySet<Invoice> _Invoices;
		
		/// <summary>
		/// Second invoice set, keyed on a different column of Invoice than _Invoices.
		/// </summary>
		private EntitySet<Invoice> _Invoices1;
		
		private EntitySet<InvoiceSalesperson> _InvoiceSalespersons;
		
		private EntitySet<Item> _Items;
		
		private EntitySet<ItemInventoryWorkSheetItem> _ItemInventoryWorkSheetItems;
		
		private EntitySet<ItemSerialNumber> _ItemSerialNumbers;
		
		private EntitySet<ItemVendor> _ItemVendors;
		
		private EntitySet<Machine> _Machines;
		
		private EntitySet<Machine> _Machines1;
		
		private EntitySet<MachineMaintenanceRequiredItem> _MachineMaintenanceRequiredItems;
		
		private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules;
		
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests;
		
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders;
		
		private EntitySet<Manifest> _Manifests;
		
		private EntitySet<Manifest> _Manifests1;
		
		private EntitySet<ManifestDropLocation> _ManifestDropLocations;
		
		private EntitySet<PartyBuyer> _PartyBuyers;
		
		private EntitySet<PartyBuyer> _PartyBuyers1;
		
		private EntitySet<PartyCustomerGroup> _PartyCustomerGroups;
		
		private EntitySet<PartyDivision> _PartyDivisions;
		
		private EntitySet<PartySalesperson> _PartySalespersons;
		
		private EntitySet<PartySalesperson> _PartySalespersons1;
		
		private EntitySet<PartySupplier> _PartySuppliers;
		
		private EntitySet<PartySupplier> _PartySuppliers1;
		
		private EntitySet<PickList> _PickLists;
		
		private EntitySet<Project> _Projects;
		
		private EntitySet<PurchaseOrder> _PurchaseOrders;
		
		private EntitySet<PurchaseOrder> _PurchaseOrders1;
		
		private EntitySet<PurchaseOrder> _PurchaseOrders2;
		
		private EntitySet<PurchaseOrderReceiving> _PurchaseOrderReceivings;
		
		private EntitySet<PurchaseOrderSupplier> _PurchaseOrderSuppliers;
		
		private EntitySet<PurchaseOrderSupplier> _PurchaseOrderSuppliers1;
		
		private EntitySet<PurchaseRFQ> _PurchaseRFQs;
		
		private EntitySet<PurchaseRFQSupplier> _PurchaseRFQSuppliers;
		
		private EntitySet<PurchaseRFQSupplier> _PurchaseRFQSuppliers1;
		
		private EntitySet<QualityControl> _QualityControls;
		
		private EntitySet<QualityControl> _QualityControls1;
		
		private EntitySet<QualityControl> _QualityControls2;
		
		private EntitySet<QualityControl> _QualityControls3;
		
		private EntitySet<Quote> _Quotes;
		
		private EntitySet<Quote> _Quotes1;
		
		private EntitySet<QuoteAssembly> _QuoteAssemblies;
		
		private EntitySet<QuoteBuyer> _QuoteBuyers;
		
		private EntitySet<QuoteSalesperson> _QuoteSalespersons;
		
		private EntitySet<RequestForQuote> _RequestForQuotes;
		
		private EntitySet<RequestForQuote> _RequestForQuotes1;
		
		private EntitySet<RequestForQuote> _RequestForQuotes2;
		
		private EntitySet<Router> _Routers;
		
		private EntitySet<RouterWorkCenter> _RouterWorkCenters;
		
		private EntitySet<SalesOrder> _SalesOrders;
		
		private EntitySet<SalesOrder> _SalesOrders1;
		
		private EntitySet<SalesOrderLine> _SalesOrderLines;
		
		private EntitySet<SalesOrderSalesperson> _SalesOrderSalespersons;
		
		private EntitySet<SupplierAging> _SupplierAgings;
		
		private EntitySet<WorkOrder> _WorkOrders;
		
		private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies;
		
		private EntitySet<WorkOrderIssuing> _WorkOrderIssuings;
		
		/// <summary>
		/// References to lookup rows that this party points to. Until one is loaded or assigned,
		/// its HasLoadedOrAssignedValue is false, and that is what lets the matching FK property
		/// still be changed.
		/// </summary>
		private EntityRef<CurrencyCode> _CurrencyCode;
		
		private EntityRef<Discount> _Discount;
		
		/// <summary>
		/// _CertificationType, _CertificationType1 and _CertificationType2 reach the same lookup
		/// type through three different key columns. Each therefore keeps its own reference, and
		/// each maps to its own back collection on the certification row: Parties, Parties1 and
		/// Parties2.
		/// </summary>
		private EntityRef<CertificationType> _CertificationType;
		
		private EntityRef<CertificationType> _CertificationType1;
		
		private EntityRef<Organization> _Organization;
		
		private EntityRef<CertificationType> _CertificationType2;
		
		private EntityRef<PaymentMethod> _PaymentMethod;
		
		private EntityRef<QualityLevel> _QualityLevel;
		
		private EntityRef<ShipVia> _ShipVia;
		
		private EntityRef<Term> _Term;
		
		/// <summary>
		/// Reached through EstimatorFK; the Estimator property is a second name for it.
		/// </summary>
		private EntityRef<User> _User;
		
    /// <summary>
    /// Working list of addresses for editing, kept apart from the Addresses association. Nothing in
    /// this class copies between the two, so a caller fills this list and later decides what to
    /// save. It starts empty, not null.
    /// </summary>
    private ObservableCollection<Address> _addressList = new ObservableCollection<Address>();
		
    /// <summary>
    /// Addresses removed through DeleteAddress collect here so a caller can delete them later.
    /// Assigning AddressList replaces it with a new empty list, or with null.
    /// </summary>
    private ObservableCollection<Address> _deletedAddressList = new ObservableCollection<Address>();
		
    /// <summary>
    /// Working list of PartyBuyer rows, following the same pattern as the address lists.
    /// </summary>
    private ObservableCollection<PartyBuyer> _partyBuyerList = new ObservableCollection<PartyBuyer>();
		
    /// <summary>
    /// Filled by DeletePartyBuyer and reset whenever PartyBuyerList is assigned.
    /// </summary>
    private ObservableCollection<PartyBuyer> _deletedPartyBuyerList = new ObservableCollection<PartyBuyer>();
		
    /// <summary>
    /// Working list of PartyCustomerGroup rows; it starts empty.
    /// </summary>
    private ObservableCollection<PartyCustomerGroup> _partyCustomerGroupList = new ObservableCollection<PartyCustomerGroup>();
		
    private ObservableCollection<PartyCustomerGroup> _deletedPartyCustomerGroupList = new ObservableCollection<PartyCustomerGroup>();
		
    /// <summary>
    /// Working list of PartyDivision rows; it starts empty.
    /// </summary>
    private ObservableCollection<PartyDivision> _partyDivisionList = new ObservableCollection<PartyDivision>();
		
    private ObservableCollection<PartyDivision> _deletedPartyDivisionList = new ObservableCollection<PartyDivision>();
		
    /// <summary>
    /// Working list of PartySalesperson rows, with its deleted list on the next field.
    /// </summary>
    private ObservableCollection<PartySalesperson> _partySalespersonList = new ObservableCollection<PartySalesperson>();
		
    private ObservableCollection<PartySalesperson> _deletedPartySalespersonList = new ObservableCollection<PartySalesperson>();
		
    /// <summary>
    /// Working list of PartySupplier rows, with its deleted list on the next field.
    /// </summary>
    private ObservableCollection<PartySupplier> _partySupplierList = new ObservableCollection<PartySupplier>();
		
    private ObservableCollection<PartySupplier> _deletedPartySupplierList = new ObservableCollection<PartySupplier>();

		/// <summary>
		/// Builds every child set with its attach and detach callbacks, so a child added to any set
		/// from then on also points back at this party. Every lookup reference is left unloaded.
		/// The working lists above already exist at this point, because field initializers run
		/// before the constructor body.
		/// </summary>
		public Party()
		{
			// Each EntitySet receives the pair of private callbacks named for it. Giving a set the
			// wrong pair would point its children at the wrong back reference, such as Party
			// instead of Party1.
			this._Addresses = new EntitySet<Address>(new Action<Address>(this.attach_Addresses), new Action<Address>(this.detach_Addresses));
			this._BillPaymentApplies = new EntitySet<BillPaymentApply>(new Action<BillPaymentApply>(this.attach_BillPaymentApplies), new Action<BillPaymentApply>(this.detach_BillPaymentApplies));
			this._BillPaymentChecks = new EntitySet<BillPaymentCheck>(new Action<BillPaymentCheck>(this.attach_BillPaymentChecks), new Action<BillPaymentCheck>(this.detach_BillPaymentChecks));
			this._CustomerAgings = new EntitySet<CustomerAging>(new Action<CustomerAging>(this.attach_CustomerAgings), new Action<CustomerAging>(this.detach_CustomerAgings));
			this._CustomerDepositLines = new EntitySet<CustomerDepositLine>(new Action<CustomerDepositLine>(this.attach_CustomerDepositLines), new Action<CustomerDepositLine>(this.detach_CustomerDepositLines));
			this._CustomerPayments = new EntitySet<CustomerPayment>(new Action<CustomerPayment>(this.attach_CustomerPayments), new Action<CustomerPayment>(this.detach_CustomerPayments));
			this._GeneralJournalEntryLines = new EntitySet<GeneralJournalEntryLine>(new Action<GeneralJournalEntryLine>(this.attach_GeneralJournalEntryLines), new Action<GeneralJournalEntryLine>(this.detach_GeneralJournalEntryLines));
			this._Invoices = new EntitySet<Invoice>(new Action<Invoice>(this.attach_Invoices), new Action<Invoice>(this.detach_Invoices));
			this._Invoices1 = new EntitySet<Invoice>(new Action<Invoice>(this.attach_Invoices1), new Action<Invoice>(this.detach_Invoices1));
			this._InvoiceSalespersons = new EntitySet<InvoiceSalesperson>(new Action<InvoiceSalesperson>(this.attach_InvoiceSalespersons), new Action<InvoiceSalesperson>(this.detach_InvoiceSalespersons));
			this._Items = new EntitySet<Item>(new Action<Item>(this.attach_Items), new Action<Item>(this.detach_Items));
			this._ItemInventoryWorkSheetItems = new EntitySet<ItemInventoryWorkSheetItem>(new Action<ItemInventoryWorkSheetItem>(this.attach_ItemInventoryWorkSheetItems), new Action<ItemInventoryWorkSheetItem>(this.detach_ItemInventoryWorkSheetItems));
			this._ItemSerialNumbers = new EntitySet<ItemSerialNumber>(new Action<ItemSerialNumber>(this.attach_ItemSerialNumbers), new Action<ItemSerialNumber>(this.detach_ItemSerialNumbers));
			this._ItemVendors = new EntitySet<ItemVendor>(new Action<ItemVendor>(this.attach_ItemVendors), new Action<ItemVendor>(this.detach_ItemVendors));
			this._Machines = new EntitySet<Machine>(new Action<Machine>(this.attach_Machines), new Action<Machine>(this.detach_Machines));
			this._Machines1 = new EntitySet<Machine>(new Action<Machine>(this.attach_Machines1), new Action<Machine>(this.detach_Machines1));
			this._MachineMaintenanceRequiredItems = new EntitySet<MachineMaintenanceRequiredItem>(new Action<MachineMaintenanceRequiredItem>(this.attach_MachineMaintenanceRequiredItems), new Action<MachineMaintenanceRequiredItem>(this.detach_MachineMaintenanceRequiredItems));
			this._MachineMaintenanceSchedules = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(this.attach_MachineMaintenanceSchedules), new Action<MachineMaintenanceSchedule>(this.detach_MachineMaintenanceSchedules));
			this._MachineMaintenanceScheduleRequests = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(this.attach_MachineMaintenanceScheduleRequests), new Action<MachineMaintenanceScheduleRequest>(this.detach_MachineMaintenanceScheduleRequests));
			this._MachineMaintenanceScheduleWorkOrders = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(this.attach_MachineMaintenanceScheduleWorkOrders), new Action<MachineMaintenanceScheduleWorkOrder>(this.detach_MachineMaintenanceScheduleWorkOrders));
			this._Manifests = new EntitySet<Manifest>(new Action<Manifest>(this.attach_Manifests), new Action<Manifest>(this.detach_Manifests));
			this._Manifests1 = new EntitySet<Manifest>(new Action<Manifest>(this.attach_Manifests1), new Action<Manifest>(this.detach_Manifests1));
			this._ManifestDropLocations = new EntitySet<ManifestDropLocation>(new Action<ManifestDropLocation>(this.attach_ManifestDropLocations), new Action<ManifestDropLocation>(this.detach_ManifestDropLocations));
			this._PartyBuyers = new EntitySet<PartyBuyer>(new Action<PartyBuyer>(this.attach_PartyBuyers), new Action<PartyBuyer>(this.detach_PartyBuyers));
			this._PartyBuyers1 = new EntitySet<PartyBuyer>(new Action<PartyBuyer>(this.attach_PartyBuyers1), new Action<PartyBuyer>(this.detach_PartyBuyers1));
			this._PartyCustomerGroups = new EntitySet<PartyCustomerGroup>(new Action<PartyCustomerGroup>(this.attach_PartyCustomerGroups), new Action<PartyCustomerGroup>(this.detach_PartyCustomerGroups));
			this._PartyDivisions = new EntitySet<PartyDivision>(new Action<PartyDivision>(this.attach_PartyDivisions), new Action<PartyDivision>(this.detach_PartyDivisions));
			this._PartySalespersons = new EntitySet<PartySalesperson>(new Action<PartySalesperson>(this.attach_PartySalespersons), new Action<PartySalesperson>(this.detach_PartySalespersons));
			this._PartySalespersons1 = new EntitySet<PartySalesperson>(new Action<PartySalesperson>(this.attach_PartySalespersons1), new Action<PartySalesperson>(this.detach_PartySalespersons1));
			this._PartySuppliers = new EntitySet<PartySupplier>(new Action<PartySupplier>(this.attach_PartySuppliers), new Action<PartySupplier>(this.detach_PartySuppliers));
			this._PartySuppliers1 = new EntitySet<PartySupplier>(new Action<PartySupplier>(this.attach_PartySuppliers1), new Action<PartySupplier>(this.detach_PartySuppliers1));
			this._PickLists = new EntitySet<PickList>(new Action<PickList>(this.attach_PickLists), new Action<PickList>(this.detach_PickLists));
			this._Projects = new EntitySet<Project>(new Action<Project>(this.attach_Projects), new Action<Project>(this.detach_Projects));
			this._PurchaseOrders = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(this.attach_PurchaseOrders), new Action<PurchaseOrder>(this.detach_PurchaseOrders));
			this._PurchaseOrders1 = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(this.attach_PurchaseOrders1), new Action<PurchaseOrder>(this.detach_PurchaseOrders1));
			this._PurchaseOrders2 = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(this.attach_PurchaseOrders2), new Action<PurchaseOrder>(this.detach_PurchaseOrders2));
			this._PurchaseOrderReceivings = new EntitySet<PurchaseOrderReceiving>(new Action<PurchaseOrderReceiving>(this.attach_PurchaseOrderReceivings), new Action<PurchaseOrderReceiving>(this.detach_PurchaseOrderReceivings));
			this._PurchaseOrderSuppliers = new EntitySet<PurchaseOrderSupplier>(new Action<PurchaseOrderSupplier>(this.attach_PurchaseOrderSuppliers), new Action<PurchaseOrderSupplier>(this.detach_PurchaseOrderSuppliers));
			this._PurchaseOrderSuppliers1 = new EntitySet<PurchaseOrderSupplier>(new Action<PurchaseOrderSupplier>(this.attach_PurchaseOrderSuppliers1), new Action<PurchaseOrderSupplier>(this.detach_PurchaseOrderSuppliers1));
			this._PurchaseRFQs = new EntitySet<PurchaseRFQ>(new Action<PurchaseRFQ>(this.attach_PurchaseRFQs), new Action<PurchaseRFQ>(this.detach_PurchaseRFQs));
			this._PurchaseRFQSuppliers = new EntitySet<PurchaseRFQSupplier>(new Action<PurchaseRFQSupplier>(this.attach_PurchaseRFQSuppliers), new Action<PurchaseRFQSupplier>(this.detach_PurchaseRFQSuppliers));
			this._PurchaseRFQSuppliers1 = new EntitySet<PurchaseRFQSupplier>(new Action<PurchaseRFQSupplier>(this.attach_PurchaseRFQSuppliers1), new Action<PurchaseRFQSupplier>(this.detach_PurchaseRFQSuppliers1));
			this._QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls), new Action<QualityControl>(this.detach_QualityControls));
			this._QualityControls1 = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls1), new Action<QualityControl>(this.detach_QualityControls1));
			this._QualityControls2 = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls2), new Action<QualityControl>(this.detach_QualityControls2));
			this._QualityControls3 = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls3), new Action<QualityControl>(this.detach_QualityControls3));
			this._Quotes = new EntitySet<Quote>(new Action<Quote>(this.attach_Quotes), new Action<Quote>(this.detach_Quotes));
			this._Quotes1 = new EntitySet<Quote>(new Action<Quote>(this.attach_Quotes1), new Action<Quote>(this.detach_Quotes1));
			this._QuoteAssemblies = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(this.attach_QuoteAssemblies), new Action<QuoteAssembly>(this.detach_QuoteAssemblies));
			this._QuoteBuyers = new EntitySet<QuoteBuyer>(new Action<QuoteBuyer>(this.attach_QuoteBuyers), new Action<QuoteBuyer>(this.detach_QuoteBuyers));
			this._QuoteSalespersons = new EntitySet<QuoteSalesperson>(new Action<QuoteSalesperson>(this.attach_QuoteSalespersons), new Action<QuoteSalesperson>(this.detach_QuoteSalespersons));
			this._RequestForQuotes = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(this.attach_RequestForQuotes), new Action<RequestForQuote>(this.detach_RequestForQuotes));
			this._RequestForQuotes1 = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(this.attach_RequestForQuotes1), new Action<RequestForQuote>(this.detach_RequestForQuotes1));
			this._RequestForQuotes2 = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(this.attach_RequestForQuotes2), new Action<RequestForQuote>(this.detach_RequestForQuotes2));
			this._Routers = new EntitySet<Router>(new Action<Router>(this.attach_Routers), new Action<Router>(this.detach_Routers));
			this._RouterWorkCenters = new EntitySet<RouterWorkCenter>(new Action<RouterWorkCenter>(this.attach_RouterWorkCenters), new Action<RouterWorkCenter>(this.detach_RouterWorkCenters));
			this._SalesOrders = new EntitySet<SalesOrder>(new Action<SalesOrder>(this.attach_SalesOrders), new Action<SalesOrder>(this.detach_SalesOrders));
			this._SalesOrders1 = new EntitySet<SalesOrder>(new Action<SalesOrder>(this.attach_SalesOrders1), new Action<SalesOrder>(this.detach_SalesOrders1));
			this._SalesOrderLines = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(this.attach_SalesOrderLines), new Action<SalesOrderLine>(this.detach_SalesOrderLines));
			this._SalesOrderSalespersons = new EntitySet<SalesOrderSalesperson>(new Action<SalesOrderSalesperson>(this.attach_SalesOrderSalespersons), new Action<SalesOrderSalesperson>(this.detach_SalesOrderSalespersons));
			this._SupplierAgings = new EntitySet<SupplierAging>(new Action<SupplierAging>(this.attach_SupplierAgings), new Action<SupplierAging>(this.detach_SupplierAgings));
			this._WorkOrders = new EntitySet<WorkOrder>(new Action<WorkOrder>(this.attach_WorkOrders), new Action<WorkOrder>(this.detach_WorkOrders));
			this._WorkOrderAssemblies = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(this.attach_WorkOrderAssemblies), new Action<WorkOrderAssembly>(this.detach_WorkOrderAssemblies));
			this._WorkOrderIssuings = new EntitySet<WorkOrderIssuing>(new Action<WorkOrderIssuing>(this.attach_WorkOrderIssuings), new Action<WorkOrderIssuing>(this.detach_WorkOrderIssuings));
			// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false.
			// The FK properties therefore stay writable until a reference is set or loaded.
			this._CurrencyCode = default(EntityRef<CurrencyCode>);
			this._Discount = default(EntityRef<Discount>);
			this._CertificationType = default(EntityRef<CertificationType>);
			this._CertificationType1 = default(EntityRef<CertificationType>);
			this._Organization = default(EntityRef<Organization>);
			this._CertificationType2 = default(EntityRef<CertificationType>);
			this._PaymentMethod = default(EntityRef<PaymentMethod>);
			this._QualityLevel = default(EntityRef<QualityLevel>);
			this._ShipVia = default(EntityRef<ShipVia>);
			this._Term = default(EntityRef<Term>);
			this._User = default(EntityRef<User>);
		}
		
		/// <summary>
		/// IsDbGenerated keeps this column out of INSERT statements, and AutoSync.OnInsert reads
		/// the generated identity back into the field once the insert finishes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartyPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PartyPK
		{
			get
			{
				return this._PartyPK;
			}
			set
			{
				// Assigning the value the field already holds raises no notice, so only a real
				// change reaches the change tracker.
				if ((this._PartyPK != value))
				{
					// The notice goes out before the write so that the change tracker, when it
					// watches this object, can copy the original values first. A write without it
					// could go undetected when changes are submitted.
					this.SendPropertyChanging();
					this._PartyPK = value;
					this.SendPropertyChanged("PartyPK");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never, used here and on every other column, leaves each column out of the
		/// conflict test on update. Conflict detection then rests on the LastAccess row version
		/// alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyCodeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CurrencyCodeFK
		{
			get
			{
				return this._CurrencyCodeFK;
			}
			set
			{
				// The lifted != on int? treats two nulls as equal. Null to null is therefore no
				// change, while null to 5 or 5 to null is a change.
				if ((this._CurrencyCodeFK != value))
				{
					// Once CurrencyCode is loaded or assigned, changing the raw key would leave
					// the two disagreeing, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException. Set CurrencyCode instead; it
					// rewrites this key itself.
					if (this._CurrencyCode.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CurrencyCodeFK = value;
					this.SendPropertyChanged("CurrencyCodeFK");
				}
			}
		}
		
		/// <summary>
		/// Key behind Discount. It is writable only while _Discount is neither loaded nor assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DiscountFK
		{
			get
			{
				return this._DiscountFK;
			}
			set
			{
				if ((this._DiscountFK != value))
				{
					if (this._Discount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DiscountFK = value;
					this.SendPropertyChanged("DiscountFK");
				}
			}
		}
		
		/// <summary>
		/// Key behind User, which is also exposed as Estimator. The guard checks _User, so once
		/// either of those is set, this key can change only through them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstimatorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EstimatorFK
		{
			get
			{
				return this._EstimatorFK;
			}
			set
			{
				if ((this._EstimatorFK != value))
				{
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EstimatorFK = value;
					this.SendPropertyChanged("EstimatorFK");
				}
			}
		}
		
		/// <summary>
		/// Key behind CertificationType and its alias HardwareCertification; the guard checks
		/// _CertificationType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareCertificationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> HardwareCertificationFK
		{
			get
			{
				return this._HardwareCertificationFK;
			}
			set
			{
				if ((this._HardwareCertificationFK != value))
				{
					if (this._CertificationType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._HardwareCertificationFK = value;
					this.SendPropertyChanged("HardwareCertificationFK");
				}
			}
		}
		
		/// <summary>
		/// Key behind CertificationType1, also named MaterialCertification. The guard checks
		/// _CertificationType1, not the hardware reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialCertificationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MaterialCertificationFK
		{
			get
			{
				return this._MaterialCertificationFK;
			}
			set
			{
				if ((this._MaterialCertificationFK != value))
				{
					if (this._CertificationType1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MaterialCertificationFK = value;
					this.SendPropertyChanged("MaterialCertificationFK");
				}
			}
		}
		
		/// <summary>
		/// Key behind Organization; the guard checks _Organization.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrganizationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OrganizationFK
		{
			get
			{
				return this._OrganizationFK;
			}
			set
			{
				if ((this._OrganizationFK != value))
				{
					if (this._Organization.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OrganizationFK = value;
					this.SendPropertyChanged("OrganizationFK");
				}
			}
		}
		
		/// <summary>
		/// Key behind CertificationType2, also named OutsideProcessingCertification; the guard
		/// checks _CertificationType2.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingCertificationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OutsideProcessingCertificationFK
		{
			get
			{
				return this._OutsideProcessingCertificationFK;
			}
			set
			{
				if ((this._OutsideProcessingCertificationFK != value))
				{
					if (this._CertificationType2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OutsideProcessingCertificationFK = value;
					this.SendPropertyChanged("OutsideProcessingCertificationFK");
				}
			}
		}
		
		/// <summary>
		/// Key behind PaymentMethod; the guard checks _PaymentMethod.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentMethodFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PaymentMethodFK
		{
			get
			{
				return this._PaymentMethodFK;
			}
			set
			{
				if ((this._PaymentMethodFK != value))
				{
					if (this._PaymentMethod.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PaymentMethodFK = value;
					this.SendPropertyChanged("PaymentMethodFK");
				}
			}
		}
		
		/// <summary>
		/// Key behind QualityLevel; the guard checks _QualityLevel.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QualityLevelFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> QualityLevelFK
		{
			get
			{
				return this._QualityLevelFK;
			}
			set
			{
				if ((this._QualityLevelFK != value))
				{
					if (this._QualityLevel.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._QualityLevelFK = value;
					this.SendPropertyChanged("QualityLevelFK");
				}
			}
		}
		
		/// <summary>
		/// Key behind ShipVia; the guard checks _ShipVia.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShipViaFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ShipViaFK
		{
			get
			{
				return this._ShipViaFK;
			}
			set
			{
				if ((this._ShipViaFK != value))
				{
					if (this._ShipVia.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ShipViaFK = value;
					this.SendPropertyChanged("ShipViaFK");
				}
			}
		}
		
		/// <summary>
		/// Key behind Term; the guard checks _Term.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TermFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TermFK
		{
			get
			{
				return this._TermFK;
			}
			set
			{
				if ((this._TermFK != value))
				{
					if (this._Term.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TermFK = value;
					this.SendPropertyChanged("TermFK");
				}
			}
		}
		
		/// <summary>
		/// DaysEarly and DaysLate are plain values. This class checks neither that either is
		/// positive nor how one relates to the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysEarly", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DaysEarly
		{
			get
			{
				return this._DaysEarly;
			}
			set
			{
				if ((this._DaysEarly != value))
				{
					this.SendPropertyChanging();
					this._DaysEarly = value;
					this.SendPropertyChanged("DaysEarly");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysLate", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DaysLate
		{
			get
			{
				return this._DaysLate;
			}
			set
			{
				if ((this._DaysLate != value))
				{
					this.SendPropertyChanging();
					this._DaysLate = value;
					this.SendPropertyChanged("DaysLate");
				}
			}
		}
		
		/// <summary>
		/// Any int, or null, is accepted and stored; this class sets no bounds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Priority", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Priority
		{
			get
			{
				return this._Priority;
			}
			set
			{
				if ((this._Priority != value))
				{
					this.SendPropertyChanging();
					this._Priority = value;
					this.SendPropertyChanged("Priority");
				}
			}
		}
		
		/// <summary>
		/// WorkOrderSchedulingDays and WorkOrderShipDays are stored as given; no calculation in
		/// this class reads them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderSchedulingDays", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderSchedulingDays
		{
			get
			{
				return this._WorkOrderSchedulingDays;
			}
			set
			{
				if ((this._WorkOrderSchedulingDays != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderSchedulingDays = value;
					this.SendPropertyChanged("WorkOrderSchedulingDays");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderShipDays", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderShipDays
		{
			get
			{
				return this._WorkOrderShipDays;
			}
			set
			{
				if ((this._WorkOrderShipDays != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderShipDays = value;
					this.SendPropertyChanged("WorkOrderShipDays");
				}
			}
		}
		
		/// <summary>
		/// The inactive, on-hold, audit and review dates are independent columns. Setting
		/// InactiveDate changes no role flag or other field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InactiveDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> InactiveDate
		{
			get
			{
				return this._InactiveDate;
			}
			set
			{
				if ((this._InactiveDate != value))
				{
					this.SendPropertyChanging();
					this._InactiveDate = value;
					this.SendPropertyChanged("InactiveDate");
				}
			}
		}
		
		/// <summary>
		/// Stored as SQL DateTime, whose range starts in 1753. A DateTime.MinValue set here passes
		/// the setter but is rejected by the database when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAuditDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastAuditDate
		{
			get
			{
				return this._LastAuditDate;
			}
			set
			{
				if ((this._LastAuditDate != value))
				{
					this.SendPropertyChanging();
					this._LastAuditDate = value;
					this.SendPropertyChanged("LastAuditDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastReviewDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastReviewDate
		{
			get
			{
				return this._LastReviewDate;
			}
			set
			{
				if ((this._LastReviewDate != value))
				{
					this.SendPropertyChanging();
					this._LastReviewDate = value;
					this.SendPropertyChanged("LastReviewDate");
				}
			}
		}
		
		/// <summary>
		/// The setter does not compare this with InactiveDate or any other date.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnHoldDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> OnHoldDate
		{
			get
			{
				return this._OnHoldDate;
			}
			set
			{
				if ((this._OnHoldDate != value))
				{
					this.SendPropertyChanging();
					this._OnHoldDate = value;
					this.SendPropertyChanged("OnHoldDate");
				}
			}
		}
		
		/// <summary>
		/// Bit column mapped to bool?, so a database NULL reads back as null, not false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Buyer", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Buyer
		{
			get
			{
				return this._Buyer;
			}
			set
			{
				if ((this._Buyer != value))
				{
					this.SendPropertyChanging();
					this._Buyer = value;
					this.SendPropertyChanged("Buyer");
				}
			}
		}
		
		/// <summary>
		/// Independent of Buyer and Supplier; setting it true clears neither of them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Customer", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Customer
		{
			get
			{
				return this._Customer;
			}
			set
			{
				if ((this._Customer != value))
				{
					this.SendPropertyChanging();
					this._Customer = value;
					this.SendPropertyChanged("Customer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Salesperson", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Salesperson
		{
			get
			{
				return this._Salesperson;
			}
			set
			{
				if ((this._Salesperson != value))
				{
					this.SendPropertyChanging();
					this._Salesperson = value;
					this.SendPropertyChanged("Salesperson");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Supplier", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Supplier
		{
			get
			{
				return this._Supplier;
			}
			set
			{
				if ((this._Supplier != value))
				{
					this.SendPropertyChanging();
					this._Supplier = value;
					this.SendPropertyChanged("Supplier");
				}
			}
		}
		
		/// <summary>
		/// A stored flag only. This class sends nothing and does not check that Email is filled in.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceToBeEmailed", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> InvoiceToBeEmailed
		{
			get
			{
				return this._InvoiceToBeEmailed;
			}
			set
			{
				if ((this._InvoiceToBeEmailed != value))
				{
					this.SendPropertyChanging();
					this._InvoiceToBeEmailed = value;
					this.SendPropertyChanged("InvoiceToBeEmailed");
				}
			}
		}
		
		/// <summary>
		/// This flag and the requirement flags that follow are stored and announced, but no logic
		/// in this class enforces them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CertificationOfPerformanceRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> CertificationOfPerformanceRequired
		{
			get
			{
				return this._CertificationOfPerformanceRequired;
			}
			set
			{
				if ((this._CertificationOfPerformanceRequired != value))
				{
					this.SendPropertyChanging();
					this._CertificationOfPerformanceRequired = value;
					this.SendPropertyChanged("CertificationOfPerformanceRequired");
				}
			}
		}
		
		/// <summary>
		/// Independent of HardwareCertificationFK, so either can be set without the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareApprovedSupplierRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> HardwareApprovedSupplierRequired
		{
			get
			{
				return this._HardwareApprovedSupplierRequired;
			}
			set
			{
				if ((this._HardwareApprovedSupplierRequired != value))
				{
					this.SendPropertyChanging();
					this._HardwareApprovedSupplierRequired = value;
					this.SendPropertyChanged("HardwareApprovedSupplierRequired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialApprovedSupplierRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> MaterialApprovedSupplierRequired
		{
			get
			{
				return this._MaterialApprovedSupplierRequired;
			}
			set
			{
				if ((this._MaterialApprovedSupplierRequired != value))
				{
					this.SendPropertyChanging();
					this._MaterialApprovedSupplierRequired = value;
					this.SendPropertyChanged("MaterialApprovedSupplierRequired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingApprovedSupplierRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> OutsideProcessingApprovedSupplierRequired
		{
			get
			{
				return this._OutsideProcessingApprovedSupplierRequired;
			}
			set
			{
				if ((this._OutsideProcessingApprovedSupplierRequired != value))
				{
					this.SendPropertyChanging();
					this._OutsideProcessingApprovedSupplierRequired = value;
					this.SendPropertyChanged("OutsideProcessingApprovedSupplierRequired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiresSource", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> RequiresSource
		{
			get
			{
				return this._RequiresSource;
			}
			set
			{
				if ((this._RequiresSource != value))
				{
					this.SendPropertyChanging();
					this._RequiresSource = value;
					this.SendPropertyChanged("RequiresSource");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Visitor", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Visitor
		{
			get
			{
				return this._Visitor;
			}
			set
			{
				if ((this._Visitor != value))
				{
					this.SendPropertyChanging();
					this._Visitor = value;
					this.SendPropertyChanged("Visitor");
				}
			}
		}
		
		/// <summary>
		/// The NVarChar(50) limit is applied only when changes are submitted. The setter accepts a
		/// longer string, and the database refuses it at save time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CellPhone", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string CellPhone
		{
			get
			{
				return this._CellPhone;
			}
			set
			{
				if ((this._CellPhone != value))
				{
					this.SendPropertyChanging();
					this._CellPhone = value;
					this.SendPropertyChanged("CellPhone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fax", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Fax
		{
			get
			{
				return this._Fax;
			}
			set
			{
				if ((this._Fax != value))
				{
					this.SendPropertyChanging();
					this._Fax = value;
					this.SendPropertyChanged("Fax");
				}
			}
		}
		
		/// <summary>
		/// This class checks neither that Name is unique nor that it is non-empty, and the same
		/// holds for ShortName and ReferenceId.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Phone
		{
			get
			{
				return this._Phone;
			}
			set
			{
				if ((this._Phone != value))
				{
					this.SendPropertyChanging();
					this._Phone = value;
					this.SendPropertyChanged("Phone");
				}
			}
		}
		
		/// <summary>
		/// The column allows 20 characters, like ShortName; a 21-character value fails only on
		/// submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferenceId", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string ReferenceId
		{
			get
			{
				return this._ReferenceId;
			}
			set
			{
				if ((this._ReferenceId != value))
				{
					this.SendPropertyChanging();
					this._ReferenceId = value;
					this.SendPropertyChanged("ReferenceId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortName", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string ShortName
		{
			get
			{
				return this._ShortName;
			}
			set
			{
				if ((this._ShortName != value))
				{
					this.SendPropertyChanging();
					this._ShortName = value;
					this.SendPropertyChanged("ShortName");
				}
			}
		}
		
		/// <summary>
		/// No format check is made; any string that fits the 100-character column is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}
		
		/// <summary>
		/// Has the same 50-character column limit as the phone fields, and is held and stored
		/// exactly as set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SSNOrTaxID", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string SSNOrTaxID
		{
			get
			{
				return this._SSNOrTaxID;
			}
			set
			{
				if ((this._SSNOrTaxID != value))
				{
					this.SendPropertyChanging();
					this._SSNOrTaxID = value;
					this.SendPropertyChanged("SSNOrTaxID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Website", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Website
		{
			get
			{
				return this._Website;
			}
			set
			{
				if ((this._Website != value))
				{
					this.SendPropertyChanging();
					this._Website = value;
					this.SendPropertyChanged("Website");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) has no practical length limit. Notes, by contrast, maps to the non-Unicode
		/// Text type, where characters outside the database code page may not survive.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AuditComments", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string AuditComments
		{
			get
			{
				return this._AuditComments;
			}
			set
			{
				if ((this._AuditComments != value))
				{
					this.SendPropertyChanging();
					this._AuditComments = value;
					this.SendPropertyChanged("AuditComments");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				if ((this._Notes != value))
				{
					this.SendPropertyChanging();
					this._Notes = value;
					this.SendPropertyChanged("Notes");
				}
			}
		}
		
		/// <summary>
		/// Null and false are stored differently, although code that reads this with
		/// GetValueOrDefault sees both as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Taxable", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Taxable
		{
			get
			{
				return this._Taxable;
			}
			set
			{
				if ((this._Taxable != value))
				{
					this.SendPropertyChanging();
					this._Taxable = value;
					this.SendPropertyChanged("Taxable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KeepDocumentOnFile", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> KeepDocumentOnFile
		{
			get
			{
				return this._KeepDocumentOnFile;
			}
			set
			{
				if ((this._KeepDocumentOnFile != value))
				{
					this.SendPropertyChanging();
					this._KeepDocumentOnFile = value;
					this.SendPropertyChanged("KeepDocumentOnFile");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes this rowversion the value checked for conflicting edits. AutoSync.Always
		/// reloads it after every insert and update, so the next update compares against the fresh
		/// bytes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		/// <summary>
		/// Address rows whose PartyFK equals this PartyPK. For a party loaded by a data context
		/// with deferred loading, the set is filled on first use, not in the constructor.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Address", Storage="_Addresses", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<Address> Addresses
		{
			get
			{
				return this._Addresses;
			}
			set
			{
				// Assign replaces the set's contents with the given items. detach_Addresses runs
				// for each address that leaves and attach_Addresses for each one that arrives.
				this._Addresses.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on the child's CustomerFK, not PartyFK, yet its attach callback still writes the
		/// child's Party reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_BillPaymentApply", Storage="_BillPaymentApplies", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<BillPaymentApply> BillPaymentApplies
		{
			get
			{
				return this._BillPaymentApplies;
			}
			set
			{
				this._BillPaymentApplies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_BillPaymentCheck", Storage="_BillPaymentChecks", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<BillPaymentCheck> BillPaymentChecks
		{
			get
			{
				return this._BillPaymentChecks;
			}
			set
			{
				this._BillPaymentChecks.Assign(value);
			}
		}
		
		/// <summary>
		/// CustomerAging rows whose CustomerFK is this party.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_CustomerAging", Storage="_CustomerAgings", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<CustomerAging> CustomerAgings
		{
			get
			{
				return this._CustomerAgings;
			}
			set
			{
				this._CustomerAgings.Assign(value);
			}
		}
		
		/// <summary>
		/// CustomerDepositLine rows keyed on CustomerFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_CustomerDepositLine", Storage="_CustomerDepositLines", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<CustomerDepositLine> CustomerDepositLines
		{
			get
			{
				return this._CustomerDepositLines;
			}
			set
			{
				this._CustomerDepositLines.Assign(value);
			}
		}
		
		/// <summary>
		/// CustomerPayment rows keyed on CustomerFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_CustomerPayment", Storage="_CustomerPayments", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<CustomerPayment> CustomerPayments
		{
			get
			{
				return this._CustomerPayments;
			}
			set
			{
				this._CustomerPayments.Assign(value);
			}
		}
		
		/// <summary>
		/// Journal lines keyed on PartyFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_GeneralJournalEntryLine", Storage="_GeneralJournalEntryLines", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<GeneralJournalEntryLine> GeneralJournalEntryLines
		{
			get
			{
				return this._GeneralJournalEntryLines;
			}
			set
			{
				this._GeneralJournalEntryLines.Assign(value);
			}
		}
		
		/// <summary>
		/// Invoices whose BuyerFK is this party. Invoices1 holds those whose CustomerFK is this
		/// party, so a party that fills both roles on one invoice appears in both sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Invoice", Storage="_Invoices", ThisKey="PartyPK", OtherKey="BuyerFK")]
		public EntitySet<Invoice> Invoices
		{
			get
			{
				return this._Invoices;
			}
			set
			{
				this._Invoices.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on CustomerFK. Its callbacks write Party1 on the invoice, not Party.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Invoice1", Storage="_Invoices1", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<Invoice> Invoices1
		{
			get
			{
				return this._Invoices1;
			}
			set
			{
				this._Invoices1.Assign(value);
			}
		}
		
		/// <summary>
		/// InvoiceSalesperson rows whose SalespersonFK is this party.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_InvoiceSalesperson", Storage="_InvoiceSalespersons", ThisKey="PartyPK", OtherKey="SalespersonFK")]
		public EntitySet<InvoiceSalesperson> InvoiceSalespersons
		{
			get
			{
				return this._InvoiceSalespersons;
			}
			set
			{
				this._InvoiceSalespersons.Assign(value);
			}
		}
		
		/// <summary>
		/// Items whose PartyFK points here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Item", Storage="_Items", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<Item> Items
		{
			get
			{
				return this._Items;
			}
			set
			{
				this._Items.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_ItemInventoryWorkSheetItem", Storage="_ItemInventoryWorkSheetItems", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<ItemInventoryWorkSheetItem> ItemInventoryWorkSheetItems
		{
			get
			{
				return this._ItemInventoryWorkSheetItems;
			}
			set
			{
				this._ItemInventoryWorkSheetItems.Assign(value);
			}
		}
		
		/// <summary>
		/// ItemSerialNumber rows keyed on CustomerFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_ItemSerialNumber", Storage="_ItemSerialNumbers", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<ItemSerialNumber> ItemSerialNumbers
		{
			get
			{
				return this._ItemSerialNumbers;
			}
			set
			{
				this._ItemSerialNumbers.Assign(value);
			}
		}
		
		/// <summary>
		/// ItemVendor rows keyed on PartyFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_ItemVendor", Storage="_ItemVendors", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<ItemVendor> ItemVendors
		{
			get
			{
				return this._ItemVendors;
			}
			set
			{
				this._ItemVendors.Assign(value);
			}
		}
		
		/// <summary>
		/// Machines keyed on ManufacturerFK. Machines1 is keyed on VendorFK, so a party that both
		/// makes and sells a machine appears in both sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Machine", Storage="_Machines", ThisKey="PartyPK", OtherKey="ManufacturerFK")]
		public EntitySet<Machine> Machines
		{
			get
			{
				return this._Machines;
			}
			set
			{
				this._Machines.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on VendorFK; its callbacks write Party1 on the machine.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Machine1", Storage="_Machines1", ThisKey="PartyPK", OtherKey="VendorFK")]
		public EntitySet<Machine> Machines1
		{
			get
			{
				return this._Machines1;
			}
			set
			{
				this._Machines1.Assign(value);
			}
		}
		
		/// <summary>
		/// Maintenance items keyed on SupplierFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_MachineMaintenanceRequiredItem", Storage="_MachineMaintenanceRequiredItems", ThisKey="PartyPK", OtherKey="SupplierFK")]
		public EntitySet<MachineMaintenanceRequiredItem> MachineMaintenanceRequiredItems
		{
			get
			{
				return this._MachineMaintenanceRequiredItems;
			}
			set
			{
				this._MachineMaintenanceRequiredItems.Assign(value);
			}
		}
		
		/// <summary>
		/// This set and the next two are all keyed on a ContractorFK column, each in its own
		/// maintenance table.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_MachineMaintenanceSchedule", Storage="_MachineMaintenanceSchedules", ThisKey="PartyPK", OtherKey="ContractorFK")]
		public EntitySet<MachineMaintenanceSchedule> MachineMaintenanceSchedules
		{
			get
			{
				return this._MachineMaintenanceSchedules;
			}
			set
			{
				this._MachineMaintenanceSchedules.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleRequests", ThisKey="PartyPK", OtherKey="ContractorFK")]
		public EntitySet<MachineMaintenanceScheduleRequest> MachineMaintenanceScheduleRequests
		{
			get
			{
				return this._MachineMaintenanceScheduleRequests;
			}
			set
			{
				this._MachineMaintenanceScheduleRequests.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceScheduleWorkOrders", ThisKey="PartyPK", OtherKey="ContractorFK")]
		public EntitySet<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrders
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrders;
			}
			set
			{
				this._MachineMaintenanceScheduleWorkOrders.Assign(value);
			}
		}
		
		/// <summary>
		/// Manifests keyed on PartyFK; Manifests1 covers VendorFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Manifest", Storage="_Manifests", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<Manifest> Manifests
		{
			get
			{
				return this._Manifests;
			}
			set
			{
				this._Manifests.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on VendorFK; its callbacks write Party1 on the manifest.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Manifest1", Storage="_Manifests1", ThisKey="PartyPK", OtherKey="VendorFK")]
		public EntitySet<Manifest> Manifests1
		{
			get
			{
				return this._Manifests1;
			}
			set
			{
				this._Manifests1.Assign(value);
			}
		}
		
		/// <summary>
		/// Drop locations keyed on CustomerFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_ManifestDropLocation", Storage="_ManifestDropLocations", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<ManifestDropLocation> ManifestDropLocations
		{
			get
			{
				return this._ManifestDropLocations;
			}
			set
			{
				this._ManifestDropLocations.Assign(value);
			}
		}
		
		/// <summary>
		/// PartyBuyer rows whose BuyerFK is this party. PartyBuyers1 holds rows whose PartyFK is
		/// this party, so one PartyBuyer row can sit in the sets of two different parties.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PartyBuyer", Storage="_PartyBuyers", ThisKey="PartyPK", OtherKey="BuyerFK")]
		public EntitySet<PartyBuyer> PartyBuyers
		{
			get
			{
				return this._PartyBuyers;
			}
			set
			{
				this._PartyBuyers.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on PartyFK; its callbacks write Party1 on the PartyBuyer.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PartyBuyer1", Storage="_PartyBuyers1", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<PartyBuyer> PartyBuyers1
		{
			get
			{
				return this._PartyBuyers1;
			}
			set
			{
				this._PartyBuyers1.Assign(value);
			}
		}
		
		/// <summary>
		/// Customer group links keyed on PartyFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PartyCustomerGroup", Storage="_PartyCustomerGroups", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<PartyCustomerGroup> PartyCustomerGroups
		{
			get
			{
				return this._PartyCustomerGroups;
			}
			set
			{
				this._PartyCustomerGroups.Assign(value);
			}
		}
		
		/// <summary>
		/// Division links keyed on PartyFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PartyDivision", Storage="_PartyDivisions", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<PartyDivision> PartyDivisions
		{
			get
			{
				return this._PartyDivisions;
			}
			set
			{
				this._PartyDivisions.Assign(value);
			}
		}
		
		/// <summary>
		/// PartySalesperson rows keyed on PartyFK. PartySalespersons1 holds those keyed on
		/// SalespersonFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PartySalesperson", Storage="_PartySalespersons", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<PartySalesperson> PartySalespersons
		{
			get
			{
				return this._PartySalespersons;
			}
			set
			{
				this._PartySalespersons.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on SalespersonFK; its callbacks write Party1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PartySalesperson1", Storage="_PartySalespersons1", ThisKey="PartyPK", OtherKey="SalespersonFK")]
		public EntitySet<PartySalesperson> PartySalespersons1
		{
			get
			{
				return this._PartySalespersons1;
			}
			set
			{
				this._PartySalespersons1.Assign(value);
			}
		}
		
		/// <summary>
		/// PartySupplier rows keyed on PartyFK. PartySuppliers1 holds those keyed on SupplierFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PartySupplier", Storage="_PartySuppliers", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<PartySupplier> PartySuppliers
		{
			get
			{
				return this._PartySuppliers;
			}
			set
			{
				this._PartySuppliers.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on SupplierFK; its callbacks write Party1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PartySupplier1", Storage="_PartySuppliers1", ThisKey="PartyPK", OtherKey="SupplierFK")]
		public EntitySet<PartySupplier> PartySuppliers1
		{
			get
			{
				return this._PartySuppliers1;
			}
			set
			{
				this._PartySuppliers1.Assign(value);
			}
		}
		
		/// <summary>
		/// Pick lists keyed on CustomerFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PickList", Storage="_PickLists", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<PickList> PickLists
		{
			get
			{
				return this._PickLists;
			}
			set
			{
				this._PickLists.Assign(value);
			}
		}
		
		/// <summary>
		/// Projects keyed on PartyFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Project", Storage="_Projects", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<Project> Projects
		{
			get
			{
				return this._Projects;
			}
			set
			{
				this._Projects.Assign(value);
			}
		}
		
		/// <summary>
		/// Purchase orders keyed on CustomerFK, writing Party. The sets with suffix 1 and 2 cover
		/// SupplierFK (Party1) and SalesPersonFK (Party2).
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseOrder", Storage="_PurchaseOrders", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<PurchaseOrder> PurchaseOrders
		{
			get
			{
				return this._PurchaseOrders;
			}
			set
			{
				this._PurchaseOrders.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on SupplierFK; its callbacks write Party1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseOrder1", Storage="_PurchaseOrders1", ThisKey="PartyPK", OtherKey="SupplierFK")]
		public EntitySet<PurchaseOrder> PurchaseOrders1
		{
			get
			{
				return this._PurchaseOrders1;
			}
			set
			{
				this._PurchaseOrders1.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on SalesPersonFK, spelled with a capital P on this table; its callbacks write
		/// Party2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseOrder2", Storage="_PurchaseOrders2", ThisKey="PartyPK", OtherKey="SalesPersonFK")]
		public EntitySet<PurchaseOrder> PurchaseOrders2
		{
			get
			{
				return this._PurchaseOrders2;
			}
			set
			{
				this._PurchaseOrders2.Assign(value);
			}
		}
		
		/// <summary>
		/// Receivings keyed on SupplierFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseOrderReceiving", Storage="_PurchaseOrderReceivings", ThisKey="PartyPK", OtherKey="SupplierFK")]
		public EntitySet<PurchaseOrderReceiving> PurchaseOrderReceivings
		{
			get
			{
				return this._PurchaseOrderReceivings;
			}
			set
			{
				this._PurchaseOrderReceivings.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on ContactFK. PurchaseOrderSuppliers1 holds the SupplierFK side, and its callbacks
		/// write Party1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseOrderSupplier", Storage="_PurchaseOrderSuppliers", ThisKey="PartyPK", OtherKey="ContactFK")]
		public EntitySet<PurchaseOrderSupplier> PurchaseOrderSuppliers
		{
			get
			{
				return this._PurchaseOrderSuppliers;
			}
			set
			{
				this._PurchaseOrderSuppliers.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseOrderSupplier1", Storage="_PurchaseOrderSuppliers1", ThisKey="PartyPK", OtherKey="SupplierFK")]
		public EntitySet<PurchaseOrderSupplier> PurchaseOrderSuppliers1
		{
			get
			{
				return this._PurchaseOrderSuppliers1;
			}
			set
			{
				this._PurchaseOrderSuppliers1.Assign(value);
			}
		}
		
		/// <summary>
		/// RFQs keyed on AwardedToSupplierFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseRFQ", Storage="_PurchaseRFQs", ThisKey="PartyPK", OtherKey="AwardedToSupplierFK")]
		public EntitySet<PurchaseRFQ> PurchaseRFQs
		{
			get
			{
				return this._PurchaseRFQs;
			}
			set
			{
				this._PurchaseRFQs.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on ContactFK; the set with suffix 1 is keyed on SupplierFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseRFQSupplier", Storage="_PurchaseRFQSuppliers", ThisKey="PartyPK", OtherKey="ContactFK")]
		public EntitySet<PurchaseRFQSupplier> PurchaseRFQSuppliers
		{
			get
			{
				return this._PurchaseRFQSuppliers;
			}
			set
			{
				this._PurchaseRFQSuppliers.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseRFQSupplier1", Storage="_PurchaseRFQSuppliers1", ThisKey="PartyPK", OtherKey="SupplierFK")]
		public EntitySet<PurchaseRFQSupplier> PurchaseRFQSuppliers1
		{
			get
			{
				return this._PurchaseRFQSuppliers1;
			}
			set
			{
				this._PurchaseRFQSuppliers1.Assign(value);
			}
		}
		
		/// <summary>
		/// QualityControl refers to a party through four columns. This set covers
		/// CustomerResponsiblePartyFK and writes Party; the sets with suffixes 1, 2 and 3 cover
		/// CustomerFK, ResponsiblePartyFK and VendorFK, writing Party1, Party2 and Party3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QualityControl", Storage="_QualityControls", ThisKey="PartyPK", OtherKey="CustomerResponsiblePartyFK")]
		public EntitySet<QualityControl> QualityControls
		{
			get
			{
				return this._QualityControls;
			}
			set
			{
				this._QualityControls.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QualityControl1", Storage="_QualityControls1", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<QualityControl> QualityControls1
		{
			get
			{
				return this._QualityControls1;
			}
			set
			{
				this._QualityControls1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QualityControl2", Storage="_QualityControls2", ThisKey="PartyPK", OtherKey="ResponsiblePartyFK")]
		public EntitySet<QualityControl> QualityControls2
		{
			get
			{
				return this._QualityControls2;
			}
			set
			{
				this._QualityControls2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QualityControl3", Storage="_QualityControls3", ThisKey="PartyPK", OtherKey="VendorFK")]
		public EntitySet<QualityControl> QualityControls3
		{
			get
			{
				return this._QualityControls3;
			}
			set
			{
				this._QualityControls3.Assign(value);
			}
		}
		
		/// <summary>
		/// Quotes keyed on CustomerFK; Quotes1 covers SalespersonFK and writes Party1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Quote", Storage="_Quotes", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<Quote> Quotes
		{
			get
			{
				return this._Quotes;
			}
			set
			{
				this._Quotes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Quote1", Storage="_Quotes1", ThisKey="PartyPK", OtherKey="SalespersonFK")]
		public EntitySet<Quote> Quotes1
		{
			get
			{
				return this._Quotes1;
			}
			set
			{
				this._Quotes1.Assign(value);
			}
		}
		
		/// <summary>
		/// Quote assemblies keyed on PartyFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QuoteAssembly", Storage="_QuoteAssemblies", ThisKey="PartyPK", OtherKey="PartyFK")]
		public EntitySet<QuoteAssembly> QuoteAssemblies
		{
			get
			{
				return this._QuoteAssemblies;
			}
			set
			{
				this._QuoteAssemblies.Assign(value);
			}
		}
		
		/// <summary>
		/// QuoteBuyer rows keyed on BuyerFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QuoteBuyer", Storage="_QuoteBuyers", ThisKey="PartyPK", OtherKey="BuyerFK")]
		public EntitySet<QuoteBuyer> QuoteBuyers
		{
			get
			{
				return this._QuoteBuyers;
			}
			set
			{
				this._QuoteBuyers.Assign(value);
			}
		}
		
		/// <summary>
		/// QuoteSalesperson rows keyed on SalespersonFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QuoteSalesperson", Storage="_QuoteSalespersons", ThisKey="PartyPK", OtherKey="SalespersonFK")]
		public EntitySet<QuoteSalesperson> QuoteSalespersons
		{
			get
			{
				return this._QuoteSalespersons;
			}
			set
			{
				this._QuoteSalespersons.Assign(value);
			}
		}
		
		/// <summary>
		/// Requests for quote keyed on BuyerFK. The sets with suffixes 1 and 2 cover CustomerFK and
		/// SalespersonFK, writing Party1 and Party2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_RequestForQuote", Storage="_RequestForQuotes", ThisKey="PartyPK", OtherKey="BuyerFK")]
		public EntitySet<RequestForQuote> RequestForQuotes
		{
			get
			{
				return this._RequestForQuotes;
			}
			set
			{
				this._RequestForQuotes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_RequestForQuote1", Storage="_RequestForQuotes1", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<RequestForQuote> RequestForQuotes1
		{
			get
			{
				return this._RequestForQuotes1;
			}
			set
			{
				this._RequestForQuotes1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_RequestForQuote2", Storage="_RequestForQuotes2", ThisKey="PartyPK", OtherKey="SalespersonFK")]
		public EntitySet<RequestForQuote> RequestForQuotes2
		{
			get
			{
				return this._RequestForQuotes2;
			}
			set
			{
				this._RequestForQuotes2.Assign(value);
			}
		}
		
		/// <summary>
		/// Routers keyed on CustomerFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Router", Storage="_Routers", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<Router> Routers
		{
			get
			{
				return this._Routers;
			}
			set
			{
				this._Routers.Assign(value);
			}
		}
		
		/// <summary>
		/// Router work centers keyed on SupplierFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_RouterWorkCenter", Storage="_RouterWorkCenters", ThisKey="PartyPK", OtherKey="SupplierFK")]
		public EntitySet<RouterWorkCenter> RouterWorkCenters
		{
			get
			{
				return this._RouterWorkCenters;
			}
			set
			{
				this._RouterWorkCenters.Assign(value);
			}
		}
		
		/// <summary>
		/// Sales orders keyed on BuyerFK; SalesOrders1 covers CustomerFK and writes Party1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_SalesOrder", Storage="_SalesOrders", ThisKey="PartyPK", OtherKey="BuyerFK")]
		public EntitySet<SalesOrder> SalesOrders
		{
			get
			{
				return this._SalesOrders;
			}
			set
			{
				this._SalesOrders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_SalesOrder1", Storage="_SalesOrders1", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<SalesOrder> SalesOrders1
		{
			get
			{
				return this._SalesOrders1;
			}
			set
			{
				this._SalesOrders1.Assign(value);
			}
		}
		
		/// <summary>
		/// Sales order lines keyed on CustomerFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_SalesOrderLine", Storage="_SalesOrderLines", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines
		{
			get
			{
				return this._SalesOrderLines;
			}
			set
			{
				this._SalesOrderLines.Assign(value);
			}
		}
		
		/// <summary>
		/// Keyed on SalesPersonFK, with a capital P on this table.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_SalesOrderSalesperson", Storage="_SalesOrderSalespersons", ThisKey="PartyPK", OtherKey="SalesPersonFK")]
		public EntitySet<SalesOrderSalesperson> SalesOrderSalespersons
		{
			get
			{
				return this._SalesOrderSalespersons;
			}
			set
			{
				this._SalesOrderSalespersons.Assign(value);
			}
		}
		
		/// <summary>
		/// Supplier aging rows keyed on SupplierFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_SupplierAging", Storage="_SupplierAgings", ThisKey="PartyPK", OtherKey="SupplierFK")]
		public EntitySet<SupplierAging> SupplierAgings
		{
			get
			{
				return this._SupplierAgings;
			}
			set
			{
				this._SupplierAgings.Assign(value);
			}
		}
		
		/// <summary>
		/// Work orders keyed on CustomerFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_WorkOrder", Storage="_WorkOrders", ThisKey="PartyPK", OtherKey="CustomerFK")]
		public EntitySet<WorkOrder> WorkOrders
		{
			get
			{
				return this._WorkOrders;
			}
			set
			{
				this._WorkOrders.Assign(value);
			}
		}
		
		/// <summary>
		/// Work order assemblies keyed on SupplierFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_WorkOrderAssembly", Storage="_WorkOrderAssemblies", ThisKey="PartyPK", OtherKey="SupplierFK")]
		public EntitySet<WorkOrderAssembly> WorkOrderAssemblies
		{
			get
			{
				return this._WorkOrderAssemblies;
			}
			set
			{
				this._WorkOrderAssemblies.Assign(value);
			}
		}
		
		/// <summary>
		/// Issuings keyed on VendorFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_WorkOrderIssuing", Storage="_WorkOrderIssuings", ThisKey="PartyPK", OtherKey="VendorFK")]
		public EntitySet<WorkOrderIssuing> WorkOrderIssuings
		{
			get
			{
				return this._WorkOrderIssuings;
			}
			set
			{
				this._WorkOrderIssuings.Assign(value);
			}
		}
		
		/// <summary>
		/// Reached through CurrencyCodeFK. The getter returns whatever currency is loaded or
		/// assigned, or null when none is.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_Party", Storage="_CurrencyCode", ThisKey="CurrencyCodeFK", OtherKey="CurrencyCodePK", IsForeignKey=true)]
		public CurrencyCode CurrencyCode
		{
			get
			{
				return this._CurrencyCode.Entity;
			}
			set
			{
				// The old value is captured before anything changes, so the old currency can be
				// told to drop this party.
				CurrencyCode previousValue = this._CurrencyCode.Entity;
				// The second test lets the first assignment run even when it matches what the
				// getter returns, as with null over a never-loaded reference. That marks the
				// reference as assigned and writes the key.
				if (((previousValue != value) 
							|| (this._CurrencyCode.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Entity is cleared before Remove. If removal on the other side calls back
					// into this setter, the setter finds nothing to change and stops instead of
					// recursing.
					if ((previousValue != null))
					{
						this._CurrencyCode.Entity = null;
						// Removes this party from the old currency's own Parties collection, so
						// both ends of the link agree.
						previousValue.Parties.Remove(this);
					}
					// Entity is set before Add for the same reason: a call back into this setter
					// sees the new value already in place.
					this._CurrencyCode.Entity = value;
					if ((value != null))
					{
						value.Parties.Add(this);
						// Keeps the key equal to the referenced row's key; assigning a currency
						// whose CurrencyCodePK is 3 leaves CurrencyCodeFK at 3.
						this._CurrencyCodeFK = value.CurrencyCodePK;
					}
					else
					{
						// Assigning null clears the key too, so the row is saved with no currency.
						this._CurrencyCodeFK = default(Nullable<int>);
					}
					// Only "CurrencyCode" is announced. The key field is written directly, so no
					// separate notice is raised for CurrencyCodeFK.
					this.SendPropertyChanged("CurrencyCode");
				}
			}
		}
		
		/// <summary>
		/// Follows the same steps as CurrencyCode, using Discount.Parties and DiscountPK; assigning
		/// null leaves DiscountFK null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Discount_Party", Storage="_Discount", ThisKey="DiscountFK", OtherKey="DiscountPK", IsForeignKey=true)]
		public Discount Discount
		{
			get
			{
				return this._Discount.Entity;
			}
			set
			{
				Discount previousValue = this._Discount.Entity;
				if (((previousValue != value) 
							|| (this._Discount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Discount.Entity = null;
						previousValue.Parties.Remove(this);
					}
					this._Discount.Entity = value;
					if ((value != null))
					{
						value.Parties.Add(this);
						this._DiscountFK = value.DiscountPK;
					}
					else
					{
						this._DiscountFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Discount");
				}
			}
		}
		
		/// <summary>
		/// Backed by HardwareCertificationFK and paired with CertificationType.Parties;
		/// HardwareCertification is a second name for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_Party", Storage="_CertificationType", ThisKey="HardwareCertificationFK", OtherKey="CertificationTypePK", IsForeignKey=true)]
		public CertificationType CertificationType
		{
			get
			{
				return this._CertificationType.Entity;
			}
			set
			{
				CertificationType previousValue = this._CertificationType.Entity;
				if (((previousValue != value) 
							|| (this._CertificationType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CertificationType.Entity = null;
						previousValue.Parties.Remove(this);
					}
					this._CertificationType.Entity = value;
					if ((value != null))
					{
						value.Parties.Add(this);
						this._HardwareCertificationFK = value.CertificationTypePK;
					}
					else
					{
						this._HardwareCertificationFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CertificationType");
				}
			}
		}
		
		/// <summary>
		/// Uses Parties1 on the certification row, not Parties, because this link runs through
		/// MaterialCertificationFK and each link keeps its own back collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_Party1", Storage="_CertificationType1", ThisKey="MaterialCertificationFK", OtherKey="CertificationTypePK", IsForeignKey=true)]
		public CertificationType CertificationType1
		{
			get
			{
				return this._CertificationType1.Entity;
			}
			set
			{
				CertificationType previousValue = this._CertificationType1.Entity;
				if (((previousValue != value) 
							|| (this._CertificationType1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CertificationType1.Entity = null;
						previousValue.Parties1.Remove(this);
					}
					this._CertificationType1.Entity = value;
					if ((value != null))
					{
						value.Parties1.Add(this);
						this._MaterialCertificationFK = value.CertificationTypePK;
					}
					else
					{
						this._MaterialCertificationFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CertificationType1");
				}
			}
		}
		
		/// <summary>
		/// Follows the same steps through OrganizationFK and Organization.Parties.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Organization_Party", Storage="_Organization", ThisKey="OrganizationFK", OtherKey="OrganizationPK", IsForeignKey=true)]
		public Organization Organization
		{
			get
			{
				return this._Organization.Entity;
			}
			set
			{
				Organization previousValue = this._Organization.Entity;
				if (((previousValue != value) 
							|| (this._Organization.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Organization.Entity = null;
						previousValue.Parties.Remove(this);
					}
					this._Organization.Entity = value;
					if ((value != null))
					{
						value.Parties.Add(this);
						this._OrganizationFK = value.OrganizationPK;
					}
					else
					{
						this._OrganizationFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Organization");
				}
			}
		}
		
		/// <summary>
		/// Runs through OutsideProcessingCertificationFK and uses Parties2 on the certification
		/// row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_Party2", Storage="_CertificationType2", ThisKey="OutsideProcessingCertificationFK", OtherKey="CertificationTypePK", IsForeignKey=true)]
		public CertificationType CertificationType2
		{
			get
			{
				return this._CertificationType2.Entity;
			}
			set
			{
				CertificationType previousValue = this._CertificationType2.Entity;
				if (((previousValue != value) 
							|| (this._CertificationType2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CertificationType2.Entity = null;
						previousValue.Parties2.Remove(this);
					}
					this._CertificationType2.Entity = value;
					if ((value != null))
					{
						value.Parties2.Add(this);
						this._OutsideProcessingCertificationFK = value.CertificationTypePK;
					}
					else
					{
						this._OutsideProcessingCertificationFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CertificationType2");
				}
			}
		}
		
		/// <summary>
		/// Follows the same steps through PaymentMethodFK and PaymentMethodPK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentMethod_Party", Storage="_PaymentMethod", ThisKey="PaymentMethodFK", OtherKey="PaymentMethodPK", IsForeignKey=true)]
		public PaymentMethod PaymentMethod
		{
			get
			{
				return this._PaymentMethod.Entity;
			}
			set
			{
				PaymentMethod previousValue = this._PaymentMethod.Entity;
				if (((previousValue != value) 
							|| (this._PaymentMethod.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PaymentMethod.Entity = null;
						previousValue.Parties.Remove(this);
					}
					this._PaymentMethod.Entity = value;
					if ((value != null))
					{
						value.Parties.Add(this);
						this._PaymentMethodFK = value.PaymentMethodPK;
					}
					else
					{
						this._PaymentMethodFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PaymentMethod");
				}
			}
		}
		
		/// <summary>
		/// Follows the same steps through QualityLevelFK and QualityLevelPK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QualityLevel_Party", Storage="_QualityLevel", ThisKey="QualityLevelFK", OtherKey="QualityLevelPK", IsForeignKey=true)]
		public QualityLevel QualityLevel
		{
			get
			{
				return this._QualityLevel.Entity;
			}
			set
			{
				QualityLevel previousValue = this._QualityLevel.Entity;
				if (((previousValue != value) 
							|| (this._QualityLevel.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._QualityLevel.Entity = null;
						previousValue.Parties.Remove(this);
					}
					this._QualityLevel.Entity = value;
					if ((value != null))
					{
						value.Parties.Add(this);
						this._QualityLevelFK = value.QualityLevelPK;
					}
					else
					{
						this._QualityLevelFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("QualityLevel");
				}
			}
		}
		
		/// <summary>
		/// Follows the same steps through ShipViaFK and ShipViaPK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShipVia_Party", Storage="_ShipVia", ThisKey="ShipViaFK", OtherKey="ShipViaPK", IsForeignKey=true)]
		public ShipVia ShipVia
		{
			get
			{
				return this._ShipVia.Entity;
			}
			set
			{
				ShipVia previousValue = this._ShipVia.Entity;
				if (((previousValue != value) 
							|| (this._ShipVia.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ShipVia.Entity = null;
						previousValue.Parties.Remove(this);
					}
					this._ShipVia.Entity = value;
					if ((value != null))
					{
						value.Parties.Add(this);
						this._ShipViaFK = value.ShipViaPK;
					}
					else
					{
						this._ShipViaFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ShipVia");
				}
			}
		}
		
		/// <summary>
		/// Follows the same steps through TermFK and TermPK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Term_Party", Storage="_Term", ThisKey="TermFK", OtherKey="TermPK", IsForeignKey=true)]
		public Term Term
		{
			get
			{
				return this._Term.Entity;
			}
			set
			{
				Term previousValue = this._Term.Entity;
				if (((previousValue != value) 
							|| (this._Term.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Term.Entity = null;
						previousValue.Parties.Remove(this);
					}
					this._Term.Entity = value;
					if ((value != null))
					{
						value.Parties.Add(this);
						this._TermFK = value.TermPK;
					}
					else
					{
						this._TermFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Term");
				}
			}
		}
		
		/// <summary>
		/// Writes EstimatorFK from UserPK. The user's Parties collection lists parties linked this
		/// way; Estimator is a second name for this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Party", Storage="_User", ThisKey="EstimatorFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.Parties.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.Parties.Add(this);
						this._EstimatorFK = value.UserPK;
					}
					else
					{
						this._EstimatorFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Overrides the base Id with PartyPK, so a party reads 0 until its insert fills in the
		/// identity. Setting Id goes through the PartyPK setter and its notices.
		/// </summary>
		public override int Id
		{
			get {
				return this.PartyPK;
					}
			set {
				this.PartyPK = value;
					}
		}
		
		/// <summary>
		/// Notices are raised under the name "CertificationType", not "HardwareCertification". A
		/// binding that listens for this name receives no PropertyChanged.
		/// </summary>
		public CertificationType HardwareCertification
		{
			get {
				return this.CertificationType;
					}
			set {
				this.CertificationType = value;
					}
		}
		
		/// <summary>
		/// Delegates to CertificationType1; its notices carry that name.
		/// </summary>
		public CertificationType MaterialCertification
		{
			get {
				return this.CertificationType1;
					}
			set {
				this.CertificationType1 = value;
					}
		}
		
		/// <summary>
		/// Delegates to CertificationType2; its notices carry that name.
		/// </summary>
		public CertificationType OutsideProcessingCertification
		{
			get {
				return this.CertificationType2;
					}
			set {
				this.CertificationType2 = value;
					}
		}
		
		/// <summary>
		/// Delegates to User, whose setter writes EstimatorFK; its notices carry the name "User".
		/// </summary>
		public User Estimator
		{
			get {
				return this.User;
					}
			set {
				this.User = value;
					}
		}
		/// <summary>
		/// Not mapped to any column, so the data context neither loads nor saves it. It holds 0
		/// until a caller sets it, and setting it raises no notice.
		/// </summary>
		public decimal BalanceTotal { get; set; }
		
    /// <summary>
    /// Assigning any list, even the one already held, also resets the deleted list. Assign first,
    /// before any deletes that must be kept.
    /// </summary>
    public ObservableCollection<Address> AddressList
    {
      get { return _addressList; }
      set
      {
        _addressList = value;
        // A null list makes the deleted list null too. After that, AddAddress, ReplaceAddress and
        // DeleteAddress throw NullReferenceException until a list is assigned again.
        if ( _addressList != null )
          _deletedAddressList = new ObservableCollection<Address>();
        else
          _deletedAddressList = null;
      }
    }

    /// <summary>
    /// There is no setter here; the list is replaced only through AddressList.
    /// </summary>
    public ObservableCollection<Address> DeletedAddressList
    {
      get { return _deletedAddressList; }
    }

    /// <summary>
    /// Changes the working list only; Addresses is untouched. A second add of the same address is
    /// accepted, since ObservableCollection allows repeats.
    /// </summary>
    public void AddAddress( Address address )
    {
      this.AddressList.Add( address );
    }

    /// <summary>
    /// Puts newAddress in the position oldAddress held, keeping the order for anything bound to the
    /// list.
    /// </summary>
    public void ReplaceAddress( Address oldAddress, Address newAddress )
    {
		 // oldAddress must be in the list. IndexOf returns -1 for a missing item, and RemoveAt(-1)
		 // throws ArgumentOutOfRangeException. With duplicates, only the first occurrence is
		 // replaced.
		 int index = this.AddressList.IndexOf( oldAddress );
      this.AddressList.RemoveAt( index );
		
      // An old address with Id 0 is also dropped from Addresses, which runs detach_Addresses and
      // clears its Party. One with a nonzero Id stays in Addresses, and in neither case is it
      // added to DeletedAddressList.
      if ( oldAddress.Id == 0 && Addresses != null )
        this.Addresses.Remove( oldAddress );
      // Inserting at the saved index keeps the order; replacing the second of three addresses puts
      // the new one back at index 1.
      this.AddressList.Insert( index, newAddress );
    }

    public void DeleteAddress( Address address )
    {
      // The address is recorded before removal, whether or not the list held it. Deleting the same
      // address twice records it twice, while Remove simply returns false the second time.
      this.DeletedAddressList.Add( address );
      this.AddressList.Remove( address );
		
      // An address with Id 0 also leaves Addresses, and detach_Addresses clears its Party; one
      // with a nonzero Id stays there.
      if ( address.Id == 0 && Addresses != null )
        this.Addresses.Remove( address );
			
    }
    
    /// <summary>
    /// Assigning this resets DeletedPartyBuyerList to a new empty list, or to null for a null list,
    /// which makes the buyer methods throw.
    /// </summary>
    public ObservableCollection<PartyBuyer> PartyBuyerList
    {
      get { return _partyBuyerList; }
      set
      {
        _partyBuyerList = value;
        if ( _partyBuyerList != null )
          _deletedPartyBuyerList = new ObservableCollection<PartyBuyer>();
        else
          _deletedPartyBuyerList = null;
      }
    }

    public ObservableCollection<PartyBuyer> DeletedPartyBuyerList
    {
      get { return _deletedPartyBuyerList; }
    }

    /// <summary>
    /// Adds to the working list only; the PartyBuyers set is not touched.
    /// </summary>
    public void AddPartyBuyer( PartyBuyer partyBuyer )
    {
      this.PartyBuyerList.Add( partyBuyer );
    }

    /// <summary>
    /// Requires oldPartyBuyer to be in the list, or RemoveAt(-1) throws. With Id 0 it also leaves
    /// PartyBuyers, and the detach callback clears its Party reference.
    /// </summary>
    public void ReplacePartyBuyer( PartyBuyer oldPartyBuyer, PartyBuyer newPartyBuyer )
    {
		 int index = this.PartyBuyerList.IndexOf( oldPartyBuyer );
      this.PartyBuyerList.RemoveAt( index );
		
      if ( oldPartyBuyer.Id == 0 && PartyBuyers != null )
        this.PartyBuyers.Remove( oldPartyBuyer );
      this.PartyBuyerList.Insert( index, newPartyBuyer );
    }

    public void DeletePartyBuyer( PartyBuyer partyBuyer )
    {
      // Recorded in the deleted list before removal, including a buyer with Id 0, which is then
      // also taken out of PartyBuyers.
      this.DeletedPartyBuyerList.Add( partyBuyer );
      this.PartyBuyerList.Remove( partyBuyer );
		
      if ( partyBuyer.Id == 0 && PartyBuyers != null )
        this.PartyBuyers.Remove( partyBuyer );
			
    }
    
    /// <summary>
    /// Assigning this resets DeletedPartyCustomerGroupList in the same way as the other list
    /// setters.
    /// </summary>
    public ObservableCollection<PartyCustomerGroup> PartyCustomerGroupList
    {
      get { return _partyCustomerGroupList; }
      set
      {
        _partyCustomerGroupList = value;
        if ( _partyCustomerGroupList != null )
          _deletedPartyCustomerGroupList = new ObservableCollection<PartyCustomerGroup>();
        else
          _deletedPartyCustomerGroupList = null;
      }
    }

    public ObservableCollection<PartyCustomerGroup> DeletedPartyCustomerGroupList
    {
      get { return _deletedPartyCustomerGroupList; }
    }

    public void AddPartyCustomerGroup( PartyCustomerGroup customerGroup )
    {
      this.PartyCustomerGroupList.Add( customerGroup );
    }

    /// <summary>
    /// The new group takes the old one's index. The old group must be present, and with Id 0 it
    /// also leaves PartyCustomerGroups.
    /// </summary>
    public void ReplacePartyCustomerGroup( PartyCustomerGroup oldPartyCustomerGroup, PartyCustomerGroup newPartyCustomerGroup )
    {
		 int index = this.PartyCustomerGroupList.IndexOf( oldPartyCustomerGroup );
      this.PartyCustomerGroupList.RemoveAt( index );
		
      if ( oldPartyCustomerGroup.Id == 0 && PartyCustomerGroups != null )
        this.PartyCustomerGroups.Remove( oldPartyCustomerGroup );
      this.PartyCustomerGroupList.Insert( index, newPartyCustomerGroup );
    }

    public void DeletePartyCustomerGroup( PartyCustomerGroup customerGroup )
    {
      // Deleting the same group twice records it twice here.
      this.DeletedPartyCustomerGroupList.Add( customerGroup );
      this.PartyCustomerGroupList.Remove( customerGroup );
		
      // With Id 0 the group is detached from PartyCustomerGroups, which nulls its Party; a nonzero
      // Id leaves it attached.
      if ( customerGroup.Id == 0 && PartyCustomerGroups != null )
        this.PartyCustomerGroups.Remove( customerGroup );
			
    }
    
    /// <summary>
    /// Follows the same assign-and-reset pattern for divisions; a null list nulls
    /// DeletedPartyDivisionList.
    /// </summary>
    public ObservableCollection<PartyDivision> PartyDivisionList
    {
      get { return _partyDivisionList; }
      set
      {
        _partyDivisionList = value;
        if ( _partyDivisionList != null )
          _deletedPartyDivisionList = new ObservableCollection<PartyDivision>();
        else
          _deletedPartyDivisionList = null;
      }
    }

    public ObservableCollection<PartyDivision> DeletedPartyDivisionList
    {
      get { return _deletedPartyDivisionList; }
    }

    public void AddPartyDivision( PartyDivision partyDivision )
    {
      this.PartyDivisionList.Add( partyDivision );
    }

    /// <summary>
    /// The old division must be in the list, or RemoveAt throws; one with Id 0 also leaves
    /// PartyDivisions.
    /// </summary>
    public void ReplacePartyDivision( PartyDivision oldPartyDivision, PartyDivision newPartyDivision )
    {
		 int index = this.PartyDivisionList.IndexOf( oldPartyDivision );
      this.PartyDivisionList.RemoveAt( index );
		
      if ( oldPartyDivision.Id == 0 && PartyDivisions != null )
        this.PartyDivisions.Remove( oldPartyDivision );
      this.PartyDivisionList.Insert( index, newPartyDivision );
    }

    /// <summary>
    /// Records the division as deleted, drops it from the working list, and detaches it from
    /// PartyDivisions if its Id is 0.
    /// </summary>
    public void DeletePartyDivision( PartyDivision partyDivision )
    {
      this.DeletedPartyDivisionList.Add( partyDivision );
      this.PartyDivisionList.Remove( partyDivision );
		
      if ( partyDivision.Id == 0 && PartyDivisions != null )
        this.PartyDivisions.Remove( partyDivision );
			
    }
    
    /// <summary>
    /// The salesperson working list and its deleted list are reset together when this is assigned.
    /// </summary>
    public ObservableCollection<PartySalesperson> PartySalespersonList
    {
      get { return _partySalespersonList; }
      set
      {
        _partySalespersonList = value;
        if ( _partySalespersonList != null )
          _deletedPartySalespersonList = new ObservableCollection<PartySalesperson>();
        else
          _deletedPartySalespersonList = null;
      }
    }

    public ObservableCollection<PartySalesperson> DeletedPartySalespersonList
    {
      get { return _deletedPartySalespersonList; }
    }

    public void AddPartySalesperson( PartySalesperson partySalesperson )
    {
      this.PartySalespersonList.Add( partySalesperson );
    }

    /// <summary>
    /// Acts on PartySalespersons, the set keyed on PartyFK, when the old row's Id is 0; the index
    /// lookup needs the old row to be present.
    /// </summary>
    public void ReplacePartySalesperson( PartySalesperson oldPartySalesperson, PartySalesperson newPartySalesperson )
    {
		 int index = this.PartySalespersonList.IndexOf( oldPartySalesperson );
      this.PartySalespersonList.RemoveAt( index );
		
      if ( oldPartySalesperson.Id == 0 && PartySalespersons != null )
        this.PartySalespersons.Remove( oldPartySalesperson );
      this.PartySalespersonList.Insert( index, newPartySalesperson );
    }

    /// <summary>
    /// The deleted record comes first. A row with Id 0 then also leaves PartySalespersons, whose
    /// detach callback writes null to its Party.
    /// </summary>
    public void DeletePartySalesperson( PartySalesperson partySalesperson )
    {
      this.DeletedPartySalespersonList.Add( partySalesperson );
      this.PartySalespersonList.Remove( partySalesperson );
		
      if ( partySalesperson.Id == 0 && PartySalespersons != null )
        this.PartySalespersons.Remove( partySalesperson );
			
    }
    
    /// <summary>
    /// Assigning this list resets DeletedPartySupplierList, or nulls it for a null list.
    /// </summary>
    public ObservableCollection<PartySupplier> PartySupplierList
    {
      get { return _partySupplierList; }
      set
      {
        _partySupplierList = value;
        if ( _partySupplierList != null )
          _deletedPartySupplierList = new ObservableCollection<PartySupplier>();
        else
          _deletedPartySupplierList = null;
      }
    }

    public ObservableCollection<PartySupplier> DeletedPartySupplierList
    {
      get { return _deletedPartySupplierList; }
    }

    public void AddPartySupplier( PartySupplier partySupplier )
    {
      this.PartySupplierList.Add( partySupplier );
    }

    /// <summary>
    /// Acts on PartySuppliers, the set keyed on PartyFK, when the old row's Id is 0; a missing old
    /// row makes RemoveAt(-1) throw.
    /// </summary>
    public void ReplacePartySupplier( PartySupplier oldPartySupplier, PartySupplier newPartySupplier )
    {
		 int index = this.PartySupplierList.IndexOf( oldPartySupplier );
      this.PartySupplierList.RemoveAt( index );
		
      if ( oldPartySupplier.Id == 0 && PartySuppliers != null )
        this.PartySuppliers.Remove( oldPartySupplier );
      this.PartySupplierList.Insert( index, newPartySupplier );
    }

    /// <summary>
    /// Records the supplier as deleted, removes it from the list, and for Id 0 detaches it from
    /// PartySuppliers.
    /// </summary>
    public void DeletePartySupplier( PartySupplier partySupplier )
    {
      this.DeletedPartySupplierList.Add( partySupplier );
      this.PartySupplierList.Remove( partySupplier );
		
      if ( partySupplier.Id == 0 && PartySuppliers != null )
        this.PartySuppliers.Remove( partySupplier );
			
    }
    
		/// <summary>
		/// Raised with the shared empty-named args before each column or reference write, and again
		/// by every attach and detach callback.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each column or reference write, carrying that member's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a derived class can extend it. An override that skips this body stops the
		/// change tracker from hearing about changes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notice, each call builds new args that carry the member name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the Addresses set when an address joins it. It announces a change on this
		/// party, then points the address's Party reference here, so both ends of the link agree.
		/// </summary>
		private void attach_Addresses(Address entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		/// <summary>
		/// Called when an address leaves the set, whether through Remove, Assign or the list
		/// methods above. Clearing Party cuts the link from the child's side.
		/// </summary>
		private void detach_Addresses(Address entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Runs when a BillPaymentApply joins BillPaymentApplies. It writes the child's Party even
		/// though that set is keyed on CustomerFK.
		/// </summary>
		private void attach_BillPaymentApplies(BillPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_BillPaymentApplies(BillPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_BillPaymentChecks(BillPaymentCheck entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_BillPaymentChecks(BillPaymentCheck entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Sets the back reference for CustomerAgings; the matching detach writes null there.
		/// </summary>
		private void attach_CustomerAgings(CustomerAging entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_CustomerAgings(CustomerAging entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_CustomerDepositLines(CustomerDepositLine entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_CustomerDepositLines(CustomerDepositLine entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Sets the back reference for CustomerPayments.
		/// </summary>
		private void attach_CustomerPayments(CustomerPayment entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_CustomerPayments(CustomerPayment entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_GeneralJournalEntryLines(GeneralJournalEntryLine entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_GeneralJournalEntryLines(GeneralJournalEntryLine entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Invoices writes the invoice's Party, while Invoices1 writes Party1, so these two
		/// callbacks must not be swapped.
		/// </summary>
		private void attach_Invoices(Invoice entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_Invoices(Invoice entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1, the back reference this callback keeps for the Invoices1 set.
		/// </summary>
		private void attach_Invoices1(Invoice entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_Invoices1(Invoice entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		/// <summary>
		/// Sets the back reference for InvoiceSalespersons.
		/// </summary>
		private void attach_InvoiceSalespersons(InvoiceSalesperson entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_InvoiceSalespersons(InvoiceSalesperson entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Sets the Party reference on an Item added to Items.
		/// </summary>
		private void attach_Items(Item entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_Items(Item entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_ItemInventoryWorkSheetItems(ItemInventoryWorkSheetItem entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_ItemInventoryWorkSheetItems(ItemInventoryWorkSheetItem entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Sets the back reference for ItemSerialNumbers.
		/// </summary>
		private void attach_ItemSerialNumbers(ItemSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_ItemSerialNumbers(ItemSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_ItemVendors(ItemVendor entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_ItemVendors(ItemVendor entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Machines writes the machine's Party, while Machines1 writes Party1.
		/// </summary>
		private void attach_Machines(Machine entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_Machines(Machine entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for the Machines1 set.
		/// </summary>
		private void attach_Machines1(Machine entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_Machines1(Machine entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		private void attach_MachineMaintenanceRequiredItems(MachineMaintenanceRequiredItem entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_MachineMaintenanceRequiredItems(MachineMaintenanceRequiredItem entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Sets the back reference for MachineMaintenanceSchedules; the request and work order sets
		/// below work the same way.
		/// </summary>
		private void attach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Manifests writes Party, while Manifests1 writes Party1.
		/// </summary>
		private void attach_Manifests(Manifest entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_Manifests(Manifest entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for the Manifests1 set.
		/// </summary>
		private void attach_Manifests1(Manifest entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_Manifests1(Manifest entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		private void attach_ManifestDropLocations(ManifestDropLocation entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_ManifestDropLocations(ManifestDropLocation entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// PartyBuyers writes Party on the PartyBuyer, while PartyBuyers1 writes Party1. Removing a
		/// buyer with Id 0 through the list methods runs the detach below it.
		/// </summary>
		private void attach_PartyBuyers(PartyBuyer entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_PartyBuyers(PartyBuyer entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for the PartyBuyers1 set.
		/// </summary>
		private void attach_PartyBuyers1(PartyBuyer entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_PartyBuyers1(PartyBuyer entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		/// <summary>
		/// Sets Party on a PartyCustomerGroup; DeletePartyCustomerGroup reaches the detach below
		/// for rows with Id 0.
		/// </summary>
		private void attach_PartyCustomerGroups(PartyCustomerGroup entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_PartyCustomerGroups(PartyCustomerGroup entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Sets Party on a PartyDivision added to PartyDivisions.
		/// </summary>
		private void attach_PartyDivisions(PartyDivision entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_PartyDivisions(PartyDivision entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// PartySalespersons writes Party, while PartySalespersons1 writes Party1.
		/// </summary>
		private void attach_PartySalespersons(PartySalesperson entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_PartySalespersons(PartySalesperson entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for the PartySalespersons1 set.
		/// </summary>
		private void attach_PartySalespersons1(PartySalesperson entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_PartySalespersons1(PartySalesperson entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		/// <summary>
		/// PartySuppliers writes Party, while PartySuppliers1 writes Party1.
		/// </summary>
		private void attach_PartySuppliers(PartySupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_PartySuppliers(PartySupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for the PartySuppliers1 set.
		/// </summary>
		private void attach_PartySuppliers1(PartySupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_PartySuppliers1(PartySupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		/// <summary>
		/// Sets the back reference for PickLists.
		/// </summary>
		private void attach_PickLists(PickList entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_PickLists(PickList entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_Projects(Project entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_Projects(Project entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// The three purchase order sets write Party, Party1 and Party2 respectively; each detach
		/// clears the same one.
		/// </summary>
		private void attach_PurchaseOrders(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_PurchaseOrders(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for PurchaseOrders1.
		/// </summary>
		private void attach_PurchaseOrders1(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_PurchaseOrders1(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		/// <summary>
		/// Writes Party2 for PurchaseOrders2.
		/// </summary>
		private void attach_PurchaseOrders2(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party2 = this;
		}
		
		private void detach_PurchaseOrders2(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party2 = null;
		}
		
		private void attach_PurchaseOrderReceivings(PurchaseOrderReceiving entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_PurchaseOrderReceivings(PurchaseOrderReceiving entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// PurchaseOrderSuppliers writes Party, while the set with suffix 1 writes Party1.
		/// </summary>
		private void attach_PurchaseOrderSuppliers(PurchaseOrderSupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_PurchaseOrderSuppliers(PurchaseOrderSupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for PurchaseOrderSuppliers1.
		/// </summary>
		private void attach_PurchaseOrderSuppliers1(PurchaseOrderSupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_PurchaseOrderSuppliers1(PurchaseOrderSupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		/// <summary>
		/// Sets the back reference for PurchaseRFQs.
		/// </summary>
		private void attach_PurchaseRFQs(PurchaseRFQ entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_PurchaseRFQs(PurchaseRFQ entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// PurchaseRFQSuppliers writes Party, while the set with suffix 1 writes Party1.
		/// </summary>
		private void attach_PurchaseRFQSuppliers(PurchaseRFQSupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_PurchaseRFQSuppliers(PurchaseRFQSupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for PurchaseRFQSuppliers1.
		/// </summary>
		private void attach_PurchaseRFQSuppliers1(PurchaseRFQSupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_PurchaseRFQSuppliers1(PurchaseRFQSupplier entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		/// <summary>
		/// QualityControls writes Party; the sets with suffixes 1 to 3 write Party1, Party2 and
		/// Party3.
		/// </summary>
		private void attach_QualityControls(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_QualityControls(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for QualityControls1.
		/// </summary>
		private void attach_QualityControls1(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_QualityControls1(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		/// <summary>
		/// Writes Party2 for QualityControls2.
		/// </summary>
		private void attach_QualityControls2(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.Party2 = this;
		}
		
		private void detach_QualityControls2(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.Party2 = null;
		}
		
		/// <summary>
		/// Writes Party3 for QualityControls3.
		/// </summary>
		private void attach_QualityControls3(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.Party3 = this;
		}
		
		private void detach_QualityControls3(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.Party3 = null;
		}
		
		/// <summary>
		/// Quotes writes Party, while Quotes1 writes Party1.
		/// </summary>
		private void attach_Quotes(Quote entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_Quotes(Quote entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for Quotes1.
		/// </summary>
		private void attach_Quotes1(Quote entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_Quotes1(Quote entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		/// <summary>
		/// Sets the back reference for QuoteAssemblies.
		/// </summary>
		private void attach_QuoteAssemblies(QuoteAssembly entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_QuoteAssemblies(QuoteAssembly entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_QuoteBuyers(QuoteBuyer entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_QuoteBuyers(QuoteBuyer entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_QuoteSalespersons(QuoteSalesperson entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_QuoteSalespersons(QuoteSalesperson entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// The three request-for-quote sets write Party, Party1 and Party2 respectively.
		/// </summary>
		private void attach_RequestForQuotes(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_RequestForQuotes(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for RequestForQuotes1.
		/// </summary>
		private void attach_RequestForQuotes1(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_RequestForQuotes1(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		/// <summary>
		/// Writes Party2 for RequestForQuotes2.
		/// </summary>
		private void attach_RequestForQuotes2(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.Party2 = this;
		}
		
		private void detach_RequestForQuotes2(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.Party2 = null;
		}
		
		/// <summary>
		/// Sets the back reference for Routers.
		/// </summary>
		private void attach_Routers(Router entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_Routers(Router entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_RouterWorkCenters(RouterWorkCenter entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_RouterWorkCenters(RouterWorkCenter entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// SalesOrders writes Party, while SalesOrders1 writes Party1.
		/// </summary>
		private void attach_SalesOrders(SalesOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_SalesOrders(SalesOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Writes Party1 for SalesOrders1.
		/// </summary>
		private void attach_SalesOrders1(SalesOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = this;
		}
		
		private void detach_SalesOrders1(SalesOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party1 = null;
		}
		
		/// <summary>
		/// Sets the back reference for SalesOrderLines.
		/// </summary>
		private void attach_SalesOrderLines(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_SalesOrderLines(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_SalesOrderSalespersons(SalesOrderSalesperson entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_SalesOrderSalespersons(SalesOrderSalesperson entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Sets the back reference for SupplierAgings.
		/// </summary>
		private void attach_SupplierAgings(SupplierAging entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_SupplierAgings(SupplierAging entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Sets the back reference for WorkOrders.
		/// </summary>
		private void attach_WorkOrders(WorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_WorkOrders(WorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		private void attach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		private void detach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
		
		/// <summary>
		/// Sets the back reference for WorkOrderIssuings.
		/// </summary>
		private void attach_WorkOrderIssuings(WorkOrderIssuing entity)
		{
			this.SendPropertyChanging();
			entity.Party = this;
		}
		
		/// <summary>
		/// Runs when an issuing leaves WorkOrderIssuings, including through Assign. It announces a
		/// change on this party, then clears the issuing's Party.
		/// </summary>
		private void detach_WorkOrderIssuings(WorkOrderIssuing entity)
		{
			this.SendPropertyChanging();
			entity.Party = null;
		}
	}
}
#pragma warning restore 1591
