/*
 * Maps rows of dbo.Item for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Item")]
	public partial class Item : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This instance is static and shared by every Item. Its empty property name tells
		/// PropertyChanging listeners only that some member of this entity is about to change. That
		/// is enough for LINQ to SQL's change tracker, which keeps the original values when the
		/// first notice arrives.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Identity key. It stays 0 on a new Item until the database assigns it on insert.
		/// </summary>
		private int _ItemPK;
		/// <summary>
		/// Nullable foreign keys. Each one except _PictureFK is paired with an EntityRef further
		/// down, and its setter refuses a new value once that reference has been loaded or
		/// assigned; a null key saves as NULL.
		/// </summary>
		private int? _PartyFK;
		private int? _CalculationTypeFK;
		private int? _ItemInventoryFK;
		private int? _GeneralLedgerAccountFK;
		private int? _PurchaseGeneralLedgerAccountFK;
		private int? _ItemTypeFK;
		private int? _PictureFK;
		private int? _CommodityFK;
		private int? _ItemClassFK;
		private int? _PlannerFK;
		private int? _UnitOfMeasureSetFK;
		private int? _PriceTypeFK;
		private int? _ItemNumberFK;
		private int? _ItemPackagingFK;
		private int? _ReorderPolicyFK;
		/// <summary>
		/// Text, decimal, integer, bit and date columns follow. Each one is nullable except the
		/// four _UserDefinedDecimal fields, so a new Item starts with null in all of them.
		/// </summary>
		private string _PartNumber;
		private decimal? _CommodityPercentage;
		private decimal? _CommodityPrice;
		private string _Description;
		private string _Revision;
		private decimal? _Weight;
		private bool? _Inventoriable;
		private decimal? _StockLength;
		private decimal? _VendorUnit;
		private decimal? _MaximumQuantityOnHand;
		/// <summary>
		/// _Quantity1 to _Quantity8, together with the Price, MarkupPercentage, SellPrice and MSRP
		/// fields numbered 1 to 8, form eight break-out slots. SortBreakOuts, CalculateBreakOuts,
		/// GetPrice and GetSellPrice reach them by building the property name from a prefix and the
		/// slot digit at run time, so these names must keep that exact Name+digit pattern.
		/// </summary>
		private decimal? _Quantity2;
		private decimal? _Quantity3;
		private decimal? _Quantity4;
		private decimal? _Quantity5;
		private decimal? _Quantity6;
		private decimal? _Quantity7;
		private decimal? _Quantity8;
		private decimal? _ReorderPoint;
		private decimal? _StockWidth;
		private int? _ExpectReleaseDays;
		private decimal? _Thickness;
		private int? _LeadTime;
		private string _CadFile;
		private string _VendorPartNumber;
		private decimal? _Price1;
		private decimal? _Quantity1;
		private string _PartNumberExtend;
		private decimal? _Price2;
		private decimal? _Price3;
		private decimal? _Price4;
		private decimal? _Price5;
		private decimal? _Price6;
		private decimal? _Price7;
		private decimal? _Price8;
		private int? _ProductDays;
		private int? _ProjectedDays;
		private string _SerialNumber;
		private string _CadSpecifications;
		private decimal? _MarkupPercentage1;
		private decimal? _MinimumQuantityOrder;
		/// <summary>
		/// The nullable DateTime fields hold null for "no date"; none of the code here puts a
		/// default date in them.
		/// </summary>
		private DateTime? _InactiveDate;
		private decimal? _MarkupPercentage2;
		private decimal? _MarkupPercentage3;
		private decimal? _MarkupPercentage4;
		private decimal? _MarkupPercentage5;
		private decimal? _MarkupPercentage6;
		private decimal? _MarkupPercentage7;
		private decimal? _MarkupPercentage8;
		private decimal? _SellPrice1;
		private decimal? _PartLength;
		private decimal? _PartWidth;
		private bool? _Pull;
		private decimal? _SellPrice2;
		private decimal? _SellPrice3;
		private decimal? _SellPrice4;
		private decimal? _SellPrice5;
		private decimal? _SellPrice6;
		private decimal? _SellPrice7;
		private decimal? _SellPrice8;
		private bool? _Taxable;
		private bool? _MPSItem;
		private bool? _SerialNumberTracking;
		private decimal? _MSRP1;
		private decimal? _MSRP2;
		private decimal? _MSRP3;
		private decimal? _MSRP4;
		private decimal? _MSRP5;
		private decimal? _MSRP6;
		private decimal? _MSRP7;
		private decimal? _MSRP8;
		private bool? _ManufacturedItem;
		private bool? _Backflush;
		private decimal? _CutLength;
		private decimal? _CutTime;
		private bool? _GrainDirection;
		private decimal? _PartArea;
		private decimal? _Pierces;
		private bool? _Purchase;
		private decimal? _Tolerance;
		private decimal? _Tools;
		private decimal? _TurrentChanges;
		private decimal? _WeightFactor;
		private decimal? _MinimumCharge;
		private decimal? _SetupCharge;
		/// <summary>
		/// A new Item starts with 0 here, not null, because the field is a plain decimal backing a
		/// NOT NULL column. The same holds for _UserDefinedDecimal2 to 4.
		/// </summary>
		private decimal _UserDefinedDecimal1;
		private decimal? _OptimumBuildQuantity;
		private string _Comment;
		private decimal? _CommodityCost;
		private bool? _PurchaseToJob;
		private decimal? _CommodityUnits;
		private string _BuyerIDNumber;
		private string _CadReferenceID;
		private string _Color;
		private string _DrawingNumber;
		private string _DrawingRevision;
		private string _ExternalReferenceID;
		private string _ItemField;
		private string _OtherDescription;
		private string _ProductCode;
		private string _ProgramNumber;
		private string _SheetPriority;
		private string _UPCComsumerPackagingCode;
		private string _UserDefinedChar1;
		private string _UserDefinedChar2;
		private string _UserDefinedChar3;
		private string _UserDefinedChar4;
		private string _ShippingNotes;
		private decimal? _BridgeGap;
		private decimal? _BuildBufferPercentage;
		private decimal? _EstimatedAnnualUsage;
		private decimal? _FixedPrice;
		private decimal? _HistoricGrossWeight;
		private decimal? _PartPerContainer;
		private decimal _UserDefinedDecimal2;
		private decimal _UserDefinedDecimal3;
		private decimal _UserDefinedDecimal4;
		private int? _MinimumWeeksSafetyStock;
		private int? _NumberOfDaysBetweenCycleCounts;
		private DateTime? _LastCycleCountDate;
		private DateTime? _UserDefinedDate1;
		private DateTime? _UserDefinedDate2;
		private DateTime? _UserDefinedDate3;
		private DateTime? _UserDefinedDate4;
		private bool? _IsIntegrateItem;
		private bool? _OnHold;
		/// <summary>
		/// The rowversion bytes from the database. The code here never computes them.
		/// </summary>
		private Binary _LastAccess;
		/// <summary>
		/// There is one EntityRef for each foreign-key association. The names do not always match
		/// the key columns: _GeneralLedgerAccount1 follows PurchaseGeneralLedgerAccountFK and _User
		/// follows PlannerFK.
		/// </summary>
		private EntityRef<Party> _Party;
		private EntityRef<CalculationType> _CalculationType;
		private EntityRef<ItemInventory> _ItemInventory;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;
		/// <summary>
		/// A second reference to GeneralLedgerAccount. On the account side it is kept in Items1,
		/// apart from the Items collection that _GeneralLedgerAccount uses.
		/// </summary>
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount1;
		private EntityRef<ItemType> _ItemType;
		private EntityRef<PriceType> _PriceType;
		private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet;
		private EntityRef<ItemClass> _ItemClass;
		private EntityRef<ItemNumber> _ItemNumber;
		/// <summary>
		/// This reference is guarded by, and writes, PlannerFK, even though it is named after the
		/// User type.
		/// </summary>
		private EntityRef<User> _User;
		private EntityRef<Commodity> _Commodity;
		private EntityRef<ItemPackaging> _ItemPackaging;
		private EntityRef<ReorderPolicy> _ReorderPolicy;
		/// <summary>
		/// One EntitySet for each association from another table back to ItemPK. Some child types
		/// appear more than once: Kit, WorkOrderIssuing, WorkOrderRelease, WorkOrderAssembly and
		/// ItemKit. Each set of such a type follows a different foreign-key column, named in its
		/// Association attribute, and its callbacks set a different reference on the child.
		/// </summary>
		private EntitySet<ItemMPSForecast> _ItemMPSForecasts;
		private EntitySet<RequestForQuoteLine> _RequestForQuoteLines;
		private EntitySet<PurchaseOrderReceivingLine> _PurchaseOrderReceivingLines;
		private EntitySet<PurchaseRFQLine> _PurchaseRFQLines;
		private EntitySet<InvoiceLine> _InvoiceLines;
		private EntitySet<SalesOrderLineItemInventoryLocation> _SalesOrderLineItemInventoryLocations;
		private EntitySet<WorkOrderCompletion> _WorkOrderCompletions;
		private EntitySet<ItemVendor> _ItemVendors;
		private EntitySet<PickListItem> _PickListItems;
		private EntitySet<MachineMaintenanceRequiredItem> _MachineMaintenanceRequiredItems;
		private EntitySet<MRPDetail> _MRPDetails;
		private EntitySet<WorkOrderProgram> _WorkOrderPrograms;
		private EntitySet<ItemMasterProductionSchedule> _ItemMasterProductionSchedules;
		private EntitySet<Kit> _Kits;
		/// <summary>
		/// _Kits, _Kits1 and _Kits2 hold the Kit rows whose ComponentFK, KitFK and
		/// OriginalComponentFK point here, in that order.
		/// </summary>
		private EntitySet<Kit> _Kits1;
		private EntitySet<Kit> _Kits2;
		private EntitySet<PurchaseOrderLineRequirement> _PurchaseOrderLineRequirements;
		private EntitySet<WorkOrderIssuing> _WorkOrderIssuings;
		/// <summary>
		/// _WorkOrderIssuings1 holds issuings that name this item through SubstituteItemFK rather
		/// than ItemFK.
		/// </summary>
		private EntitySet<WorkOrderIssuing> _WorkOrderIssuings1;
		private EntitySet<ManifestLine> _ManifestLines;
		private EntitySet<WorkOrderRelease> _WorkOrderReleases;
		private EntitySet<WorkOrderRelease> _WorkOrderReleases1;
		private EntitySet<WorkOrderRelease> _WorkOrderReleases2;
		/// <summary>
		/// In the four release sets, the unnumbered one follows HardwareItemFK, then 1 follows
		/// ItemFK, 2 follows MaterialItemFK and 3 follows OutsideProcessingItemFK. The assembly
		/// sets further down use the same order.
		/// </summary>
		private EntitySet<WorkOrderRelease> _WorkOrderReleases3;
		private EntitySet<Document> _Documents;
		private EntitySet<ItemInventoryWorkSheetItem> _ItemInventoryWorkSheetItems;
		private EntitySet<SparePart> _SpareParts;
		private EntitySet<QualityControl> _QualityControls;
		private EntitySet<SalesOrderLine> _SalesOrderLines;
		private EntitySet<PurchaseRFQSupplierLine> _PurchaseRFQSupplierLines;
		private EntitySet<PurchaseOrderReceivingLineRequirement> _PurchaseOrderReceivingLineRequirements;
		private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies;
		private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies1;
		private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies2;
		private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies3;
		private EntitySet<WorkOrderCollection> _WorkOrderCollections;
		private EntitySet<WorkOrder> _WorkOrders;
		private EntitySet<ItemSerialNumber> _ItemSerialNumbers;
		private EntitySet<ItemDivision> _ItemDivisions;
		private EntitySet<QuoteAssembly> _QuoteAssemblies;
		private EntitySet<Router> _Routers;
		private EntitySet<PurchaseOrderLine> _PurchaseOrderLines;
		private EntitySet<RouterWorkCenter> _RouterWorkCenters;
		private EntitySet<ItemKit> _ItemKits;
		private EntitySet<ItemKit> _ItemKits1;

		public Item()
		{
			// default(EntityRef<T>) leaves each reference empty, with HasLoadedOrAssignedValue
			// false. That keeps the matching key setter open until a referenced entity is loaded
			// or assigned.
			_Party = default(EntityRef<Party>);
			_CalculationType = default(EntityRef<CalculationType>);
			_ItemInventory = default(EntityRef<ItemInventory>);
			_GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
			_GeneralLedgerAccount1 = default(EntityRef<GeneralLedgerAccount>);
			_ItemType = default(EntityRef<ItemType>);
			_PriceType = default(EntityRef<PriceType>);
			_UnitOfMeasureSet = default(EntityRef<UnitOfMeasureSet>);
			_ItemClass = default(EntityRef<ItemClass>);
			_ItemNumber = default(EntityRef<ItemNumber>);
			_User = default(EntityRef<User>);
			_Commodity = default(EntityRef<Commodity>);
			_ItemPackaging = default(EntityRef<ItemPackaging>);
			_ReorderPolicy = default(EntityRef<ReorderPolicy>);
			// Every set gets its own attach and detach pair. Adding a child therefore sets that
			// child's back reference to this item, and removing it clears the reference, without
			// any caller code.
			_ItemMPSForecasts = new EntitySet<ItemMPSForecast>(new Action<ItemMPSForecast>(attach_ItemMPSForecasts), new Action<ItemMPSForecast>(detach_ItemMPSForecasts));
			_RequestForQuoteLines = new EntitySet<RequestForQuoteLine>(new Action<RequestForQuoteLine>(attach_RequestForQuoteLines), new Action<RequestForQuoteLine>(detach_RequestForQuoteLines));
			_PurchaseOrderReceivingLines = new EntitySet<PurchaseOrderReceivingLine>(new Action<PurchaseOrderReceivingLine>(attach_PurchaseOrderReceivingLines), new Action<PurchaseOrderReceivingLine>(detach_PurchaseOrderReceivingLines));
			_PurchaseRFQLines = new EntitySet<PurchaseRFQLine>(new Action<PurchaseRFQLine>(attach_PurchaseRFQLines), new Action<PurchaseRFQLine>(detach_PurchaseRFQLines));
			_InvoiceLines = new EntitySet<InvoiceLine>(new Action<InvoiceLine>(attach_InvoiceLines), new Action<InvoiceLine>(detach_InvoiceLines));
			_SalesOrderLineItemInventoryLocations = new EntitySet<SalesOrderLineItemInventoryLocation>(new Action<SalesOrderLineItemInventoryLocation>(attach_SalesOrderLineItemInventoryLocations), new Action<SalesOrderLineItemInventoryLocation>(detach_SalesOrderLineItemInventoryLocations));
			_WorkOrderCompletions = new EntitySet<WorkOrderCompletion>(new Action<WorkOrderCompletion>(attach_WorkOrderCompletions), new Action<WorkOrderCompletion>(detach_WorkOrderCompletions));
			_ItemVendors = new EntitySet<ItemVendor>(new Action<ItemVendor>(attach_ItemVendors), new Action<ItemVendor>(detach_ItemVendors));
			_PickListItems = new EntitySet<PickListItem>(new Action<PickListItem>(attach_PickListItems), new Action<PickListItem>(detach_PickListItems));
			_MachineMaintenanceRequiredItems = new EntitySet<MachineMaintenanceRequiredItem>(new Action<MachineMaintenanceRequiredItem>(attach_MachineMaintenanceRequiredItems), new Action<MachineMaintenanceRequiredItem>(detach_MachineMaintenanceRequiredItems));
			_MRPDetails = new EntitySet<MRPDetail>(new Action<MRPDetail>(attach_MRPDetails), new Action<MRPDetail>(detach_MRPDetails));
			_WorkOrderPrograms = new EntitySet<WorkOrderProgram>(new Action<WorkOrderProgram>(attach_WorkOrderPrograms), new Action<WorkOrderProgram>(detach_WorkOrderPrograms));
			_ItemMasterProductionSchedules = new EntitySet<ItemMasterProductionSchedule>(new Action<ItemMasterProductionSchedule>(attach_ItemMasterProductionSchedules), new Action<ItemMasterProductionSchedule>(detach_ItemMasterProductionSchedules));
			// The three Kit sets take different callbacks because each one must move a different
			// reference on Kit: Item, Item1 or Item2. Wiring a set to another set's callbacks
			// would link its rows through the wrong key.
			_Kits = new EntitySet<Kit>(new Action<Kit>(attach_Kits), new Action<Kit>(detach_Kits));
			_Kits1 = new EntitySet<Kit>(new Action<Kit>(attach_Kits1), new Action<Kit>(detach_Kits1));
			_Kits2 = new EntitySet<Kit>(new Action<Kit>(attach_Kits2), new Action<Kit>(detach_Kits2));
			_PurchaseOrderLineRequirements = new EntitySet<PurchaseOrderLineRequirement>(new Action<PurchaseOrderLineRequirement>(attach_PurchaseOrderLineRequirements), new Action<PurchaseOrderLineRequirement>(detach_PurchaseOrderLineRequirements));
			_WorkOrderIssuings = new EntitySet<WorkOrderIssuing>(new Action<WorkOrderIssuing>(attach_WorkOrderIssuings), new Action<WorkOrderIssuing>(detach_WorkOrderIssuings));
			_WorkOrderIssuings1 = new EntitySet<WorkOrderIssuing>(new Action<WorkOrderIssuing>(attach_WorkOrderIssuings1), new Action<WorkOrderIssuing>(detach_WorkOrderIssuings1));
			_ManifestLines = new EntitySet<ManifestLine>(new Action<ManifestLine>(attach_ManifestLines), new Action<ManifestLine>(detach_ManifestLines));
			_WorkOrderReleases = new EntitySet<WorkOrderRelease>(new Action<WorkOrderRelease>(attach_WorkOrderReleases), new Action<WorkOrderRelease>(detach_WorkOrderReleases));
			_WorkOrderReleases1 = new EntitySet<WorkOrderRelease>(new Action<WorkOrderRelease>(attach_WorkOrderReleases1), new Action<WorkOrderRelease>(detach_WorkOrderReleases1));
			_WorkOrderReleases2 = new EntitySet<WorkOrderRelease>(new Action<WorkOrderRelease>(attach_WorkOrderReleases2), new Action<WorkOrderRelease>(detach_WorkOrderReleases2));
			_WorkOrderReleases3 = new EntitySet<WorkOrderRelease>(new Action<WorkOrderRelease>(attach_WorkOrderReleases3), new Action<WorkOrderRelease>(detach_WorkOrderReleases3));
			_Documents = new EntitySet<Document>(new Action<Document>(attach_Documents), new Action<Document>(detach_Documents));
			_ItemInventoryWorkSheetItems = new EntitySet<ItemInventoryWorkSheetItem>(new Action<ItemInventoryWorkSheetItem>(attach_ItemInventoryWorkSheetItems), new Action<ItemInventoryWorkSheetItem>(detach_ItemInventoryWorkSheetItems));
			_SpareParts = new EntitySet<SparePart>(new Action<SparePart>(attach_SpareParts), new Action<SparePart>(detach_SpareParts));
			_QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls), new Action<QualityControl>(detach_QualityControls));
			_SalesOrderLines = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(attach_SalesOrderLines), new Action<SalesOrderLine>(detach_SalesOrderLines));
			_PurchaseRFQSupplierLines = new EntitySet<PurchaseRFQSupplierLine>(new Action<PurchaseRFQSupplierLine>(attach_PurchaseRFQSupplierLines), new Action<PurchaseRFQSupplierLine>(detach_PurchaseRFQSupplierLines));
			_PurchaseOrderReceivingLineRequirements = new EntitySet<PurchaseOrderReceivingLineRequirement>(new Action<PurchaseOrderReceivingLineRequirement>(attach_PurchaseOrderReceivingLineRequirements), new Action<PurchaseOrderReceivingLineRequirement>(detach_PurchaseOrderReceivingLineRequirements));
			_WorkOrderAssemblies = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(attach_WorkOrderAssemblies), new Action<WorkOrderAssembly>(detach_WorkOrderAssemblies));
			_WorkOrderAssemblies1 = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(attach_WorkOrderAssemblies1), new Action<WorkOrderAssembly>(detach_WorkOrderAssemblies1));
			_WorkOrderAssemblies2 = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(attach_WorkOrderAssemblies2), new Action<WorkOrderAssembly>(detach_WorkOrderAssemblies2));
			_WorkOrderAssemblies3 = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(attach_WorkOrderAssemblies3), new Action<WorkOrderAssembly>(detach_WorkOrderAssemblies3));
			_WorkOrderCollections = new EntitySet<WorkOrderCollection>(new Action<WorkOrderCollection>(attach_WorkOrderCollections), new Action<WorkOrderCollection>(detach_WorkOrderCollections));
			_WorkOrders = new EntitySet<WorkOrder>(new Action<WorkOrder>(attach_WorkOrders), new Action<WorkOrder>(detach_WorkOrders));
			_ItemSerialNumbers = new EntitySet<ItemSerialNumber>(new Action<ItemSerialNumber>(attach_ItemSerialNumbers), new Action<ItemSerialNumber>(detach_ItemSerialNumbers));
			_ItemDivisions = new EntitySet<ItemDivision>(new Action<ItemDivision>(attach_ItemDivisions), new Action<ItemDivision>(detach_ItemDivisions));
			_QuoteAssemblies = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(attach_QuoteAssemblies), new Action<QuoteAssembly>(detach_QuoteAssemblies));
			_Routers = new EntitySet<Router>(new Action<Router>(attach_Routers), new Action<Router>(detach_Routers));
			_PurchaseOrderLines = new EntitySet<PurchaseOrderLine>(new Action<PurchaseOrderLine>(attach_PurchaseOrderLines), new Action<PurchaseOrderLine>(detach_PurchaseOrderLines));
			_RouterWorkCenters = new EntitySet<RouterWorkCenter>(new Action<RouterWorkCenter>(attach_RouterWorkCenters), new Action<RouterWorkCenter>(detach_RouterWorkCenters));
			_ItemKits = new EntitySet<ItemKit>(new Action<ItemKit>(attach_ItemKits), new Action<ItemKit>(detach_ItemKits));
			_ItemKits1 = new EntitySet<ItemKit>(new Action<ItemKit>(attach_ItemKits1), new Action<ItemKit>(detach_ItemKits1));
		}

		/// <summary>
		/// AutoSync.OnInsert reads the identity key back into _ItemPK after insert, and
		/// IsDbGenerated keeps LINQ to SQL from sending a value of its own.
		/// </summary>
		[Column(Storage = "_ItemPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ItemPK
		{
			get { return _ItemPK; }
			// The inequality guard makes an assignment of the current value a no-op that raises no
			// events. The same guard on every setter below keeps unchanged values from reaching
			// the change tracker.
			set { if (_ItemPK != value) { SendPropertyChanging(); _ItemPK = value; SendPropertyChanged("ItemPK"); } }
		}

		[Column(Storage = "_PartyFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PartyFK
		{
			get { return _PartyFK; }
			// Once the Party reference has been loaded or assigned, writing a different raw key
			// throws ForeignKeyReferenceAlreadyHasValueException. After that point the link must
			// be changed through the Party property, which writes _PartyFK directly and so never
			// reaches this check.
			set { if (_PartyFK != value) { if (_Party.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PartyFK = value; SendPropertyChanged("PartyFK"); } }
		}

		[Column(Storage = "_CalculationTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CalculationTypeFK
		{
			get { return _CalculationTypeFK; }
			// The key is guarded by _CalculationType in the same way, so after the CalculationType
			// property has been read from a DataContext or set, only that property can move the
			// link.
			set { if (_CalculationTypeFK != value) { if (_CalculationType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CalculationTypeFK = value; SendPropertyChanged("CalculationTypeFK"); } }
		}

		[Column(Storage = "_ItemInventoryFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemInventoryFK
		{
			get { return _ItemInventoryFK; }
			// The key is guarded by _ItemInventory. The QuantityWorkInProcess pass-through further
			// down depends on that reference.
			set { if (_ItemInventoryFK != value) { if (_ItemInventory.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemInventoryFK = value; SendPropertyChanged("ItemInventoryFK"); } }
		}

		[Column(Storage = "_GeneralLedgerAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? GeneralLedgerAccountFK
		{
			get { return _GeneralLedgerAccountFK; }
			// The sales-side account key is guarded only by _GeneralLedgerAccount, so setting the
			// purchase account does not lock it.
			set { if (_GeneralLedgerAccountFK != value) { if (_GeneralLedgerAccount.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _GeneralLedgerAccountFK = value; SendPropertyChanged("GeneralLedgerAccountFK"); } }
		}

		[Column(Storage = "_PurchaseGeneralLedgerAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PurchaseGeneralLedgerAccountFK
		{
			get { return _PurchaseGeneralLedgerAccountFK; }
			// The purchase account key is guarded by _GeneralLedgerAccount1, the second reference
			// to GeneralLedgerAccount, not by _GeneralLedgerAccount.
			set { if (_PurchaseGeneralLedgerAccountFK != value) { if (_GeneralLedgerAccount1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PurchaseGeneralLedgerAccountFK = value; SendPropertyChanged("PurchaseGeneralLedgerAccountFK"); } }
		}

		[Column(Storage = "_ItemTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemTypeFK
		{
			get { return _ItemTypeFK; }
			// The key is guarded by _ItemType. From this association on, the reference setters
			// update no collection on the other side.
			set { if (_ItemTypeFK != value) { if (_ItemType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemTypeFK = value; SendPropertyChanged("ItemTypeFK"); } }
		}

		[Column(Storage = "_PictureFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PictureFK
		{
			get { return _PictureFK; }
			// PictureFK has no EntityRef in this class, so unlike the other keys its setter does
			// no reference check and accepts any value.
			set { if (_PictureFK != value) { SendPropertyChanging(); _PictureFK = value; SendPropertyChanged("PictureFK"); } }
		}

		[Column(Storage = "_CommodityFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CommodityFK
		{
			get { return _CommodityFK; }
			// The key is guarded by _Commodity. The commodity's own data is not copied into this
			// item's commodity columns when the key or the reference changes.
			set { if (_CommodityFK != value) { if (_Commodity.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CommodityFK = value; SendPropertyChanged("CommodityFK"); } }
		}

		[Column(Storage = "_ItemClassFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemClassFK
		{
			get { return _ItemClassFK; }
			// The key is guarded by _ItemClass.
			set { if (_ItemClassFK != value) { if (_ItemClass.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemClassFK = value; SendPropertyChanged("ItemClassFK"); } }
		}

		[Column(Storage = "_PlannerFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PlannerFK
		{
			get { return _PlannerFK; }
			// PlannerFK is guarded by _User. The planner is reached through the User property,
			// whose setter writes this key.
			set { if (_PlannerFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PlannerFK = value; SendPropertyChanged("PlannerFK"); } }
		}

		[Column(Storage = "_UnitOfMeasureSetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UnitOfMeasureSetFK
		{
			get { return _UnitOfMeasureSetFK; }
			// The key is guarded by _UnitOfMeasureSet.
			set { if (_UnitOfMeasureSetFK != value) { if (_UnitOfMeasureSet.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UnitOfMeasureSetFK = value; SendPropertyChanged("UnitOfMeasureSetFK"); } }
		}

		[Column(Storage = "_PriceTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PriceTypeFK
		{
			get { return _PriceTypeFK; }
			// The key is guarded by _PriceType.
			set { if (_PriceTypeFK != value) { if (_PriceType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PriceTypeFK = value; SendPropertyChanged("PriceTypeFK"); } }
		}

		[Column(Storage = "_ItemNumberFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemNumberFK
		{
			get { return _ItemNumberFK; }
			// The key is guarded by _ItemNumber.
			set { if (_ItemNumberFK != value) { if (_ItemNumber.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemNumberFK = value; SendPropertyChanged("ItemNumberFK"); } }
		}

		[Column(Storage = "_ItemPackagingFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemPackagingFK
		{
			get { return _ItemPackagingFK; }
			// The key is guarded by _ItemPackaging.
			set { if (_ItemPackagingFK != value) { if (_ItemPackaging.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemPackagingFK = value; SendPropertyChanged("ItemPackagingFK"); } }
		}

		[Column(Storage = "_ReorderPolicyFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ReorderPolicyFK
		{
			get { return _ReorderPolicyFK; }
			// The key is guarded by _ReorderPolicy, the last of the foreign keys that has a
			// reference check.
			set { if (_ReorderPolicyFK != value) { if (_ReorderPolicy.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ReorderPolicyFK = value; SendPropertyChanged("ReorderPolicyFK"); } }
		}

		[Column(Storage = "_PartNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string PartNumber
		{
			get { return _PartNumber; }
			// String != compares contents, not references, so assigning an equal string raises no
			// events. Null and the empty string count as different values here.
			set { if (_PartNumber != value) { SendPropertyChanging(); _PartNumber = value; SendPropertyChanged("PartNumber"); } }
		}

		/// <summary>
		/// A Decimal(17,5) column holds up to 12 digits before the point and 5 after. Nothing in
		/// the setters rounds or range-checks values, so any limit is applied only by the database.
		/// </summary>
		[Column(Storage = "_CommodityPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? CommodityPercentage
		{
			get { return _CommodityPercentage; }
			set { if (_CommodityPercentage != value) { SendPropertyChanging(); _CommodityPercentage = value; SendPropertyChanged("CommodityPercentage"); } }
		}

		[Column(Storage = "_CommodityPrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? CommodityPrice
		{
			get { return _CommodityPrice; }
			set { if (_CommodityPrice != value) { SendPropertyChanging(); _CommodityPrice = value; SendPropertyChanged("CommodityPrice"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		[Column(Storage = "_Revision", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Revision
		{
			get { return _Revision; }
			set { if (_Revision != value) { SendPropertyChanging(); _Revision = value; SendPropertyChanged("Revision"); } }
		}

		[Column(Storage = "_Weight", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Weight
		{
			get { return _Weight; }
			set { if (_Weight != value) { SendPropertyChanging(); _Weight = value; SendPropertyChanged("Weight"); } }
		}

		[Column(Storage = "_Inventoriable", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? Inventoriable
		{
			get { return _Inventoriable; }
			// Bit columns map to bool?, so a value never set stays null rather than false. Code
			// that tests these flags with == true or == false treats null as neither.
			set { if (_Inventoriable != value) { SendPropertyChanging(); _Inventoriable = value; SendPropertyChanged("Inventoriable"); } }
		}

		[Column(Storage = "_StockLength", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? StockLength
		{
			get { return _StockLength; }
			set { if (_StockLength != value) { SendPropertyChanging(); _StockLength = value; SendPropertyChanged("StockLength"); } }
		}

		[Column(Storage = "_VendorUnit", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? VendorUnit
		{
			get { return _VendorUnit; }
			set { if (_VendorUnit != value) { SendPropertyChanging(); _VendorUnit = value; SendPropertyChanged("VendorUnit"); } }
		}

		[Column(Storage = "_MaximumQuantityOnHand", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MaximumQuantityOnHand
		{
			get { return _MaximumQuantityOnHand; }
			set { if (_MaximumQuantityOnHand != value) { SendPropertyChanging(); _MaximumQuantityOnHand = value; SendPropertyChanged("MaximumQuantityOnHand"); } }
		}

		[Column(Storage = "_Quantity2", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Quantity2
		{
			get { return _Quantity2; }
			set { if (_Quantity2 != value) { SendPropertyChanging(); _Quantity2 = value; SendPropertyChanged("Quantity2"); } }
		}

		[Column(Storage = "_Quantity3", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Quantity3
		{
			get { return _Quantity3; }
			set { if (_Quantity3 != value) { SendPropertyChanging(); _Quantity3 = value; SendPropertyChanged("Quantity3"); } }
		}

		[Column(Storage = "_Quantity4", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Quantity4
		{
			get { return _Quantity4; }
			set { if (_Quantity4 != value) { SendPropertyChanging(); _Quantity4 = value; SendPropertyChanged("Quantity4"); } }
		}

		[Column(Storage = "_Quantity5", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Quantity5
		{
			get { return _Quantity5; }
			set { if (_Quantity5 != value) { SendPropertyChanging(); _Quantity5 = value; SendPropertyChanged("Quantity5"); } }
		}

		[Column(Storage = "_Quantity6", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Quantity6
		{
			get { return _Quantity6; }
			set { if (_Quantity6 != value) { SendPropertyChanging(); _Quantity6 = value; SendPropertyChanged("Quantity6"); } }
		}

		[Column(Storage = "_Quantity7", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Quantity7
		{
			get { return _Quantity7; }
			set { if (_Quantity7 != value) { SendPropertyChanging(); _Quantity7 = value; SendPropertyChanged("Quantity7"); } }
		}

		[Column(Storage = "_Quantity8", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Quantity8
		{
			get { return _Quantity8; }
			set { if (_Quantity8 != value) { SendPropertyChanging(); _Quantity8 = value; SendPropertyChanged("Quantity8"); } }
		}

		[Column(Storage = "_ReorderPoint", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ReorderPoint
		{
			get { return _ReorderPoint; }
			set { if (_ReorderPoint != value) { SendPropertyChanging(); _ReorderPoint = value; SendPropertyChanged("ReorderPoint"); } }
		}

		[Column(Storage = "_StockWidth", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? StockWidth
		{
			get { return _StockWidth; }
			set { if (_StockWidth != value) { SendPropertyChanging(); _StockWidth = value; SendPropertyChanged("StockWidth"); } }
		}

		/// <summary>
		/// Integer day and time counts such as this one are plain nullable ints with no unit
		/// conversion here.
		/// </summary>
		[Column(Storage = "_ExpectReleaseDays", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ExpectReleaseDays
		{
			get { return _ExpectReleaseDays; }
			set { if (_ExpectReleaseDays != value) { SendPropertyChanging(); _ExpectReleaseDays = value; SendPropertyChanged("ExpectReleaseDays"); } }
		}

		[Column(Storage = "_Thickness", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Thickness
		{
			get { return _Thickness; }
			set { if (_Thickness != value) { SendPropertyChanging(); _Thickness = value; SendPropertyChanged("Thickness"); } }
		}

		[Column(Storage = "_LeadTime", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? LeadTime
		{
			get { return _LeadTime; }
			set { if (_LeadTime != value) { SendPropertyChanging(); _LeadTime = value; SendPropertyChanged("LeadTime"); } }
		}

		/// <summary>
		/// Only the database enforces the 100-character limit of NVarChar(100). The property
		/// accepts a string of any length.
		/// </summary>
		[Column(Storage = "_CadFile", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string CadFile
		{
			get { return _CadFile; }
			set { if (_CadFile != value) { SendPropertyChanging(); _CadFile = value; SendPropertyChanged("CadFile"); } }
		}

		[Column(Storage = "_VendorPartNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string VendorPartNumber
		{
			get { return _VendorPartNumber; }
			set { if (_VendorPartNumber != value) { SendPropertyChanging(); _VendorPartNumber = value; SendPropertyChanged("VendorPartNumber"); } }
		}

		/// <summary>
		/// Price1 and Quantity1 make up break-out slot 1. BreakOutSlot falls back to slot 1 for any
		/// order below the quantities of slots 2 to 8, whatever Quantity1 holds.
		/// </summary>
		[Column(Storage = "_Price1", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Price1
		{
			get { return _Price1; }
			set { if (_Price1 != value) { SendPropertyChanging(); _Price1 = value; SendPropertyChanged("Price1"); } }
		}

		[Column(Storage = "_Quantity1", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Quantity1
		{
			get { return _Quantity1; }
			set { if (_Quantity1 != value) { SendPropertyChanging(); _Quantity1 = value; SendPropertyChanged("Quantity1"); } }
		}

		[Column(Storage = "_PartNumberExtend", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string PartNumberExtend
		{
			get { return _PartNumberExtend; }
			set { if (_PartNumberExtend != value) { SendPropertyChanging(); _PartNumberExtend = value; SendPropertyChanged("PartNumberExtend"); } }
		}

		[Column(Storage = "_Price2", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Price2
		{
			get { return _Price2; }
			set { if (_Price2 != value) { SendPropertyChanging(); _Price2 = value; SendPropertyChanged("Price2"); } }
		}

		[Column(Storage = "_Price3", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Price3
		{
			get { return _Price3; }
			set { if (_Price3 != value) { SendPropertyChanging(); _Price3 = value; SendPropertyChanged("Price3"); } }
		}

		[Column(Storage = "_Price4", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Price4
		{
			get { return _Price4; }
			set { if (_Price4 != value) { SendPropertyChanging(); _Price4 = value; SendPropertyChanged("Price4"); } }
		}

		[Column(Storage = "_Price5", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Price5
		{
			get { return _Price5; }
			set { if (_Price5 != value) { SendPropertyChanging(); _Price5 = value; SendPropertyChanged("Price5"); } }
		}

		[Column(Storage = "_Price6", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Price6
		{
			get { return _Price6; }
			set { if (_Price6 != value) { SendPropertyChanging(); _Price6 = value; SendPropertyChanged("Price6"); } }
		}

		[Column(Storage = "_Price7", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Price7
		{
			get { return _Price7; }
			set { if (_Price7 != value) { SendPropertyChanging(); _Price7 = value; SendPropertyChanged("Price7"); } }
		}

		[Column(Storage = "_Price8", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Price8
		{
			get { return _Price8; }
			set { if (_Price8 != value) { SendPropertyChanging(); _Price8 = value; SendPropertyChanged("Price8"); } }
		}

		[Column(Storage = "_ProductDays", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ProductDays
		{
			get { return _ProductDays; }
			set { if (_ProductDays != value) { SendPropertyChanging(); _ProductDays = value; SendPropertyChanged("ProductDays"); } }
		}

		[Column(Storage = "_ProjectedDays", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ProjectedDays
		{
			get { return _ProjectedDays; }
			set { if (_ProjectedDays != value) { SendPropertyChanging(); _ProjectedDays = value; SendPropertyChanged("ProjectedDays"); } }
		}

		[Column(Storage = "_SerialNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SerialNumber
		{
			get { return _SerialNumber; }
			set { if (_SerialNumber != value) { SendPropertyChanging(); _SerialNumber = value; SendPropertyChanged("SerialNumber"); } }
		}

		[Column(Storage = "_CadSpecifications", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string CadSpecifications
		{
			get { return _CadSpecifications; }
			set { if (_CadSpecifications != value) { SendPropertyChanging(); _CadSpecifications = value; SendPropertyChanged("CadSpecifications"); } }
		}

		/// <summary>
		/// CalculateBreakOuts reads the same stored value as a markup on cost or as a margin on the
		/// sell price, depending on its useMarkup argument. The column does not record which
		/// reading produced it.
		/// </summary>
		[Column(Storage = "_MarkupPercentage1", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MarkupPercentage1
		{
			get { return _MarkupPercentage1; }
			set { if (_MarkupPercentage1 != value) { SendPropertyChanging(); _MarkupPercentage1 = value; SendPropertyChanged("MarkupPercentage1"); } }
		}

		[Column(Storage = "_MinimumQuantityOrder", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MinimumQuantityOrder
		{
			get { return _MinimumQuantityOrder; }
			set { if (_MinimumQuantityOrder != value) { SendPropertyChanging(); _MinimumQuantityOrder = value; SendPropertyChanged("MinimumQuantityOrder"); } }
		}

		/// <summary>
		/// SQL DateTime covers only the years 1753 to 9999, so DateTime.MinValue cannot be saved in
		/// this column.
		/// </summary>
		[Column(Storage = "_InactiveDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? InactiveDate
		{
			get { return _InactiveDate; }
			set { if (_InactiveDate != value) { SendPropertyChanging(); _InactiveDate = value; SendPropertyChanged("InactiveDate"); } }
		}

		[Column(Storage = "_MarkupPercentage2", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MarkupPercentage2
		{
			get { return _MarkupPercentage2; }
			set { if (_MarkupPercentage2 != value) { SendPropertyChanging(); _MarkupPercentage2 = value; SendPropertyChanged("MarkupPercentage2"); } }
		}

		[Column(Storage = "_MarkupPercentage3", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MarkupPercentage3
		{
			get { return _MarkupPercentage3; }
			set { if (_MarkupPercentage3 != value) { SendPropertyChanging(); _MarkupPercentage3 = value; SendPropertyChanged("MarkupPercentage3"); } }
		}

		[Column(Storage = "_MarkupPercentage4", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MarkupPercentage4
		{
			get { return _MarkupPercentage4; }
			set { if (_MarkupPercentage4 != value) { SendPropertyChanging(); _MarkupPercentage4 = value; SendPropertyChanged("MarkupPercentage4"); } }
		}

		[Column(Storage = "_MarkupPercentage5", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MarkupPercentage5
		{
			get { return _MarkupPercentage5; }
			set { if (_MarkupPercentage5 != value) { SendPropertyChanging(); _MarkupPercentage5 = value; SendPropertyChanged("MarkupPercentage5"); } }
		}

		[Column(Storage = "_MarkupPercentage6", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MarkupPercentage6
		{
			get { return _MarkupPercentage6; }
			set { if (_MarkupPercentage6 != value) { SendPropertyChanging(); _MarkupPercentage6 = value; SendPropertyChanged("MarkupPercentage6"); } }
		}

		[Column(Storage = "_MarkupPercentage7", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MarkupPercentage7
		{
			get { return _MarkupPercentage7; }
			set { if (_MarkupPercentage7 != value) { SendPropertyChanging(); _MarkupPercentage7 = value; SendPropertyChanged("MarkupPercentage7"); } }
		}

		[Column(Storage = "_MarkupPercentage8", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MarkupPercentage8
		{
			get { return _MarkupPercentage8; }
			set { if (_MarkupPercentage8 != value) { SendPropertyChanging(); _MarkupPercentage8 = value; SendPropertyChanged("MarkupPercentage8"); } }
		}

		/// <summary>
		/// CalculateBreakOuts writes this value from price, commodity charge and markup, and
		/// GetSellPrice returns it as stored.
		/// </summary>
		[Column(Storage = "_SellPrice1", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SellPrice1
		{
			get { return _SellPrice1; }
			set { if (_SellPrice1 != value) { SendPropertyChanging(); _SellPrice1 = value; SendPropertyChanged("SellPrice1"); } }
		}

		[Column(Storage = "_PartLength", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? PartLength
		{
			get { return _PartLength; }
			set { if (_PartLength != value) { SendPropertyChanging(); _PartLength = value; SendPropertyChanged("PartLength"); } }
		}

		[Column(Storage = "_PartWidth", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? PartWidth
		{
			get { return _PartWidth; }
			set { if (_PartWidth != value) { SendPropertyChanging(); _PartWidth = value; SendPropertyChanged("PartWidth"); } }
		}

		[Column(Storage = "_Pull", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? Pull
		{
			get { return _Pull; }
			set { if (_Pull != value) { SendPropertyChanging(); _Pull = value; SendPropertyChanged("Pull"); } }
		}

		[Column(Storage = "_SellPrice2", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SellPrice2
		{
			get { return _SellPrice2; }
			set { if (_SellPrice2 != value) { SendPropertyChanging(); _SellPrice2 = value; SendPropertyChanged("SellPrice2"); } }
		}

		[Column(Storage = "_SellPrice3", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SellPrice3
		{
			get { return _SellPrice3; }
			set { if (_SellPrice3 != value) { SendPropertyChanging(); _SellPrice3 = value; SendPropertyChanged("SellPrice3"); } }
		}

		[Column(Storage = "_SellPrice4", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SellPrice4
		{
			get { return _SellPrice4; }
			set { if (_SellPrice4 != value) { SendPropertyChanging(); _SellPrice4 = value; SendPropertyChanged("SellPrice4"); } }
		}

		[Column(Storage = "_SellPrice5", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SellPrice5
		{
			get { return _SellPrice5; }
			set { if (_SellPrice5 != value) { SendPropertyChanging(); _SellPrice5 = value; SendPropertyChanged("SellPrice5"); } }
		}

		[Column(Storage = "_SellPrice6", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SellPrice6
		{
			get { return _SellPrice6; }
			set { if (_SellPrice6 != value) { SendPropertyChanging(); _SellPrice6 = value; SendPropertyChanged("SellPrice6"); } }
		}

		[Column(Storage = "_SellPrice7", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SellPrice7
		{
			get { return _SellPrice7; }
			set { if (_SellPrice7 != value) { SendPropertyChanging(); _SellPrice7 = value; SendPropertyChanged("SellPrice7"); } }
		}

		[Column(Storage = "_SellPrice8", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SellPrice8
		{
			get { return _SellPrice8; }
			set { if (_SellPrice8 != value) { SendPropertyChanging(); _SellPrice8 = value; SendPropertyChanged("SellPrice8"); } }
		}

		[Column(Storage = "_Taxable", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? Taxable
		{
			get { return _Taxable; }
			set { if (_Taxable != value) { SendPropertyChanging(); _Taxable = value; SendPropertyChanged("Taxable"); } }
		}

		[Column(Storage = "_MPSItem", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? MPSItem
		{
			get { return _MPSItem; }
			set { if (_MPSItem != value) { SendPropertyChanging(); _MPSItem = value; SendPropertyChanged("MPSItem"); } }
		}

		[Column(Storage = "_SerialNumberTracking", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? SerialNumberTracking
		{
			get { return _SerialNumberTracking; }
			set { if (_SerialNumberTracking != value) { SendPropertyChanging(); _SerialNumberTracking = value; SendPropertyChanged("SerialNumberTracking"); } }
		}

		/// <summary>
		/// MSRP values are only moved by SortBreakOuts and cleared by CalculateBreakOuts. None of
		/// the calculations here computes them.
		/// </summary>
		[Column(Storage = "_MSRP1", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MSRP1
		{
			get { return _MSRP1; }
			set { if (_MSRP1 != value) { SendPropertyChanging(); _MSRP1 = value; SendPropertyChanged("MSRP1"); } }
		}

		[Column(Storage = "_MSRP2", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MSRP2
		{
			get { return _MSRP2; }
			set { if (_MSRP2 != value) { SendPropertyChanging(); _MSRP2 = value; SendPropertyChanged("MSRP2"); } }
		}

		[Column(Storage = "_MSRP3", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MSRP3
		{
			get { return _MSRP3; }
			set { if (_MSRP3 != value) { SendPropertyChanging(); _MSRP3 = value; SendPropertyChanged("MSRP3"); } }
		}

		[Column(Storage = "_MSRP4", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MSRP4
		{
			get { return _MSRP4; }
			set { if (_MSRP4 != value) { SendPropertyChanging(); _MSRP4 = value; SendPropertyChanged("MSRP4"); } }
		}

		[Column(Storage = "_MSRP5", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MSRP5
		{
			get { return _MSRP5; }
			set { if (_MSRP5 != value) { SendPropertyChanging(); _MSRP5 = value; SendPropertyChanged("MSRP5"); } }
		}

		[Column(Storage = "_MSRP6", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MSRP6
		{
			get { return _MSRP6; }
			set { if (_MSRP6 != value) { SendPropertyChanging(); _MSRP6 = value; SendPropertyChanged("MSRP6"); } }
		}

		[Column(Storage = "_MSRP7", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MSRP7
		{
			get { return _MSRP7; }
			set { if (_MSRP7 != value) { SendPropertyChanging(); _MSRP7 = value; SendPropertyChanged("MSRP7"); } }
		}

		[Column(Storage = "_MSRP8", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MSRP8
		{
			get { return _MSRP8; }
			set { if (_MSRP8 != value) { SendPropertyChanging(); _MSRP8 = value; SendPropertyChanged("MSRP8"); } }
		}

		[Column(Storage = "_ManufacturedItem", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? ManufacturedItem
		{
			get { return _ManufacturedItem; }
			set { if (_ManufacturedItem != value) { SendPropertyChanging(); _ManufacturedItem = value; SendPropertyChanged("ManufacturedItem"); } }
		}

		[Column(Storage = "_Backflush", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? Backflush
		{
			get { return _Backflush; }
			set { if (_Backflush != value) { SendPropertyChanging(); _Backflush = value; SendPropertyChanged("Backflush"); } }
		}

		[Column(Storage = "_CutLength", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? CutLength
		{
			get { return _CutLength; }
			set { if (_CutLength != value) { SendPropertyChanging(); _CutLength = value; SendPropertyChanged("CutLength"); } }
		}

		[Column(Storage = "_CutTime", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? CutTime
		{
			get { return _CutTime; }
			set { if (_CutTime != value) { SendPropertyChanging(); _CutTime = value; SendPropertyChanged("CutTime"); } }
		}

		/// <summary>
		/// The GrainDirectionType property converts to and from this nullable flag through
		/// Enums.GrainDirectionTypeUtil, so a change made through either property raises the
		/// GrainDirection notice.
		/// </summary>
		[Column(Storage = "_GrainDirection", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? GrainDirection
		{
			get { return _GrainDirection; }
			set { if (_GrainDirection != value) { SendPropertyChanging(); _GrainDirection = value; SendPropertyChanged("GrainDirection"); } }
		}

		[Column(Storage = "_PartArea", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? PartArea
		{
			get { return _PartArea; }
			set { if (_PartArea != value) { SendPropertyChanging(); _PartArea = value; SendPropertyChanged("PartArea"); } }
		}

		[Column(Storage = "_Pierces", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Pierces
		{
			get { return _Pierces; }
			set { if (_Pierces != value) { SendPropertyChanging(); _Pierces = value; SendPropertyChanged("Pierces"); } }
		}

		[Column(Storage = "_Purchase", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? Purchase
		{
			get { return _Purchase; }
			set { if (_Purchase != value) { SendPropertyChanging(); _Purchase = value; SendPropertyChanged("Purchase"); } }
		}

		[Column(Storage = "_Tolerance", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Tolerance
		{
			get { return _Tolerance; }
			set { if (_Tolerance != value) { SendPropertyChanging(); _Tolerance = value; SendPropertyChanged("Tolerance"); } }
		}

		[Column(Storage = "_Tools", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Tools
		{
			get { return _Tools; }
			set { if (_Tools != value) { SendPropertyChanging(); _Tools = value; SendPropertyChanged("Tools"); } }
		}

		[Column(Storage = "_TurrentChanges", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? TurrentChanges
		{
			get { return _TurrentChanges; }
			set { if (_TurrentChanges != value) { SendPropertyChanging(); _TurrentChanges = value; SendPropertyChanged("TurrentChanges"); } }
		}

		[Column(Storage = "_WeightFactor", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? WeightFactor
		{
			get { return _WeightFactor; }
			set { if (_WeightFactor != value) { SendPropertyChanging(); _WeightFactor = value; SendPropertyChanged("WeightFactor"); } }
		}

		[Column(Storage = "_MinimumCharge", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? MinimumCharge
		{
			get { return _MinimumCharge; }
			set { if (_MinimumCharge != value) { SendPropertyChanging(); _MinimumCharge = value; SendPropertyChanged("MinimumCharge"); } }
		}

		[Column(Storage = "_SetupCharge", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupCharge
		{
			get { return _SetupCharge; }
			set { if (_SetupCharge != value) { SendPropertyChanging(); _SetupCharge = value; SendPropertyChanged("SetupCharge"); } }
		}

		/// <summary>
		/// CanBeNull = false matches the NOT NULL column and the non-nullable decimal, so no null
		/// can reach this property from the database.
		/// </summary>
		[Column(Storage = "_UserDefinedDecimal1", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal UserDefinedDecimal1
		{
			get { return _UserDefinedDecimal1; }
			set { if (_UserDefinedDecimal1 != value) { SendPropertyChanging(); _UserDefinedDecimal1 = value; SendPropertyChanged("UserDefinedDecimal1"); } }
		}

		[Column(Storage = "_OptimumBuildQuantity", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? OptimumBuildQuantity
		{
			get { return _OptimumBuildQuantity; }
			set { if (_OptimumBuildQuantity != value) { SendPropertyChanging(); _OptimumBuildQuantity = value; SendPropertyChanged("OptimumBuildQuantity"); } }
		}

		[Column(Storage = "_Comment", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Comment
		{
			get { return _Comment; }
			set { if (_Comment != value) { SendPropertyChanging(); _Comment = value; SendPropertyChanged("Comment"); } }
		}

		/// <summary>
		/// CommodityCost and CommodityUnits are the two factors that CalculateCommodityPrice
		/// multiplies. A null in either gives a CommodityPrice of 0.
		/// </summary>
		[Column(Storage = "_CommodityCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? CommodityCost
		{
			get { return _CommodityCost; }
			set { if (_CommodityCost != value) { SendPropertyChanging(); _CommodityCost = value; SendPropertyChanged("CommodityCost"); } }
		}

		[Column(Storage = "_PurchaseToJob", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? PurchaseToJob
		{
			get { return _PurchaseToJob; }
			set { if (_PurchaseToJob != value) { SendPropertyChanging(); _PurchaseToJob = value; SendPropertyChanged("PurchaseToJob"); } }
		}

		/// <summary>
		/// When this value is null, CalculateCommodityPrice counts it as zero.
		/// </summary>
		[Column(Storage = "_CommodityUnits", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? CommodityUnits
		{
			get { return _CommodityUnits; }
			set { if (_CommodityUnits != value) { SendPropertyChanging(); _CommodityUnits = value; SendPropertyChanged("CommodityUnits"); } }
		}

		[Column(Storage = "_BuyerIDNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string BuyerIDNumber
		{
			get { return _BuyerIDNumber; }
			set { if (_BuyerIDNumber != value) { SendPropertyChanging(); _BuyerIDNumber = value; SendPropertyChanged("BuyerIDNumber"); } }
		}

		[Column(Storage = "_CadReferenceID", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string CadReferenceID
		{
			get { return _CadReferenceID; }
			set { if (_CadReferenceID != value) { SendPropertyChanging(); _CadReferenceID = value; SendPropertyChanged("CadReferenceID"); } }
		}

		[Column(Storage = "_Color", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Color
		{
			get { return _Color; }
			set { if (_Color != value) { SendPropertyChanging(); _Color = value; SendPropertyChanged("Color"); } }
		}

		[Column(Storage = "_DrawingNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string DrawingNumber
		{
			get { return _DrawingNumber; }
			set { if (_DrawingNumber != value) { SendPropertyChanging(); _DrawingNumber = value; SendPropertyChanged("DrawingNumber"); } }
		}

		[Column(Storage = "_DrawingRevision", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string DrawingRevision
		{
			get { return _DrawingRevision; }
			set { if (_DrawingRevision != value) { SendPropertyChanging(); _DrawingRevision = value; SendPropertyChanged("DrawingRevision"); } }
		}

		[Column(Storage = "_ExternalReferenceID", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ExternalReferenceID
		{
			get { return _ExternalReferenceID; }
			set { if (_ExternalReferenceID != value) { SendPropertyChanging(); _ExternalReferenceID = value; SendPropertyChanged("ExternalReferenceID"); } }
		}

		[Column(Storage = "_ItemField", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ItemField
		{
			get { return _ItemField; }
			set { if (_ItemField != value) { SendPropertyChanging(); _ItemField = value; SendPropertyChanged("ItemField"); } }
		}

		[Column(Storage = "_OtherDescription", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string OtherDescription
		{
			get { return _OtherDescription; }
			set { if (_OtherDescription != value) { SendPropertyChanging(); _OtherDescription = value; SendPropertyChanged("OtherDescription"); } }
		}

		[Column(Storage = "_ProductCode", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ProductCode
		{
			get { return _ProductCode; }
			set { if (_ProductCode != value) { SendPropertyChanging(); _ProductCode = value; SendPropertyChanged("ProductCode"); } }
		}

		[Column(Storage = "_ProgramNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ProgramNumber
		{
			get { return _ProgramNumber; }
			set { if (_ProgramNumber != value) { SendPropertyChanging(); _ProgramNumber = value; SendPropertyChanged("ProgramNumber"); } }
		}

		[Column(Storage = "_SheetPriority", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SheetPriority
		{
			get { return _SheetPriority; }
			set { if (_SheetPriority != value) { SendPropertyChanging(); _SheetPriority = value; SendPropertyChanged("SheetPriority"); } }
		}

		[Column(Storage = "_UPCComsumerPackagingCode", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string UPCComsumerPackagingCode
		{
			get { return _UPCComsumerPackagingCode; }
			set { if (_UPCComsumerPackagingCode != value) { SendPropertyChanging(); _UPCComsumerPackagingCode = value; SendPropertyChanged("UPCComsumerPackagingCode"); } }
		}

		[Column(Storage = "_UserDefinedChar1", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string UserDefinedChar1
		{
			get { return _UserDefinedChar1; }
			set { if (_UserDefinedChar1 != value) { SendPropertyChanging(); _UserDefinedChar1 = value; SendPropertyChanged("UserDefinedChar1"); } }
		}

		[Column(Storage = "_UserDefinedChar2", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string UserDefinedChar2
		{
			get { return _UserDefinedChar2; }
			set { if (_UserDefinedChar2 != value) { SendPropertyChanging(); _UserDefinedChar2 = value; SendPropertyChanged("UserDefinedChar2"); } }
		}

		[Column(Storage = "_UserDefinedChar3", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string UserDefinedChar3
		{
			get { return _UserDefinedChar3; }
			set { if (_UserDefinedChar3 != value) { SendPropertyChanging(); _UserDefinedChar3 = value; SendPropertyChanged("UserDefinedChar3"); } }
		}

		[Column(Storage = "_UserDefinedChar4", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string UserDefinedChar4
		{
			get { return _UserDefinedChar4; }
			set { if (_UserDefinedChar4 != value) { SendPropertyChanging(); _UserDefinedChar4 = value; SendPropertyChanged("UserDefinedChar4"); } }
		}

		/// <summary>
		/// This is the item's only unbounded text column, stored as NVarChar(MAX).
		/// </summary>
		[Column(Storage = "_ShippingNotes", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
		public string ShippingNotes
		{
			get { return _ShippingNotes; }
			set { if (_ShippingNotes != value) { SendPropertyChanging(); _ShippingNotes = value; SendPropertyChanged("ShippingNotes"); } }
		}

		[Column(Storage = "_BridgeGap", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? BridgeGap
		{
			get { return _BridgeGap; }
			set { if (_BridgeGap != value) { SendPropertyChanging(); _BridgeGap = value; SendPropertyChanged("BridgeGap"); } }
		}

		[Column(Storage = "_BuildBufferPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? BuildBufferPercentage
		{
			get { return _BuildBufferPercentage; }
			set { if (_BuildBufferPercentage != value) { SendPropertyChanging(); _BuildBufferPercentage = value; SendPropertyChanged("BuildBufferPercentage"); } }
		}

		[Column(Storage = "_EstimatedAnnualUsage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? EstimatedAnnualUsage
		{
			get { return _EstimatedAnnualUsage; }
			set { if (_EstimatedAnnualUsage != value) { SendPropertyChanging(); _EstimatedAnnualUsage = value; SendPropertyChanged("EstimatedAnnualUsage"); } }
		}

		[Column(Storage = "_FixedPrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? FixedPrice
		{
			get { return _FixedPrice; }
			set { if (_FixedPrice != value) { SendPropertyChanging(); _FixedPrice = value; SendPropertyChanged("FixedPrice"); } }
		}

		[Column(Storage = "_HistoricGrossWeight", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? HistoricGrossWeight
		{
			get { return _HistoricGrossWeight; }
			set { if (_HistoricGrossWeight != value) { SendPropertyChanging(); _HistoricGrossWeight = value; SendPropertyChanged("HistoricGrossWeight"); } }
		}

		[Column(Storage = "_PartPerContainer", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? PartPerContainer
		{
			get { return _PartPerContainer; }
			set { if (_PartPerContainer != value) { SendPropertyChanging(); _PartPerContainer = value; SendPropertyChanged("PartPerContainer"); } }
		}

		[Column(Storage = "_UserDefinedDecimal2", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal UserDefinedDecimal2
		{
			get { return _UserDefinedDecimal2; }
			set { if (_UserDefinedDecimal2 != value) { SendPropertyChanging(); _UserDefinedDecimal2 = value; SendPropertyChanged("UserDefinedDecimal2"); } }
		}

		[Column(Storage = "_UserDefinedDecimal3", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal UserDefinedDecimal3
		{
			get { return _UserDefinedDecimal3; }
			set { if (_UserDefinedDecimal3 != value) { SendPropertyChanging(); _UserDefinedDecimal3 = value; SendPropertyChanged("UserDefinedDecimal3"); } }
		}

		[Column(Storage = "_UserDefinedDecimal4", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal UserDefinedDecimal4
		{
			get { return _UserDefinedDecimal4; }
			set { if (_UserDefinedDecimal4 != value) { SendPropertyChanging(); _UserDefinedDecimal4 = value; SendPropertyChanged("UserDefinedDecimal4"); } }
		}

		/// <summary>
		/// Like the other int? columns, this one is stored as given, with no range check on
		/// negative or zero values.
		/// </summary>
		[Column(Storage = "_MinimumWeeksSafetyStock", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? MinimumWeeksSafetyStock
		{
			get { return _MinimumWeeksSafetyStock; }
			set { if (_MinimumWeeksSafetyStock != value) { SendPropertyChanging(); _MinimumWeeksSafetyStock = value; SendPropertyChanged("MinimumWeeksSafetyStock"); } }
		}

		[Column(Storage = "_NumberOfDaysBetweenCycleCounts", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? NumberOfDaysBetweenCycleCounts
		{
			get { return _NumberOfDaysBetweenCycleCounts; }
			set { if (_NumberOfDaysBetweenCycleCounts != value) { SendPropertyChanging(); _NumberOfDaysBetweenCycleCounts = value; SendPropertyChanged("NumberOfDaysBetweenCycleCounts"); } }
		}

		/// <summary>
		/// Nothing in this class updates this date; it changes only when a caller sets it.
		/// </summary>
		[Column(Storage = "_LastCycleCountDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? LastCycleCountDate
		{
			get { return _LastCycleCountDate; }
			set { if (_LastCycleCountDate != value) { SendPropertyChanging(); _LastCycleCountDate = value; SendPropertyChanged("LastCycleCountDate"); } }
		}

		[Column(Storage = "_UserDefinedDate1", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? UserDefinedDate1
		{
			get { return _UserDefinedDate1; }
			set { if (_UserDefinedDate1 != value) { SendPropertyChanging(); _UserDefinedDate1 = value; SendPropertyChanged("UserDefinedDate1"); } }
		}

		[Column(Storage = "_UserDefinedDate2", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? UserDefinedDate2
		{
			get { return _UserDefinedDate2; }
			set { if (_UserDefinedDate2 != value) { SendPropertyChanging(); _UserDefinedDate2 = value; SendPropertyChanged("UserDefinedDate2"); } }
		}

		[Column(Storage = "_UserDefinedDate3", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? UserDefinedDate3
		{
			get { return _UserDefinedDate3; }
			set { if (_UserDefinedDate3 != value) { SendPropertyChanging(); _UserDefinedDate3 = value; SendPropertyChanged("UserDefinedDate3"); } }
		}

		[Column(Storage = "_UserDefinedDate4", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? UserDefinedDate4
		{
			get { return _UserDefinedDate4; }
			set { if (_UserDefinedDate4 != value) { SendPropertyChanging(); _UserDefinedDate4 = value; SendPropertyChanged("UserDefinedDate4"); } }
		}

		[Column(Storage = "_IsIntegrateItem", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? IsIntegrateItem
		{
			get { return _IsIntegrateItem; }
			set { if (_IsIntegrateItem != value) { SendPropertyChanging(); _IsIntegrateItem = value; SendPropertyChanged("IsIntegrateItem"); } }
		}

		[Column(Storage = "_OnHold", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? OnHold
		{
			get { return _OnHold; }
			set { if (_OnHold != value) { SendPropertyChanging(); _OnHold = value; SendPropertyChanged("OnHold"); } }
		}

		/// <summary>
		/// AutoSync.Always refreshes the rowversion after every insert and update, and IsVersion
		/// makes it the concurrency check. That is why every other column opts out with
		/// UpdateCheck.Never. Submitting changes over a stale version fails with a
		/// ChangeConflictException.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// IsForeignKey marks the Item side as the owner of PartyFK. The setter below keeps the
		/// reference, the key and the party's Items collection in step.
		/// </summary>
		[Association(Name = "Party_Item", Storage = "_Party", ThisKey = "PartyFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party
		{
			get { return _Party.Entity; }
			set
			{
				// Reading Entity can load the current party from the database first when the item
				// came from a DataContext with deferred loading.
				Party previousValue = _Party.Entity;
				// The setter runs when the entity differs, or when the reference has never been
				// loaded or assigned. The first assignment therefore goes through even with null,
				// and it marks the reference as assigned, which from then on blocks the PartyFK
				// setter.
				if (previousValue != value || _Party.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before this item leaves the old party's Items.
						// If that removal calls back and sets Party to null, the check above then
						// sees null against null on an assigned reference and stops instead of
						// looping.
						_Party.Entity = null;
						previousValue.Items.Remove(this);
					}
					_Party.Entity = value;
					if (value != null)
					{
						// This item joins the new party's collection before its key is copied. The
						// key copied is whatever PartyPK holds at this moment, which for a party
						// not yet inserted is its unsaved value.
						value.Items.Add(this);
						_PartyFK = value.PartyPK;
					}
					else
					{
						// Clearing the reference also clears the key, so saving writes NULL to
						// PartyFK.
						_PartyFK = default(int?);
					}
					// The notice names the navigation property, Party, not the key column, even
					// though _PartyFK changed too.
					SendPropertyChanged("Party");
				}
			}
		}

		/// <summary>
		/// CalculationType follows the same pattern as Party: clear, remove from the old
		/// CalculationType.Items, assign, add to the new one, copy the key.
		/// </summary>
		[Association(Name = "CalculationType_Item", Storage = "_CalculationType", ThisKey = "CalculationTypeFK", OtherKey = "CalculationTypePK", IsForeignKey = true)]
		public CalculationType CalculationType
		{
			get { return _CalculationType.Entity; }
			set
			{
				CalculationType previousValue = _CalculationType.Entity;
				if (previousValue != value || _CalculationType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_CalculationType.Entity = null;
						previousValue.Items.Remove(this);
					}
					_CalculationType.Entity = value;
					if (value != null)
					{
						value.Items.Add(this);
						_CalculationTypeFK = value.CalculationTypePK;
					}
					else
					{
						_CalculationTypeFK = default(int?);
					}
					SendPropertyChanged("CalculationType");
				}
			}
		}

		/// <summary>
		/// The same pattern applies to ItemInventory.Items. QuantityWorkInProcess further down
		/// reads and writes through whatever this reference holds.
		/// </summary>
		[Association(Name = "ItemInventory_Item", Storage = "_ItemInventory", ThisKey = "ItemInventoryFK", OtherKey = "ItemInventoryPK", IsForeignKey = true)]
		public ItemInventory ItemInventory
		{
			get { return _ItemInventory.Entity; }
			set
			{
				ItemInventory previousValue = _ItemInventory.Entity;
				if (previousValue != value || _ItemInventory.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_ItemInventory.Entity = null;
						previousValue.Items.Remove(this);
					}
					_ItemInventory.Entity = value;
					if (value != null)
					{
						value.Items.Add(this);
						_ItemInventoryFK = value.ItemInventoryPK;
					}
					else
					{
						_ItemInventoryFK = default(int?);
					}
					SendPropertyChanged("ItemInventory");
				}
			}
		}

		/// <summary>
		/// GeneralLedgerAccount has two associations to Item. This one, on GeneralLedgerAccountFK,
		/// fills the account's Items; GeneralLedgerAccount1, on PurchaseGeneralLedgerAccountFK,
		/// fills Items1.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_Item", Storage = "_GeneralLedgerAccount", ThisKey = "GeneralLedgerAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount
		{
			get { return _GeneralLedgerAccount.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount.Entity;
				if (previousValue != value || _GeneralLedgerAccount.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount.Entity = null;
						previousValue.Items.Remove(this);
					}
					_GeneralLedgerAccount.Entity = value;
					if (value != null)
					{
						value.Items.Add(this);
						_GeneralLedgerAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_GeneralLedgerAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount");
				}
			}
		}

		/// <summary>
		/// PurchaseGeneralLedgerAccount further down is only an alias of this property.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_Item1", Storage = "_GeneralLedgerAccount1", ThisKey = "PurchaseGeneralLedgerAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount1
		{
			get { return _GeneralLedgerAccount1.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount1.Entity;
				if (previousValue != value || _GeneralLedgerAccount1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount1.Entity = null;
						// Items1, not Items, is the account-side collection for purchase links.
						// Swapping the two would list the item under the wrong account collection.
						previousValue.Items1.Remove(this);
					}
					_GeneralLedgerAccount1.Entity = value;
					if (value != null)
					{
						value.Items1.Add(this);
						// The account's key is copied into the purchase key column, and
						// GeneralLedgerAccountFK stays untouched.
						_PurchaseGeneralLedgerAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_PurchaseGeneralLedgerAccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount1");
				}
			}
		}

		/// <summary>
		/// From ItemType on, the foreign-key associations keep no collection on the other side.
		/// </summary>
		[Association(Name = "ItemType_Item", Storage = "_ItemType", ThisKey = "ItemTypeFK", OtherKey = "ItemTypePK", IsForeignKey = true)]
		public ItemType ItemType
		{
			get { return _ItemType.Entity; }
			set
			{
				ItemType previousValue = _ItemType.Entity;
				if (previousValue != value || _ItemType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// Clearing the old reference only matters here for the order of events: no
						// collection on the old ItemType is touched, so in memory the referenced
						// type never lists this item.
						_ItemType.Entity = null;
					}
					_ItemType.Entity = value;
					if (value != null)
					{
						// The key follows the reference at once. Saving then writes the new
						// ItemTypePK, even though the type's side holds no list of items in
						// memory.
						_ItemTypeFK = value.ItemTypePK;
					}
					else
					{
						_ItemTypeFK = default(int?);
					}
					SendPropertyChanged("ItemType");
				}
			}
		}

		[Association(Name = "PriceType_Item", Storage = "_PriceType", ThisKey = "PriceTypeFK", OtherKey = "PriceTypePK", IsForeignKey = true)]
		public PriceType PriceType
		{
			get { return _PriceType.Entity; }
			set
			{
				PriceType previousValue = _PriceType.Entity;
				if (previousValue != value || _PriceType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_PriceType.Entity = null;
					}
					_PriceType.Entity = value;
					if (value != null)
					{
						_PriceTypeFK = value.PriceTypePK;
					}
					else
					{
						_PriceTypeFK = default(int?);
					}
					SendPropertyChanged("PriceType");
				}
			}
		}

		[Association(Name = "UnitOfMeasureSet_Item", Storage = "_UnitOfMeasureSet", ThisKey = "UnitOfMeasureSetFK", OtherKey = "UnitOfMeasureSetPK", IsForeignKey = true)]
		public UnitOfMeasureSet UnitOfMeasureSet
		{
			get { return _UnitOfMeasureSet.Entity; }
			set
			{
				UnitOfMeasureSet previousValue = _UnitOfMeasureSet.Entity;
				if (previousValue != value || _UnitOfMeasureSet.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_UnitOfMeasureSet.Entity = null;
					}
					_UnitOfMeasureSet.Entity = value;
					if (value != null)
					{
						_UnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
					}
					else
					{
						_UnitOfMeasureSetFK = default(int?);
					}
					SendPropertyChanged("UnitOfMeasureSet");
				}
			}
		}

		[Association(Name = "ItemClass_Item", Storage = "_ItemClass", ThisKey = "ItemClassFK", OtherKey = "ItemClassPK", IsForeignKey = true)]
		public ItemClass ItemClass
		{
			get { return _ItemClass.Entity; }
			set
			{
				ItemClass previousValue = _ItemClass.Entity;
				if (previousValue != value || _ItemClass.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_ItemClass.Entity = null;
					}
					_ItemClass.Entity = value;
					if (value != null)
					{
						_ItemClassFK = value.ItemClassPK;
					}
					else
					{
						_ItemClassFK = default(int?);
					}
					SendPropertyChanged("ItemClass");
				}
			}
		}

		[Association(Name = "ItemNumber_Item", Storage = "_ItemNumber", ThisKey = "ItemNumberFK", OtherKey = "ItemNumberPK", IsForeignKey = true)]
		public ItemNumber ItemNumber
		{
			get { return _ItemNumber.Entity; }
			set
			{
				ItemNumber previousValue = _ItemNumber.Entity;
				if (previousValue != value || _ItemNumber.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_ItemNumber.Entity = null;
					}
					_ItemNumber.Entity = value;
					if (value != null)
					{
						_ItemNumberFK = value.ItemNumberPK;
					}
					else
					{
						_ItemNumberFK = default(int?);
					}
					SendPropertyChanged("ItemNumber");
				}
			}
		}

		/// <summary>
		/// Named User, but this association follows PlannerFK to UserPK.
		/// </summary>
		[Association(Name = "User_Item", Storage = "_User", ThisKey = "PlannerFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User
		{
			get { return _User.Entity; }
			set
			{
				User previousValue = _User.Entity;
				if (previousValue != value || _User.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_User.Entity = null;
					}
					_User.Entity = value;
					if (value != null)
					{
						// The user's key is stored as the planner key.
						_PlannerFK = value.UserPK;
					}
					else
					{
						_PlannerFK = default(int?);
					}
					SendPropertyChanged("User");
				}
			}
		}

		/// <summary>
		/// Changing the commodity here does not refresh CommodityCost, CommodityUnits,
		/// CommodityPercentage or CommodityPrice. Those stay as they are until set or recalculated.
		/// </summary>
		[Association(Name = "Commodity_Item", Storage = "_Commodity", ThisKey = "CommodityFK", OtherKey = "CommodityPK", IsForeignKey = true)]
		public Commodity Commodity
		{
			get { return _Commodity.Entity; }
			set
			{
				Commodity previousValue = _Commodity.Entity;
				if (previousValue != value || _Commodity.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Commodity.Entity = null;
					}
					_Commodity.Entity = value;
					if (value != null)
					{
						// Only the reference and CommodityFK change together.
						_CommodityFK = value.CommodityPK;
					}
					else
					{
						_CommodityFK = default(int?);
					}
					SendPropertyChanged("Commodity");
				}
			}
		}

		[Association(Name = "ItemPackaging_Item", Storage = "_ItemPackaging", ThisKey = "ItemPackagingFK", OtherKey = "ItemPackagingPK", IsForeignKey = true)]
		public ItemPackaging ItemPackaging
		{
			get { return _ItemPackaging.Entity; }
			set
			{
				ItemPackaging previousValue = _ItemPackaging.Entity;
				if (previousValue != value || _ItemPackaging.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_ItemPackaging.Entity = null;
					}
					_ItemPackaging.Entity = value;
					if (value != null)
					{
						_ItemPackagingFK = value.ItemPackagingPK;
					}
					else
					{
						_ItemPackagingFK = default(int?);
					}
					SendPropertyChanged("ItemPackaging");
				}
			}
		}

		[Association(Name = "ReorderPolicy_Item", Storage = "_ReorderPolicy", ThisKey = "ReorderPolicyFK", OtherKey = "ReorderPolicyPK", IsForeignKey = true)]
		public ReorderPolicy ReorderPolicy
		{
			get { return _ReorderPolicy.Entity; }
			set
			{
				ReorderPolicy previousValue = _ReorderPolicy.Entity;
				if (previousValue != value || _ReorderPolicy.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_ReorderPolicy.Entity = null;
					}
					_ReorderPolicy.Entity = value;
					if (value != null)
					{
						_ReorderPolicyFK = value.ReorderPolicyPK;
					}
					else
					{
						_ReorderPolicyFK = default(int?);
					}
					SendPropertyChanged("ReorderPolicy");
				}
			}
		}

		/// <summary>
		/// In the child sets below, OtherKey names the child's column that holds this ItemPK. Most
		/// use ItemFK; the exceptions are noted where they occur.
		/// </summary>
		[Association(Name = "Item_ItemMPSForecast", Storage = "_ItemMPSForecasts", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<ItemMPSForecast> ItemMPSForecasts
		{
			get { return _ItemMPSForecasts; }
			// Assign replaces the whole contents of the set with the given entities. The detach
			// callback runs for each child that leaves and the attach callback for each one that
			// joins, so every child's back reference follows.
			set { _ItemMPSForecasts.Assign(value); }
		}

		[Association(Name = "Item_RequestForQuoteLine", Storage = "_RequestForQuoteLines", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<RequestForQuoteLine> RequestForQuoteLines
		{
			get { return _RequestForQuoteLines; }
			set { _RequestForQuoteLines.Assign(value); }
		}

		[Association(Name = "Item_PurchaseOrderReceivingLine", Storage = "_PurchaseOrderReceivingLines", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<PurchaseOrderReceivingLine> PurchaseOrderReceivingLines
		{
			get { return _PurchaseOrderReceivingLines; }
			set { _PurchaseOrderReceivingLines.Assign(value); }
		}

		[Association(Name = "Item_PurchaseRFQLine", Storage = "_PurchaseRFQLines", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<PurchaseRFQLine> PurchaseRFQLines
		{
			get { return _PurchaseRFQLines; }
			set { _PurchaseRFQLines.Assign(value); }
		}

		[Association(Name = "Item_InvoiceLine", Storage = "_InvoiceLines", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<InvoiceLine> InvoiceLines
		{
			get { return _InvoiceLines; }
			set { _InvoiceLines.Assign(value); }
		}

		[Association(Name = "Item_SalesOrderLineItemInventoryLocation", Storage = "_SalesOrderLineItemInventoryLocations", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<SalesOrderLineItemInventoryLocation> SalesOrderLineItemInventoryLocations
		{
			get { return _SalesOrderLineItemInventoryLocations; }
			set { _SalesOrderLineItemInventoryLocations.Assign(value); }
		}

		[Association(Name = "Item_WorkOrderCompletion", Storage = "_WorkOrderCompletions", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<WorkOrderCompletion> WorkOrderCompletions
		{
			get { return _WorkOrderCompletions; }
			set { _WorkOrderCompletions.Assign(value); }
		}

		[Association(Name = "Item_ItemVendor", Storage = "_ItemVendors", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<ItemVendor> ItemVendors
		{
			get { return _ItemVendors; }
			set { _ItemVendors.Assign(value); }
		}

		[Association(Name = "Item_PickListItem", Storage = "_PickListItems", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<PickListItem> PickListItems
		{
			get { return _PickListItems; }
			set { _PickListItems.Assign(value); }
		}

		[Association(Name = "Item_MachineMaintenanceRequiredItem", Storage = "_MachineMaintenanceRequiredItems", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<MachineMaintenanceRequiredItem> MachineMaintenanceRequiredItems
		{
			get { return _MachineMaintenanceRequiredItems; }
			set { _MachineMaintenanceRequiredItems.Assign(value); }
		}

		[Association(Name = "Item_MRPDetail", Storage = "_MRPDetails", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<MRPDetail> MRPDetails
		{
			get { return _MRPDetails; }
			set { _MRPDetails.Assign(value); }
		}

		[Association(Name = "Item_WorkOrderProgram", Storage = "_WorkOrderPrograms", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<WorkOrderProgram> WorkOrderPrograms
		{
			get { return _WorkOrderPrograms; }
			set { _WorkOrderPrograms.Assign(value); }
		}

		[Association(Name = "Item_ItemMasterProductionSchedule", Storage = "_ItemMasterProductionSchedules", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<ItemMasterProductionSchedule> ItemMasterProductionSchedules
		{
			get { return _ItemMasterProductionSchedules; }
			set { _ItemMasterProductionSchedules.Assign(value); }
		}

		/// <summary>
		/// Kits follows ComponentFK, Kits1 follows KitFK and Kits2 follows OriginalComponentFK.
		/// Their callbacks set Kit.Item, Kit.Item1 and Kit.Item2 in the same order.
		/// </summary>
		[Association(Name = "Item_Kit", Storage = "_Kits", ThisKey = "ItemPK", OtherKey = "ComponentFK")]
		public EntitySet<Kit> Kits
		{
			get { return _Kits; }
			set { _Kits.Assign(value); }
		}

		[Association(Name = "Item_Kit1", Storage = "_Kits1", ThisKey = "ItemPK", OtherKey = "KitFK")]
		public EntitySet<Kit> Kits1
		{
			get { return _Kits1; }
			set { _Kits1.Assign(value); }
		}

		[Association(Name = "Item_Kit2", Storage = "_Kits2", ThisKey = "ItemPK", OtherKey = "OriginalComponentFK")]
		public EntitySet<Kit> Kits2
		{
			get { return _Kits2; }
			set { _Kits2.Assign(value); }
		}

		[Association(Name = "Item_PurchaseOrderLineRequirement", Storage = "_PurchaseOrderLineRequirements", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<PurchaseOrderLineRequirement> PurchaseOrderLineRequirements
		{
			get { return _PurchaseOrderLineRequirements; }
			set { _PurchaseOrderLineRequirements.Assign(value); }
		}

		[Association(Name = "Item_WorkOrderIssuing", Storage = "_WorkOrderIssuings", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<WorkOrderIssuing> WorkOrderIssuings
		{
			get { return _WorkOrderIssuings; }
			set { _WorkOrderIssuings.Assign(value); }
		}

		/// <summary>
		/// Issuings that name this item as the substitute, through SubstituteItemFK, are linked
		/// through WorkOrderIssuing.Item1.
		/// </summary>
		[Association(Name = "Item_WorkOrderIssuing1", Storage = "_WorkOrderIssuings1", ThisKey = "ItemPK", OtherKey = "SubstituteItemFK")]
		public EntitySet<WorkOrderIssuing> WorkOrderIssuings1
		{
			get { return _WorkOrderIssuings1; }
			set { _WorkOrderIssuings1.Assign(value); }
		}

		[Association(Name = "Item_ManifestLine", Storage = "_ManifestLines", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<ManifestLine> ManifestLines
		{
			get { return _ManifestLines; }
			set { _ManifestLines.Assign(value); }
		}

		/// <summary>
		/// The four WorkOrderRelease sets split by the key they follow: HardwareItemFK here, then
		/// ItemFK, MaterialItemFK and OutsideProcessingItemFK in sets 1 to 3. Their callbacks set
		/// Item, Item1, Item2 and Item3 in the same order.
		/// </summary>
		[Association(Name = "Item_WorkOrderRelease", Storage = "_WorkOrderReleases", ThisKey = "ItemPK", OtherKey = "HardwareItemFK")]
		public EntitySet<WorkOrderRelease> WorkOrderReleases
		{
			get { return _WorkOrderReleases; }
			set { _WorkOrderReleases.Assign(value); }
		}

		[Association(Name = "Item_WorkOrderRelease1", Storage = "_WorkOrderReleases1", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<WorkOrderRelease> WorkOrderReleases1
		{
			get { return _WorkOrderReleases1; }
			set { _WorkOrderReleases1.Assign(value); }
		}

		[Association(Name = "Item_WorkOrderRelease2", Storage = "_WorkOrderReleases2", ThisKey = "ItemPK", OtherKey = "MaterialItemFK")]
		public EntitySet<WorkOrderRelease> WorkOrderReleases2
		{
			get { return _WorkOrderReleases2; }
			set { _WorkOrderReleases2.Assign(value); }
		}

		[Association(Name = "Item_WorkOrderRelease3", Storage = "_WorkOrderReleases3", ThisKey = "ItemPK", OtherKey = "OutsideProcessingItemFK")]
		public EntitySet<WorkOrderRelease> WorkOrderReleases3
		{
			get { return _WorkOrderReleases3; }
			set { _WorkOrderReleases3.Assign(value); }
		}

		[Association(Name = "Item_Document", Storage = "_Documents", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<Document> Documents
		{
			get { return _Documents; }
			set { _Documents.Assign(value); }
		}

		[Association(Name = "Item_ItemInventoryWorkSheetItem", Storage = "_ItemInventoryWorkSheetItems", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<ItemInventoryWorkSheetItem> ItemInventoryWorkSheetItems
		{
			get { return _ItemInventoryWorkSheetItems; }
			set { _ItemInventoryWorkSheetItems.Assign(value); }
		}

		[Association(Name = "Item_SparePart", Storage = "_SpareParts", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<SparePart> SpareParts
		{
			get { return _SpareParts; }
			set { _SpareParts.Assign(value); }
		}

		[Association(Name = "Item_QualityControl", Storage = "_QualityControls", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<QualityControl> QualityControls
		{
			get { return _QualityControls; }
			set { _QualityControls.Assign(value); }
		}

		[Association(Name = "Item_SalesOrderLine", Storage = "_SalesOrderLines", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines
		{
			get { return _SalesOrderLines; }
			set { _SalesOrderLines.Assign(value); }
		}

		[Association(Name = "Item_PurchaseRFQSupplierLine", Storage = "_PurchaseRFQSupplierLines", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<PurchaseRFQSupplierLine> PurchaseRFQSupplierLines
		{
			get { return _PurchaseRFQSupplierLines; }
			set { _PurchaseRFQSupplierLines.Assign(value); }
		}

		[Association(Name = "Item_PurchaseOrderReceivingLineRequirement", Storage = "_PurchaseOrderReceivingLineRequirements", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<PurchaseOrderReceivingLineRequirement> PurchaseOrderReceivingLineRequirements
		{
			get { return _PurchaseOrderReceivingLineRequirements; }
			set { _PurchaseOrderReceivingLineRequirements.Assign(value); }
		}

		/// <summary>
		/// The WorkOrderAssembly sets follow the same key order as the release sets:
		/// HardwareItemFK, ItemFK, MaterialItemFK, OutsideProcessingItemFK.
		/// </summary>
		[Association(Name = "Item_WorkOrderAssembly", Storage = "_WorkOrderAssemblies", ThisKey = "ItemPK", OtherKey = "HardwareItemFK")]
		public EntitySet<WorkOrderAssembly> WorkOrderAssemblies
		{
			get { return _WorkOrderAssemblies; }
			set { _WorkOrderAssemblies.Assign(value); }
		}

		[Association(Name = "Item_WorkOrderAssembly1", Storage = "_WorkOrderAssemblies1", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<WorkOrderAssembly> WorkOrderAssemblies1
		{
			get { return _WorkOrderAssemblies1; }
			set { _WorkOrderAssemblies1.Assign(value); }
		}

		[Association(Name = "Item_WorkOrderAssembly2", Storage = "_WorkOrderAssemblies2", ThisKey = "ItemPK", OtherKey = "MaterialItemFK")]
		public EntitySet<WorkOrderAssembly> WorkOrderAssemblies2
		{
			get { return _WorkOrderAssemblies2; }
			set { _WorkOrderAssemblies2.Assign(value); }
		}

		[Association(Name = "Item_WorkOrderAssembly3", Storage = "_WorkOrderAssemblies3", ThisKey = "ItemPK", OtherKey = "OutsideProcessingItemFK")]
		public EntitySet<WorkOrderAssembly> WorkOrderAssemblies3
		{
			get { return _WorkOrderAssemblies3; }
			set { _WorkOrderAssemblies3.Assign(value); }
		}

		[Association(Name = "Item_WorkOrderCollection", Storage = "_WorkOrderCollections", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<WorkOrderCollection> WorkOrderCollections
		{
			get { return _WorkOrderCollections; }
			set { _WorkOrderCollections.Assign(value); }
		}

		[Association(Name = "Item_WorkOrder", Storage = "_WorkOrders", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<WorkOrder> WorkOrders
		{
			get { return _WorkOrders; }
			set { _WorkOrders.Assign(value); }
		}

		[Association(Name = "Item_ItemSerialNumber", Storage = "_ItemSerialNumbers", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<ItemSerialNumber> ItemSerialNumbers
		{
			get { return _ItemSerialNumbers; }
			set { _ItemSerialNumbers.Assign(value); }
		}

		[Association(Name = "Item_ItemDivision", Storage = "_ItemDivisions", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<ItemDivision> ItemDivisions
		{
			get { return _ItemDivisions; }
			set { _ItemDivisions.Assign(value); }
		}

		[Association(Name = "Item_QuoteAssembly", Storage = "_QuoteAssemblies", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<QuoteAssembly> QuoteAssemblies
		{
			get { return _QuoteAssemblies; }
			set { _QuoteAssemblies.Assign(value); }
		}

		[Association(Name = "Item_Router", Storage = "_Routers", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<Router> Routers
		{
			get { return _Routers; }
			set { _Routers.Assign(value); }
		}

		[Association(Name = "Item_PurchaseOrderLine", Storage = "_PurchaseOrderLines", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<PurchaseOrderLine> PurchaseOrderLines
		{
			get { return _PurchaseOrderLines; }
			set { _PurchaseOrderLines.Assign(value); }
		}

		[Association(Name = "Item_RouterWorkCenter", Storage = "_RouterWorkCenters", ThisKey = "ItemPK", OtherKey = "ItemFK")]
		public EntitySet<RouterWorkCenter> RouterWorkCenters
		{
			get { return _RouterWorkCenters; }
			set { _RouterWorkCenters.Assign(value); }
		}

		/// <summary>
		/// ItemKits follows ComponentFK and ItemKits1 follows KitFK. These mapped sets are separate
		/// from the in-memory ItemKitList that the copy and replace helpers work on; likewise
		/// ItemVendors, ItemDivisions and ItemSerialNumbers are separate from their ...List
		/// counterparts.
		/// </summary>
		[Association(Name = "Item_ItemKit", Storage = "_ItemKits", ThisKey = "ItemPK", OtherKey = "ComponentFK")]
		public EntitySet<ItemKit> ItemKits
		{
			get { return _ItemKits; }
			set { _ItemKits.Assign(value); }
		}

		[Association(Name = "Item_ItemKit1", Storage = "_ItemKits1", ThisKey = "ItemPK", OtherKey = "KitFK")]
		public EntitySet<ItemKit> ItemKits1
		{
			get { return _ItemKits1; }
			set { _ItemKits1.Assign(value); }
		}

		/// <summary>
		/// This alias for the purchase account has no mapping of its own. Setting it raises the
		/// GeneralLedgerAccount1 notice, not one under this name.
		/// </summary>
		public GeneralLedgerAccount PurchaseGeneralLedgerAccount
		{
			get { return GeneralLedgerAccount1; }
			set { GeneralLedgerAccount1 = value; }
		}

		public string ItemDescription
		{
			// ItemDescription and UserDefined1 below are unmapped aliases. Reads and writes go
			// straight to Description and UserDefinedChar1, with those properties' notices.
			get { return Description; }
			set { Description = value; }
		}

		public string UserDefined1
		{
			get { return UserDefinedChar1; }
			set { UserDefinedChar1 = value; }
		}

		public decimal? QuantityWorkInProcess
		{
			// The value is read through the linked ItemInventory, and the result is null when no
			// inventory is linked.
			get { return ItemInventory == null ? null : ItemInventory.QuantityWorkInProcess; }
			// When no inventory is linked, the assigned value is dropped without an error.
			set { if (ItemInventory != null) ItemInventory.QuantityWorkInProcess = value; }
		}

		public int StockPiecesWithGrain
		{
			// StockPiecesWithGrain and ScrapPercentageWithGrain are aliases of the ...WithGain
			// auto-properties below, so both names read and write one value.
			get { return StockPiecesWithGain; }
			set { StockPiecesWithGain = value; }
		}

		public decimal ScrapPercentageWithGrain
		{
			get { return ScrapPercentageWithGain; }
			set { ScrapPercentageWithGain = value; }
		}

		/// <summary>
		/// These auto-properties have no Column attribute, so the attribute mapping neither loads
		/// nor saves them, and they raise no change notices. Their values last only as long as this
		/// instance.
		/// </summary>
		public int StockPiecesWithAgainst { get; set; }
		public int StockPiecesWithGain { get; set; }
		public decimal ScrapPercentageWithAgainst { get; set; }
		public decimal ScrapPercentageWithGain { get; set; }
		/// <summary>
		/// These working quantities start at 0 on every new instance, whatever was used before.
		/// </summary>
		public decimal QauntityToDeplete { get; set; }
		public decimal QauntityToIssue { get; set; }
		public decimal QauntityToTransfer { get; set; }
		/// <summary>
		/// Like its neighbours, this flag starts false and lives only in memory.
		/// </summary>
		public bool ShipOut { get; set; }
		/// <summary>
		/// The Include...WhenCopy flags, with IncludeKitWhenCopy further down, choose which child
		/// lists CopyWithOutPKFrom copies. Each one starts false.
		/// </summary>
		public bool IncludeCatalogCategoryWhenCopy { get; set; }
		public bool IncludeDivisionWhenCopy { get; set; }
		public bool IncludeVendorWhenCopy { get; set; }

		/// <summary>
		/// Each editable child list is paired with a list of removed entries, and both start empty
		/// on a new Item. The deleted lists have only getters, so entries reach them through the
		/// collection that the getter returns.
		/// </summary>
		private ObservableCollection<ItemInventoryLocation> _itemInventoryLocationList = new ObservableCollection<ItemInventoryLocation>();
		private ObservableCollection<ItemInventoryLocation> _deletedItemInventoryLocationList = new ObservableCollection<ItemInventoryLocation>();
		public ObservableCollection<ItemInventoryLocation> ItemInventoryLocationList
		{
			get { return _itemInventoryLocationList; }
			set
			{
				// Replacing the list also starts a fresh, empty deleted list, so removals recorded
				// against the previous list are dropped. Assigning null sets both to null; after
				// that AddItemInventoryLocation throws NullReferenceException and the Deleted
				// getter returns null.
				_itemInventoryLocationList = value;
				_deletedItemInventoryLocationList = value != null ? new ObservableCollection<ItemInventoryLocation>() : null;
			}
		}

		/// <summary>
		/// The getter returns the live collection, not a copy, so callers that add removed
		/// locations change it in place.
		/// </summary>
		public ObservableCollection<ItemInventoryLocation> DeletedItemInventoryLocationList
		{
			get { return _deletedItemInventoryLocationList; }
		}

		/// <summary>
		/// Kit components kept as an in-memory list, apart from the mapped ItemKits sets. The same
		/// list and deleted-list rules as the location list apply, including the reset when the
		/// list is assigned.
		/// </summary>
		private ObservableCollection<ItemKit> _itemKitList = new ObservableCollection<ItemKit>();
		private ObservableCollection<ItemKit> _deletedItemKitList = new ObservableCollection<ItemKit>();
		public ObservableCollection<ItemKit> ItemKitList
		{
			get { return _itemKitList; }
			set
			{
				_itemKitList = value;
				_deletedItemKitList = value != null ? new ObservableCollection<ItemKit>() : null;
			}
		}

		public ObservableCollection<ItemKit> DeletedItemKitList
		{
			get { return _deletedItemKitList; }
		}

		private ObservableCollection<ItemSubstitution> _itemSubstitutionList = new ObservableCollection<ItemSubstitution>();
		private ObservableCollection<ItemSubstitution> _deletedItemSubstitutionList = new ObservableCollection<ItemSubstitution>();
		public ObservableCollection<ItemSubstitution> ItemSubstitutionList
		{
			get { return _itemSubstitutionList; }
			set
			{
				_itemSubstitutionList = value;
				_deletedItemSubstitutionList = value != null ? new ObservableCollection<ItemSubstitution>() : null;
			}
		}

		public ObservableCollection<ItemSubstitution> DeletedItemSubstitutionList
		{
			get { return _deletedItemSubstitutionList; }
		}

		private ObservableCollection<ItemVendor> _itemVendorList = new ObservableCollection<ItemVendor>();
		private ObservableCollection<ItemVendor> _deletedItemVendorList = new ObservableCollection<ItemVendor>();
		public ObservableCollection<ItemVendor> ItemVendorList
		{
			get { return _itemVendorList; }
			set
			{
				_itemVendorList = value;
				_deletedItemVendorList = value != null ? new ObservableCollection<ItemVendor>() : null;
			}
		}

		public ObservableCollection<ItemVendor> DeletedItemVendorList
		{
			get { return _deletedItemVendorList; }
		}

		private ObservableCollection<ItemDivision> _itemDivisionList = new ObservableCollection<ItemDivision>();
		private ObservableCollection<ItemDivision> _deletedItemDivisionList = new ObservableCollection<ItemDivision>();
		public ObservableCollection<ItemDivision> ItemDivisionList
		{
			get { return _itemDivisionList; }
			set
			{
				_itemDivisionList = value;
				_deletedItemDivisionList = value != null ? new ObservableCollection<ItemDivision>() : null;
			}
		}

		public ObservableCollection<ItemDivision> DeletedItemDivisionList
		{
			get { return _deletedItemDivisionList; }
		}

		/// <summary>
		/// The Kit list is separate from the mapped Kits sets, and only the setter above replaces
		/// its deleted list.
		/// </summary>
		private ObservableCollection<Kit> _kitList = new ObservableCollection<Kit>();
		private ObservableCollection<Kit> _deletedKitList = new ObservableCollection<Kit>();
		public ObservableCollection<Kit> KitList
		{
			get { return _kitList; }
			set
			{
				_kitList = value;
				_deletedKitList = value != null ? new ObservableCollection<Kit>() : null;
			}
		}

		public ObservableCollection<Kit> DeletedKitList
		{
			get { return _deletedKitList; }
		}

		private ObservableCollection<ItemCatalogCategory> _itemCatalogCategoryList = new ObservableCollection<ItemCatalogCategory>();
		private ObservableCollection<ItemCatalogCategory> _deletedItemCatalogCategoryList = new ObservableCollection<ItemCatalogCategory>();
		public ObservableCollection<ItemCatalogCategory> ItemCatalogCategoryList
		{
			get { return _itemCatalogCategoryList; }
			set
			{
				_itemCatalogCategoryList = value;
				_deletedItemCatalogCategoryList = value != null ? new ObservableCollection<ItemCatalogCategory>() : null;
			}
		}

		public ObservableCollection<ItemCatalogCategory> DeletedItemCatalogCategoryList
		{
			get { return _deletedItemCatalogCategoryList; }
		}

		private ObservableCollection<ItemSerialNumber> _itemSerialNumberList = new ObservableCollection<ItemSerialNumber>();
		private ObservableCollection<ItemSerialNumber> _deletedItemSerialNumberList = new ObservableCollection<ItemSerialNumber>();
		public ObservableCollection<ItemSerialNumber> ItemSerialNumberList
		{
			get { return _itemSerialNumberList; }
			set
			{
				_itemSerialNumberList = value;
				_deletedItemSerialNumberList = value != null ? new ObservableCollection<ItemSerialNumber>() : null;
			}
		}

		public ObservableCollection<ItemSerialNumber> DeletedItemSerialNumberList
		{
			get { return _deletedItemSerialNumberList; }
		}

		private ObservableCollection<QualityControl> _qualityControlList = new ObservableCollection<QualityControl>();
		private ObservableCollection<QualityControl> _deletedQualityControlList = new ObservableCollection<QualityControl>();
		public ObservableCollection<QualityControl> QualityControlList
		{
			get { return _qualityControlList; }
			set
			{
				_qualityControlList = value;
				_deletedQualityControlList = value != null ? new ObservableCollection<QualityControl>() : null;
			}
		}

		public ObservableCollection<QualityControl> DeletedQualityControlList
		{
			get { return _deletedQualityControlList; }
		}

		public void AddItemVendor(ItemVendor itemVendor)
		{
			// The vendor is added through the property, so it lands in whichever list is assigned
			// at the time; the call throws when that list is null.
			ItemVendorList.Add(itemVendor);
		}

		public void ReplaceItemVendor(ItemVendor oldItemVendor, ItemVendor newItemVendor)
		{
			// The new entry takes the old entry's position. If oldItemVendor is not in the list,
			// IndexOf returns -1 and RemoveAt throws ArgumentOutOfRangeException. When the list
			// holds duplicates, only the first match, found by the type's equality, is replaced.
			int index = ItemVendorList.IndexOf(oldItemVendor);
			// RemoveAt followed by Insert raises two collection-changed notices, a remove and an
			// add, rather than a single replace. The replaced entry is not put into
			// DeletedItemVendorList.
			ItemVendorList.RemoveAt(index);
			ItemVendorList.Insert(index, newItemVendor);
		}

		public void AddItemInventoryLocation(ItemInventoryLocation itemInventoryLocation)
		{
			// Inventory locations can only be added here; there is no positional replace for them
			// as there is for the other lists.
			ItemInventoryLocationList.Add(itemInventoryLocation);
		}

		public void AddItemCatalogCategory(ItemCatalogCategory itemCatalogCategory)
		{
			ItemCatalogCategoryList.Add(itemCatalogCategory);
		}

		public void ReplaceItemCatalogCategory(ItemCatalogCategory oldItemCatalogCategory, ItemCatalogCategory newItemCatalogCategory)
		{
			int index = ItemCatalogCategoryList.IndexOf(oldItemCatalogCategory);
			ItemCatalogCategoryList.RemoveAt(index);
			ItemCatalogCategoryList.Insert(index, newItemCatalogCategory);
		}

		public void AddItemDivision(ItemDivision itemDivision)
		{
			ItemDivisionList.Add(itemDivision);
		}

		public void ReplaceItemDivision(ItemDivision oldItemDivision, ItemDivision newItemDivision)
		{
			int index = ItemDivisionList.IndexOf(oldItemDivision);
			ItemDivisionList.RemoveAt(index);
			ItemDivisionList.Insert(index, newItemDivision);
		}

		public void AddItemKit(ItemKit itemKit)
		{
			ItemKitList.Add(itemKit);
		}

		public void ReplaceItemKit(ItemKit oldItemKit, ItemKit newItemKit)
		{
			// The kit entry is swapped in place by the same positional steps as the vendor
			// replace, with the same exception when oldItemKit is missing.
			int index = ItemKitList.IndexOf(oldItemKit);
			ItemKitList.RemoveAt(index);
			ItemKitList.Insert(index, newItemKit);
		}

		public void AddItemSerialNumber(ItemSerialNumber itemSerialNumber)
		{
			ItemSerialNumberList.Add(itemSerialNumber);
		}

		public void ReplaceItemSerialNumber(ItemSerialNumber oldItemSerialNumber, ItemSerialNumber newItemSerialNumber)
		{
			int index = ItemSerialNumberList.IndexOf(oldItemSerialNumber);
			ItemSerialNumberList.RemoveAt(index);
			ItemSerialNumberList.Insert(index, newItemSerialNumber);
		}

		public void AddItemSubstitution(ItemSubstitution itemSubstitution)
		{
			ItemSubstitutionList.Add(itemSubstitution);
		}

		public void ReplaceItemSubstitution(ItemSubstitution oldItemSubstitution, ItemSubstitution newItemSubstitution)
		{
			int index = ItemSubstitutionList.IndexOf(oldItemSubstitution);
			ItemSubstitutionList.RemoveAt(index);
			ItemSubstitutionList.Insert(index, newItemSubstitution);
		}

		/// <summary>
		/// This flag decides whether CopyWithOutPKFrom copies the kit components. Like the other
		/// copy flags it is unmapped and starts false.
		/// </summary>
		public bool IncludeKitWhenCopy { get; set; }

		public Enums.GrainDirectionType GrainDirectionType
		{
			// Reads go through the GrainDirection bool?, so the enum can hold only as many
			// distinct stored states as that column: true, false and null.
			get { return Enums.GrainDirectionTypeUtil.ConvertToGrainDirection(GrainDirection); }
			// The write goes through the GrainDirection setter, so it raises the GrainDirection
			// notice.
			set { GrainDirection = Enums.GrainDirectionTypeUtil.ConvertToBool(value); }
		}

		/// <summary>
		/// The base copy, then new copies of the source item's vendors, catalog categories, divisions
		/// and kit components, each pointed at this item, where the matching Include...WhenCopy flag
		/// (copied from the source by the base copy) is set; the item screen's copy sets the flags.
		/// </summary>
		public override void CopyWithOutPKFrom(BusinessEntityBase businessEntityBase)
		{
			// The base copy has to run first, because the Include flags tested below are read from
			// this item only after it.
			base.CopyWithOutPKFrom(businessEntityBase);
			// If the source is not an Item, item is null, and the first loop whose flag is set
			// throws NullReferenceException. The source must also be another instance: copying
			// from itself would add to the list being enumerated, and the foreach would throw
			// InvalidOperationException.
			Item item = businessEntityBase as Item;
			if (IncludeVendorWhenCopy)
			{
				// The loop reads the source's in-memory ItemVendorList, not its mapped ItemVendors
				// set, so vendors that were loaded only into the set are not copied.
				foreach (ItemVendor itemVendor in item.ItemVendorList)
				{
					ItemVendor newItemVendor = new ItemVendor();
					newItemVendor.CopyWithOutPKFrom(itemVendor);
					// The copy is linked to this item before it is added, and AddItemVendor puts
					// it into this item's ItemVendorList.
					newItemVendor.Item = this;
					// IsChanged is set after CopyWithOutPKFrom, so the copy's changed state is not
					// left to the copy step.
					newItemVendor.IsChanged = true;
					AddItemVendor(newItemVendor);
				}
			}
			if (IncludeCatalogCategoryWhenCopy)
			{
				foreach (ItemCatalogCategory itemCatalogCategory in item.ItemCatalogCategoryList)
				{
					ItemCatalogCategory newItemCatalogCategory = new ItemCatalogCategory();
					newItemCatalogCategory.CopyWithOutPKFrom(itemCatalogCategory);
					newItemCatalogCategory.Item = this;
					newItemCatalogCategory.IsChanged = true;
					AddItemCatalogCategory(newItemCatalogCategory);
				}
			}
			if (IncludeDivisionWhenCopy)
			{
				foreach (ItemDivision itemDivision in item.ItemDivisionList)
				{
					ItemDivision newItemDivision = new ItemDivision();
					newItemDivision.CopyWithOutPKFrom(itemDivision);
					newItemDivision.Item = this;
					newItemDivision.IsChanged = true;
					AddItemDivision(newItemDivision);
				}
			}
			if (IncludeKitWhenCopy)
			{
				foreach (ItemKit itemKit in item.ItemKitList)
				{
					ItemKit newItemKit = new ItemKit();
					newItemKit.CopyWithOutPKFrom(itemKit);
					// Unlike the vendor, category and division copies, the kit entry is linked
					// through its Kit property, not through Item.
					newItemKit.Kit = this;
					newItemKit.IsChanged = true;
					AddItemKit(newItemKit);
				}
			}
		}

		/// <summary>
		/// Commodity charge per unit: units times commodity cost, raised by the commodity
		/// percentage, with null values counting as zero.
		/// </summary>
		public void CalculateCommodityPrice()
		{
			// With CommodityUnits 10, CommodityCost 2.5 and CommodityPercentage 20 this gives 10 ×
			// 2.5 × (1 + 20/100) = 30. Decimal division makes 20/100 exactly 0.2, and the setter
			// raises a notice only when the result differs from the stored value.
			CommodityPrice = (CommodityUnits ?? 0) * (CommodityCost ?? 0) * (1 + (CommodityPercentage ?? 0) / 100);
		}

		private decimal? BreakOutValue(string name, int slot)
		{
			// The property is found by joining name and slot, so "Price" and 3 give Price3, and
			// its boxed value is unboxed as decimal?. A name with no matching property makes
			// GetProperty return null and the call throw NullReferenceException, so renaming a
			// slot property breaks this at run time, not at compile time.
			return (decimal?)GetType().GetProperty(name + slot).GetValue(this, null);
		}

		private void SetBreakOutValue(string name, int slot, decimal? value)
		{
			// The write goes through the public setter, so reflected writes raise PropertyChanging
			// and PropertyChanged exactly as direct assignments do.
			GetType().GetProperty(name + slot).SetValue(this, value, null);
		}

		/// <summary>
		/// Same rules as ItemVendor.SortBreakOuts on the item's own eight break-out slots: empty
		/// slots and repeated quantities drop out, a slot without quantity counts as quantity 1,
		/// and the rest are written back from slot 1 in ascending quantity.
		/// </summary>
		public void SortBreakOuts()
		{
			// Example: slot 1 has quantity 10 and price 5; slot 2 has no quantity and price 6;
			// slot 3 has quantity 10 and price 4; slot 4 holds only an MSRP. Slot 2 becomes
			// quantity 1, slot 3 drops out as a repeat of 10, and slot 4 drops out because its
			// quantity, price and markup are all null. The result is slot 1 at quantity 1 and
			// price 6, slot 2 at quantity 10 and price 5, and slots 3 to 8 cleared.
			List<BreakOut> breakOuts = new List<BreakOut>();
			// All five values of every slot are read before anything is written back, so the
			// rewrite below cannot disturb the reads.
			for (int slot = 1; slot <= 8; slot++)
			{
				BreakOut breakOut = new BreakOut();
				breakOut.Quantity = BreakOutValue("Quantity", slot);
				breakOut.Price = BreakOutValue("Price", slot);
				breakOut.MarkupPercentage = BreakOutValue("MarkupPercentage", slot);
				breakOut.SellPrice = BreakOutValue("SellPrice", slot);
				breakOut.MSRP = BreakOutValue("MSRP", slot);
				// A slot counts as empty when its quantity, price and markup are all null. A sell
				// price or MSRP alone does not keep it, so those values are lost in the rewrite.
				if (breakOut.Quantity == null && breakOut.Price == null && breakOut.MarkupPercentage == null)
					continue;
				// The default of 1 is applied before the duplicate test, so a slot without
				// quantity clashes with an earlier slot at quantity 1 and is dropped.
				if (breakOut.Quantity == null)
					breakOut.Quantity = 1;
				// The earliest slot with a given quantity wins, and later slots with that quantity
				// are discarded along with all their prices.
				if (!breakOuts.Any(breakOut1 => breakOut1.Quantity == breakOut.Quantity))
					breakOuts.Add(breakOut);
			}
			// Quantities are unique and none is null by this point, so the ascending order is
			// unambiguous.
			breakOuts = breakOuts.OrderBy(breakOut1 => breakOut1.Quantity).ToList();
			for (int slot = 1; slot <= 8; slot++)
			{
				// Slots past the number of kept entries get null in all five fields, which clears
				// leftovers from the old layout.
				BreakOut breakOut = slot <= breakOuts.Count ? breakOuts[slot - 1] : null;
				SetBreakOutValue("Quantity", slot, breakOut != null ? breakOut.Quantity : null);
				SetBreakOutValue("Price", slot, breakOut != null ? breakOut.Price : null);
				SetBreakOutValue("MarkupPercentage", slot, breakOut != null ? breakOut.MarkupPercentage : null);
				SetBreakOutValue("SellPrice", slot, breakOut != null ? breakOut.SellPrice : null);
				SetBreakOutValue("MSRP", slot, breakOut != null ? breakOut.MSRP : null);
			}
		}

		/// <summary>
		/// Same rules as ItemVendor.CalculateBreakOuts on the item's own slots: the cost of a slot
		/// is its price plus the commodity charge; a stored markup gives the sell price (markup on
		/// cost, or margin on the sell price when useMarkup is false), otherwise a stored sell
		/// price gives the markup. A slot without quantity is cleared.
		/// </summary>
		public void CalculateBreakOuts(bool useMarkup)
		{
			// This commodity charge is added to every slot's price: CommodityPrice raised by
			// CommodityPercentage, with null counting as zero. With CommodityPrice 30 and
			// CommodityPercentage 20 it is 30 × 1.2 = 36. GetPrice uses the same formula.
			decimal commodityCharge = (CommodityPrice ?? 0) * (1 + (CommodityPercentage ?? 0) / 100);
			// Each slot is handled on its own, and no slot's result depends on another slot.
			for (int slot = 1; slot <= 8; slot++)
			{
				// A slot without a quantity loses its price, markup, sell price and MSRP. The
				// quantity itself is already null.
				if (BreakOutValue("Quantity", slot) == null)
				{
					SetBreakOutValue("Price", slot, null);
					SetBreakOutValue("MarkupPercentage", slot, null);
					SetBreakOutValue("SellPrice", slot, null);
					SetBreakOutValue("MSRP", slot, null);
					continue;
				}
				decimal? price = BreakOutValue("Price", slot);
				// A slot that has a quantity but no price is left as it is, markup and sell price
				// included.
				if (price == null)
					continue;
				// Example: price 10 with a commodity charge of 0 gives a cost of 10, which the
				// worked numbers below use.
				decimal cost = price.Value + commodityCharge;
				decimal? markupPercentage = BreakOutValue("MarkupPercentage", slot);
				decimal? sellPrice = BreakOutValue("SellPrice", slot);
				// A stored markup takes precedence: when both a markup and a sell price are
				// present, the sell price is recomputed and the old one overwritten.
				if (markupPercentage != null)
				{
					// As markup on cost, a markup of 25 gives 10 × 1.25 = 12.5. As margin on the
					// sell price, it gives 10 / (1 − 0.25) = 13.33…. A margin of exactly 100 would
					// divide by zero, so it yields a null sell price, and margins above 100 give a
					// negative sell price, e.g. 150 gives −20.
					if (useMarkup)
						SetBreakOutValue("SellPrice", slot, cost * (1 + (markupPercentage.Value / 100)));
					else
						SetBreakOutValue("SellPrice", slot, markupPercentage.Value != 100 ? cost / (1 - (markupPercentage.Value / 100)) : (decimal?)null);
				}
				else if (sellPrice != null)
				{
					// In the reverse direction, from a sell price of 12.5 on a cost of 10, the
					// markup is (12.5 − 10) / 10 × 100 = 25 and the margin is (12.5 − 10) / 12.5 ×
					// 100 = 20. A zero cost, or a zero sell price, is the divisor in each case and
					// gives a null markup instead of an exception.
					if (useMarkup)
						SetBreakOutValue("MarkupPercentage", slot, cost != 0 ? ((sellPrice.Value - cost) / cost) * 100 : (decimal?)null);
					else
						SetBreakOutValue("MarkupPercentage", slot, sellPrice.Value != 0 ? ((sellPrice.Value - cost) / sellPrice.Value) * 100 : (decimal?)null);
				}
			}
		}

		/// <summary>
		/// The highest slot from 8 down to 2 whose quantity the order reaches, else slot 1, as in
		/// ItemVendor.
		/// </summary>
		private int BreakOutSlot(decimal quantity)
		{
			// The scan runs down from slot 8 and stops at the first filled slot whose quantity the
			// order reaches. That is the highest such slot only when the slots are in ascending
			// order, as SortBreakOuts leaves them. For slot quantities 1, 10 and 100 and an order
			// of 50, slots 8 to 4 are empty, 100 is not reached and 10 is, so the result is slot
			// 2.
			for (int slot = 8; slot >= 2; slot--)
			{
				decimal? slotQuantity = BreakOutValue("Quantity", slot);
				// An empty slot is skipped, not treated as quantity 0, so gaps between filled
				// slots do not capture orders.
				if (slotQuantity != null && quantity >= slotQuantity)
					return slot;
			}
			// Slot 1 is returned for any smaller order, and its own quantity is never compared, so
			// an order below Quantity1 still gets slot 1.
			return 1;
		}

		/// <summary>
		/// Cost for an order quantity: the break-out price plus the commodity charge, 0 when the
		/// chosen slot has no price.
		/// </summary>
		public decimal GetPrice(decimal quantity)
		{
			// With slot 2 priced 5 and a commodity charge of 36, an order of 50 costs 5 + 36 = 41
			// per unit.
			decimal? price = BreakOutValue("Price", BreakOutSlot(quantity));
			// When the chosen slot has no price, the result is 0 and the commodity charge is not
			// added either.
			if (price == null)
				return 0;
			return price.Value + (CommodityPrice ?? 0) * (1 + (CommodityPercentage ?? 0) / 100);
		}

		public decimal GetSellPrice(decimal quantity)
		{
			// The chosen slot's stored sell price is returned without adding the commodity charge,
			// unlike GetPrice. A value from CalculateBreakOuts already carries the charge in its
			// cost basis, and an empty slot gives 0.
			return BreakOutValue("SellPrice", BreakOutSlot(quantity)) ?? 0;
		}

		/// <summary>
		/// Stock pieces from one stock sheet of this item (StockWidth by StockLength) for a blank,
		/// with the same rules as QuoteAssembly.CalculateStockPieces; againstGrain turns the blank.
		/// </summary>
		public int CalculateStockPieces(decimal? blankWidth, decimal? blankLength, decimal? safetyStockWidth, decimal? safetyStockLength, decimal? partsPerBlank, bool againstGrain)
		{
			// The sheet's size comes from this item; the blank sizes and margins come from the
			// caller.
			decimal sheetWidth = StockWidth ?? 0;
			decimal sheetLength = StockLength ?? 0;
			decimal partWidth = blankWidth ?? 0;
			decimal partLength = blankLength ?? 0;
			decimal safetyWidth = safetyStockWidth ?? 0;
			decimal safetyLength = safetyStockLength ?? 0;
			// Nulls count as zero, so a null partsPerBlank makes every result 0.
			decimal piecesPerPart = partsPerBlank ?? 0;
			// Both sheet and blank need a positive width and length for the two-dimensional count;
			// otherwise the cases below apply.
			if (sheetWidth > 0 && sheetLength > 0 && partWidth > 0 && partLength > 0)
			{
				if (againstGrain)
					return (int)(((int)((sheetLength - safetyLength) / partWidth) * (int)((sheetWidth - safetyWidth) / partLength)) * piecesPerPart);
				// Each count is truncated to whole blanks before multiplying, and the final cast
				// truncates the product with partsPerBlank. 16 blanks at 1.5 parts give 24, and at
				// 1.3 parts give 20 (20.8 truncated).
				return (int)(((int)((sheetWidth - safetyWidth) / partWidth) * (int)((sheetLength - safetyLength) / partLength)) * piecesPerPart);
			}
			// Without a usable width pair only the length is cut: a sheet 96 long, with safety 0
			// and a blank 20 long, gives 4 times partsPerBlank. No blank length gives 0.
			if (sheetLength > 0)
				return partLength > 0 ? (int)(((int)((sheetLength - safetyLength) / partLength)) * piecesPerPart) : 0;
			// A sheet with a width but no length counts as a single blank, so the result is
			// partsPerBlank truncated to an integer.
			if (sheetWidth > 0)
				return (int)piecesPerPart;
			return 0;
		}

		/// <summary>
		/// Scrap percentage of one stock sheet cut into the given number of pieces, with the same
		/// rules as QuoteAssembly.CalculateStockPiecesScrapPercentage.
		/// </summary>
		public decimal CalculateStockPiecesScrapPercentage(int stockPieces, decimal? blankWidth, decimal? blankLength, bool againstGrain)
		{
			// stockPieces is only tested for zero. The used area below is computed again from the
			// sheet and blank sizes, and safety margins and parts per blank play no part in it.
			if (stockPieces == 0)
				return 0;
			decimal sheetWidth = StockWidth ?? 0;
			decimal sheetLength = StockLength ?? 0;
			decimal width = blankWidth ?? 0;
			decimal length = blankLength ?? 0;
			// Without full sheet and blank sizes, only the length case below can give a nonzero
			// scrap.
			if (sheetWidth > 0 && sheetLength > 0 && width > 0 && length > 0)
			{
				if (againstGrain)
					return 100 - 100 * (length * width * ((int)(sheetLength / width) * (int)(sheetWidth / length))) / (sheetLength * sheetWidth);
				// With the grain the same sheet fits 16 blanks, covering 3200 of 4608, which gives
				// about 30.56 percent scrap.
				return 100 - 100 * (length * width * ((int)(sheetWidth / width) * (int)(sheetLength / length))) / (sheetLength * sheetWidth);
			}
			if (sheetLength > 0 && length > 0)
				return 100 - 100 * (length * (int)(sheetLength / length) / sheetLength);
			return 0;
		}

		/// <summary>
		/// The LINQ to SQL DataContext subscribes to PropertyChanging so it can keep original
		/// values before the first edit. That is why every mapped setter, and every attach and
		/// detach callback, calls SendPropertyChanging before it writes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The method is virtual, so a subclass can change how notices are raised. With no
		/// subscribers it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// SendPropertyChanged is raised after the field is written, so handlers read the new
		/// value.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				// Each change gets a new args object carrying the property name. The association
				// setters pass the navigation name, e.g. Party, not the key name.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_ItemMPSForecasts(ItemMPSForecast entity)
		{
			// The changing notice goes out on this item before the child's back reference is set,
			// so a tracker sees this item change as well as the child.
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_ItemMPSForecasts(ItemMPSForecast entity)
		{
			SendPropertyChanging();
			// Detaching only clears the child's reference to this item. It does not delete the
			// child.
			entity.Item = null;
		}

		private void attach_RequestForQuoteLines(RequestForQuoteLine entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_RequestForQuoteLines(RequestForQuoteLine entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_PurchaseRFQLines(PurchaseRFQLine entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_PurchaseRFQLines(PurchaseRFQLine entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_SalesOrderLineItemInventoryLocations(SalesOrderLineItemInventoryLocation entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_SalesOrderLineItemInventoryLocations(SalesOrderLineItemInventoryLocation entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_WorkOrderCompletions(WorkOrderCompletion entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_WorkOrderCompletions(WorkOrderCompletion entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_ItemVendors(ItemVendor entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_ItemVendors(ItemVendor entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_PickListItems(PickListItem entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_PickListItems(PickListItem entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_MachineMaintenanceRequiredItems(MachineMaintenanceRequiredItem entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_MachineMaintenanceRequiredItems(MachineMaintenanceRequiredItem entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_MRPDetails(MRPDetail entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_MRPDetails(MRPDetail entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_WorkOrderPrograms(WorkOrderProgram entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_WorkOrderPrograms(WorkOrderProgram entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_ItemMasterProductionSchedules(ItemMasterProductionSchedule entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_ItemMasterProductionSchedules(ItemMasterProductionSchedule entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_Kits(Kit entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_Kits(Kit entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_Kits1(Kit entity)
		{
			SendPropertyChanging();
			// Kits1 is wired to Kit.Item1, and Kits2 below is wired to Kit.Item2. Each callback
			// must stay paired with the set it is registered on in the constructor.
			entity.Item1 = this;
		}

		private void detach_Kits1(Kit entity)
		{
			SendPropertyChanging();
			entity.Item1 = null;
		}

		private void attach_Kits2(Kit entity)
		{
			SendPropertyChanging();
			// Kit.Item2 is the reference behind OriginalComponentFK in Kits2.
			entity.Item2 = this;
		}

		private void detach_Kits2(Kit entity)
		{
			SendPropertyChanging();
			entity.Item2 = null;
		}

		private void attach_PurchaseOrderLineRequirements(PurchaseOrderLineRequirement entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_PurchaseOrderLineRequirements(PurchaseOrderLineRequirement entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_WorkOrderIssuings(WorkOrderIssuing entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_WorkOrderIssuings(WorkOrderIssuing entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_WorkOrderIssuings1(WorkOrderIssuing entity)
		{
			SendPropertyChanging();
			// Substitute issuings are linked through Item1, matching the SubstituteItemFK set.
			entity.Item1 = this;
		}

		private void detach_WorkOrderIssuings1(WorkOrderIssuing entity)
		{
			SendPropertyChanging();
			entity.Item1 = null;
		}

		private void attach_ManifestLines(ManifestLine entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_ManifestLines(ManifestLine entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_WorkOrderReleases(WorkOrderRelease entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_WorkOrderReleases(WorkOrderRelease entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_WorkOrderReleases1(WorkOrderRelease entity)
		{
			SendPropertyChanging();
			// WorkOrderReleases1 is wired to Item1. Sets 2 and 3 below go on to Item2 and Item3.
			entity.Item1 = this;
		}

		private void detach_WorkOrderReleases1(WorkOrderRelease entity)
		{
			SendPropertyChanging();
			entity.Item1 = null;
		}

		private void attach_WorkOrderReleases2(WorkOrderRelease entity)
		{
			SendPropertyChanging();
			entity.Item2 = this;
		}

		private void detach_WorkOrderReleases2(WorkOrderRelease entity)
		{
			SendPropertyChanging();
			entity.Item2 = null;
		}

		private void attach_WorkOrderReleases3(WorkOrderRelease entity)
		{
			SendPropertyChanging();
			// WorkOrderReleases3, on OutsideProcessingItemFK, moves Item3.
			entity.Item3 = this;
		}

		private void detach_WorkOrderReleases3(WorkOrderRelease entity)
		{
			SendPropertyChanging();
			entity.Item3 = null;
		}

		private void attach_Documents(Document entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_Documents(Document entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_ItemInventoryWorkSheetItems(ItemInventoryWorkSheetItem entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_ItemInventoryWorkSheetItems(ItemInventoryWorkSheetItem entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_SpareParts(SparePart entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_SpareParts(SparePart entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_SalesOrderLines(SalesOrderLine entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_SalesOrderLines(SalesOrderLine entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_PurchaseRFQSupplierLines(PurchaseRFQSupplierLine entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_PurchaseRFQSupplierLines(PurchaseRFQSupplierLine entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_PurchaseOrderReceivingLineRequirements(PurchaseOrderReceivingLineRequirement entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_PurchaseOrderReceivingLineRequirements(PurchaseOrderReceivingLineRequirement entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_WorkOrderAssemblies1(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			// The assembly sets 1 to 3 move Item1 to Item3, in the same order as the release sets.
			entity.Item1 = this;
		}

		private void detach_WorkOrderAssemblies1(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			entity.Item1 = null;
		}

		private void attach_WorkOrderAssemblies2(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			entity.Item2 = this;
		}

		private void detach_WorkOrderAssemblies2(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			entity.Item2 = null;
		}

		private void attach_WorkOrderAssemblies3(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			// WorkOrderAssemblies3, on OutsideProcessingItemFK, moves Item3.
			entity.Item3 = this;
		}

		private void detach_WorkOrderAssemblies3(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			entity.Item3 = null;
		}

		private void attach_WorkOrderCollections(WorkOrderCollection entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_WorkOrderCollections(WorkOrderCollection entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_WorkOrders(WorkOrder entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_WorkOrders(WorkOrder entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_ItemSerialNumbers(ItemSerialNumber entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_ItemSerialNumbers(ItemSerialNumber entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_ItemDivisions(ItemDivision entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_ItemDivisions(ItemDivision entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_QuoteAssemblies(QuoteAssembly entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_QuoteAssemblies(QuoteAssembly entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_Routers(Router entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_Routers(Router entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_PurchaseOrderLines(PurchaseOrderLine entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_PurchaseOrderLines(PurchaseOrderLine entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_RouterWorkCenters(RouterWorkCenter entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_RouterWorkCenters(RouterWorkCenter entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_ItemKits(ItemKit entity)
		{
			SendPropertyChanging();
			entity.Item = this;
		}

		private void detach_ItemKits(ItemKit entity)
		{
			SendPropertyChanging();
			entity.Item = null;
		}

		private void attach_ItemKits1(ItemKit entity)
		{
			SendPropertyChanging();
			// ItemKits1, on KitFK, moves ItemKit.Item1, while ItemKits moves ItemKit.Item.
			entity.Item1 = this;
		}

		private void detach_ItemKits1(ItemKit entity)
		{
			SendPropertyChanging();
			entity.Item1 = null;
		}

		public override int Id
		{
			// Id is the base-class name for the identity key, so setting Id goes through ItemPK's
			// notifying setter.
			get { return ItemPK; }
			set { ItemPK = value; }
		}
	}
}
