/*
 * Maps one row of the dbo.Manifest table to an object that LINQ to SQL can load, track and save,
 * and that UI bindings can watch. Each column property compares the incoming value with its field.
 * Only on a real change does it run a partial Changing hook, raise PropertyChanging, store the
 * value, raise PropertyChanged and run a partial Changed hook. Each foreign-key column and its
 * association property share storage: the association setter keeps the key field, the entity
 * reference and the other entity's back collection in step, and a key cannot be set directly once
 * its reference is loaded or assigned. Beside the mapped EntitySets, the class keeps plain
 * observable working lists of lines and drop locations, plus lists of items marked for deletion,
 * which callers edit through the Add, Replace and Delete methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Manifest")]
    public partial class Manifest : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args instance with an empty property name serves every PropertyChanging
        /// raise, so no allocation happens per edit. Listeners learn only that the object is about
        /// to change, not which property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        /// <summary>
        /// Backs ManifestPK. On a new object it stays 0 until the database assigns the identity on
        /// insert and AutoSync writes it back.
        /// </summary>
        private int _ManifestPK;

        /// <summary>
        /// The nullable key fields from here through _VendorFK each pair with one EntityRef below.
        /// The association setters write these fields directly, which skips the key properties' own
        /// guards and change notifications.
        /// </summary>
        private System.Nullable<int> _BillingAddressFK;

        private System.Nullable<int> _DivisionFK;

        private System.Nullable<int> _AcceptedByFK;

        private System.Nullable<int> _FreightCodeFK;

        private System.Nullable<int> _ManifestStatusFK;

        private System.Nullable<int> _PartyFK;

        private System.Nullable<int> _ShippingAddressFK;

        private System.Nullable<int> _ShipViaFK;

        private System.Nullable<int> _VendorFK;

        /// <summary>
        /// Plain nullable numbers with no association. Assigning null over null counts as no change
        /// and raises nothing.
        /// </summary>
        private System.Nullable<int> _InvoiceNumber;

        private System.Nullable<int> _ManifestNumber;

        private System.Nullable<int> _NumberOfPackages;

        /// <summary>
        /// Three-state flags: true, false or null, with null stored as a NULL Bit column. A caller
        /// wanting a plain bool must decide how null maps, for example with GetValueOrDefault,
        /// which turns null into false.
        /// </summary>
        private System.Nullable<bool> _AssignedToLoader;

        private System.Nullable<bool> _Exported;

        private System.Nullable<bool> _InspectedLoad;

        private System.Nullable<bool> _InvoicedFreight;

        private System.Nullable<bool> _PrintTopLevelPackaging;

        private System.Nullable<bool> _ReleasedToDispatch;

        private System.Nullable<bool> _ReservedByVendor;

        private System.Nullable<bool> _Shipped;

        /// <summary>
        /// Nullable timestamps mapped to DateTime columns. Nothing in this class ties a date to its
        /// matching flag, so Shipped and DateShipped, for example, are set independently.
        /// </summary>
        private System.Nullable<System.DateTime> _ConfirmedDate;

        private System.Nullable<System.DateTime> _CreateDate;

        private System.Nullable<System.DateTime> _DateAssigned;

        private System.Nullable<System.DateTime> _DateInvoiced;

        private System.Nullable<System.DateTime> _DateInspected;

        private System.Nullable<System.DateTime> _DateReleased;

        private System.Nullable<System.DateTime> _DateReserved;

        private System.Nullable<System.DateTime> _DateShipped;

        private System.Nullable<System.DateTime> _ShipDate;

        /// <summary>
        /// Amounts and weights are stored as Decimal(18,5): up to 13 digits before the point and 5
        /// after it.
        /// </summary>
        private System.Nullable<decimal> _CODAmount;

        private System.Nullable<decimal> _CollectionAmount;

        private System.Nullable<decimal> _FreightAmount;

        private System.Nullable<decimal> _GrossWeight;

        private System.Nullable<decimal> _RateActual;

        private System.Nullable<decimal> _RateQuoted;

        /// <summary>
        /// String columns. Null and the empty string are distinct values here, and the column
        /// lengths are declared only in the mapping attributes; the setters do not check them.
        /// </summary>
        private string _DriversPhone;

        private string _DriversName;

        private string _PurchaseOrderNumber;

        private string _UserDefinedPO;

        private string _VehicleID;

        private string _CarrierName;

        private string _TrackingNumber;

        private string _VarianceReason;

        private string _Comments;

        /// <summary>
        /// Row version read back from the database. It is the only value LINQ to SQL checks for
        /// concurrency, because every other column is mapped with UpdateCheck.Never.
        /// </summary>
        private Binary _LastAccess;

        /// <summary>
        /// Working list of lines that callers edit, separate from the mapped ManifestLines set. It
        /// starts as an empty list, not null.
        /// </summary>
        private ObservableCollection<ManifestLine> _manifestLineList = new ObservableCollection<ManifestLine>();

        /// <summary>
        /// Lines marked for deletion by DeleteManifestLine. It is replaced with a fresh empty list,
        /// or with null, whenever ManifestLineList is reassigned.
        /// </summary>
        private ObservableCollection<ManifestLine> _deletedManifestLineList = new ObservableCollection<ManifestLine>();

        /// <summary>
        /// Working list of drop locations, separate from the mapped ManifestDropLocations set,
        /// starting empty.
        /// </summary>
        private ObservableCollection<ManifestDropLocation> _manifestDropLocationList = new ObservableCollection<ManifestDropLocation>();

        /// <summary>
        /// Drop locations marked for deletion, reset whenever ManifestDropLocationList is
        /// reassigned.
        /// </summary>
        private ObservableCollection<ManifestDropLocation> _deletedManifestDropLocationList = new ObservableCollection<ManifestDropLocation>();

    	/// <summary>
    	/// Child drop-location rows whose ManifestFK equals this ManifestPK. The constructor
    	/// creates it with callbacks that keep each child's Manifest reference in step with
    	/// membership.
    	/// </summary>
    	private EntitySet<ManifestDropLocation> _ManifestDropLocations;

    	/// <summary>
    	/// Child line rows linked by ManifestFK, set up like _ManifestDropLocations with attach and
    	/// detach callbacks.
    	/// </summary>
    	private EntitySet<ManifestLine> _ManifestLines;

    	/// <summary>
    	/// Billing address reference, tied to BillingAddressFK. _Address1 below is the shipping
    	/// address, tied to ShippingAddressFK.
    	/// </summary>
    	private EntityRef<Address> _Address;

    	private EntityRef<Division> _Division;

    	private EntityRef<FreightCode> _FreightCode;

    	private EntityRef<Address> _Address1;

    	private EntityRef<ManifestStatus> _ManifestStatus;

    	/// <summary>
    	/// Customer reference through PartyFK. _Party1 is the vendor reference through VendorFK,
    	/// and both point at Party rows.
    	/// </summary>
    	private EntityRef<Party> _Party;

    	private EntityRef<Party> _Party1;

    	private EntityRef<ShipVia> _ShipVia;

    	/// <summary>
    	/// User reference keyed by AcceptedByFK; the field name and the key name differ.
    	/// </summary>
    	private EntityRef<User> _User;
    
    	/// <summary>
    	/// Both EntitySets are built before anything else, so children added later point back here.
    	/// OnCreated runs last and therefore sees every collection and reference already in place.
    	/// </summary>
    	public Manifest()
    	{
    		// The first action runs when a drop location is added to the set, the second when one
    		// is removed.
    		this._ManifestDropLocations = new EntitySet<ManifestDropLocation>(new Action<ManifestDropLocation>(this.attach_ManifestDropLocations), new Action<ManifestDropLocation>(this.detach_ManifestDropLocations));
    		this._ManifestLines = new EntitySet<ManifestLine>(new Action<ManifestLine>(this.attach_ManifestLines), new Action<ManifestLine>(this.detach_ManifestLines));
    		// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false.
    		// That is what lets the key properties be set freely on a new object until an
    		// association is assigned.
    		this._Address = default(EntityRef<Address>);
    		this._Division = default(EntityRef<Division>);
    		this._FreightCode = default(EntityRef<FreightCode>);
    		this._Address1 = default(EntityRef<Address>);
    		this._ManifestStatus = default(EntityRef<ManifestStatus>);
    		this._Party = default(EntityRef<Party>);
    		this._Party1 = default(EntityRef<Party>);
    		this._ShipVia = default(EntityRef<ShipVia>);
    		this._User = default(EntityRef<User>);
    		OnCreated();
    	}
    	
    	/// <summary>
    	/// Identity primary key: the database generates it, and AutoSync.OnInsert copies it back
    	/// after SubmitChanges inserts the row.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManifestPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
    	public int ManifestPK
    	{
    		get
    		{
    			return this._ManifestPK;
    		}
    		set
    		{
    			// Assigning the current value does nothing: no hook runs and no event fires.
    			if ((this._ManifestPK != value))
    			{
    				// The order matters. The Changing hook and PropertyChanging come before the
    				// store, so listeners and change tracking still see the old value;
    				// PropertyChanged and the Changed hook come after it.
    				this.OnManifestPKChanging(value);
    				// LINQ to SQL's change tracking listens for PropertyChanging to record the
    				// entity's original values before its first edit, so this call must come
    				// before the field is written.
    				this.SendPropertyChanging();
    				this._ManifestPK = value;
    				this.SendPropertyChanged("ManifestPK");
    				this.OnManifestPKChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Billing address key, sharing storage with the Address association.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddressFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<int> BillingAddressFK
    	{
    		get
    		{
    			return this._BillingAddressFK;
    		}
    		set
    		{
    			// Example: with _BillingAddressFK at 3, assigning 3 does nothing, while assigning
    			// 7 or null goes on to the guard below.
    			if ((this._BillingAddressFK != value))
    			{
    				// Once Address has been loaded or assigned, the key can change only through
    				// the Address property, which keeps the key and the referenced entity in
    				// agreement. The library exception is thrown here before any hook or event
    				// runs, so the object is left unchanged.
    				if (this._Address.HasLoadedOrAssignedValue)
    				{
    					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
    				}
    				this.OnBillingAddressFKChanging(value);
    				this.SendPropertyChanging();
    				this._BillingAddressFK = value;
    				this.SendPropertyChanged("BillingAddressFK");
    				this.OnBillingAddressFKChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Key for the Division association. As with BillingAddressFK, setting it throws while
    	/// Division is loaded or assigned.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<int> DivisionFK
    	{
    		get
    		{
    			return this._DivisionFK;
    		}
    		set
    		{
    			if ((this._DivisionFK != value))
    			{
    				if (this._Division.HasLoadedOrAssignedValue)
    				{
    					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
    				}
    				this.OnDivisionFKChanging(value);
    				this.SendPropertyChanging();
    				this._DivisionFK = value;
    				this.SendPropertyChanged("DivisionFK");
    				this.OnDivisionFKChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Key for the User association, despite the different name. Setting it throws once User is
    	/// loaded or assigned.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AcceptedByFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<int> AcceptedByFK
    	{
    		get
    		{
    			return this._AcceptedByFK;
    		}
    		set
    		{
    			if ((this._AcceptedByFK != value))
    			{
    				if (this._User.HasLoadedOrAssignedValue)
    				{
    					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
    				}
    				this.OnAcceptedByFKChanging(value);
    				this.SendPropertyChanging();
    				this._AcceptedByFK = value;
    				this.SendPropertyChanged("AcceptedByFK");
    				this.OnAcceptedByFKChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Key for FreightCode, guarded by _FreightCode in the same way.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreightCodeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<int> FreightCodeFK
    	{
    		get
    		{
    			return this._FreightCodeFK;
    		}
    		set
    		{
    			if ((this._FreightCodeFK != value))
    			{
    				if (this._FreightCode.HasLoadedOrAssignedValue)
    				{
    					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
    				}
    				this.OnFreightCodeFKChanging(value);
    				this.SendPropertyChanging();
    				this._FreightCodeFK = value;
    				this.SendPropertyChanged("FreightCodeFK");
    				this.OnFreightCodeFKChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Key for ManifestStatus, guarded by _ManifestStatus.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManifestStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<int> ManifestStatusFK
    	{
    		get
    		{
    			return this._ManifestStatusFK;
    		}
    		set
    		{
    			if ((this._ManifestStatusFK != value))
    			{
    				if (this._ManifestStatus.HasLoadedOrAssignedValue)
    				{
    					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
    				}
    				this.OnManifestStatusFKChanging(value);
    				this.SendPropertyChanging();
    				this._ManifestStatusFK = value;
    				this.SendPropertyChanged("ManifestStatusFK");
    				this.OnManifestStatusFKChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Key for the Party association, which the Customer property also exposes.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<int> PartyFK
    	{
    		get
    		{
    			return this._PartyFK;
    		}
    		set
    		{
    			if ((this._PartyFK != value))
    			{
    				if (this._Party.HasLoadedOrAssignedValue)
    				{
    					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
    				}
    				this.OnPartyFKChanging(value);
    				this.SendPropertyChanging();
    				this._PartyFK = value;
    				this.SendPropertyChanged("PartyFK");
    				this.OnPartyFKChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Shipping address key. It is guarded by _Address1 rather than _Address, so the billing
    	/// and shipping keys can be locked independently.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<int> ShippingAddressFK
    	{
    		get
    		{
    			return this._ShippingAddressFK;
    		}
    		set
    		{
    			if ((this._ShippingAddressFK != value))
    			{
    				if (this._Address1.HasLoadedOrAssignedValue)
    				{
    					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
    				}
    				this.OnShippingAddressFKChanging(value);
    				this.SendPropertyChanging();
    				this._ShippingAddressFK = value;
    				this.SendPropertyChanged("ShippingAddressFK");
    				this.OnShippingAddressFKChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Key for ShipVia, guarded by _ShipVia.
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
    				this.OnShipViaFKChanging(value);
    				this.SendPropertyChanging();
    				this._ShipViaFK = value;
    				this.SendPropertyChanged("ShipViaFK");
    				this.OnShipViaFKChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Vendor key, guarded by _Party1, the Party association that the Vendor property exposes.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VendorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<int> VendorFK
    	{
    		get
    		{
    			return this._VendorFK;
    		}
    		set
    		{
    			if ((this._VendorFK != value))
    			{
    				if (this._Party1.HasLoadedOrAssignedValue)
    				{
    					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
    				}
    				this.OnVendorFKChanging(value);
    				this.SendPropertyChanging();
    				this._VendorFK = value;
    				this.SendPropertyChanged("VendorFK");
    				this.OnVendorFKChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Plain number column with no association guard; the setter only compares, notifies and
    	/// stores.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<int> InvoiceNumber
    	{
    		get
    		{
    			return this._InvoiceNumber;
    		}
    		set
    		{
    			if ((this._InvoiceNumber != value))
    			{
    				this.OnInvoiceNumberChanging(value);
    				this.SendPropertyChanging();
    				this._InvoiceNumber = value;
    				this.SendPropertyChanged("InvoiceNumber");
    				this.OnInvoiceNumberChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Nullable number; this class enforces no uniqueness or sequence on it.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManifestNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<int> ManifestNumber
    	{
    		get
    		{
    			return this._ManifestNumber;
    		}
    		set
    		{
    			if ((this._ManifestNumber != value))
    			{
    				this.OnManifestNumberChanging(value);
    				this.SendPropertyChanging();
    				this._ManifestNumber = value;
    				this.SendPropertyChanged("ManifestNumber");
    				this.OnManifestNumberChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Any int, including zero or a negative number, and null are accepted as given.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberOfPackages", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<int> NumberOfPackages
    	{
    		get
    		{
    			return this._NumberOfPackages;
    		}
    		set
    		{
    			if ((this._NumberOfPackages != value))
    			{
    				this.OnNumberOfPackagesChanging(value);
    				this.SendPropertyChanging();
    				this._NumberOfPackages = value;
    				this.SendPropertyChanged("NumberOfPackages");
    				this.OnNumberOfPackagesChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Bit column. Comparing nullable bools treats null, false and true as three distinct
    	/// values, so going from null to false counts as a change and raises events.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AssignedToLoader", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<bool> AssignedToLoader
    	{
    		get
    		{
    			return this._AssignedToLoader;
    		}
    		set
    		{
    			if ((this._AssignedToLoader != value))
    			{
    				this.OnAssignedToLoaderChanging(value);
    				this.SendPropertyChanging();
    				this._AssignedToLoader = value;
    				this.SendPropertyChanged("AssignedToLoader");
    				this.OnAssignedToLoaderChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Exported", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<bool> Exported
    	{
    		get
    		{
    			return this._Exported;
    		}
    		set
    		{
    			if ((this._Exported != value))
    			{
    				this.OnExportedChanging(value);
    				this.SendPropertyChanging();
    				this._Exported = value;
    				this.SendPropertyChanged("Exported");
    				this.OnExportedChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InspectedLoad", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<bool> InspectedLoad
    	{
    		get
    		{
    			return this._InspectedLoad;
    		}
    		set
    		{
    			if ((this._InspectedLoad != value))
    			{
    				this.OnInspectedLoadChanging(value);
    				this.SendPropertyChanging();
    				this._InspectedLoad = value;
    				this.SendPropertyChanged("InspectedLoad");
    				this.OnInspectedLoadChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoicedFreight", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<bool> InvoicedFreight
    	{
    		get
    		{
    			return this._InvoicedFreight;
    		}
    		set
    		{
    			if ((this._InvoicedFreight != value))
    			{
    				this.OnInvoicedFreightChanging(value);
    				this.SendPropertyChanging();
    				this._InvoicedFreight = value;
    				this.SendPropertyChanged("InvoicedFreight");
    				this.OnInvoicedFreightChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintTopLevelPackaging", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<bool> PrintTopLevelPackaging
    	{
    		get
    		{
    			return this._PrintTopLevelPackaging;
    		}
    		set
    		{
    			if ((this._PrintTopLevelPackaging != value))
    			{
    				this.OnPrintTopLevelPackagingChanging(value);
    				this.SendPropertyChanging();
    				this._PrintTopLevelPackaging = value;
    				this.SendPropertyChanged("PrintTopLevelPackaging");
    				this.OnPrintTopLevelPackagingChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Stored independently of DateReleased; setting one never updates the other.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReleasedToDispatch", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<bool> ReleasedToDispatch
    	{
    		get
    		{
    			return this._ReleasedToDispatch;
    		}
    		set
    		{
    			if ((this._ReleasedToDispatch != value))
    			{
    				this.OnReleasedToDispatchChanging(value);
    				this.SendPropertyChanging();
    				this._ReleasedToDispatch = value;
    				this.SendPropertyChanged("ReleasedToDispatch");
    				this.OnReleasedToDispatchChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReservedByVendor", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<bool> ReservedByVendor
    	{
    		get
    		{
    			return this._ReservedByVendor;
    		}
    		set
    		{
    			if ((this._ReservedByVendor != value))
    			{
    				this.OnReservedByVendorChanging(value);
    				this.SendPropertyChanging();
    				this._ReservedByVendor = value;
    				this.SendPropertyChanged("ReservedByVendor");
    				this.OnReservedByVendorChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Setting Shipped does not touch DateShipped or ShipDate.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Shipped", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<bool> Shipped
    	{
    		get
    		{
    			return this._Shipped;
    		}
    		set
    		{
    			if ((this._Shipped != value))
    			{
    				this.OnShippedChanging(value);
    				this.SendPropertyChanging();
    				this._Shipped = value;
    				this.SendPropertyChanged("Shipped");
    				this.OnShippedChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// DateTime values are compared with lifted equality, which looks at ticks only. Two
    	/// DateTimes with the same ticks but different Kind therefore count as equal and raise
    	/// nothing.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfirmedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<System.DateTime> ConfirmedDate
    	{
    		get
    		{
    			return this._ConfirmedDate;
    		}
    		set
    		{
    			if ((this._ConfirmedDate != value))
    			{
    				this.OnConfirmedDateChanging(value);
    				this.SendPropertyChanging();
    				this._ConfirmedDate = value;
    				this.SendPropertyChanged("ConfirmedDate");
    				this.OnConfirmedDateChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// CreateDate is an ordinary settable column here; nothing in this class fills it when the
    	/// object is created.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<System.DateTime> CreateDate
    	{
    		get
    		{
    			return this._CreateDate;
    		}
    		set
    		{
    			if ((this._CreateDate != value))
    			{
    				this.OnCreateDateChanging(value);
    				this.SendPropertyChanging();
    				this._CreateDate = value;
    				this.SendPropertyChanged("CreateDate");
    				this.OnCreateDateChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateAssigned", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<System.DateTime> DateAssigned
    	{
    		get
    		{
    			return this._DateAssigned;
    		}
    		set
    		{
    			if ((this._DateAssigned != value))
    			{
    				this.OnDateAssignedChanging(value);
    				this.SendPropertyChanging();
    				this._DateAssigned = value;
    				this.SendPropertyChanged("DateAssigned");
    				this.OnDateAssignedChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateInvoiced", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<System.DateTime> DateInvoiced
    	{
    		get
    		{
    			return this._DateInvoiced;
    		}
    		set
    		{
    			if ((this._DateInvoiced != value))
    			{
    				this.OnDateInvoicedChanging(value);
    				this.SendPropertyChanging();
    				this._DateInvoiced = value;
    				this.SendPropertyChanged("DateInvoiced");
    				this.OnDateInvoicedChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateInspected", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<System.DateTime> DateInspected
    	{
    		get
    		{
    			return this._DateInspected;
    		}
    		set
    		{
    			if ((this._DateInspected != value))
    			{
    				this.OnDateInspectedChanging(value);
    				this.SendPropertyChanging();
    				this._DateInspected = value;
    				this.SendPropertyChanged("DateInspected");
    				this.OnDateInspectedChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateReleased", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<System.DateTime> DateReleased
    	{
    		get
    		{
    			return this._DateReleased;
    		}
    		set
    		{
    			if ((this._DateReleased != value))
    			{
    				this.OnDateReleasedChanging(value);
    				this.SendPropertyChanging();
    				this._DateReleased = value;
    				this.SendPropertyChanged("DateReleased");
    				this.OnDateReleasedChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateReserved", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<System.DateTime> DateReserved
    	{
    		get
    		{
    			return this._DateReserved;
    		}
    		set
    		{
    			if ((this._DateReserved != value))
    			{
    				this.OnDateReservedChanging(value);
    				this.SendPropertyChanging();
    				this._DateReserved = value;
    				this.SendPropertyChanged("DateReserved");
    				this.OnDateReservedChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateShipped", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<System.DateTime> DateShipped
    	{
    		get
    		{
    			return this._DateShipped;
    		}
    		set
    		{
    			if ((this._DateShipped != value))
    			{
    				this.OnDateShippedChanging(value);
    				this.SendPropertyChanging();
    				this._DateShipped = value;
    				this.SendPropertyChanged("DateShipped");
    				this.OnDateShippedChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// ShipDate and DateShipped are separate columns with separate setters.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShipDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<System.DateTime> ShipDate
    	{
    		get
    		{
    			return this._ShipDate;
    		}
    		set
    		{
    			if ((this._ShipDate != value))
    			{
    				this.OnShipDateChanging(value);
    				this.SendPropertyChanging();
    				this._ShipDate = value;
    				this.SendPropertyChanged("ShipDate");
    				this.OnShipDateChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Decimal equality ignores trailing zeros, so assigning 10.50 when the field holds 10.5
    	/// counts as unchanged and raises nothing.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CODAmount", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<decimal> CODAmount
    	{
    		get
    		{
    			return this._CODAmount;
    		}
    		set
    		{
    			if ((this._CODAmount != value))
    			{
    				this.OnCODAmountChanging(value);
    				this.SendPropertyChanging();
    				this._CODAmount = value;
    				this.SendPropertyChanged("CODAmount");
    				this.OnCODAmountChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CollectionAmount", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<decimal> CollectionAmount
    	{
    		get
    		{
    			return this._CollectionAmount;
    		}
    		set
    		{
    			if ((this._CollectionAmount != value))
    			{
    				this.OnCollectionAmountChanging(value);
    				this.SendPropertyChanging();
    				this._CollectionAmount = value;
    				this.SendPropertyChanged("CollectionAmount");
    				this.OnCollectionAmountChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreightAmount", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<decimal> FreightAmount
    	{
    		get
    		{
    			return this._FreightAmount;
    		}
    		set
    		{
    			if ((this._FreightAmount != value))
    			{
    				this.OnFreightAmountChanging(value);
    				this.SendPropertyChanging();
    				this._FreightAmount = value;
    				this.SendPropertyChanged("FreightAmount");
    				this.OnFreightAmountChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Same Decimal(18,5) mapping as the amount columns.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GrossWeight", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<decimal> GrossWeight
    	{
    		get
    		{
    			return this._GrossWeight;
    		}
    		set
    		{
    			if ((this._GrossWeight != value))
    			{
    				this.OnGrossWeightChanging(value);
    				this.SendPropertyChanging();
    				this._GrossWeight = value;
    				this.SendPropertyChanged("GrossWeight");
    				this.OnGrossWeightChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// RateActual and RateQuoted are stored side by side; no difference between them is
    	/// computed in this class.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RateActual", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<decimal> RateActual
    	{
    		get
    		{
    			return this._RateActual;
    		}
    		set
    		{
    			if ((this._RateActual != value))
    			{
    				this.OnRateActualChanging(value);
    				this.SendPropertyChanging();
    				this._RateActual = value;
    				this.SendPropertyChanged("RateActual");
    				this.OnRateActualChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RateQuoted", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
    	public System.Nullable<decimal> RateQuoted
    	{
    		get
    		{
    			return this._RateQuoted;
    		}
    		set
    		{
    			if ((this._RateQuoted != value))
    			{
    				this.OnRateQuotedChanging(value);
    				this.SendPropertyChanging();
    				this._RateQuoted = value;
    				this.SendPropertyChanged("RateQuoted");
    				this.OnRateQuotedChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// The 20-character limit is declared on the column only; the setter holds a longer string
    	/// in memory without complaint.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DriversPhone", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
    	public string DriversPhone
    	{
    		get
    		{
    			return this._DriversPhone;
    		}
    		set
    		{
    			// String inequality compares contents, so assigning an equal string from a
    			// different instance raises nothing.
    			if ((this._DriversPhone != value))
    			{
    				this.OnDriversPhoneChanging(value);
    				this.SendPropertyChanging();
    				this._DriversPhone = value;
    				this.SendPropertyChanged("DriversPhone");
    				this.OnDriversPhoneChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DriversName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
    	public string DriversName
    	{
    		get
    		{
    			return this._DriversName;
    		}
    		set
    		{
    			if ((this._DriversName != value))
    			{
    				this.OnDriversNameChanging(value);
    				this.SendPropertyChanging();
    				this._DriversName = value;
    				this.SendPropertyChanged("DriversName");
    				this.OnDriversNameChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
    	public string PurchaseOrderNumber
    	{
    		get
    		{
    			return this._PurchaseOrderNumber;
    		}
    		set
    		{
    			if ((this._PurchaseOrderNumber != value))
    			{
    				this.OnPurchaseOrderNumberChanging(value);
    				this.SendPropertyChanging();
    				this._PurchaseOrderNumber = value;
    				this.SendPropertyChanged("PurchaseOrderNumber");
    				this.OnPurchaseOrderNumberChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedPO", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
    	public string UserDefinedPO
    	{
    		get
    		{
    			return this._UserDefinedPO;
    		}
    		set
    		{
    			if ((this._UserDefinedPO != value))
    			{
    				this.OnUserDefinedPOChanging(value);
    				this.SendPropertyChanging();
    				this._UserDefinedPO = value;
    				this.SendPropertyChanged("UserDefinedPO");
    				this.OnUserDefinedPOChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VehicleID", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
    	public string VehicleID
    	{
    		get
    		{
    			return this._VehicleID;
    		}
    		set
    		{
    			if ((this._VehicleID != value))
    			{
    				this.OnVehicleIDChanging(value);
    				this.SendPropertyChanging();
    				this._VehicleID = value;
    				this.SendPropertyChanged("VehicleID");
    				this.OnVehicleIDChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CarrierName", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
    	public string CarrierName
    	{
    		get
    		{
    			return this._CarrierName;
    		}
    		set
    		{
    			if ((this._CarrierName != value))
    			{
    				this.OnCarrierNameChanging(value);
    				this.SendPropertyChanging();
    				this._CarrierName = value;
    				this.SendPropertyChanged("CarrierName");
    				this.OnCarrierNameChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrackingNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
    	public string TrackingNumber
    	{
    		get
    		{
    			return this._TrackingNumber;
    		}
    		set
    		{
    			if ((this._TrackingNumber != value))
    			{
    				this.OnTrackingNumberChanging(value);
    				this.SendPropertyChanging();
    				this._TrackingNumber = value;
    				this.SendPropertyChanged("TrackingNumber");
    				this.OnTrackingNumberChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// NVarChar(MAX) columns hold text with no practical length limit.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VarianceReason", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
    	public string VarianceReason
    	{
    		get
    		{
    			return this._VarianceReason;
    		}
    		set
    		{
    			if ((this._VarianceReason != value))
    			{
    				this.OnVarianceReasonChanging(value);
    				this.SendPropertyChanging();
    				this._VarianceReason = value;
    				this.SendPropertyChanged("VarianceReason");
    				this.OnVarianceReasonChanged();
    			}
    		}
    	}
    	
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comments", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
    	public string Comments
    	{
    		get
    		{
    			return this._Comments;
    		}
    		set
    		{
    			if ((this._Comments != value))
    			{
    				this.OnCommentsChanging(value);
    				this.SendPropertyChanging();
    				this._Comments = value;
    				this.SendPropertyChanged("Comments");
    				this.OnCommentsChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Row version: the database changes it on every insert and update, and AutoSync.Always
    	/// reads the new value back after each submit. IsVersion makes LINQ to SQL compare it when
    	/// updating, so a row changed elsewhere since loading is reported as a
    	/// ChangeConflictException.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
    	public Binary LastAccess
    	{
    		get
    		{
    			return this._LastAccess;
    		}
    		set
    		{
    			// Binary equality compares contents, so a separately read copy of the same version
    			// bytes raises nothing.
    			if ((this._LastAccess != value))
    			{
    				this.OnLastAccessChanging(value);
    				this.SendPropertyChanging();
    				this._LastAccess = value;
    				this.SendPropertyChanged("LastAccess");
    				this.OnLastAccessChanged();
    			}
    		}
    	}
    	
    	/// <summary>
    	/// One-to-many link from ManifestPK to ManifestDropLocation.ManifestFK. It has no
    	/// IsForeignKey, so this side holds no key column for it.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Manifest_ManifestDropLocation", Storage="_ManifestDropLocations", ThisKey="ManifestPK", OtherKey="ManifestFK")]
    	public EntitySet<ManifestDropLocation> ManifestDropLocations
    	{
    		get
    		{
    			return this._ManifestDropLocations;
    		}
    		set
    		{
    			// Assign replaces the set's contents rather than the set instance, so the field
    			// never changes and the attach and detach callbacks fire for the items involved.
    			this._ManifestDropLocations.Assign(value);
    		}
    	}
    	
    	/// <summary>
    	/// One-to-many link from ManifestPK to ManifestLine.ManifestFK.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Manifest_ManifestLine", Storage="_ManifestLines", ThisKey="ManifestPK", OtherKey="ManifestFK")]
    	public EntitySet<ManifestLine> ManifestLines
    	{
    		get
    		{
    			return this._ManifestLines;
    		}
    		set
    		{
    			// Contents are replaced through Assign, so the line callbacks run and the
    			// EntitySet instance is kept.
    			this._ManifestLines.Assign(value);
    		}
    	}
    	
    	/// <summary>
    	/// Billing address association over BillingAddressFK. Setting it updates the entity
    	/// reference, the address's Manifests collection and the key field together.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Manifest", Storage="_Address", ThisKey="BillingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
    	public Address Address
    	{
    		get
    		{
    			return this._Address.Entity;
    		}
    		set
    		{
    			Address previousValue = this._Address.Entity;
    			// The body runs when the entity differs, or when the reference has never been
    			// loaded or assigned. So even assigning null to an untouched reference marks it
    			// assigned, and after that BillingAddressFK can no longer be set directly.
    			if (((previousValue != value) 
    						|| (this._Address.HasLoadedOrAssignedValue == false)))
    			{
    				this.SendPropertyChanging();
    				if ((previousValue != null))
    				{
    					// The reference is cleared before the removal. If removing from the old
    					// address's Manifests calls back into this setter with null, the callback
    					// sees no difference and stops instead of recursing.
    					this._Address.Entity = null;
    					previousValue.Manifests.Remove(this);
    				}
    				this._Address.Entity = value;
    				if ((value != null))
    				{
    					// Adding to the new address's Manifests keeps both ends consistent in
    					// memory before the key is copied.
    					value.Manifests.Add(this);
    					// The field is written directly, so the BillingAddressFK guard and its own
    					// notifications are skipped; only "Address" is reported. Example:
    					// assigning an address whose AddressPK is 12 leaves BillingAddressFK
    					// reading 12.
    					this._BillingAddressFK = value.AddressPK;
    				}
    				else
    				{
    					// Null detaches the billing address and clears the key, so the column is
    					// saved as NULL.
    					this._BillingAddressFK = default(Nullable<int>);
    				}
    				this.SendPropertyChanged("Address");
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Division association on DivisionFK, kept in step with Division.Manifests the same way as
    	/// Address.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_Manifest", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
    	public Division Division
    	{
    		get
    		{
    			return this._Division.Entity;
    		}
    		set
    		{
    			Division previousValue = this._Division.Entity;
    			if (((previousValue != value) 
    						|| (this._Division.HasLoadedOrAssignedValue == false)))
    			{
    				this.SendPropertyChanging();
    				if ((previousValue != null))
    				{
    					this._Division.Entity = null;
    					previousValue.Manifests.Remove(this);
    				}
    				this._Division.Entity = value;
    				if ((value != null))
    				{
    					value.Manifests.Add(this);
    					this._DivisionFK = value.DivisionPK;
    				}
    				else
    				{
    					this._DivisionFK = default(Nullable<int>);
    				}
    				this.SendPropertyChanged("Division");
    			}
    		}
    	}
    	
    	/// <summary>
    	/// FreightCode association on FreightCodeFK, using FreightCode.Manifests as its back
    	/// collection.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FreightCode_Manifest", Storage="_FreightCode", ThisKey="FreightCodeFK", OtherKey="FreightCodePK", IsForeignKey=true)]
    	public FreightCode FreightCode
    	{
    		get
    		{
    			return this._FreightCode.Entity;
    		}
    		set
    		{
    			FreightCode previousValue = this._FreightCode.Entity;
    			if (((previousValue != value) 
    						|| (this._FreightCode.HasLoadedOrAssignedValue == false)))
    			{
    				this.SendPropertyChanging();
    				if ((previousValue != null))
    				{
    					this._FreightCode.Entity = null;
    					previousValue.Manifests.Remove(this);
    				}
    				this._FreightCode.Entity = value;
    				if ((value != null))
    				{
    					value.Manifests.Add(this);
    					this._FreightCodeFK = value.FreightCodePK;
    				}
    				else
    				{
    					this._FreightCodeFK = default(Nullable<int>);
    				}
    				this.SendPropertyChanged("FreightCode");
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Shipping address association on ShippingAddressFK. It uses the address's Manifests1
    	/// collection, which keeps shipping links apart from the billing links in Manifests, even
    	/// when both point at one address.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Manifest1", Storage="_Address1", ThisKey="ShippingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
    	public Address Address1
    	{
    		get
    		{
    			return this._Address1.Entity;
    		}
    		set
    		{
    			Address previousValue = this._Address1.Entity;
    			if (((previousValue != value) 
    						|| (this._Address1.HasLoadedOrAssignedValue == false)))
    			{
    				this.SendPropertyChanging();
    				if ((previousValue != null))
    				{
    					this._Address1.Entity = null;
    					previousValue.Manifests1.Remove(this);
    				}
    				this._Address1.Entity = value;
    				if ((value != null))
    				{
    					value.Manifests1.Add(this);
    					this._ShippingAddressFK = value.AddressPK;
    				}
    				else
    				{
    					this._ShippingAddressFK = default(Nullable<int>);
    				}
    				this.SendPropertyChanged("Address1");
    			}
    		}
    	}
    	
    	/// <summary>
    	/// ManifestStatus association on ManifestStatusFK. Assigning a status copies its
    	/// ManifestStatusPK into the key field.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ManifestStatus_Manifest", Storage="_ManifestStatus", ThisKey="ManifestStatusFK", OtherKey="ManifestStatusPK", IsForeignKey=true)]
    	public ManifestStatus ManifestStatus
    	{
    		get
    		{
    			return this._ManifestStatus.Entity;
    		}
    		set
    		{
    			ManifestStatus previousValue = this._ManifestStatus.Entity;
    			if (((previousValue != value) 
    						|| (this._ManifestStatus.HasLoadedOrAssignedValue == false)))
    			{
    				this.SendPropertyChanging();
    				if ((previousValue != null))
    				{
    					this._ManifestStatus.Entity = null;
    					previousValue.Manifests.Remove(this);
    				}
    				this._ManifestStatus.Entity = value;
    				if ((value != null))
    				{
    					value.Manifests.Add(this);
    					this._ManifestStatusFK = value.ManifestStatusPK;
    				}
    				else
    				{
    					this._ManifestStatusFK = default(Nullable<int>);
    				}
    				this.SendPropertyChanged("ManifestStatus");
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Customer side of Party via PartyFK, using Party.Manifests.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Manifest", Storage="_Party", ThisKey="PartyFK", OtherKey="PartyPK", IsForeignKey=true)]
    	public Party Party
    	{
    		get
    		{
    			return this._Party.Entity;
    		}
    		set
    		{
    			Party previousValue = this._Party.Entity;
    			if (((previousValue != value) 
    						|| (this._Party.HasLoadedOrAssignedValue == false)))
    			{
    				this.SendPropertyChanging();
    				if ((previousValue != null))
    				{
    					this._Party.Entity = null;
    					previousValue.Manifests.Remove(this);
    				}
    				this._Party.Entity = value;
    				if ((value != null))
    				{
    					value.Manifests.Add(this);
    					this._PartyFK = value.PartyPK;
    				}
    				else
    				{
    					this._PartyFK = default(Nullable<int>);
    				}
    				this.SendPropertyChanged("Party");
    			}
    		}
    	}
    	
    	/// <summary>
    	/// Vendor side of Party via VendorFK, using Party.Manifests1. The same Party can be both
    	/// customer and vendor on one manifest, held in two different collections.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Manifest1", Storage="_Party1", ThisKey="VendorFK", OtherKey="PartyPK", IsForeignKey=true)]
    	public Party Party1
    	{
    		get
    		{
    			return this._Party1.Entity;
    		}
    		set
    		{
    			Party previousValue = this._Party1.Entity;
    			if (((previousValue != value) 
    						|| (this._Party1.HasLoadedOrAssignedValue == false)))
    			{
    				this.SendPropertyChanging();
    				if ((previousValue != null))
    				{
    					this._Party1.Entity = null;
    					previousValue.Manifests1.Remove(this);
    				}
    				this._Party1.Entity = value;
    				if ((value != null))
    				{
    					value.Manifests1.Add(this);
    					this._VendorFK = value.PartyPK;
    				}
    				else
    				{
    					this._VendorFK = default(Nullable<int>);
    				}
    				this.SendPropertyChanged("Party1");
    			}
    		}
    	}
    	
    	/// <summary>
    	/// ShipVia association on ShipViaFK, using ShipVia.Manifests.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShipVia_Manifest", Storage="_ShipVia", ThisKey="ShipViaFK", OtherKey="ShipViaPK", IsForeignKey=true)]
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
    					previousValue.Manifests.Remove(this);
    				}
    				this._ShipVia.Entity = value;
    				if ((value != null))
    				{
    					value.Manifests.Add(this);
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
    	/// User association over AcceptedByFK. The key and the property have different names, so a
    	/// change here is reported as "User", not "AcceptedByFK".
    	/// </summary>
    	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Manifest", Storage="_User", ThisKey="AcceptedByFK", OtherKey="UserPK", IsForeignKey=true)]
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
    					previousValue.Manifests.Remove(this);
    				}
    				this._User.Entity = value;
    				if ((value != null))
    				{
    					value.Manifests.Add(this);
    					this._AcceptedByFK = value.UserPK;
    				}
    				else
    				{
    					this._AcceptedByFK = default(Nullable<int>);
    				}
    				this.SendPropertyChanged("User");
    			}
    		}
    	}
    	
        /// <summary>
        /// Raised before any tracked value changes, and always with an empty property name.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after a change with the changed property's name; the association setters report
        /// the navigation property's name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Virtual, so a derived class can intercept the notification. With no subscribers it does
        /// nothing.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Allocates new args on every call, because each one carries its own property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called by the ManifestDropLocations set when an item is added. PropertyChanging comes
        /// first so change tracking notes this manifest before the child's Manifest property is
        /// pointed here.
        /// </summary>
        private void attach_ManifestDropLocations(ManifestDropLocation entity)
        {
            this.SendPropertyChanging();
            entity.Manifest = this;
        }
        
        /// <summary>
        /// Called when an item leaves the set; it clears the child's Manifest reference after
        /// signalling the change.
        /// </summary>
        private void detach_ManifestDropLocations(ManifestDropLocation entity)
        {
            this.SendPropertyChanging();
            entity.Manifest = null;
        }

        /// <summary>
        /// Line counterpart of attach_ManifestDropLocations, run when a line joins ManifestLines.
        /// </summary>
        private void attach_ManifestLines(ManifestLine entity)
        {
            this.SendPropertyChanging();
            entity.Manifest = this;
        }
        
        /// <summary>
        /// Run when a line leaves ManifestLines, for example through the Replace and Delete methods
        /// below; it clears the line's Manifest reference.
        /// </summary>
        private void detach_ManifestLines(ManifestLine entity)
        {
            this.SendPropertyChanging();
            entity.Manifest = null;
        }


        #region Extensibility Method Definitions
        /// <summary>
        /// Partial hook for code elsewhere in the class. A partial method with no implementing body
        /// does nothing when called.
        /// </summary>
        partial void OnCreated();
        /// <summary>
        /// Each Changing hook receives the incoming value while the field still holds the old one.
        /// Each Changed hook runs after the store and after PropertyChanged.
        /// </summary>
        partial void OnManifestPKChanging(int value);
        partial void OnManifestPKChanged();
        partial void OnBillingAddressFKChanging(System.Nullable<int> value);
        partial void OnBillingAddressFKChanged();
        partial void OnDivisionFKChanging(System.Nullable<int> value);
        partial void OnDivisionFKChanged();
        partial void OnAcceptedByFKChanging(System.Nullable<int> value);
        partial void OnAcceptedByFKChanged();
        partial void OnFreightCodeFKChanging(System.Nullable<int> value);
        partial void OnFreightCodeFKChanged();
        partial void OnManifestStatusFKChanging(System.Nullable<int> value);
        partial void OnManifestStatusFKChanged();
        partial void OnPartyFKChanging(System.Nullable<int> value);
        partial void OnPartyFKChanged();
        partial void OnShippingAddressFKChanging(System.Nullable<int> value);
        partial void OnShippingAddressFKChanged();
        partial void OnShipViaFKChanging(System.Nullable<int> value);
        partial void OnShipViaFKChanged();
        partial void OnVendorFKChanging(System.Nullable<int> value);
        partial void OnVendorFKChanged();
        partial void OnInvoiceNumberChanging(System.Nullable<int> value);
        partial void OnInvoiceNumberChanged();
        partial void OnManifestNumberChanging(System.Nullable<int> value);
        partial void OnManifestNumberChanged();
        partial void OnNumberOfPackagesChanging(System.Nullable<int> value);
        partial void OnNumberOfPackagesChanged();
        partial void OnAssignedToLoaderChanging(System.Nullable<bool> value);
        partial void OnAssignedToLoaderChanged();
        partial void OnExportedChanging(System.Nullable<bool> value);
        partial void OnExportedChanged();
        partial void OnInspectedLoadChanging(System.Nullable<bool> value);
        partial void OnInspectedLoadChanged();
        partial void OnInvoicedFreightChanging(System.Nullable<bool> value);
        partial void OnInvoicedFreightChanged();
        partial void OnPrintTopLevelPackagingChanging(System.Nullable<bool> value);
        partial void OnPrintTopLevelPackagingChanged();
        partial void OnReleasedToDispatchChanging(System.Nullable<bool> value);
        partial void OnReleasedToDispatchChanged();
        partial void OnReservedByVendorChanging(System.Nullable<bool> value);
        partial void OnReservedByVendorChanged();
        partial void OnShippedChanging(System.Nullable<bool> value);
        partial void OnShippedChanged();
        partial void OnConfirmedDateChanging(System.Nullable<System.DateTime> value);
        partial void OnConfirmedDateChanged();
        partial void OnCreateDateChanging(System.Nullable<System.DateTime> value);
        partial void OnCreateDateChanged();
        partial void OnDateAssignedChanging(System.Nullable<System.DateTime> value);
        partial void OnDateAssignedChanged();
        partial void OnDateInvoicedChanging(System.Nullable<System.DateTime> value);
        partial void OnDateInvoicedChanged();
        partial void OnDateInspectedChanging(System.Nullable<System.DateTime> value);
        partial void OnDateInspectedChanged();
        partial void OnDateReleasedChanging(System.Nullable<System.DateTime> value);
        partial void OnDateReleasedChanged();
        partial void OnDateReservedChanging(System.Nullable<System.DateTime> value);
        partial void OnDateReservedChanged();
        partial void OnDateShippedChanging(System.Nullable<System.DateTime> value);
        partial void OnDateShippedChanged();
        partial void OnShipDateChanging(System.Nullable<System.DateTime> value);
        partial void OnShipDateChanged();
        partial void OnCODAmountChanging(System.Nullable<decimal> value);
        partial void OnCODAmountChanged();
        partial void OnCollectionAmountChanging(System.Nullable<decimal> value);
        partial void OnCollectionAmountChanged();
        partial void OnFreightAmountChanging(System.Nullable<decimal> value);
        partial void OnFreightAmountChanged();
        partial void OnGrossWeightChanging(System.Nullable<decimal> value);
        partial void OnGrossWeightChanged();
        partial void OnRateActualChanging(System.Nullable<decimal> value);
        partial void OnRateActualChanged();
        partial void OnRateQuotedChanging(System.Nullable<decimal> value);
        partial void OnRateQuotedChanged();
        partial void OnDriversPhoneChanging(string value);
        partial void OnDriversPhoneChanged();
        partial void OnDriversNameChanging(string value);
        partial void OnDriversNameChanged();
        partial void OnPurchaseOrderNumberChanging(string value);
        partial void OnPurchaseOrderNumberChanged();
        partial void OnUserDefinedPOChanging(string value);
        partial void OnUserDefinedPOChanged();
        partial void OnVehicleIDChanging(string value);
        partial void OnVehicleIDChanged();
        partial void OnCarrierNameChanging(string value);
        partial void OnCarrierNameChanged();
        partial void OnTrackingNumberChanging(string value);
        partial void OnTrackingNumberChanged();
        partial void OnVarianceReasonChanging(string value);
        partial void OnVarianceReasonChanged();
        partial void OnCommentsChanging(string value);
        partial void OnCommentsChanged();
        /// <summary>
        /// The mapping names _LastAccess as Storage, so values that LINQ to SQL loads or syncs back
        /// are written to the field and skip these hooks. They run only when code sets LastAccess
        /// through the property.
        /// </summary>
        partial void OnLastAccessChanging(Binary value);
        partial void OnLastAccessChanged();
        #endregion

        #region Derived Interface Compatibility Properties
        /// <summary>
        /// Exposes the primary key through the base class's Id. Setting it goes through ManifestPK
        /// and so raises the same notifications.
        /// </summary>
        public override int Id
        {
            get { return this.ManifestPK; }
            set { this.ManifestPK = value; }
        }

        /// <summary>
        /// Customer is another name for Party. Setting it runs the full Party association setter,
        /// including the PartyFK update and the Manifests bookkeeping.
        /// </summary>
        public Party Customer
        {
            get { return this.Party; }
            set { this.Party = value; }
        }

        /// <summary>
        /// Vendor is another name for Party1, so setting it writes VendorFK and reports "Party1".
        /// </summary>
        public Party Vendor
        {
            get { return this.Party1; }
            set { this.Party1 = value; }
        }

        #endregion

        #region ManifestLineList

        /// <summary>
        /// Working line list for editing. It is not the ManifestLines EntitySet, and changes to it
        /// do not move items in or out of that set, except where the Replace and Delete methods
        /// below do so.
        /// </summary>
        public ObservableCollection<ManifestLine> ManifestLineList
        {
            get { return _manifestLineList; }
            set
            {
                // Assigning any list, even the current one, discards every pending deletion by
                // replacing the deleted list. Assigning null also sets the deleted list to null,
                // after which the Add, Replace and Delete methods throw NullReferenceException.
                _manifestLineList = value;
                if (_manifestLineList == null) _deletedManifestLineList = null;
                else _deletedManifestLineList = new ObservableCollection<ManifestLine>();
            }
        }

        /// <summary>
        /// Returns the live collection, so callers can still add to it or clear it.
        /// </summary>
        public ObservableCollection<ManifestLine> DeletedManifestLineList
        {
            get { return _deletedManifestLineList; }
        }

        /// <summary>
        /// Appends to the working list only. The line is not added to ManifestLines, so this call
        /// does not set its Manifest reference.
        /// </summary>
        public void AddManifestLine(ManifestLine manifestLine)
        {
            this.ManifestLineList.Add(manifestLine);
        }

        /// <summary>
        /// Swaps a line in place, so the new line takes the position the old one held.
        /// </summary>
        public void ReplaceManifestLine(ManifestLine oldManifestLine, ManifestLine newManifestLine)
        {
            // If oldManifestLine is not in the list, IndexOf gives -1 and RemoveAt throws
            // ArgumentOutOfRangeException before anything changes. Example: in [A, B, C],
            // replacing B with D yields [A, D, C].
            int index = this.ManifestLineList.IndexOf(oldManifestLine);
            this.ManifestLineList.RemoveAt(index);

            // An old line with Id 0 is also removed from ManifestLines, which runs
            // detach_ManifestLines and clears its Manifest reference. A line with a nonzero Id
            // stays in that set and is not put on the deleted list.
            if (oldManifestLine.Id == 0 && this.ManifestLines != null)
                this.ManifestLines.Remove(oldManifestLine);

            // The new line goes into the working list only; ManifestLines does not receive it
            // here.
            this.ManifestLineList.Insert(index, newManifestLine);
        }

        /// <summary>
        /// Moves a line from the working list to the pending deletions.
        /// </summary>
        public void DeleteManifestLine(ManifestLine manifestLine)
        {
            // mark object for deletion
            this.DeletedManifestLineList.Add(manifestLine);
            // Remove returns false and changes nothing if the line was not in the working list.
            // The line has already been put on the deleted list either way, and calling this twice
            // records it twice.
            this.ManifestLineList.Remove(manifestLine);

            // A line with Id 0 is also taken out of ManifestLines, which runs
            // detach_ManifestLines. Lines with a nonzero Id remain in the EntitySet and are only
            // recorded on the deleted list.
            if (manifestLine.Id == 0 && this.ManifestLines != null)
                this.ManifestLines.Remove(manifestLine);
        }
        #endregion

        #region ManifestDropLocationList

        /// <summary>
        /// Same scheme as ManifestLineList: reassigning discards pending drop-location deletions,
        /// and null makes the deleted list null too.
        /// </summary>
        public ObservableCollection<ManifestDropLocation> ManifestDropLocationList
        {
            get { return _manifestDropLocationList; }
            set
            {
                _manifestDropLocationList = value;
                if (_manifestDropLocationList == null) _deletedManifestDropLocationList = null;
                else _deletedManifestDropLocationList = new ObservableCollection<ManifestDropLocation>();
            }
        }

        /// <summary>
        /// Live collection of drop locations marked for deletion, empty until
        /// DeleteManifestDropLocation is called.
        /// </summary>
        public ObservableCollection<ManifestDropLocation> DeletedManifestDropLocationList
        {
            get { return _deletedManifestDropLocationList; }
        }

        /// <summary>
        /// Appends to the working list only; ManifestDropLocations is untouched.
        /// </summary>
        public void AddManifestDropLocation(ManifestDropLocation manifestDropLocation)
        {
            this.ManifestDropLocationList.Add(manifestDropLocation);
        }

        /// <summary>
        /// The replacement takes the old item's index. If the old item is missing, the index is -1
        /// and RemoveAt throws before any change.
        /// </summary>
        public void ReplaceManifestDropLocation(ManifestDropLocation oldManifestDropLocation, ManifestDropLocation newManifestDropLocation)
        {
            int index = this.ManifestDropLocationList.IndexOf(oldManifestDropLocation);
            this.ManifestDropLocationList.RemoveAt(index);

            // A drop location with Id 0 is detached from ManifestDropLocations, which clears its
            // Manifest through detach_ManifestDropLocations.
            if (oldManifestDropLocation.Id == 0 && this.ManifestDropLocations != null)
                this.ManifestDropLocations.Remove(oldManifestDropLocation);

            this.ManifestDropLocationList.Insert(index, newManifestDropLocation);
        }

        /// <summary>
        /// The drop location is recorded as pending deletion before it is removed from the working
        /// list, so it is recorded even if it was never in that list.
        /// </summary>
        public void DeleteManifestDropLocation(ManifestDropLocation manifestDropLocation)
        {
            // mark object for deletion
            this.DeletedManifestDropLocationList.Add(manifestDropLocation);
            this.ManifestDropLocationList.Remove(manifestDropLocation);

            // Only a drop location with Id 0 leaves the EntitySet here; others stay in it and
            // appear only on the deleted list.
            if (manifestDropLocation.Id == 0 && this.ManifestDropLocations != null)
                this.ManifestDropLocations.Remove(manifestDropLocation);
        }
        #endregion        
    }
}
