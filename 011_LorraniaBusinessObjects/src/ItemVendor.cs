/*
 * Maps one row of dbo.ItemVendor through LINQ to SQL. The row links an Item and a Party and holds
 * a part number, serial number, validity date, comment and eight price-break slots; each slot is a
 * quantity, a cost, a markup percentage, a sell price and a list price. Every column property
 * raises change events and calls partial hooks, and LastAccess is the row version the DataContext
 * uses to detect conflicting edits. SortBreakOuts uses reflection to close gaps and order the
 * slots by quantity. CalculateBreakOuts fills in a sell price or a markup for each slot from the
 * item's commodity charge. GetPrice and GetSellPrice pick a slot for an order quantity by scanning
 * from slot 8 downward, so they return the highest qualifying break only when the slots are in
 * ascending order.
 */
namespace Lorrania.BusinessObjects {
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ItemVendor")]
	public partial class ItemVendor : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name is sent with every PropertyChanging
		/// event. Listeners therefore learn that this entity is about to change but not which
		/// member, and no args object is allocated per set.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity key assigned by the database. It holds the int default of zero until
		/// SubmitChanges inserts the row and the generated value is read back, as AutoSync.OnInsert
		/// on the property requests.
		/// </summary>
		private int _ItemVendorPK;
		
		/// <summary>
		/// Backing key for the Item association. The Item setter writes this field directly to keep
		/// it in step with _Item, bypassing the ItemFK property.
		/// </summary>
		private System.Nullable<int> _ItemFK;
		
		/// <summary>
		/// Backing key for the Party association, kept in step with _Party by the Party setter in
		/// the same way as _ItemFK.
		/// </summary>
		private System.Nullable<int> _PartyFK;
		
		/// <summary>
		/// The flags are nullable bits, so null is a third state separate from false. The setters
		/// compare with lifted equality, so going from null to false counts as a change and raises
		/// events.
		/// </summary>
		private System.Nullable<bool> _Customer;
		
		private System.Nullable<bool> _ItemVendorPrimary;
		
		private System.Nullable<bool> _OutsideProcessing;
		
		private System.Nullable<bool> _Vendor;
		
		/// <summary>
		/// Free text capped by its NVarChar(100) column; SerialNumber below maps to NVarChar(50).
		/// Neither setter checks length, so the limits apply only in the database.
		/// </summary>
		private string _VendorPartNumber;
		
		private string _SerialNumber;
		
		private System.Nullable<System.DateTime> _GoodUntil;
		
		/// <summary>
		/// Break slot 1 of 8. Quantity is the threshold at which the slot applies, Price is the
		/// cost, and MarkupPercentage is read by CalculateBreakOuts as either a markup on cost or a
		/// margin on sell price, depending on its useMarkup argument. SellPrice holds the result,
		/// and MSRP is only ever cleared by the methods in this class, never computed.
		/// </summary>
		private System.Nullable<decimal> _Quantity1;
		
		private System.Nullable<decimal> _Price1;
		
		private System.Nullable<decimal> _MarkupPercentage1;
		
		private System.Nullable<decimal> _SellPrice1;
		
		private System.Nullable<decimal> _MSRP1;
		
		/// <summary>
		/// Slot 2. GetPrice reaches it only when Quantity3 to Quantity8 are null or above the order
		/// quantity.
		/// </summary>
		private System.Nullable<decimal> _Quantity2;
		
		private System.Nullable<decimal> _Price2;
		
		private System.Nullable<decimal> _MarkupPercentage2;
		
		private System.Nullable<decimal> _SellPrice2;
		
		private System.Nullable<decimal> _MSRP2;
		
		/// <summary>
		/// Slot 3 follows the same layout; after SortBreakOuts its quantity is not below slot 2's.
		/// </summary>
		private System.Nullable<decimal> _Quantity3;
		
		private System.Nullable<decimal> _Price3;
		
		private System.Nullable<decimal> _MarkupPercentage3;
		
		private System.Nullable<decimal> _SellPrice3;
		
		private System.Nullable<decimal> _MSRP3;
		
		/// <summary>
		/// Slot 4, laid out like slot 1.
		/// </summary>
		private System.Nullable<decimal> _Quantity4;
		
		private System.Nullable<decimal> _Price4;
		
		private System.Nullable<decimal> _MarkupPercentage4;
		
		private System.Nullable<decimal> _SellPrice4;
		
		private System.Nullable<decimal> _MSRP4;
		
		/// <summary>
		/// Slot 5, laid out like slot 1.
		/// </summary>
		private System.Nullable<decimal> _Quantity5;
		
		private System.Nullable<decimal> _Price5;
		
		private System.Nullable<decimal> _MarkupPercentage5;
		
		private System.Nullable<decimal> _SellPrice5;
		
		private System.Nullable<decimal> _MSRP5;
		
		/// <summary>
		/// Slot 6, laid out like slot 1.
		/// </summary>
		private System.Nullable<decimal> _Quantity6;
		
		private System.Nullable<decimal> _Price6;
		
		private System.Nullable<decimal> _MarkupPercentage6;
		
		private System.Nullable<decimal> _SellPrice6;
		
		private System.Nullable<decimal> _MSRP6;
		
		/// <summary>
		/// Slot 7, laid out like slot 1.
		/// </summary>
		private System.Nullable<decimal> _Quantity7;
		
		private System.Nullable<decimal> _Price7;
		
		private System.Nullable<decimal> _MarkupPercentage7;
		
		private System.Nullable<decimal> _SellPrice7;
		
		private System.Nullable<decimal> _MSRP7;
		
		/// <summary>
		/// Slot 8, the highest slot. GetPrice and GetSellPrice test it first.
		/// </summary>
		private System.Nullable<decimal> _Quantity8;
		
		private System.Nullable<decimal> _Price8;
		
		private System.Nullable<decimal> _MarkupPercentage8;
		
		private System.Nullable<decimal> _SellPrice8;
		
		private System.Nullable<decimal> _MSRP8;
		
		/// <summary>
		/// Unbounded NVarChar(MAX) text. Nothing in this class reads or writes it apart from its
		/// property.
		/// </summary>
		private string _Comment;
		
		/// <summary>
		/// Row version bytes filled by the database on every insert and update; see the LastAccess
		/// property for how they are used.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Lazily loaded reference to the parent Item. Its HasLoadedOrAssignedValue flag tells the
		/// ItemFK setter whether the raw key may still be written.
		/// </summary>
		private EntityRef<Item> _Item;
		
		/// <summary>
		/// Lazily loaded reference to the Party. It plays the same role for PartyFK that _Item
		/// plays for ItemFK.
		/// </summary>
		private EntityRef<Party> _Party;

		/// <summary>
		/// Starts both association references empty, neither loaded nor assigned. Until an entity
		/// is attached, the ItemFK and PartyFK setters therefore accept raw key values.
		/// </summary>
		public ItemVendor()
		{
			this._Item = default(EntityRef<Item>);
			this._Party = default(EntityRef<Party>);
		}
		
