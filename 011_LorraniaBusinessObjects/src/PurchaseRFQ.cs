/*
 * Maps one row of dbo.PurchaseRFQ to an object for LINQ to SQL and keeps a separate in-memory list
 * of quote lines for editing. Every column setter follows the same order: it ignores a write of
 * the value already held, calls the matching On…Changing hook, raises PropertyChanging, writes the
 * field, raises PropertyChanged, then calls the On…Changed hook. Each of the four nullable
 * foreign-key ints is paired with an EntityRef. Assigning the entity writes the key and moves this
 * record between the old and new owner's PurchaseRFQs collections. Writing the key directly is
 * refused once the reference is loaded or assigned. PurchaseRFQLines is the mapped child set, kept
 * linked to each line by the attach and detach callbacks. PurchaseRFQLineList and
 * DeletedPurchaseRFQLineList are unmapped lists changed through the Add, Replace and Delete
 * methods, which touch PurchaseRFQLines only for lines whose Id is 0.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
[Table(Name="dbo.PurchaseRFQ")]
public partial class PurchaseRFQ : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
{
	/// <summary>
	/// One instance is shared by every PropertyChanging notification, whatever property is about to
	/// change, so no event args object is allocated per write.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	/// <summary>
	/// Holds 0 on a new object until the database assigns the identity value on insert.
	/// </summary>
	private int _PurchaseRFQPK;
	
	/// <summary>
	/// Key of the Party held in _Party; the Party setter writes this field directly, bypassing the
	/// guarded AwardedToSupplierFK setter.
	/// </summary>
	private System.Nullable<int> _AwardedToSupplierFK;
	
	private System.Nullable<int> _DivisionFK;
	
	private System.Nullable<int> _OrderBYFK;
	
	private System.Nullable<int> _PurchaseRFQStatusFK;
	
	private System.Nullable<int> _PurchaseRFQNumber;
	
	private System.Nullable<int> _PurchaseOrderNumber;
	
	private System.Nullable<System.DateTime> _AwardDate;
	
	private System.Nullable<System.DateTime> _ClosedDate;
	
	private System.Nullable<System.DateTime> _CreateDate;
	
	private System.Nullable<System.DateTime> _DueDate;
	
	private System.Nullable<System.DateTime> _SubmittedDate;
	
	private string _AwardedPurchaseOrderNumber;
	
	private string _ExternalReferenceNumber;
	
	private string _Notes;
	
	private string _ShippingAddressName;
	
	private string _ShippingAddress1;
	
	private string _ShippingAddress2;
	
	private string _ShippingAddressAlt;
	
	private string _ShippingAddressCity;
	
	private string _ShippingAddressZipCode;
	
	/// <summary>
	/// Row version bytes read back from the database; they are never produced on the client.
	/// </summary>
	private System.Data.Linq.Binary _LastAccess;
	
	/// <summary>
	/// Mapped child lines, created in the constructor with callbacks that set or clear each line's
	/// PurchaseRFQ as it enters or leaves the set.
	/// </summary>
	private EntitySet<PurchaseRFQLine> _PurchaseRFQLines;
	
	/// <summary>
	/// Starts as default, which reports HasLoadedOrAssignedValue false until the reference is
	/// loaded or assigned; the FK setters depend on that flag.
	/// </summary>
	private EntityRef<Party> _Party;
	
	private EntityRef<Division> _Division;
	
	private EntityRef<PurchaseRFQStatus> _PurchaseRFQStatus;
	
	private EntityRef<User> _User;
	
    #region Extensibility Method Definitions
    /// <summary>
    /// LINQ to SQL calls OnLoaded after materializing a row and OnValidate before submitting a
    /// change; the others are called from the constructor and setters here. A partial method with
    /// no implementing declaration has its calls removed, arguments included.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnPurchaseRFQPKChanging(int value);
    partial void OnPurchaseRFQPKChanged();
    partial void OnAwardedToSupplierFKChanging(System.Nullable<int> value);
    partial void OnAwardedToSupplierFKChanged();
    partial void OnDivisionFKChanging(System.Nullable<int> value);
    partial void OnDivisionFKChanged();
    partial void OnOrderBYFKChanging(System.Nullable<int> value);
    partial void OnOrderBYFKChanged();
    partial void OnPurchaseRFQStatusFKChanging(System.Nullable<int> value);
    partial void OnPurchaseRFQStatusFKChanged();
    partial void OnPurchaseRFQNumberChanging(System.Nullable<int> value);
    partial void OnPurchaseRFQNumberChanged();
    partial void OnPurchaseOrderNumberChanging(System.Nullable<int> value);
    partial void OnPurchaseOrderNumberChanged();
    partial void OnAwardDateChanging(System.Nullable<System.DateTime> value);
    partial void OnAwardDateChanged();
    partial void OnClosedDateChanging(System.Nullable<System.DateTime> value);
    partial void OnClosedDateChanged();
    partial void OnCreateDateChanging(System.Nullable<System.DateTime> value);
    partial void OnCreateDateChanged();
    partial void OnDueDateChanging(System.Nullable<System.DateTime> value);
    partial void OnDueDateChanged();
    partial void OnSubmittedDateChanging(System.Nullable<System.DateTime> value);
    partial void OnSubmittedDateChanged();
    partial void OnAwardedPurchaseOrderNumberChanging(string value);
    partial void OnAwardedPurchaseOrderNumberChanged();
    partial void OnExternalReferenceNumberChanging(string value);
    partial void OnExternalReferenceNumberChanged();
    partial void OnNotesChanging(string value);
    partial void OnNotesChanged();
    partial void OnShippingAddressNameChanging(string value);
    partial void OnShippingAddressNameChanged();
    partial void OnShippingAddress1Changing(string value);
    partial void OnShippingAddress1Changed();
    partial void OnShippingAddress2Changing(string value);
    partial void OnShippingAddress2Changed();
    partial void OnShippingAddressAltChanging(string value);
    partial void OnShippingAddressAltChanged();
    partial void OnShippingAddressCityChanging(string value);
    partial void OnShippingAddressCityChanged();
    partial void OnShippingAddressZipCodeChanging(string value);
    partial void OnShippingAddressZipCodeChanged();
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion
	
	public PurchaseRFQ()
	{
		// The two delegates make the set call attach_PurchaseRFQLines on each added line and
		// detach_PurchaseRFQLines on each removed one, so line.PurchaseRFQ always matches set
		// membership.
		this._PurchaseRFQLines = new EntitySet<PurchaseRFQLine>(new Action<PurchaseRFQLine>(this.attach_PurchaseRFQLines), new Action<PurchaseRFQLine>(this.detach_PurchaseRFQLines));
		this._Party = default(EntityRef<Party>);
		this._Division = default(EntityRef<Division>);
		this._PurchaseRFQStatus = default(EntityRef<PurchaseRFQStatus>);
		this._User = default(EntityRef<User>);
		// Runs last, so a hook sees the child set and the empty references already in place.
		OnCreated();
	}
	
	/// <summary>
	/// AutoSync.OnInsert copies the generated identity back into this property after an insert;
	/// with IsDbGenerated, the value set on a new object is not the one inserted.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseRFQPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
	public int PurchaseRFQPK
	{
		get
		{
			return this._PurchaseRFQPK;
		}
		set
		{
			// For example, setting 5 when 5 is held raises no events and calls no hooks.
			if ((this._PurchaseRFQPK != value))
			{
				this.OnPurchaseRFQPKChanging(value);
				// Raised before the field changes, so a listener such as the DataContext change
				// tracker can record the old state first.
				this.SendPropertyChanging();
				this._PurchaseRFQPK = value;
				this.SendPropertyChanged("PurchaseRFQPK");
				this.OnPurchaseRFQPKChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AwardedToSupplierFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
	public System.Nullable<int> AwardedToSupplierFK
	{
		get
		{
			return this._AwardedToSupplierFK;
		}
		set
		{
			if ((this._AwardedToSupplierFK != value))
			{
				// Once Party has been loaded or assigned, any different key throws
				// ForeignKeyReferenceAlreadyHasValueException, even null; change the supplier by
				// assigning Party instead, which keeps the key and reference in step.
				if (this._Party.HasLoadedOrAssignedValue)
				{
					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.OnAwardedToSupplierFKChanging(value);
				this.SendPropertyChanging();
				this._AwardedToSupplierFK = value;
				this.SendPropertyChanged("AwardedToSupplierFK");
				this.OnAwardedToSupplierFKChanged();
			}
		}
	}
	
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
				// Same rule as for the supplier: after Division is loaded or assigned, change it
				// through the Division property.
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderBYFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
	public System.Nullable<int> OrderBYFK
	{
		get
		{
			return this._OrderBYFK;
		}
		set
		{
			if ((this._OrderBYFK != value))
			{
				// OrderBYFK is the key behind the User association, so the guard checks _User
				// rather than a field named after the column.
				if (this._User.HasLoadedOrAssignedValue)
				{
					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.OnOrderBYFKChanging(value);
				this.SendPropertyChanging();
				this._OrderBYFK = value;
				this.SendPropertyChanged("OrderBYFK");
				this.OnOrderBYFKChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseRFQStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
	public System.Nullable<int> PurchaseRFQStatusFK
	{
		get
		{
			return this._PurchaseRFQStatusFK;
		}
		set
		{
			if ((this._PurchaseRFQStatusFK != value))
			{
				// After PurchaseRFQStatus is loaded or assigned, a new status must be set through
				// that property, not this key.
				if (this._PurchaseRFQStatus.HasLoadedOrAssignedValue)
				{
					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.OnPurchaseRFQStatusFKChanging(value);
				this.SendPropertyChanging();
				this._PurchaseRFQStatusFK = value;
				this.SendPropertyChanged("PurchaseRFQStatusFK");
				this.OnPurchaseRFQStatusFKChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseRFQNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
	public System.Nullable<int> PurchaseRFQNumber
	{
		get
		{
			return this._PurchaseRFQNumber;
		}
		set
		{
			// Nullable comparison treats two nulls as equal, so setting null when null is held
			// does nothing.
			if ((this._PurchaseRFQNumber != value))
			{
				this.OnPurchaseRFQNumberChanging(value);
				this.SendPropertyChanging();
				this._PurchaseRFQNumber = value;
				this.SendPropertyChanged("PurchaseRFQNumber");
				this.OnPurchaseRFQNumberChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
	public System.Nullable<int> PurchaseOrderNumber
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AwardDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
	public System.Nullable<System.DateTime> AwardDate
	{
		get
		{
			return this._AwardDate;
		}
		set
		{
			if ((this._AwardDate != value))
			{
				this.OnAwardDateChanging(value);
				this.SendPropertyChanging();
				this._AwardDate = value;
				this.SendPropertyChanged("AwardDate");
				this.OnAwardDateChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClosedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
	public System.Nullable<System.DateTime> ClosedDate
	{
		get
		{
			return this._ClosedDate;
		}
		set
		{
			if ((this._ClosedDate != value))
			{
				this.OnClosedDateChanging(value);
				this.SendPropertyChanging();
				this._ClosedDate = value;
				this.SendPropertyChanged("ClosedDate");
				this.OnClosedDateChanged();
			}
		}
	}
	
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
	public System.Nullable<System.DateTime> DueDate
	{
		get
		{
			return this._DueDate;
		}
		set
		{
			if ((this._DueDate != value))
			{
				this.OnDueDateChanging(value);
				this.SendPropertyChanging();
				this._DueDate = value;
				this.SendPropertyChanged("DueDate");
				this.OnDueDateChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubmittedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
	public System.Nullable<System.DateTime> SubmittedDate
	{
		get
		{
			return this._SubmittedDate;
		}
		set
		{
			if ((this._SubmittedDate != value))
			{
				this.OnSubmittedDateChanging(value);
				this.SendPropertyChanging();
				this._SubmittedDate = value;
				this.SendPropertyChanged("SubmittedDate");
				this.OnSubmittedDateChanged();
			}
		}
	}
	
	/// <summary>
	/// Only the column type limits length to 30 characters; the setter does not check it, so a
	/// longer value is only rejected when it reaches the database.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AwardedPurchaseOrderNumber", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
	public string AwardedPurchaseOrderNumber
	{
		get
		{
			return this._AwardedPurchaseOrderNumber;
		}
		set
		{
			// String inequality compares text, so assigning an equal string held in a different
			// instance raises no events.
			if ((this._AwardedPurchaseOrderNumber != value))
			{
				this.OnAwardedPurchaseOrderNumberChanging(value);
				this.SendPropertyChanging();
				this._AwardedPurchaseOrderNumber = value;
				this.SendPropertyChanged("AwardedPurchaseOrderNumber");
				this.OnAwardedPurchaseOrderNumberChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalReferenceNumber", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
	public string ExternalReferenceNumber
	{
		get
		{
			return this._ExternalReferenceNumber;
		}
		set
		{
			if ((this._ExternalReferenceNumber != value))
			{
				this.OnExternalReferenceNumberChanging(value);
				this.SendPropertyChanging();
				this._ExternalReferenceNumber = value;
				this.SendPropertyChanged("ExternalReferenceNumber");
				this.OnExternalReferenceNumberChanged();
			}
		}
	}
	
	/// <summary>
	/// NVarChar(MAX) gives this column no fixed length limit.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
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
				this.OnNotesChanging(value);
				this.SendPropertyChanging();
				this._Notes = value;
				this.SendPropertyChanged("Notes");
				this.OnNotesChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
	public string ShippingAddressName
	{
		get
		{
			return this._ShippingAddressName;
		}
		set
		{
			if ((this._ShippingAddressName != value))
			{
				this.OnShippingAddressNameChanging(value);
				this.SendPropertyChanging();
				this._ShippingAddressName = value;
				this.SendPropertyChanged("ShippingAddressName");
				this.OnShippingAddressNameChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddress1", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
	public string ShippingAddress1
	{
		get
		{
			return this._ShippingAddress1;
		}
		set
		{
			if ((this._ShippingAddress1 != value))
			{
				this.OnShippingAddress1Changing(value);
				this.SendPropertyChanging();
				this._ShippingAddress1 = value;
				this.SendPropertyChanged("ShippingAddress1");
				this.OnShippingAddress1Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddress2", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
	public string ShippingAddress2
	{
		get
		{
			return this._ShippingAddress2;
		}
		set
		{
			if ((this._ShippingAddress2 != value))
			{
				this.OnShippingAddress2Changing(value);
				this.SendPropertyChanging();
				this._ShippingAddress2 = value;
				this.SendPropertyChanged("ShippingAddress2");
				this.OnShippingAddress2Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressAlt", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
	public string ShippingAddressAlt
	{
		get
		{
			return this._ShippingAddressAlt;
		}
		set
		{
			if ((this._ShippingAddressAlt != value))
			{
				this.OnShippingAddressAltChanging(value);
				this.SendPropertyChanging();
				this._ShippingAddressAlt = value;
				this.SendPropertyChanged("ShippingAddressAlt");
				this.OnShippingAddressAltChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressCity", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
	public string ShippingAddressCity
	{
		get
		{
			return this._ShippingAddressCity;
		}
		set
		{
			if ((this._ShippingAddressCity != value))
			{
				this.OnShippingAddressCityChanging(value);
				this.SendPropertyChanging();
				this._ShippingAddressCity = value;
				this.SendPropertyChanged("ShippingAddressCity");
				this.OnShippingAddressCityChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressZipCode", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
	public string ShippingAddressZipCode
	{
		get
		{
			return this._ShippingAddressZipCode;
		}
		set
		{
			if ((this._ShippingAddressZipCode != value))
			{
				this.OnShippingAddressZipCodeChanging(value);
				this.SendPropertyChanging();
				this._ShippingAddressZipCode = value;
				this.SendPropertyChanged("ShippingAddressZipCode");
				this.OnShippingAddressZipCodeChanged();
			}
		}
	}
	
	/// <summary>
	/// IsVersion makes LINQ to SQL compare this rowversion when updating or deleting, which is why
	/// every other column uses UpdateCheck.Never. AutoSync.Always refreshes it after each insert
	/// and update.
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
				this.OnLastAccessChanging(value);
				this.SendPropertyChanging();
				this._LastAccess = value;
				this.SendPropertyChanged("LastAccess");
				this.OnLastAccessChanged();
			}
		}
	}
	
	/// <summary>
	/// Joins lines whose PurchaseRFQFK equals this PurchaseRFQPK.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseRFQ_PurchaseRFQLine", Storage="_PurchaseRFQLines", ThisKey="PurchaseRFQPK", OtherKey="PurchaseRFQFK")]
	public EntitySet<PurchaseRFQLine> PurchaseRFQLines
	{
		get
		{
			return this._PurchaseRFQLines;
		}
		set
		{
			// Assign replaces the set's contents with the given lines, so each line going out or
			// coming in passes through detach_PurchaseRFQLines or attach_PurchaseRFQLines.
			this._PurchaseRFQLines.Assign(value);
		}
	}
	
	/// <summary>
	/// Supplier association keyed by AwardedToSupplierFK, so reading or assigning Party is the way
	/// to change the supplier once either side is in use.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseRFQ", Storage="_Party", ThisKey="AwardedToSupplierFK", OtherKey="PartyPK", IsForeignKey=true)]
	public Party Party
	{
		get
		{
			return this._Party.Entity;
		}
		set
		{
			Party previousValue = this._Party.Entity;
			// The second test lets a first assignment run even when the value equals the current
			// null entity, which marks the reference as assigned.
			if (((previousValue != value) 
						|| (this._Party.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					// Entity is cleared before the old owner's collection is told, so a call this
					// removal makes back into this setter sees null on both sides and skips.
					this._Party.Entity = null;
					previousValue.PurchaseRFQs.Remove(this);
				}
				this._Party.Entity = value;
				if ((value != null))
				{
					value.PurchaseRFQs.Add(this);
					// For example, assigning a Party whose PartyPK is 7 sets the key to 7 without
					// going through the guarded AwardedToSupplierFK setter.
					this._AwardedToSupplierFK = value.PartyPK;
				}
				else
				{
					// Assigning null clears the key as well, leaving the record with no supplier.
					this._AwardedToSupplierFK = default(Nullable<int>);
				}
				// Only "Party" is reported as changed; no PropertyChanged is raised for
				// AwardedToSupplierFK, even though its field was rewritten above.
				this.SendPropertyChanged("Party");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_PurchaseRFQ", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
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
					previousValue.PurchaseRFQs.Remove(this);
				}
				this._Division.Entity = value;
				if ((value != null))
				{
					// Adds this record to the new division's PurchaseRFQs before copying
					// DivisionPK into the key field.
					value.PurchaseRFQs.Add(this);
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseRFQStatus_PurchaseRFQ", Storage="_PurchaseRFQStatus", ThisKey="PurchaseRFQStatusFK", OtherKey="PurchaseRFQStatusPK", IsForeignKey=true)]
	public PurchaseRFQStatus PurchaseRFQStatus
	{
		get
		{
			return this._PurchaseRFQStatus.Entity;
		}
		set
		{
			PurchaseRFQStatus previousValue = this._PurchaseRFQStatus.Entity;
			if (((previousValue != value) 
						|| (this._PurchaseRFQStatus.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._PurchaseRFQStatus.Entity = null;
					previousValue.PurchaseRFQs.Remove(this);
				}
				this._PurchaseRFQStatus.Entity = value;
				if ((value != null))
				{
					value.PurchaseRFQs.Add(this);
					// The status key is taken from the assigned entity, so the key and reference
					// cannot disagree after this setter.
					this._PurchaseRFQStatusFK = value.PurchaseRFQStatusPK;
				}
				else
				{
					this._PurchaseRFQStatusFK = default(Nullable<int>);
				}
				this.SendPropertyChanged("PurchaseRFQStatus");
			}
		}
	}
	
	/// <summary>
	/// The User reference is stored through OrderBYFK; assigning a User writes UserPK into that
	/// key.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_PurchaseRFQ", Storage="_User", ThisKey="OrderBYFK", OtherKey="UserPK", IsForeignKey=true)]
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
					previousValue.PurchaseRFQs.Remove(this);
				}
				this._User.Entity = value;
				if ((value != null))
				{
					value.PurchaseRFQs.Add(this);
					this._OrderBYFK = value.UserPK;
				}
				else
				{
					this._OrderBYFK = default(Nullable<int>);
				}
				this.SendPropertyChanged("User");
			}
		}
	}
	
	public event PropertyChangingEventHandler PropertyChanging;
	
	public event PropertyChangedEventHandler PropertyChanged;
	
	/// <summary>
	/// Sends the shared empty-named args, so listeners learn only that this object is about to
	/// change.
	/// </summary>
	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	/// <summary>
	/// Unlike the changing event, each changed notification gets new args naming the property.
	/// </summary>
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	
	/// <summary>
	/// Runs when a line enters PurchaseRFQLines; raising PropertyChanging first lets change
	/// tracking note this record before the line's PurchaseRFQ is pointed here.
	/// </summary>
	private void attach_PurchaseRFQLines(PurchaseRFQLine entity)
	{
		this.SendPropertyChanging();
		entity.PurchaseRFQ = this;
	}
	
	/// <summary>
	/// Runs when a line leaves PurchaseRFQLines and clears its PurchaseRFQ reference.
	/// </summary>
	private void detach_PurchaseRFQLines(PurchaseRFQLine entity)
	{
		this.SendPropertyChanging();
		entity.PurchaseRFQ = null;
	}

	/// <summary>
	/// Reads and writes go through PurchaseRFQPK, so setting Id to a different value raises the
	/// same notifications as setting the key.
	/// </summary>
	public override int Id
	{
		get
		{
			return PurchaseRFQPK;
		}
		set
		{
			PurchaseRFQPK = value;
		}
	}
	
	/// <summary>
	/// Not mapped to a column; AddPurchaseRFQLine, ReplacePurchaseRFQLine and DeletePurchaseRFQLine
	/// change this list rather than PurchaseRFQLines.
	/// </summary>
	private ObservableCollection<PurchaseRFQLine> _purchaseRFQLineList = new ObservableCollection<PurchaseRFQLine>();

	public ObservableCollection<PurchaseRFQLine> PurchaseRFQLineList
	{
		get
		{
			return _purchaseRFQLineList;
		}
		set
		{
			// Replacing the list also replaces the deleted list, so deletions recorded against the
			// previous list are dropped.
			_purchaseRFQLineList = value;
			if (_purchaseRFQLineList != null)
			{
				// A non-null list always starts with an empty deleted list; a null list leaves the
				// deleted list null too.
				_deletedPurchaseRFQLineList = new ObservableCollection<PurchaseRFQLine>();
			}
			else
			{
				_deletedPurchaseRFQLineList = null;
			}
		}
	}

	/// <summary>
	/// Has no setter; only the PurchaseRFQLineList setter can replace it.
	/// </summary>
	private ObservableCollection<PurchaseRFQLine> _deletedPurchaseRFQLineList = new ObservableCollection<PurchaseRFQLine>();

	public ObservableCollection<PurchaseRFQLine> DeletedPurchaseRFQLineList
	{
		get
		{
			return _deletedPurchaseRFQLineList;
		}
	}

	/// <summary>
	/// Adds a PurchaseRFQLine to the PurchaseRFQLineList.
	/// </summary>
	/// <param name="purchaseRFQLine">the new purchaseRFQLine</param>
	public void AddPurchaseRFQLine(PurchaseRFQLine purchaseRFQLine)
	{
			// Duplicates are accepted, and the line is neither added to PurchaseRFQLines nor given
			// this record as its PurchaseRFQ.
			PurchaseRFQLineList.Add(purchaseRFQLine);
	}

	/// <summary>
	/// Replaces the old purchaseRFQLine with a new object.
	/// </summary>
	/// <param name="oldPurchaseRFQLine">the old purchaseRFQLine</param>
	/// <param name="newPurchaseRFQLine">the new PurchaseRFQLine</param>
	public void ReplacePurchaseRFQLine(PurchaseRFQLine oldPurchaseRFQLine, PurchaseRFQLine newPurchaseRFQLine)
	{
		// The old line must be in the list; otherwise IndexOf returns -1 and RemoveAt throws
		// ArgumentOutOfRangeException.
		int index = PurchaseRFQLineList.IndexOf(oldPurchaseRFQLine);
		PurchaseRFQLineList.RemoveAt(index);
		
		// A line whose Id is 0 is also removed from PurchaseRFQLines, which runs
		// detach_PurchaseRFQLines and clears its PurchaseRFQ; lines with any other Id stay in the
		// set.
		if (oldPurchaseRFQLine.Id == 0 && this.PurchaseRFQLines != null)
		{
			this.PurchaseRFQLines.Remove(oldPurchaseRFQLine);
		}

		// Inserting at the saved index keeps the new line in the old line's position, for example
		// index 2 of 4; the new line is not added to PurchaseRFQLines.
		PurchaseRFQLineList.Insert(index, newPurchaseRFQLine);
	}
	/// <summary>
	/// Deletes the specifited purchaseRFQLine from the PurchaseRFQLineList.
	/// </summary>
	/// <param name="purchaseRFQLine">the purchaseRFQLine to remove</param>
	public void DeletePurchaseRFQLine(PurchaseRFQLine purchaseRFQLine)
	{
		// The line is recorded as deleted before it is removed, and even if it was never in the
		// list; if the list was set to null, this throws NullReferenceException.
		DeletedPurchaseRFQLineList.Add(purchaseRFQLine);
			
		PurchaseRFQLineList.Remove(purchaseRFQLine);

		// As in ReplacePurchaseRFQLine, only a line whose Id is 0 is removed from the mapped set;
		// other lines remain there and stay recorded in DeletedPurchaseRFQLineList.
		if (purchaseRFQLine.Id == 0 && this.PurchaseRFQLines != null)
		{
			this.PurchaseRFQLines.Remove(purchaseRFQLine);
		}

	}
}
}
