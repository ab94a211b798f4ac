/*
 * Holds one quantity row of a quote request line as a LINQ to SQL entity, with cost, markup,
 * selling price and setup, run, material, hardware and outside-processing figures stored as
 * nullable decimals. Every column setter raises PropertyChanging before the write and
 * PropertyChanged after it, which is how a DataContext tracks edits. The association setters keep
 * each foreign-key field in step with the related entity and that entity's
 * RequestForQuoteLineQuantities collection. The pricing methods are meant to run in a fixed order:
 * CopyFromItem, CopyFromParty or CopyFromQuote fills Cost, MarkupPercentage and Price;
 * CalculatePrice may then replace Price; CalculateExtendedPrice reads Price; and
 * CalculateAlternativePrice reads the stored ExtendedPrice.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// Mapped to the dbo.RequestForQuoteLineQuantity table. Every column uses UpdateCheck.Never, so
	/// optimistic concurrency rests only on the LastAccess row version and not on comparing old
	/// column values.
	/// </summary>
	[Table(Name="dbo.RequestForQuoteLineQuantity")]
	public class RequestForQuoteLineQuantity : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance is sent with every PropertyChanging event, so listeners always
		/// get an empty property name and cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _RequestForQuoteLineQuantityPK;
		/// <summary>
		/// The foreign-key fields mirror the EntityRef fields below. The association setters write
		/// these fields directly, because going through the public FK setters would throw once the
		/// reference is assigned.
		/// </summary>
		private System.Nullable<int> _RequestForQuoteLineFK;
		private System.Nullable<int> _PriceTypeFK;
		private System.Nullable<int> _AlternativeUnitOfMeasureSetFK;
		private System.Nullable<decimal> _Quantity;
		private System.Nullable<decimal> _CutQuantity;
		private System.Nullable<decimal> _Delivery;
		private System.Nullable<decimal> _MarkupPercentage;
		private System.Nullable<decimal> _Cost;
		private System.Nullable<decimal> _Price;
		private System.Nullable<decimal> _Surcharge;
		private System.Nullable<decimal> _ExtendedPrice;
		private System.Nullable<decimal> _EstimatedHours;
		private System.Nullable<decimal> _SetupTime;
		private System.Nullable<decimal> _SetupLaborCost;
		private System.Nullable<decimal> _SetupEquipmentCharge;
		private System.Nullable<decimal> _SetupCost;
		private System.Nullable<decimal> _SetupPrice;
		private System.Nullable<decimal> _RunTime;
		private System.Nullable<decimal> _RunLaborCost;
		private System.Nullable<decimal> _RunEquipmentCharge;
		private System.Nullable<decimal> _RunCost;
		private System.Nullable<decimal> _RunPrice;
		private System.Nullable<decimal> _MaterialUnitCost;
		private System.Nullable<decimal> _MaterialUnitPrice;
		private System.Nullable<decimal> _HardwareUnitCost;
		private System.Nullable<decimal> _HardwareUnitPrice;
		private System.Nullable<decimal> _OutsideProcessingUnitCost;
		private System.Nullable<decimal> _OutsideProcessingUnitPrice;
		private System.Nullable<decimal> _ToolingCharge;
		private System.Nullable<decimal> _TargetPrice;
		private System.Nullable<bool> _PrimaryPrice;
		private System.Nullable<decimal> _AlternativeQuantity;
		private System.Nullable<decimal> _AlternativePrice;
		private System.Nullable<decimal> _VendorUnit;
		/// <summary>
		/// Row version that the database sets on each insert and update; it is compared when saving
		/// to detect concurrent edits.
		/// </summary>
		private Binary _LastAccess;
		/// <summary>
		/// Deferred references to the related rows. LINQ to SQL can load them on first access once
		/// the entity is attached to a DataContext.
		/// </summary>
		private EntityRef<PriceType> _PriceType;
		private EntityRef<RequestForQuoteLine> _RequestForQuoteLine;
		private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet;
		/// <summary>
		/// Starts all three references empty, with no loaded or assigned value, so the FK setters
		/// may still be used until a related entity is assigned or loaded.
		/// </summary>
		public RequestForQuoteLineQuantity()
		{
			this._PriceType = default(EntityRef<PriceType>);
			this._RequestForQuoteLine = default(EntityRef<RequestForQuoteLine>);
			this._UnitOfMeasureSet = default(EntityRef<UnitOfMeasureSet>);
		}
		/// <summary>
		/// Identity key filled in by the database; AutoSync.OnInsert copies the new value back
		/// after the insert, so it stays zero on a new object until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestForQuoteLineQuantityPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int RequestForQuoteLineQuantityPK
		{
			get
			{
				return this._RequestForQuoteLineQuantityPK;
			}
			set
			{
				// Every setter follows this pattern: it does nothing when the value is unchanged,
				// otherwise it raises PropertyChanging, stores the value and raises
				// PropertyChanged with the property's name. Writing the field directly skips
				// change tracking.
				if ((this._RequestForQuoteLineQuantityPK != value))
				{
					this.SendPropertyChanging();
					this._RequestForQuoteLineQuantityPK = value;
					this.SendPropertyChanged("RequestForQuoteLineQuantityPK");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestForQuoteLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RequestForQuoteLineFK
		{
			get
			{
				return this._RequestForQuoteLineFK;
			}
			set
			{
				if ((this._RequestForQuoteLineFK != value))
				{
					// Once the parent line has been loaded or assigned, the key can only be
					// changed through the RequestForQuoteLine property, which keeps the key and
					// the object in agreement.
					if (this._RequestForQuoteLine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RequestForQuoteLineFK = value;
					this.SendPropertyChanged("RequestForQuoteLineFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PriceTypeFK
		{
			get
			{
				return this._PriceTypeFK;
			}
			set
			{
				if ((this._PriceTypeFK != value))
				{
					// Same guard as for the line key; change the price type through the PriceType
					// property once that reference holds a value.
					if (this._PriceType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PriceTypeFK = value;
					this.SendPropertyChanged("PriceTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AlternativeUnitOfMeasureSetFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AlternativeUnitOfMeasureSetFK
		{
			get
			{
				return this._AlternativeUnitOfMeasureSetFK;
			}
			set
			{
				if ((this._AlternativeUnitOfMeasureSetFK != value))
				{
					// This key is driven by the UnitOfMeasureSet association, which
					// AlternativeUnitOfMeasureSet also wraps.
					if (this._UnitOfMeasureSet.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._AlternativeUnitOfMeasureSetFK = value;
					this.SendPropertyChanged("AlternativeUnitOfMeasureSetFK");
				}
			}
		}
		
		/// <summary>
		/// Number of units being quoted. CalculateExtendedPrice multiplies by it and treats null as
		/// zero, and CopyFromQuote passes it to the quote recalculation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				if ((this._Quantity != value))
				{
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CutQuantity", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> CutQuantity
		{
			get
			{
				return this._CutQuantity;
			}
			set
			{
				if ((this._CutQuantity != value))
				{
					this.SendPropertyChanging();
					this._CutQuantity = value;
					this.SendPropertyChanged("CutQuantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Delivery", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Delivery
		{
			get
			{
				return this._Delivery;
			}
			set
			{
				if ((this._Delivery != value))
				{
					this.SendPropertyChanging();
					this._Delivery = value;
					this.SendPropertyChanged("Delivery");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkupPercentage", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage
		{
			get
			{
				return this._MarkupPercentage;
			}
			set
			{
				if ((this._MarkupPercentage != value))
				{
					this.SendPropertyChanging();
					this._MarkupPercentage = value;
					this.SendPropertyChanged("MarkupPercentage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Cost
		{
			get
			{
				return this._Cost;
			}
			set
			{
				if ((this._Cost != value))
				{
					this.SendPropertyChanging();
					this._Cost = value;
					this.SendPropertyChanged("Cost");
				}
			}
		}
		
		/// <summary>
		/// Unit selling price. It is filled from a price break or a quote, or derived from Cost by
		/// CalculatePrice, and it feeds ExtendedPrice.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Price
		{
			get
			{
				return this._Price;
			}
			set
			{
				if ((this._Price != value))
				{
					this.SendPropertyChanging();
					this._Price = value;
					this.SendPropertyChanged("Price");
				}
			}
		}
		
		/// <summary>
		/// Per-unit amount added to Price before CalculateExtendedPrice multiplies out; a null
		/// value counts as zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Surcharge", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Surcharge
		{
			get
			{
				return this._Surcharge;
			}
			set
			{
				if ((this._Surcharge != value))
				{
					this.SendPropertyChanging();
					this._Surcharge = value;
					this.SendPropertyChanged("Surcharge");
				}
			}
		}
		
		/// <summary>
		/// Stored total. It is only refreshed by CalculateExtendedPrice or CopyFromQuote, so it
		/// goes stale when Price, Surcharge, Quantity or VendorUnit change afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendedPrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ExtendedPrice
		{
			get
			{
				return this._ExtendedPrice;
			}
			set
			{
				if ((this._ExtendedPrice != value))
				{
					this.SendPropertyChanging();
					this._ExtendedPrice = value;
					this.SendPropertyChanged("ExtendedPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstimatedHours", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EstimatedHours
		{
			get
			{
				return this._EstimatedHours;
			}
			set
			{
				if ((this._EstimatedHours != value))
				{
					this.SendPropertyChanging();
					this._EstimatedHours = value;
					this.SendPropertyChanged("EstimatedHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupTime", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupTime
		{
			get
			{
				return this._SetupTime;
			}
			set
			{
				if ((this._SetupTime != value))
				{
					this.SendPropertyChanging();
					this._SetupTime = value;
					this.SendPropertyChanged("SetupTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupLaborCost", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupLaborCost
		{
			get
			{
				return this._SetupLaborCost;
			}
			set
			{
				if ((this._SetupLaborCost != value))
				{
					this.SendPropertyChanging();
					this._SetupLaborCost = value;
					this.SendPropertyChanged("SetupLaborCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupEquipmentCharge", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupEquipmentCharge
		{
			get
			{
				return this._SetupEquipmentCharge;
			}
			set
			{
				if ((this._SetupEquipmentCharge != value))
				{
					this.SendPropertyChanging();
					this._SetupEquipmentCharge = value;
					this.SendPropertyChanged("SetupEquipmentCharge");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupCost
		{
			get
			{
				return this._SetupCost;
			}
			set
			{
				if ((this._SetupCost != value))
				{
					this.SendPropertyChanging();
					this._SetupCost = value;
					this.SendPropertyChanged("SetupCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupPrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupPrice
		{
			get
			{
				return this._SetupPrice;
			}
			set
			{
				if ((this._SetupPrice != value))
				{
					this.SendPropertyChanging();
					this._SetupPrice = value;
					this.SendPropertyChanged("SetupPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunTime", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunTime
		{
			get
			{
				return this._RunTime;
			}
			set
			{
				if ((this._RunTime != value))
				{
					this.SendPropertyChanging();
					this._RunTime = value;
					this.SendPropertyChanged("RunTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunLaborCost", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunLaborCost
		{
			get
			{
				return this._RunLaborCost;
			}
			set
			{
				if ((this._RunLaborCost != value))
				{
					this.SendPropertyChanging();
					this._RunLaborCost = value;
					this.SendPropertyChanged("RunLaborCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunEquipmentCharge", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunEquipmentCharge
		{
			get
			{
				return this._RunEquipmentCharge;
			}
			set
			{
				if ((this._RunEquipmentCharge != value))
				{
					this.SendPropertyChanging();
					this._RunEquipmentCharge = value;
					this.SendPropertyChanged("RunEquipmentCharge");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunCost
		{
			get
			{
				return this._RunCost;
			}
			set
			{
				if ((this._RunCost != value))
				{
					this.SendPropertyChanging();
					this._RunCost = value;
					this.SendPropertyChanged("RunCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunPrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunPrice
		{
			get
			{
				return this._RunPrice;
			}
			set
			{
				if ((this._RunPrice != value))
				{
					this.SendPropertyChanging();
					this._RunPrice = value;
					this.SendPropertyChanged("RunPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialUnitCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MaterialUnitCost
		{
			get
			{
				return this._MaterialUnitCost;
			}
			set
			{
				if ((this._MaterialUnitCost != value))
				{
					this.SendPropertyChanging();
					this._MaterialUnitCost = value;
					this.SendPropertyChanged("MaterialUnitCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialUnitPrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MaterialUnitPrice
		{
			get
			{
				return this._MaterialUnitPrice;
			}
			set
			{
				if ((this._MaterialUnitPrice != value))
				{
					this.SendPropertyChanging();
					this._MaterialUnitPrice = value;
					this.SendPropertyChanged("MaterialUnitPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareUnitCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> HardwareUnitCost
		{
			get
			{
				return this._HardwareUnitCost;
			}
			set
			{
				if ((this._HardwareUnitCost != value))
				{
					this.SendPropertyChanging();
					this._HardwareUnitCost = value;
					this.SendPropertyChanged("HardwareUnitCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareUnitPrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> HardwareUnitPrice
		{
			get
			{
				return this._HardwareUnitPrice;
			}
			set
			{
				if ((this._HardwareUnitPrice != value))
				{
					this.SendPropertyChanging();
					this._HardwareUnitPrice = value;
					this.SendPropertyChanged("HardwareUnitPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingUnitCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> OutsideProcessingUnitCost
		{
			get
			{
				return this._OutsideProcessingUnitCost;
			}
			set
			{
				if ((this._OutsideProcessingUnitCost != value))
				{
					this.SendPropertyChanging();
					this._OutsideProcessingUnitCost = value;
					this.SendPropertyChanged("OutsideProcessingUnitCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingUnitPrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> OutsideProcessingUnitPrice
		{
			get
			{
				return this._OutsideProcessingUnitPrice;
			}
			set
			{
				if ((this._OutsideProcessingUnitPrice != value))
				{
					this.SendPropertyChanging();
					this._OutsideProcessingUnitPrice = value;
					this.SendPropertyChanged("OutsideProcessingUnitPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolingCharge", DbType="Decimal(17,0)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ToolingCharge
		{
			get
			{
				return this._ToolingCharge;
			}
			set
			{
				if ((this._ToolingCharge != value))
				{
					this.SendPropertyChanging();
					this._ToolingCharge = value;
					this.SendPropertyChanged("ToolingCharge");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TargetPrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TargetPrice
		{
			get
			{
				return this._TargetPrice;
			}
			set
			{
				if ((this._TargetPrice != value))
				{
					this.SendPropertyChanging();
					this._TargetPrice = value;
					this.SendPropertyChanged("TargetPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrimaryPrice", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> PrimaryPrice
		{
			get
			{
				return this._PrimaryPrice;
			}
			set
			{
				if ((this._PrimaryPrice != value))
				{
					this.SendPropertyChanging();
					this._PrimaryPrice = value;
					this.SendPropertyChanged("PrimaryPrice");
				}
			}
		}
		
		/// <summary>
		/// Divisor that CalculateAlternativePrice uses to spread ExtendedPrice over the alternative
		/// unit; zero or null leaves AlternativePrice null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AlternativeQuantity", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> AlternativeQuantity
		{
			get
			{
				return this._AlternativeQuantity;
			}
			set
			{
				if ((this._AlternativeQuantity != value))
				{
					this.SendPropertyChanging();
					this._AlternativeQuantity = value;
					this.SendPropertyChanged("AlternativeQuantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AlternativePrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> AlternativePrice
		{
			get
			{
				return this._AlternativePrice;
			}
			set
			{
				if ((this._AlternativePrice != value))
				{
					this.SendPropertyChanging();
					this._AlternativePrice = value;
					this.SendPropertyChanged("AlternativePrice");
				}
			}
		}
		
		/// <summary>
		/// Multiplier in CalculateExtendedPrice. CopyFromItem takes it from the item, CopyFromQuote
		/// sets it to 1, and a null value makes the extended price zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VendorUnit", DbType="Decimal(20,8)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> VendorUnit
		{
			get
			{
				return this._VendorUnit;
			}
			set
			{
				if ((this._VendorUnit != value))
				{
					this.SendPropertyChanging();
					this._VendorUnit = value;
					this.SendPropertyChanged("VendorUnit");
				}
			}
		}
		
		/// <summary>
		/// IsVersion with AutoSync.Always: the database generates the value and the entity reloads
		/// it after every insert and update. Assigning it by hand is normally not needed.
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
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link to the price type. The PriceTypeFK column holds the key, and
		/// CalculatePrice reads the type's Code.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PriceType_RequestForQuoteLineQuantity", Storage="_PriceType", ThisKey="PriceTypeFK", OtherKey="PriceTypePK", IsForeignKey=true)]
		public PriceType PriceType
		{
			get
			{
				return this._PriceType.Entity;
			}
			set
			{
				PriceType previousValue = this._PriceType.Entity;
				// The setter also runs when the value is unchanged but nothing has been loaded or
				// assigned yet, so assigning null to an unloaded reference still marks it as
				// assigned.
				if (((previousValue != value) 
							|| (this._PriceType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this row from the old parent's
						// collection, so the collection's removal handling finds the link already
						// broken and does not loop back into this setter.
						this._PriceType.Entity = null;
						previousValue.RequestForQuoteLineQuantities.Remove(this);
					}
					this._PriceType.Entity = value;
					if ((value != null))
					{
						value.RequestForQuoteLineQuantities.Add(this);
						// The key field is written directly so that the FK setter's guard, which
						// would now see an assigned reference, is not triggered; null clears the
						// key to match.
						this._PriceTypeFK = value.PriceTypePK;
					}
					else
					{
						this._PriceTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PriceType");
				}
			}
		}
		
		/// <summary>
		/// Parent quote line. The cascade delete rule means that deleting the line in the database
		/// also deletes its quantity rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RequestForQuoteLine_RequestForQuoteLineQuantity", Storage="_RequestForQuoteLine", ThisKey="RequestForQuoteLineFK", OtherKey="RequestForQuoteLinePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public RequestForQuoteLine RequestForQuoteLine
		{
			get
			{
				return this._RequestForQuoteLine.Entity;
			}
			set
			{
				RequestForQuoteLine previousValue = this._RequestForQuoteLine.Entity;
				if (((previousValue != value) 
							|| (this._RequestForQuoteLine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RequestForQuoteLine.Entity = null;
						previousValue.RequestForQuoteLineQuantities.Remove(this);
					}
					this._RequestForQuoteLine.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's collection keeps both sides of the
						// relationship consistent in memory before any save.
						value.RequestForQuoteLineQuantities.Add(this);
						this._RequestForQuoteLineFK = value.RequestForQuoteLinePK;
					}
					else
					{
						this._RequestForQuoteLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("RequestForQuoteLine");
				}
			}
		}
		
		/// <summary>
		/// Link to the alternative unit-of-measure set, keyed by AlternativeUnitOfMeasureSetFK;
		/// CalculateAlternativePrice checks whether it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasureSet_RequestForQuoteLineQuantity", Storage="_UnitOfMeasureSet", ThisKey="AlternativeUnitOfMeasureSetFK", OtherKey="UnitOfMeasureSetPK", IsForeignKey=true)]
		public UnitOfMeasureSet UnitOfMeasureSet
		{
			get
			{
				return this._UnitOfMeasureSet.Entity;
			}
			set
			{
				UnitOfMeasureSet previousValue = this._UnitOfMeasureSet.Entity;
				if (((previousValue != value) 
							|| (this._UnitOfMeasureSet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UnitOfMeasureSet.Entity = null;
						previousValue.RequestForQuoteLineQuantities.Remove(this);
					}
					this._UnitOfMeasureSet.Entity = value;
					if ((value != null))
					{
						value.RequestForQuoteLineQuantities.Add(this);
						this._AlternativeUnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
					}
					else
					{
						this._AlternativeUnitOfMeasureSetFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("UnitOfMeasureSet");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before each field write so that a tracking DataContext can record the original
		/// state of the entity.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Called after each write with the property's name so that bound views can refresh that
		/// one value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#region overrides
		
		/// <summary>
		/// Exposes the identity key through the base-class Id, so reading or writing Id goes
		/// straight to RequestForQuoteLineQuantityPK and raises the same change events.
		/// </summary>
		public override int Id
		{
			get { return this.RequestForQuoteLineQuantityPK; }
			set { this.RequestForQuoteLineQuantityPK = value; }
		}

		/// <summary>
		/// Alias that reads and writes the UnitOfMeasureSet association, so it shares that setter's
		/// key syncing and collection updates.
		/// </summary>
		public UnitOfMeasureSet AlternativeUnitOfMeasureSet
		{
			get { return this.UnitOfMeasureSet; }
			set { this.UnitOfMeasureSet = value; }
		}
		#endregion
		#region methods
		
		/// <summary>
		/// Chooses the item's price break for the given quantity and copies its cost, markup and
		/// selling price, plus the item's VendorUnit. A null item clears all four values.
		/// </summary>
		public void CopyFromItem(Item item, decimal quantity)
		{
			if (item != null)
			{
				this.VendorUnit = item.VendorUnit;

				// Commodity price and percentage are added on top of every break's price; a null
				// value counts as zero, so without them Cost is just the break price.
				decimal commodityPrice = item.CommodityPrice != null ? (decimal)item.CommodityPrice : new decimal(0);
				decimal commodityPercentage = item.CommodityPercentage != null ? (decimal)item.CommodityPercentage : new decimal(0);
				// Breaks are tested from 8 down to 2, and the first one whose quantity is at or
				// below the requested quantity wins. Example: Quantity2 = 100, Quantity3 = 500,
				// higher breaks null, quantity 250 gives break 2. If Price2 = 4.00, CommodityPrice
				// = 2.00 and CommodityPercentage = 10, then Cost = 4 + 2 × 1.10 = 6.20.
				if ((quantity >= item.Quantity8) && item.Quantity8 != null)
				{
					// A break whose price is null yields a null Cost, but its markup and sell
					// price are still copied.
					if (item.Price8 != null)
						this.Cost = item.Price8 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = item.MarkupPercentage8;
					this.Price = item.SellPrice8;
				}
				else if ((quantity >= item.Quantity7) && item.Quantity7 != null)
				{
					if (item.Price7 != null)
						this.Cost = item.Price7 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = item.MarkupPercentage7;
					this.Price = item.SellPrice7;
				}
				else if ((quantity >= item.Quantity6) && item.Quantity6 != null)
				{
					if (item.Price6 != null)
						this.Cost = item.Price6 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = item.MarkupPercentage6;
					this.Price = item.SellPrice6;
				}
				else if ((quantity >= item.Quantity5) && item.Quantity5 != null)
				{
					if (item.Price5 != null)
						this.Cost = item.Price5 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = item.MarkupPercentage5;
					this.Price = item.SellPrice5;
				}
				else if ((quantity >= item.Quantity4) && item.Quantity4 != null)
				{
					if (item.Price4 != null)
						this.Cost = item.Price4 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = item.MarkupPercentage4;
					this.Price = item.SellPrice4;
				}
				else if ((quantity >= item.Quantity3) && item.Quantity3 != null)
				{
					if (item.Price3 != null)
						this.Cost = item.Price3 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = item.MarkupPercentage3;
					this.Price = item.SellPrice3;
				}
				else if ((quantity >= item.Quantity2) && item.Quantity2 != null)
				{
					if (item.Price2 != null)
						this.Cost = item.Price2 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = item.MarkupPercentage2;
					this.Price = item.SellPrice2;
				}
				else
				{
					// Break 1 is the fallback for any quantity below every set break, even when
					// Quantity1 is null or larger than the requested quantity.
					if (item.Price1 != null)
						this.Cost = item.Price1 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = item.MarkupPercentage1;
					this.Price = item.SellPrice1;
				}
			}
			else
			{
				// VendorUnit is cleared as well, so a later CalculateExtendedPrice gives zero.
				this.VendorUnit = null;
				this.Cost = null;
				this.MarkupPercentage = null;
				this.Price = null;
			}
		}
		
        /// <summary>
        /// Works like CopyFromItem, but the price breaks come from the item-vendor record while the
        /// commodity surcharge still comes from the item. VendorUnit is never touched here.
        /// </summary>
        public void CopyFromParty(ItemVendor itemVendor, Item item, decimal quantity)
		{
			// Both arguments are required. If either is null, Cost, MarkupPercentage and Price are
			// cleared.
			if ((itemVendor != null) && (item != null))
			{
				decimal commodityPrice = item.CommodityPrice != null ? (decimal)item.CommodityPrice : new decimal(0);
				decimal commodityPercentage = item.CommodityPercentage != null ? (decimal)item.CommodityPercentage : new decimal(0);
				// Same descending search as in CopyFromItem: the highest-numbered break whose
				// quantity is not above the requested quantity, with break 1 as the fallback.
				if ((quantity >= itemVendor.Quantity8) && itemVendor.Quantity8 != null)
				{
					if (itemVendor.Price8 != null)
						this.Cost = itemVendor.Price8 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = itemVendor.MarkupPercentage8;
					this.Price = itemVendor.SellPrice8;
				}
				else if ((quantity >= itemVendor.Quantity7) && itemVendor.Quantity7 != null)
				{
					if (itemVendor.Price7 != null)
						this.Cost = itemVendor.Price7 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = itemVendor.MarkupPercentage7;
					this.Price = itemVendor.SellPrice7;
				}
				else if ((quantity >= itemVendor.Quantity6) && itemVendor.Quantity6 != null)
				{
					if (itemVendor.Price6 != null)
						this.Cost = itemVendor.Price6 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = itemVendor.MarkupPercentage6;
					this.Price = itemVendor.SellPrice6;
				}
				else if ((quantity >= itemVendor.Quantity5) && itemVendor.Quantity5 != null)
				{
					if (itemVendor.Price5 != null)
						this.Cost = itemVendor.Price5 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = itemVendor.MarkupPercentage5;
					this.Price = itemVendor.SellPrice5;
				}
				else if ((quantity >= itemVendor.Quantity4) && itemVendor.Quantity4 != null)
				{
					if (itemVendor.Price4 != null)
						this.Cost = itemVendor.Price4 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = itemVendor.MarkupPercentage4;
					this.Price = itemVendor.SellPrice4;
				}
				else if ((quantity >= itemVendor.Quantity3) && itemVendor.Quantity3 != null)
				{
					if (itemVendor.Price3 != null)
						this.Cost = itemVendor.Price3 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = itemVendor.MarkupPercentage3;
					this.Price = itemVendor.SellPrice3;
				}
				else if ((quantity >= itemVendor.Quantity2) && itemVendor.Quantity2 != null)
				{
					if (itemVendor.Price2 != null)
						this.Cost = itemVendor.Price2 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = itemVendor.MarkupPercentage2;
					this.Price = itemVendor.SellPrice2;
				}
				else
				{
					if (itemVendor.Price1 != null)
						this.Cost = itemVendor.Price1 + commodityPrice * (1 + commodityPercentage / 100);
					else
						this.Cost = null;
					this.MarkupPercentage = itemVendor.MarkupPercentage1;
					this.Price = itemVendor.SellPrice1;
				}
			}
			else
			{
				this.Cost = null;
				this.MarkupPercentage = null;
				this.Price = null;
			}
		}
		
		/// <summary>
		/// Plain properties with no column mapping, so LINQ to SQL never saves or loads them.
		/// </summary>
		public decimal? UpdatedCost { get; set; }
		public decimal? UpdatedPrice { get; set; }
		public decimal? KitCost { get; set; }
		public decimal? KitPrice { get; set; }
		public decimal? StandardCost { get; set; }
		public decimal? StandardPrice { get; set; }
		public decimal? MiscellaneousCost { get; set; }
		public decimal? MiscellaneousPrice { get; set; }

		/// <summary>
		/// Runs the quote's recalculation for this row's own quantity, delivery and markup, then
		/// copies all the resulting cost and price figures onto this row. A null quote leaves every
		/// field unchanged.
		/// </summary>
		public void CopyFromQuote(Quote quote, decimal quantity, decimal delivery, System.Collections.ObjectModel.ObservableCollection<LookupTableValue> lookupTableValueList, bool useMarkup, bool setupChargeInclusiveOfMinimum)
		{
			if (quote != null)
			{
				// A fresh QuoteQuantity carries the inputs into Quote.RecalculateQuantity and
				// brings the computed figures back, so the quote's own quantity rows are not used
				// here.
				QuoteQuantity quoteQuantity = new QuoteQuantity();
				quoteQuantity.Quantity = this.Quantity;
				quoteQuantity.Delivery = this.Delivery;
				quoteQuantity.MarkupPercentage = this.MarkupPercentage;
				// The lookup values and the two flags go to the recalculation unchanged; every
				// value read below comes from that call.
				quote.RecalculateQuantity(quoteQuantity, lookupTableValueList, useMarkup, setupChargeInclusiveOfMinimum);
				// Quote figures are already per unit, so VendorUnit is fixed at 1 and
				// CalculateExtendedPrice then multiplies only by Quantity.
				this.VendorUnit = 1;
				// MarkupPercentage is not copied back; the row keeps the markup it sent to the
				// recalculation.
				this.Cost = quoteQuantity.Cost;
				this.Price = quoteQuantity.Price;
				this.ExtendedPrice = quoteQuantity.ExtendedPrice;
				this.EstimatedHours = quoteQuantity.EstimatedHours;
				this.SetupTime = quoteQuantity.SetupTime;
				this.SetupLaborCost = quoteQuantity.SetupLaborCost;
				this.SetupEquipmentCharge = quoteQuantity.SetupEquipmentCharge;
				this.SetupCost = quoteQuantity.SetupCost;
				this.SetupPrice = quoteQuantity.SetupPrice;
				this.RunTime = quoteQuantity.RunTime;
				this.RunLaborCost = quoteQuantity.RunLaborCost;
				this.RunEquipmentCharge = quoteQuantity.RunEquipmentCharge;
				this.RunCost = quoteQuantity.RunCost;
				this.RunPrice = quoteQuantity.RunPrice;
				this.MaterialUnitCost = quoteQuantity.MaterialCost;
				this.MaterialUnitPrice = quoteQuantity.MaterialPrice;
				this.HardwareUnitCost = quoteQuantity.HardwareCost;
				this.HardwareUnitPrice = quoteQuantity.HardwarePrice;
				this.OutsideProcessingUnitCost = quoteQuantity.OutsideProcessingCost;
				this.OutsideProcessingUnitPrice = quoteQuantity.OutsideProcessingPrice;
				this.KitCost = quoteQuantity.KitCost;
				this.KitPrice = quoteQuantity.KitPrice;
				this.ToolingCharge = quoteQuantity.ToolingCharge;
			}
		}

		/// <summary>
		/// Derives Price from Cost and MarkupPercentage, with null values treated as zero. It only
		/// acts for the price type whose Code is "002"; for any other or missing price type, Price
		/// is left as it was.
		/// </summary>
		public void CalculatePrice(bool useMarkup)
		{
			if (this.PriceType != null && this.PriceType.Code == "002")
			{
				decimal cost = this.Cost != null ? (decimal)this.Cost : new decimal(0);
				decimal markupPercentage = this.MarkupPercentage != null ? (decimal)this.MarkupPercentage : new decimal(0);
				// With useMarkup the percentage is added on top of cost. Example: cost 80 and 25
				// gives 80 × 1.25 = 100.
				if (useMarkup)
					this.Price = (cost * (1 + (markupPercentage / 100)));
				else
				{
					// Otherwise the percentage is a margin on the selling price, so cost is
					// divided by (1 − m/100). Example: cost 80 and 20 gives 80 / 0.80 = 100. At
					// exactly 100 the divisor would be zero, so Price becomes null instead.
					if (markupPercentage != 100)
						this.Price = cost / (1 - (markupPercentage / 100));
					else
						this.Price = null;
				}

			}
		}

		/// <summary>
		/// Multiplies out the stored unit values and treats every null as zero, so a missing
		/// Quantity or VendorUnit gives an extended price of 0 rather than null.
		/// </summary>
		public void CalculateExtendedPrice()
		{
			decimal price = this.Price != null ? (decimal)this.Price : new decimal(0);
			decimal surcharge = this.Surcharge != null ? (decimal)this.Surcharge : new decimal(0);
			decimal quantity = this.Quantity != null ? (decimal)this.Quantity : new decimal(0);
			decimal vendorUnit = this.VendorUnit != null ? (decimal)this.VendorUnit : new decimal(0);
			// Example: Price 6.20, Surcharge 0.30, VendorUnit 1 and Quantity 250 give 6.50 × 1 ×
			// 250 = 1625.
			this.ExtendedPrice = (price + surcharge) * vendorUnit * quantity;
		}

		/// <summary>
		/// Spreads the stored ExtendedPrice over AlternativeQuantity. Run CalculateExtendedPrice
		/// first, or the result is based on an old total.
		/// </summary>
		public void CalculateAlternativePrice()
		{
			// Without an alternative unit set, any previous AlternativePrice is cleared.
			if (this.AlternativeUnitOfMeasureSet != null)
			{
				decimal extendedPrice = this.ExtendedPrice != null ? (decimal)this.ExtendedPrice : new decimal(0);
				decimal alternativeQuantity = this.AlternativeQuantity != null ? (decimal)this.AlternativeQuantity : new decimal(0);
				// A zero or null alternative quantity gives null rather than a division by zero.
				// Example: ExtendedPrice 1625 and AlternativeQuantity 50 give 32.50.
				if (alternativeQuantity != 0)
					this.AlternativePrice = (extendedPrice / alternativeQuantity);
				else
					this.AlternativePrice = null;
			}
			else
				this.AlternativePrice = null;
		}
		#endregion
	}
}