		/// <summary>
		/// The primary key is generated by the database. AutoSync.OnInsert makes the DataContext
		/// copy the new identity into this property after the insert, so code that needs the key
		/// must read it after SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemVendorPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ItemVendorPK
		{
			get
			{
				return this._ItemVendorPK;
			}
			set
			{
				// Every column setter follows the same order: skip if the value is unchanged, call
				// the Changing hook, and raise PropertyChanging while the old value is still in
				// place so a tracking DataContext can record the original. It then stores the
				// value, raises PropertyChanged with the name, and calls the Changed hook. Moving
				// the store before PropertyChanging would let the tracker miss the original value.
				if ((this._ItemVendorPK != value))
				{
					this.OnItemVendorPKChanging(value);
					this.SendPropertyChanging();
					this._ItemVendorPK = value;
					this.SendPropertyChanged("ItemVendorPK");
					this.OnItemVendorPKChanged();
				}
			}
		}
		
		/// <summary>
		/// A nullable int key matching Item.ItemPK through the Item_ItemVendor association declared
		/// on the Item property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemFK
		{
			get
			{
				return this._ItemFK;
			}
			set
			{
				// The comparison is lifted over int?, so null to null is no change, while null to
				// 5 or 5 to null is one.
				if ((this._ItemFK != value))
				{
					// Once an Item entity has been loaded or assigned, the key may only change
					// through the Item property. Writing the raw key then throws
					// ForeignKeyReferenceAlreadyHasValueException, so the key and the entity
					// cannot disagree.
					if (this._Item.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnItemFKChanging(value);
					this.SendPropertyChanging();
					this._ItemFK = value;
					this.SendPropertyChanged("ItemFK");
					this.OnItemFKChanged();
				}
			}
		}
		
		/// <summary>
		/// A nullable int key matching Party.PartyPK through the Party_ItemVendor association.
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
					// Same guard as ItemFK: after a Party is loaded or assigned, change the link
					// through the Party property instead.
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
		/// The four bit flags below all follow the plain setter pattern; no method in this class
		/// reads them.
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
					this.OnCustomerChanging(value);
					this.SendPropertyChanging();
					this._Customer = value;
					this.SendPropertyChanged("Customer");
					this.OnCustomerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemVendorPrimary", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ItemVendorPrimary
		{
			get
			{
				return this._ItemVendorPrimary;
			}
			set
			{
				if ((this._ItemVendorPrimary != value))
				{
					this.OnItemVendorPrimaryChanging(value);
					this.SendPropertyChanging();
					this._ItemVendorPrimary = value;
					this.SendPropertyChanged("ItemVendorPrimary");
					this.OnItemVendorPrimaryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessing", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> OutsideProcessing
		{
			get
			{
				return this._OutsideProcessing;
			}
			set
			{
				if ((this._OutsideProcessing != value))
				{
					this.OnOutsideProcessingChanging(value);
					this.SendPropertyChanging();
					this._OutsideProcessing = value;
					this.SendPropertyChanged("OutsideProcessing");
					this.OnOutsideProcessingChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Vendor", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Vendor
		{
			get
			{
				return this._Vendor;
			}
			set
			{
				if ((this._Vendor != value))
				{
					this.OnVendorChanging(value);
					this.SendPropertyChanging();
					this._Vendor = value;
					this.SendPropertyChanged("Vendor");
					this.OnVendorChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter accepts any length; the 100-character limit belongs to the database column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VendorPartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string VendorPartNumber
		{
			get
			{
				return this._VendorPartNumber;
			}
			set
			{
				if ((this._VendorPartNumber != value))
				{
					this.OnVendorPartNumberChanging(value);
					this.SendPropertyChanging();
					this._VendorPartNumber = value;
					this.SendPropertyChanged("VendorPartNumber");
					this.OnVendorPartNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// Serial number column of at most 50 characters in the database; the setter does not check
		/// length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string SerialNumber
		{
			get
			{
				return this._SerialNumber;
			}
			set
			{
				if ((this._SerialNumber != value))
				{
					this.OnSerialNumberChanging(value);
					this.SendPropertyChanging();
					this._SerialNumber = value;
					this.SendPropertyChanged("SerialNumber");
					this.OnSerialNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable date without time zone information; the methods in this class do not read it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoodUntil", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> GoodUntil
		{
			get
			{
				return this._GoodUntil;
			}
			set
			{
				if ((this._GoodUntil != value))
				{
					this.OnGoodUntilChanging(value);
					this.SendPropertyChanging();
					this._GoodUntil = value;
					this.SendPropertyChanged("GoodUntil");
					this.OnGoodUntilChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,3) keeps three decimal places, so fractional thresholds such as 2.5 are valid
		/// and compare exactly in GetPrice.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity1", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity1
		{
			get
			{
				return this._Quantity1;
			}
			set
			{
				if ((this._Quantity1 != value))
				{
					this.OnQuantity1Changing(value);
					this.SendPropertyChanging();
					this._Quantity1 = value;
					this.SendPropertyChanged("Quantity1");
					this.OnQuantity1Changed();
				}
			}
		}
		
		/// <summary>
		/// Decimal(17,5) is shared with SellPrice and MSRP, giving unit costs five decimal places
		/// in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price1", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Price1
		{
			get
			{
				return this._Price1;
			}
			set
			{
				if ((this._Price1 != value))
				{
					this.OnPrice1Changing(value);
					this.SendPropertyChanging();
					this._Price1 = value;
					this.SendPropertyChanged("Price1");
					this.OnPrice1Changed();
				}
			}
		}
		
		/// <summary>
		/// Decimal(9,3) stores values up to 999999.999 with three decimals. CalculateBreakOuts
		/// treats the value as a percentage, so 30 means 30 percent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkupPercentage1", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage1
		{
			get
			{
				return this._MarkupPercentage1;
			}
			set
			{
				if ((this._MarkupPercentage1 != value))
				{
					this.OnMarkupPercentage1Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage1 = value;
					this.SendPropertyChanged("MarkupPercentage1");
					this.OnMarkupPercentage1Changed();
				}
			}
		}
		
		/// <summary>
		/// Written by CalculateBreakOuts from cost and markup, or read there as the input when
		/// MarkupPercentage1 is null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellPrice1", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SellPrice1
		{
			get
			{
				return this._SellPrice1;
			}
			set
			{
				if ((this._SellPrice1 != value))
				{
					this.OnSellPrice1Changing(value);
					this.SendPropertyChanging();
					this._SellPrice1 = value;
					this.SendPropertyChanged("SellPrice1");
					this.OnSellPrice1Changed();
				}
			}
		}
		
		/// <summary>
		/// List price for slot 1. CalculateBreakOuts clears it when Quantity1 is null; nothing in
		/// this class computes it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSRP1", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MSRP1
		{
			get
			{
				return this._MSRP1;
			}
			set
			{
				if ((this._MSRP1 != value))
				{
					this.OnMSRP1Changing(value);
					this.SendPropertyChanging();
					this._MSRP1 = value;
					this.SendPropertyChanged("MSRP1");
					this.OnMSRP1Changed();
				}
			}
		}
		
		/// <summary>
		/// The slot 2 properties repeat the slot 1 pattern; their change events carry the slot-2
		/// names.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity2", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity2
		{
			get
			{
				return this._Quantity2;
			}
			set
			{
				if ((this._Quantity2 != value))
				{
					this.OnQuantity2Changing(value);
					this.SendPropertyChanging();
					this._Quantity2 = value;
					this.SendPropertyChanged("Quantity2");
					this.OnQuantity2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price2", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Price2
		{
			get
			{
				return this._Price2;
			}
			set
			{
				if ((this._Price2 != value))
				{
					this.OnPrice2Changing(value);
					this.SendPropertyChanging();
					this._Price2 = value;
					this.SendPropertyChanged("Price2");
					this.OnPrice2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkupPercentage2", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage2
		{
			get
			{
				return this._MarkupPercentage2;
			}
			set
			{
				if ((this._MarkupPercentage2 != value))
				{
					this.OnMarkupPercentage2Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage2 = value;
					this.SendPropertyChanged("MarkupPercentage2");
					this.OnMarkupPercentage2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellPrice2", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SellPrice2
		{
			get
			{
				return this._SellPrice2;
			}
			set
			{
				if ((this._SellPrice2 != value))
				{
					this.OnSellPrice2Changing(value);
					this.SendPropertyChanging();
					this._SellPrice2 = value;
					this.SendPropertyChanged("SellPrice2");
					this.OnSellPrice2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSRP2", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MSRP2
		{
			get
			{
				return this._MSRP2;
			}
			set
			{
				if ((this._MSRP2 != value))
				{
					this.OnMSRP2Changing(value);
					this.SendPropertyChanging();
					this._MSRP2 = value;
					this.SendPropertyChanged("MSRP2");
					this.OnMSRP2Changed();
				}
			}
		}
		
		/// <summary>
		/// The slot 3 properties repeat the slot 1 pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity3", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity3
		{
			get
			{
				return this._Quantity3;
			}
			set
			{
				if ((this._Quantity3 != value))
				{
					this.OnQuantity3Changing(value);
					this.SendPropertyChanging();
					this._Quantity3 = value;
					this.SendPropertyChanged("Quantity3");
					this.OnQuantity3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price3", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Price3
		{
			get
			{
				return this._Price3;
			}
			set
			{
				if ((this._Price3 != value))
				{
					this.OnPrice3Changing(value);
					this.SendPropertyChanging();
					this._Price3 = value;
					this.SendPropertyChanged("Price3");
					this.OnPrice3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkupPercentage3", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage3
		{
			get
			{
				return this._MarkupPercentage3;
			}
			set
			{
				if ((this._MarkupPercentage3 != value))
				{
					this.OnMarkupPercentage3Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage3 = value;
					this.SendPropertyChanged("MarkupPercentage3");
					this.OnMarkupPercentage3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellPrice3", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SellPrice3
		{
			get
			{
				return this._SellPrice3;
			}
			set
			{
				if ((this._SellPrice3 != value))
				{
					this.OnSellPrice3Changing(value);
					this.SendPropertyChanging();
					this._SellPrice3 = value;
					this.SendPropertyChanged("SellPrice3");
					this.OnSellPrice3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSRP3", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MSRP3
		{
			get
			{
				return this._MSRP3;
			}
			set
			{
				if ((this._MSRP3 != value))
				{
					this.OnMSRP3Changing(value);
					this.SendPropertyChanging();
					this._MSRP3 = value;
					this.SendPropertyChanged("MSRP3");
					this.OnMSRP3Changed();
				}
			}
		}
		
		/// <summary>
		/// The slot 4 properties repeat the slot 1 pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity4", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity4
		{
			get
			{
				return this._Quantity4;
			}
			set
			{
				if ((this._Quantity4 != value))
				{
					this.OnQuantity4Changing(value);
					this.SendPropertyChanging();
					this._Quantity4 = value;
					this.SendPropertyChanged("Quantity4");
					this.OnQuantity4Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price4", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Price4
		{
			get
			{
				return this._Price4;
			}
			set
			{
				if ((this._Price4 != value))
				{
					this.OnPrice4Changing(value);
					this.SendPropertyChanging();
					this._Price4 = value;
					this.SendPropertyChanged("Price4");
					this.OnPrice4Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkupPercentage4", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage4
		{
			get
			{
				return this._MarkupPercentage4;
			}
			set
			{
				if ((this._MarkupPercentage4 != value))
				{
					this.OnMarkupPercentage4Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage4 = value;
					this.SendPropertyChanged("MarkupPercentage4");
					this.OnMarkupPercentage4Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellPrice4", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SellPrice4
		{
			get
			{
				return this._SellPrice4;
			}
			set
			{
				if ((this._SellPrice4 != value))
				{
					this.OnSellPrice4Changing(value);
					this.SendPropertyChanging();
					this._SellPrice4 = value;
					this.SendPropertyChanged("SellPrice4");
					this.OnSellPrice4Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSRP4", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MSRP4
		{
			get
			{
				return this._MSRP4;
			}
			set
			{
				if ((this._MSRP4 != value))
				{
					this.OnMSRP4Changing(value);
					this.SendPropertyChanging();
					this._MSRP4 = value;
					this.SendPropertyChanged("MSRP4");
					this.OnMSRP4Changed();
				}
			}
		}
		
		/// <summary>
		/// The slot 5 properties repeat the slot 1 pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity5", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity5
		{
			get
			{
				return this._Quantity5;
			}
			set
			{
				if ((this._Quantity5 != value))
				{
					this.OnQuantity5Changing(value);
					this.SendPropertyChanging();
					this._Quantity5 = value;
					this.SendPropertyChanged("Quantity5");
					this.OnQuantity5Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price5", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Price5
		{
			get
			{
				return this._Price5;
			}
			set
			{
				if ((this._Price5 != value))
				{
					this.OnPrice5Changing(value);
					this.SendPropertyChanging();
					this._Price5 = value;
					this.SendPropertyChanged("Price5");
					this.OnPrice5Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkupPercentage5", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage5
		{
			get
			{
				return this._MarkupPercentage5;
			}
			set
			{
				if ((this._MarkupPercentage5 != value))
				{
					this.OnMarkupPercentage5Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage5 = value;
					this.SendPropertyChanged("MarkupPercentage5");
					this.OnMarkupPercentage5Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellPrice5", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SellPrice5
		{
			get
			{
				return this._SellPrice5;
			}
			set
			{
				if ((this._SellPrice5 != value))
				{
					this.OnSellPrice5Changing(value);
					this.SendPropertyChanging();
					this._SellPrice5 = value;
					this.SendPropertyChanged("SellPrice5");
					this.OnSellPrice5Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSRP5", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MSRP5
		{
			get
			{
				return this._MSRP5;
			}
			set
			{
				if ((this._MSRP5 != value))
				{
					this.OnMSRP5Changing(value);
					this.SendPropertyChanging();
					this._MSRP5 = value;
					this.SendPropertyChanged("MSRP5");
					this.OnMSRP5Changed();
				}
			}
		}
		
		/// <summary>
		/// The slot 6 properties repeat the slot 1 pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity6", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity6
		{
			get
			{
				return this._Quantity6;
			}
			set
			{
				if ((this._Quantity6 != value))
				{
					this.OnQuantity6Changing(value);
					this.SendPropertyChanging();
					this._Quantity6 = value;
					this.SendPropertyChanged("Quantity6");
					this.OnQuantity6Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price6", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Price6
		{
			get
			{
				return this._Price6;
			}
			set
			{
				if ((this._Price6 != value))
				{
					this.OnPrice6Changing(value);
					this.SendPropertyChanging();
					this._Price6 = value;
					this.SendPropertyChanged("Price6");
					this.OnPrice6Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkupPercentage6", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage6
		{
			get
			{
				return this._MarkupPercentage6;
			}
			set
			{
				if ((this._MarkupPercentage6 != value))
				{
					this.OnMarkupPercentage6Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage6 = value;
					this.SendPropertyChanged("MarkupPercentage6");
					this.OnMarkupPercentage6Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellPrice6", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SellPrice6
		{
			get
			{
				return this._SellPrice6;
			}
			set
			{
				if ((this._SellPrice6 != value))
				{
					this.OnSellPrice6Changing(value);
					this.SendPropertyChanging();
					this._SellPrice6 = value;
					this.SendPropertyChanged("SellPrice6");
					this.OnSellPrice6Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSRP6", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MSRP6
		{
			get
			{
				return this._MSRP6;
			}
			set
			{
				if ((this._MSRP6 != value))
				{
					this.OnMSRP6Changing(value);
					this.SendPropertyChanging();
					this._MSRP6 = value;
					this.SendPropertyChanged("MSRP6");
					this.OnMSRP6Changed();
				}
			}
		}
		
		/// <summary>
		/// The slot 7 properties repeat the slot 1 pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity7", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity7
		{
			get
			{
				return this._Quantity7;
			}
			set
			{
				if ((this._Quantity7 != value))
				{
					this.OnQuantity7Changing(value);
					this.SendPropertyChanging();
					this._Quantity7 = value;
					this.SendPropertyChanged("Quantity7");
					this.OnQuantity7Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price7", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Price7
		{
			get
			{
				return this._Price7;
			}
			set
			{
				if ((this._Price7 != value))
				{
					this.OnPrice7Changing(value);
					this.SendPropertyChanging();
					this._Price7 = value;
					this.SendPropertyChanged("Price7");
					this.OnPrice7Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkupPercentage7", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage7
		{
			get
			{
				return this._MarkupPercentage7;
			}
			set
			{
				if ((this._MarkupPercentage7 != value))
				{
					this.OnMarkupPercentage7Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage7 = value;
					this.SendPropertyChanged("MarkupPercentage7");
					this.OnMarkupPercentage7Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellPrice7", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SellPrice7
		{
			get
			{
				return this._SellPrice7;
			}
			set
			{
				if ((this._SellPrice7 != value))
				{
					this.OnSellPrice7Changing(value);
					this.SendPropertyChanging();
					this._SellPrice7 = value;
					this.SendPropertyChanged("SellPrice7");
					this.OnSellPrice7Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSRP7", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MSRP7
		{
			get
			{
				return this._MSRP7;
			}
			set
			{
				if ((this._MSRP7 != value))
				{
					this.OnMSRP7Changing(value);
					this.SendPropertyChanging();
					this._MSRP7 = value;
					this.SendPropertyChanged("MSRP7");
					this.OnMSRP7Changed();
				}
			}
		}
		
		/// <summary>
		/// The slot 8 properties repeat the slot 1 pattern. SortBreakOuts reaches all of these by
		/// name, so the QuantityN, PriceN and MarkupPercentageN names must keep their numbering.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity8", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity8
		{
			get
			{
				return this._Quantity8;
			}
			set
			{
				if ((this._Quantity8 != value))
				{
					this.OnQuantity8Changing(value);
					this.SendPropertyChanging();
					this._Quantity8 = value;
					this.SendPropertyChanged("Quantity8");
					this.OnQuantity8Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price8", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Price8
		{
			get
			{
				return this._Price8;
			}
			set
			{
				if ((this._Price8 != value))
				{
					this.OnPrice8Changing(value);
					this.SendPropertyChanging();
					this._Price8 = value;
					this.SendPropertyChanged("Price8");
					this.OnPrice8Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkupPercentage8", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage8
		{
			get
			{
				return this._MarkupPercentage8;
			}
			set
			{
				if ((this._MarkupPercentage8 != value))
				{
					this.OnMarkupPercentage8Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage8 = value;
					this.SendPropertyChanged("MarkupPercentage8");
					this.OnMarkupPercentage8Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellPrice8", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SellPrice8
		{
			get
			{
				return this._SellPrice8;
			}
			set
			{
				if ((this._SellPrice8 != value))
				{
					this.OnSellPrice8Changing(value);
					this.SendPropertyChanging();
					this._SellPrice8 = value;
					this.SendPropertyChanged("SellPrice8");
					this.OnSellPrice8Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSRP8", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MSRP8
		{
			get
			{
				return this._MSRP8;
			}
			set
			{
				if ((this._MSRP8 != value))
				{
					this.OnMSRP8Changing(value);
					this.SendPropertyChanging();
					this._MSRP8 = value;
					this.SendPropertyChanged("MSRP8");
					this.OnMSRP8Changed();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) free text with the plain setter pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}
		
		/// <summary>
		/// A rowversion column marked IsVersion. LINQ to SQL includes it in the WHERE clause of
		/// updates and deletes, and reports a change conflict when another writer has changed the
		/// row. AutoSync.Always reloads it after every insert and update. Every other column is
		/// UpdateCheck.Never, so this version is the only concurrency check for the row.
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
		/// Links ItemFK to Item.ItemPK with this class as the foreign-key side. The mapping records
		/// CASCADE as the delete rule for the relationship.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_ItemVendor", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				// The previous entity is captured before anything changes so it can be removed
				// from that Item's ItemVendors collection below.
				Item previousValue = this._Item.Entity;
				// The block runs when the entity differs, or when the reference was never loaded
				// or assigned. Assigning null to an untouched reference therefore still marks it
				// assigned and clears ItemFK.
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If Remove leads back into this
						// setter, the stored entity is then already null, so the guard sees no
						// difference and the block does not run a second time.
						this._Item.Entity = null;
						previousValue.ItemVendors.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						// Add and Remove keep the Item's ItemVendors collection in step with this
						// reference on both sides of the link.
						value.ItemVendors.Add(this);
						// The key is written to the field rather than through ItemFK, because that
						// setter would now throw on an assigned reference. As a result the ItemFK
						// hooks and an ItemFK change event are not raised.
						this._ItemFK = value.ItemPK;
					}
					else
					{
						// Detaching sets the key to null, so a detached row no longer points at
						// any item.
						this._ItemFK = default(Nullable<int>);
					}
					// Only an "Item" change event is raised, even though ItemFK changed as well.
					this.SendPropertyChanged("Item");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Item, linking PartyFK to Party.PartyPK; the mapping declares no delete
		/// rule for this association.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_ItemVendor", Storage="_Party", ThisKey="PartyFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				// Captures the old party so it can be removed from that Party's ItemVendors
				// collection.
				Party previousValue = this._Party.Entity;
				// Runs on a different party, or on the first assignment to a never-loaded
				// reference, including null.
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove so that any path back into this setter finds the
						// reference already empty.
						this._Party.Entity = null;
						previousValue.ItemVendors.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.ItemVendors.Add(this);
						// Written to the field directly, because the PartyFK setter would throw
						// once the reference holds a value.
						this._PartyFK = value.PartyPK;
					}
					else
					{
						// Removing the party leaves PartyFK null.
						this._PartyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		/// <summary>
		/// Raised before a column or association value changes; a LINQ to SQL DataContext listens
		/// to this to start tracking the entity.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change, carrying the name of the property that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging with the shared empty-name args. It does nothing when there are
		/// no subscribers, and it is virtual so a derived class can extend it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args on each call because the property name differs per call. It does
		/// nothing when there are no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}



		#region Partial Methods
		/// <summary>
		/// Partial method declarations without bodies. Any hook that no part of the class
		/// implements is removed at compile time, so the setters pay nothing for it. A Changing
		/// hook receives the incoming value while the field still holds the old one.
		/// </summary>
		partial void OnItemVendorPKChanging(int value);
		
		partial void OnItemVendorPKChanged();
		
		partial void OnItemFKChanging(System.Nullable<int> value);
		
		partial void OnItemFKChanged();
		
		partial void OnPartyFKChanging(System.Nullable<int> value);
		
		partial void OnPartyFKChanged();
		
		partial void OnCustomerChanging(System.Nullable<bool> value);
		
		partial void OnCustomerChanged();
		
		partial void OnItemVendorPrimaryChanging(System.Nullable<bool> value);
		
		partial void OnItemVendorPrimaryChanged();
		
		partial void OnOutsideProcessingChanging(System.Nullable<bool> value);
		
		partial void OnOutsideProcessingChanged();
		
		partial void OnVendorChanging(System.Nullable<bool> value);
		
		partial void OnVendorChanged();
		
		partial void OnVendorPartNumberChanging(string value);
		
		partial void OnVendorPartNumberChanged();
		
		partial void OnSerialNumberChanging(string value);
		
		partial void OnSerialNumberChanged();
		
		partial void OnGoodUntilChanging(System.Nullable<System.DateTime> value);
		
		partial void OnGoodUntilChanged();
		
		partial void OnQuantity1Changing(System.Nullable<decimal> value);
		
		partial void OnQuantity1Changed();
		
		partial void OnPrice1Changing(System.Nullable<decimal> value);
		
		partial void OnPrice1Changed();
		
		partial void OnMarkupPercentage1Changing(System.Nullable<decimal> value);
		
		partial void OnMarkupPercentage1Changed();
		
		partial void OnSellPrice1Changing(System.Nullable<decimal> value);
		
		partial void OnSellPrice1Changed();
		
		partial void OnMSRP1Changing(System.Nullable<decimal> value);
		
		partial void OnMSRP1Changed();
		
		partial void OnQuantity2Changing(System.Nullable<decimal> value);
		
		partial void OnQuantity2Changed();
		
		partial void OnPrice2Changing(System.Nullable<decimal> value);
		
		partial void OnPrice2Changed();
		
		partial void OnMarkupPercentage2Changing(System.Nullable<decimal> value);
		
		partial void OnMarkupPercentage2Changed();
		
		partial void OnSellPrice2Changing(System.Nullable<decimal> value);
		
		partial void OnSellPrice2Changed();
		
		partial void OnMSRP2Changing(System.Nullable<decimal> value);
		
		partial void OnMSRP2Changed();
		
		partial void OnQuantity3Changing(System.Nullable<decimal> value);
		
		partial void OnQuantity3Changed();
		
		partial void OnPrice3Changing(System.Nullable<decimal> value);
		
		partial void OnPrice3Changed();
		
		partial void OnMarkupPercentage3Changing(System.Nullable<decimal> value);
		
		partial void OnMarkupPercentage3Changed();
		
		partial void OnSellPrice3Changing(System.Nullable<decimal> value);
		
		partial void OnSellPrice3Changed();
		
		partial void OnMSRP3Changing(System.Nullable<decimal> value);
		
		partial void OnMSRP3Changed();
		
		partial void OnQuantity4Changing(System.Nullable<decimal> value);
		
		partial void OnQuantity4Changed();
		
		partial void OnPrice4Changing(System.Nullable<decimal> value);
		
		partial void OnPrice4Changed();
		
		partial void OnMarkupPercentage4Changing(System.Nullable<decimal> value);
		
		partial void OnMarkupPercentage4Changed();
		
		partial void OnSellPrice4Changing(System.Nullable<decimal> value);
		
		partial void OnSellPrice4Changed();
		
		partial void OnMSRP4Changing(System.Nullable<decimal> value);
		
		partial void OnMSRP4Changed();
		
		partial void OnQuantity5Changing(System.Nullable<decimal> value);
		
		partial void OnQuantity5Changed();
		
		partial void OnPrice5Changing(System.Nullable<decimal> value);
		
		partial void OnPrice5Changed();
		
		partial void OnMarkupPercentage5Changing(System.Nullable<decimal> value);
		
		partial void OnMarkupPercentage5Changed();
		
		partial void OnSellPrice5Changing(System.Nullable<decimal> value);
		
		partial void OnSellPrice5Changed();
		
		partial void OnMSRP5Changing(System.Nullable<decimal> value);
		
		partial void OnMSRP5Changed();
		
		partial void OnQuantity6Changing(System.Nullable<decimal> value);
		
		partial void OnQuantity6Changed();
		
		partial void OnPrice6Changing(System.Nullable<decimal> value);
		
		partial void OnPrice6Changed();
		
		partial void OnMarkupPercentage6Changing(System.Nullable<decimal> value);
		
		partial void OnMarkupPercentage6Changed();
		
		partial void OnSellPrice6Changing(System.Nullable<decimal> value);
		
		partial void OnSellPrice6Changed();
		
		partial void OnMSRP6Changing(System.Nullable<decimal> value);
		
		partial void OnMSRP6Changed();
		
		partial void OnQuantity7Changing(System.Nullable<decimal> value);
		
		partial void OnQuantity7Changed();
		
		partial void OnPrice7Changing(System.Nullable<decimal> value);
		
		partial void OnPrice7Changed();
		
		partial void OnMarkupPercentage7Changing(System.Nullable<decimal> value);
		
		partial void OnMarkupPercentage7Changed();
		
		partial void OnSellPrice7Changing(System.Nullable<decimal> value);
		
		partial void OnSellPrice7Changed();
		
		partial void OnMSRP7Changing(System.Nullable<decimal> value);
		
		partial void OnMSRP7Changed();
		
		partial void OnQuantity8Changing(System.Nullable<decimal> value);
		
		partial void OnQuantity8Changed();
		
		partial void OnPrice8Changing(System.Nullable<decimal> value);
		
		partial void OnPrice8Changed();
		
		partial void OnMarkupPercentage8Changing(System.Nullable<decimal> value);
		
		partial void OnMarkupPercentage8Changed();
		
		partial void OnSellPrice8Changing(System.Nullable<decimal> value);
		
		partial void OnSellPrice8Changed();
		
		partial void OnMSRP8Changing(System.Nullable<decimal> value);
		
		partial void OnMSRP8Changed();
		
		partial void OnCommentChanging(string value);
		
		partial void OnCommentChanged();
		
		partial void OnLastAccessChanging(System.Data.Linq.Binary value);
		
		partial void OnLastAccessChanged();
		#endregion

		#region BusinessEntitybase members
		/// <summary>
		/// Exposes the identity key as BusinessEntityBase's Id. Setting Id goes through the
		/// ItemVendorPK setter, so it raises the same events and calls the same hooks.
		/// </summary>
		public override int Id
		{
			get
			{
				return this.ItemVendorPK;
			}
			set
			{
				ItemVendorPK = value;
			}
		}

		/// <summary>
		/// Compacts and orders the break slots. It reads the quantity, price, markup, sell price and
		/// list price of all eight slots, drops empty and duplicate-quantity slots, and sorts the rest by quantity.
		/// It then writes them back to slots 1 upward and nulls the remaining slots. Example: slot
		/// 1 (100, 8), slot 2 empty, slot 3 (10, 9, markup 20), slot 4 (no quantity, price 12) and
		/// slot 5 (10, 7) become slot 1 (1, 12), slot 2 (10, 9, 20), slot 3 (100, 8), with slots 4
		/// to 8 null.
		/// </summary>
		public void SortBreakOuts()
		{
			// Properties are found by name on the runtime type. If any QuantityN, PriceN or
			// MarkupPercentageN property is renamed, GetProperty returns null and the following
			// GetValue or SetValue throws NullReferenceException.
			Type type = this.GetType();

			//process current values
			List<BreakOut> breakOuts = new List<BreakOut>();
			// The slot count is fixed at eight to match the mapped columns. The write-back loop
			// uses a literal 8, so both must change together.
			int maxBreakOuts = 8;
			for (int count = 1; count <= maxBreakOuts; count++)
			{
				PropertyInfo QuantityProperty = type.GetProperty("Quantity" + count.ToString());
				PropertyInfo PriceProperty = type.GetProperty("Price" + count.ToString());
				PropertyInfo MarkupProperty = type.GetProperty("MarkupPercentage" + count.ToString());
				PropertyInfo SellPriceProperty = type.GetProperty("SellPrice" + count.ToString());
				PropertyInfo MSRPProperty = type.GetProperty("MSRP" + count.ToString());

				BreakOut newBreakOut = new BreakOut();
				// GetValue returns the decimal? boxed; a null value comes back as null and casts
				// to a null decimal?.
				newBreakOut.Quantity = (decimal?)QuantityProperty.GetValue(this, null);
				newBreakOut.Price = (decimal?)PriceProperty.GetValue(this, null);
				newBreakOut.MarkupPercentage = (decimal?)MarkupProperty.GetValue(this, null);
				newBreakOut.SellPrice = (decimal?)SellPriceProperty.GetValue(this, null);
				newBreakOut.MSRP = (decimal?)MSRPProperty.GetValue(this, null);

				// A slot with no quantity, price or markup counts as empty and is skipped, which
				// is how gaps between filled slots disappear.
				if (newBreakOut.Quantity == null && newBreakOut.Price == null && newBreakOut.MarkupPercentage == null)
					continue;

				// A slot with a price or markup but no quantity is treated as a break at quantity
				// 1.
				if (newBreakOut.Quantity == null)
					newBreakOut.Quantity = 1;

				// On a duplicate quantity the earlier slot wins and the later one is dropped with
				// its price and markup; in the example, slot 5 at 10 loses to slot 3 at 10.
				// Because a missing quantity has just become 1, a defaulted slot also collides
				// with an explicit quantity of 1.
				BreakOut existingBreakOut = breakOuts.Where(breakOut1 => breakOut1.Quantity == newBreakOut.Quantity).FirstOrDefault();
				if (existingBreakOut == null)
					breakOuts.Add(newBreakOut);
			}
			// No null quantities remain at this point, so the ascending order is purely numeric.
			breakOuts = breakOuts.OrderBy(breakOut1 => breakOut1.Quantity).ToList();

			//put back in sorted order
			BreakOut breakOut;
			// Count of distinct breaks kept, from 0 to 8. With 0, every slot is nulled.
			int numBreakOuts = breakOuts.Count;
			for (int count = 1; count <= 8; count++)
			{
				PropertyInfo QuantityProperty = type.GetProperty("Quantity" + count.ToString());
				PropertyInfo PriceProperty = type.GetProperty("Price" + count.ToString());
				PropertyInfo MarkupProperty = type.GetProperty("MarkupPercentage" + count.ToString());
				PropertyInfo SellPriceProperty = type.GetProperty("SellPrice" + count.ToString());
				PropertyInfo MSRPProperty = type.GetProperty("MSRP" + count.ToString());

				// Slot numbers run from 1 while list indexes run from 0, so slot count takes
				// element count - 1.
				int breakOutIndex = count - 1;

				// The first numBreakOuts slots receive the sorted breaks and the rest are nulled,
				// leaving the filled slots contiguous from slot 1. Each SetValue goes through the
				// property setter, so events fire only for values that actually change.
				if (breakOutIndex < numBreakOuts)
				{
					breakOut = breakOuts[breakOutIndex];
					QuantityProperty.SetValue(this, breakOut.Quantity, null);
					PriceProperty.SetValue(this, breakOut.Price, null);
					MarkupProperty.SetValue(this, breakOut.MarkupPercentage, null);
					SellPriceProperty.SetValue(this, breakOut.SellPrice, null);
					MSRPProperty.SetValue(this, breakOut.MSRP, null);
				}
				else
				{
					QuantityProperty.SetValue(this, null, null);
					PriceProperty.SetValue(this, null, null);
					MarkupProperty.SetValue(this, null, null);
					SellPriceProperty.SetValue(this, null, null);
					MSRPProperty.SetValue(this, null, null);
				}
			}
		}

		/// <summary>
		/// Fills in pricing for each slot independently, from slot 1 to slot 8. A slot without a
		/// quantity has its price, markup, sell price and MSRP cleared. A slot without a price is
		/// left untouched. Otherwise the cost is Price plus the item's commodity charge, and either
		/// SellPrice is computed from MarkupPercentage or, when the markup is null,
		/// MarkupPercentage is derived from SellPrice. When useMarkup is true the percentage is a
		/// markup on cost; when false it is a margin on sell price. The item is dereferenced
		/// without a null check, so callers must pass one.
		/// </summary>
		public void CalculateBreakOuts(Item item, bool useMarkup)
		{
			// A missing commodity price counts as zero, so an item without one leaves the cost
			// equal to Price.
			decimal commodityPrice = 0;
			if (item.CommodityPrice != null)
				commodityPrice = item.CommodityPrice.Value;

			// A missing commodity percentage counts as zero, so the commodity price is added
			// unchanged.
			decimal commodityPercentage = 0;
			if (item.CommodityPercentage != null)
				commodityPercentage = item.CommodityPercentage.Value;

			// A slot without a quantity is inactive, so all of its pricing values are cleared
			// below.
			if (Quantity1 != null)
			{
				// Without a cost nothing can be derived, so any markup or sell price already in
				// the slot is kept as it is.
				if (Price1 != null)
				{
					decimal basePrice = Price1.Value;
					// The commodity charge is the commodity price raised by its percentage and
					// added to the cost. Example: Price1 10, commodity price 2 at 50 percent gives
					// 10 + 2 × 1.5 = 13.
					decimal commoditySellPrice = basePrice + (commodityPrice * (1 + (commodityPercentage / 100)));
		
					// A stored markup takes precedence: SellPrice1 is recomputed from it whenever
					// it is set, replacing any sell price entered by hand.
					if (MarkupPercentage1 != null)
					{
						decimal markupPercentage = MarkupPercentage1.Value;
						if (useMarkup)
						{
							// Markup on cost: with cost 13 and a markup of 30, SellPrice1 = 13 ×
							// 1.30 = 16.9.
							SellPrice1 = commoditySellPrice * (1 + (markupPercentage / 100));
						}
						else
						{
							// Margin on sell price: with cost 13 and a margin of 35, SellPrice1 =
							// 13 / 0.65 = 20. A margin of exactly 100 would divide by zero, so
							// SellPrice1 is set to null instead.
							if (markupPercentage != 100)
								SellPrice1 = commoditySellPrice / (1 - (markupPercentage / 100));
							else
								SellPrice1 = null;
						}
					}
					else
					{
						// With no markup but a sell price, the markup is derived from the sell
						// price instead; with neither, the slot is left as is.
						if (SellPrice1 != null)
						{
							decimal sellPrice1 = SellPrice1.Value;
							if (useMarkup)
							{
								// Markup from sell price: (20 − 13) / 13 × 100 ≈ 53.846. A zero
								// cost would divide by zero, so the markup becomes null.
								if (commoditySellPrice != 0)
									MarkupPercentage1 = ((sellPrice1 - commoditySellPrice) / (commoditySellPrice)) * 100;
								else
									MarkupPercentage1 = null;
							}
							else
							{
								// Margin from sell price: (20 − 13) / 20 × 100 = 35. A zero sell
								// price gives a null margin instead of a division by zero.
								if (sellPrice1 != 0)
									MarkupPercentage1 = ((sellPrice1 - commoditySellPrice) / sellPrice1) * 100;
								else
									MarkupPercentage1 = null;
							}
		
						}
		
		
					}
				}
			}
			else
			{
				// All four values are cleared; each setter raises events only for values that were
				// not already null.
				Price1 = null;
				MarkupPercentage1 = null;
				SellPrice1 = null;
				MSRP1 = null;
			}
			
			// Slot 2 repeats slot 1's steps with its own fields. The commodity charge is the same
			// for every slot because it comes from the item, not from the slot.
			if (Quantity2 != null)
			{
				if (Price2 != null)
				{
					decimal price2 = Price2.Value;
					// Same cost rule as slot 1: with Price2 9 and the example commodity charge of
					// 3, the cost is 12.
					decimal commoditySellPrice = price2 + (commodityPrice * (1 + (commodityPercentage / 100)));
					if (MarkupPercentage2 != null)
					{
						decimal markupPercentage = MarkupPercentage2.Value;
						if (useMarkup)
						{
							SellPrice2 = commoditySellPrice * (1 + (markupPercentage / 100));
						}
						else
						{
							// Same guard as slot 1: a margin of exactly 100 leaves SellPrice2
							// null.
							if (markupPercentage != 100)
								SellPrice2 = commoditySellPrice / (1 - (markupPercentage / 100));
							else
								SellPrice2 = null;
						}
					}
					else
					{
						if (SellPrice2 != null)
						{
							decimal sellPrice2 = SellPrice2.Value;
							if (useMarkup)
							{
								if (commoditySellPrice != 0)
									MarkupPercentage2 = ((sellPrice2 - commoditySellPrice) / (commoditySellPrice)) * 100;
								else
									MarkupPercentage2 = null;
							}
							else
							{
								if (sellPrice2 != 0)
									MarkupPercentage2 = ((sellPrice2 - commoditySellPrice) / sellPrice2) * 100;
								else
									MarkupPercentage2 = null;
							}
						}
		
					}
				}
			}
			else
			{
				// A slot 2 without a quantity is wiped, whatever slot 1 holds.
				Price2 = null;
				MarkupPercentage2 = null;
				SellPrice2 = null;
				MSRP2 = null;
			}
		
			// Slot 3, with the same rules; each slot's outcome depends only on its own quantity,
			// price, markup and sell price.
			if (Quantity3 != null)
			{
				if (Price3 != null)
				{
					decimal price3 = Price3.Value;
					decimal commoditySellPrice = price3 + (commodityPrice * (1 + (commodityPercentage / 100)));
		
					if (MarkupPercentage3 != null)
					{
						decimal markupPercentage = MarkupPercentage3.Value;
						if (useMarkup)
						{
							SellPrice3 = commoditySellPrice * (1 + (markupPercentage / 100));
						}
						else
						{
							// Margin mode with 100 percent clears SellPrice3 rather than dividing
							// by zero.
							if (markupPercentage != 100)
								SellPrice3 = commoditySellPrice / (1 - (markupPercentage / 100));
							else
								SellPrice3 = null;
						}
					}
					else
					{
						if (SellPrice3 != null)
						{
							decimal sellPrice3 = SellPrice3.Value;
		
							if (useMarkup)
							{
								if (commoditySellPrice != 0)
									MarkupPercentage3 = ((sellPrice3 - commoditySellPrice) / (commoditySellPrice)) * 100;
								else
									MarkupPercentage3 = null;
							}
							else
							{
								if (sellPrice3 != 0)
									MarkupPercentage3 = ((sellPrice3 - commoditySellPrice) / sellPrice3) * 100;
								else
									MarkupPercentage3 = null;
							}
						}
		
					}
				}
			}
			else
			{
				Price3 = null;
				MarkupPercentage3 = null;
				SellPrice3 = null;
				MSRP3 = null;
			}
		
			// Slot 4, with the same rules.
			if (Quantity4 != null)
			{
				if (Price4 != null)
				{
					decimal price4 = Price4.Value;
					decimal commoditySellPrice = price4 + (commodityPrice * (1 + (commodityPercentage / 100)));
		
					if (MarkupPercentage4 != null)
					{
						decimal markupPercentage = MarkupPercentage4.Value;
						if (useMarkup)
						{
							SellPrice4 = commoditySellPrice * (1 + (markupPercentage / 100));
						}
						else
						{
							if (markupPercentage != 100)
								SellPrice4 = commoditySellPrice / (1 - (markupPercentage / 100));
							else
								SellPrice4 = null;
						}
					}
					else
					{
						if (SellPrice4 != null)
						{
							decimal sellPrice4 = SellPrice4.Value;
		
							if (useMarkup)
							{
								if (commoditySellPrice != 0)
									MarkupPercentage4 = ((sellPrice4 - commoditySellPrice) / (commoditySellPrice)) * 100;
								else
									MarkupPercentage4 = null;
							}
							else
							{
								if (sellPrice4 != 0)
									MarkupPercentage4 = ((sellPrice4 - commoditySellPrice) / sellPrice4) * 100;
								else
									MarkupPercentage4 = null;
							}
						}
		
					}
				}
			}
			else
			{
				Price4 = null;
				MarkupPercentage4 = null;
				SellPrice4 = null;
				MSRP4 = null;
			}
		
			// Slot 5, with the same rules.
			if (Quantity5 != null)
			{
				if (Price5 != null)
				{
					decimal price5 = Price5.Value;
					decimal commoditySellPrice = price5 + (commodityPrice * (1 + (commodityPercentage / 100)));
		
					if (MarkupPercentage5 != null)
					{
						decimal markupPercentage = MarkupPercentage5.Value;
						if (useMarkup)
						{
							SellPrice5 = commoditySellPrice * (1 + (markupPercentage / 100));
						}
						else
						{
							if (markupPercentage != 100)
								SellPrice5 = commoditySellPrice / (1 - (markupPercentage / 100));
							else
								SellPrice5 = null;
						}
					}
					else
					{
						if (SellPrice5 != null)
						{
							decimal sellPrice5 = SellPrice5.Value;
		
							if (useMarkup)
							{
								if (commoditySellPrice != 0)
									MarkupPercentage5 = ((sellPrice5 - commoditySellPrice) / (commoditySellPrice)) * 100;
								else
									MarkupPercentage5 = null;
							}
							else
							{
								if (sellPrice5 != 0)
									MarkupPercentage5 = ((sellPrice5 - commoditySellPrice) / sellPrice5) * 100;
								else
									MarkupPercentage5 = null;
							}
						}
		
					}
				}
			}
			else
			{
				Price5 = null;
				MarkupPercentage5 = null;
				SellPrice5 = null;
				MSRP5 = null;
			}
		
			// Slot 6, with the same rules.
			if (Quantity6 != null)
			{
				if (Price6 != null)
				{
					decimal price6 = Price6.Value;
					decimal commoditySellPrice = price6 + (commodityPrice * (1 + (commodityPercentage / 100)));
		
					if (MarkupPercentage6 != null)
					{
						decimal markupPercentage = MarkupPercentage6.Value;
						if (useMarkup)
						{
							SellPrice6 = commoditySellPrice * (1 + (markupPercentage / 100));
						}
						else
						{
							if (markupPercentage != 100)
								SellPrice6 = commoditySellPrice / (1 - (markupPercentage / 100));
							else
								SellPrice6 = null;
						}
					}
					else
					{
						if (SellPrice6 != null)
						{
							decimal sellPrice6 = SellPrice6.Value;
		
							if (useMarkup)
							{
								if (commoditySellPrice != 0)
									MarkupPercentage6 = ((sellPrice6 - commoditySellPrice) / (commoditySellPrice)) * 100;
								else
									MarkupPercentage6 = null;
							}
							else
							{
								if (sellPrice6 != 0)
									MarkupPercentage6 = ((sellPrice6 - commoditySellPrice) / sellPrice6) * 100;
								else
									MarkupPercentage6 = null;
							}
						}
		
					}
				}
			}
			else
			{
				Price6 = null;
				MarkupPercentage6 = null;
				SellPrice6 = null;
				MSRP6 = null;
			}
		
			// Slot 7, with the same rules.
			if (Quantity7 != null)
			{
				if (Price7 != null)
				{
					decimal price7 = Price7.Value;
					decimal commoditySellPrice = price7 + (commodityPrice * (1 + (commodityPercentage / 100)));
		
					if (MarkupPercentage7 != null)
					{
						decimal markupPercentage = MarkupPercentage7.Value;
						if (useMarkup)
						{
							SellPrice7 = commoditySellPrice * (1 + (markupPercentage / 100));
						}
						else
						{
							if (markupPercentage != 100)
								SellPrice7 = commoditySellPrice / (1 - (markupPercentage / 100));
							else
								SellPrice7 = null;
						}
					}
					else
					{
						if (SellPrice7 != null)
						{
							decimal sellPrice7 = SellPrice7.Value;
		
							if (useMarkup)
							{
								if (commoditySellPrice != 0)
									MarkupPercentage7 = ((sellPrice7 - commoditySellPrice) / (commoditySellPrice)) * 100;
								else
									MarkupPercentage7 = null;
							}
							else
							{
								if (sellPrice7 != 0)
									MarkupPercentage7 = ((sellPrice7 - commoditySellPrice) / sellPrice7) * 100;
								else
									MarkupPercentage7 = null;
							}
						}
		
					}
				}
			}
			else
			{
				Price7 = null;
				MarkupPercentage7 = null;
				SellPrice7 = null;
				MSRP7 = null;
			}
		
			// Slot 8, the last one. After it, every slot with a quantity and a price holds a sell
			// price computed from its markup, a markup derived from its sell price, or neither
			// when both were missing or a zero guard applied.
			if (Quantity8 != null)
			{
				if (Price8 != null)
				{
					decimal price8 = Price8.Value;
					decimal commoditySellPrice = price8 + (commodityPrice * (1 + (commodityPercentage / 100)));
		
					if (MarkupPercentage8 != null)
					{
						decimal markupPercentage = MarkupPercentage8.Value;
						if (useMarkup)
						{
							SellPrice8 = commoditySellPrice * (1 + (markupPercentage / 100));
						}
						else
						{
							if (markupPercentage != 100)
								SellPrice8 = commoditySellPrice / (1 - (markupPercentage / 100));
							else
								SellPrice8 = null;
						}
					}
					else
					{
						if (SellPrice8 != null)
						{
							decimal sellPrice8 = SellPrice8.Value;
							if (useMarkup)
							{
								if (commoditySellPrice != 0)
									MarkupPercentage8 = ((sellPrice8 - commoditySellPrice) / (commoditySellPrice)) * 100;
								else
									MarkupPercentage8 = null;
							}
							else
							{
								if (sellPrice8 != 0)
									MarkupPercentage8 = ((sellPrice8 - commoditySellPrice) / sellPrice8) * 100;
								else
									MarkupPercentage8 = null;
							}
						}
		
					}
				}
			}
			else
			{
				// Clearing slot 8 when it has no quantity ends the method; no other state is
				// touched.
				Price8 = null;
				MarkupPercentage8 = null;
				SellPrice8 = null;
				MSRP8 = null;
			}
		}

		/// <summary>
		/// Returns the cost for an order quantity including the commodity charge. The slot is
		/// chosen by testing slots 8 down to 2 for the first whose quantity the order reaches;
		/// otherwise slot 1's price is used, even when the order is below Quantity1. A null item is
		/// allowed and adds no commodity charge.
		/// </summary>
		public decimal GetPrice(Item item, decimal quantity)
		{
			decimal? price = null;

			// The commodity inputs default to zero when the item or its values are missing, so the
			// result is then just the slot's price.
			decimal commodityPrice = 0;
			if (item != null)
			{
				if (item.CommodityPrice != null)
					commodityPrice = item.CommodityPrice.Value;
			}

			decimal commodityPercentage = 0;
			if (item != null)
			{
				if (item.CommodityPercentage != null)
					commodityPercentage = item.CommodityPercentage.Value;
			}

			// A null slot quantity never matches, because the lifted comparison is false. Example
			// with slots (1, 10), (10, 9), (100, 8) and a charge of 3: quantity 25 skips slots 8
			// to 3 and matches slot 2, giving 9 + 3 = 12. Quantity 0.5 falls to slot 1, giving 13.
			if (quantity >= Quantity8 && Quantity8 != null)
				price = Price8;
			else if (quantity >= Quantity7 && Quantity7 != null)
				price = Price7;
			else if (quantity >= Quantity6 && Quantity6 != null)
				price = Price6;
			else if (quantity >= Quantity5 && Quantity5 != null)
				price = Price5;
			else if (quantity >= Quantity4 && Quantity4 != null)
				price = Price4;
			else if (quantity >= Quantity3 && Quantity3 != null)
				price = Price3;
			else if (quantity >= Quantity2 && Quantity2 != null)
				price = Price2;
			else
				price = Price1;

			// If the chosen slot has no price the result is 0; the lookup does not fall back to a
			// lower slot.
			if (price != null)
				return price.Value + (commodityPrice * (1 + (commodityPercentage / 100)));
			else
				return 0;


		}

		/// <summary>
		/// Returns the stored sell price for an order quantity, using the same slot selection as
		/// GetPrice. No item is needed, and no commodity charge is added, because
		/// CalculateBreakOuts already includes it in the sell prices it computes.
		/// </summary>
		public decimal GetSellPrice(decimal quantity)
		{
			decimal? price = null;

			// Tested from slot 8 down, so the highest qualifying break is found only when
			// quantities ascend, as SortBreakOuts leaves them. A null quantity never matches.
			if (quantity >= Quantity8 && Quantity8 != null)
				price = SellPrice8;
			else if (quantity >= Quantity7 && Quantity7 != null)
				price = SellPrice7;
			else if (quantity >= Quantity6 && Quantity6 != null)
				price = SellPrice6;
			else if (quantity >= Quantity5 && Quantity5 != null)
				price = SellPrice5;
			else if (quantity >= Quantity4 && Quantity4 != null)
				price = SellPrice4;
			else if (quantity >= Quantity3 && Quantity3 != null)
				price = SellPrice3;
			else if (quantity >= Quantity2 && Quantity2 != null)
				price = SellPrice2;
			else
				price = SellPrice1;

			// A chosen slot without a sell price yields 0 rather than the price of another slot.
			if (price != null)
				return price.Value;
			else
				return 0;
		}
		#endregion
	}
}
