/*
 * Maps one row of the dbo.PurchaseRFQSupplierLine table to an object that LINQ to SQL can load,
 * track and save. Every column setter ignores a value equal to the current one; otherwise it
 * raises PropertyChanging before the write and PropertyChanged with the property name after it,
 * which is how a change-tracking DataContext learns of the edit. The Item and PurchaseRFQSupplier
 * references live in EntityRef fields and are kept in step with the ItemFK and
 * PurchaseRFQSupplierFK key fields. Setting a reference also moves this line between the parents'
 * PurchaseRFQSupplierLines collections. The LastAccess version column is read back from the
 * database after each insert or update, and Id exposes the primary key through BusinessEntityBase.
 */
namespace Lorrania.BusinessObjects 
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Every column below uses UpdateCheck.Never, and LastAccess is marked IsVersion. So when an
	/// update or delete is submitted, the optimistic concurrency check compares only the row
	/// version, not the individual column values.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchaseRFQSupplierLine")]
	public class PurchaseRFQSupplierLine : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is reused by every setter, so no
		/// PropertyChanging event ever says which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Database identity value. It is zero on a new line until an insert is submitted and the
		/// generated key is copied back.
		/// </summary>
		private int _PurchaseRFQSupplierLinePK;

		/// <summary>
		/// Must agree with _PurchaseRFQSupplier. It is written directly by the PurchaseRFQSupplier
		/// setter, and its own setter refuses changes once that reference is loaded or assigned.
		/// </summary>
		private System.Nullable<int> _PurchaseRFQSupplierFK;

		private System.Nullable<int> _ItemFK;

		/// <summary>
		/// A plain nullable number with no association declared in this class. Nothing here links
		/// it to another entity.
		/// </summary>
		private System.Nullable<int> _PurchaseRFQLine;

		private string _PartNumber;

		private string _Revision;

		private string _Description;

		/// <summary>
		/// The stock sizes are decimal(15,5): up to ten digits before the point and five after.
		/// </summary>
		private System.Nullable<decimal> _StockWidth;

		private System.Nullable<decimal> _StockLength;

		private string _ExternalReferenceNumber;

		private string _Comment;

		/// <summary>
		/// Eight numbered quantity and price pairs. Quantities are decimal(15,3), so 12 digits
		/// before the point and 3 after. Prices are decimal(17,5), so 12 before and 5 after.
		/// </summary>
		private System.Nullable<decimal> _Quantity1;

		private System.Nullable<decimal> _Price1;

		private System.Nullable<decimal> _Quantity2;

		private System.Nullable<decimal> _Price2;

		private System.Nullable<decimal> _Quantity3;

		private System.Nullable<decimal> _Price3;

		private System.Nullable<decimal> _Quantity4;

		private System.Nullable<decimal> _Price4;

		private System.Nullable<decimal> _Quantity5;

		private System.Nullable<decimal> _Price5;

		private System.Nullable<decimal> _Quantity6;

		private System.Nullable<decimal> _Price6;

		private System.Nullable<decimal> _Quantity7;

		private System.Nullable<decimal> _Price7;

		private System.Nullable<decimal> _Quantity8;

		private System.Nullable<decimal> _Price8;

		private System.Data.Linq.Binary _LastAccess;

		/// <summary>
		/// Starts as a default EntityRef with no loaded or assigned value. While it stays in that
		/// state, ItemFK may be set freely.
		/// </summary>
		private EntityRef<Item> _Item;

		private EntityRef<PurchaseRFQSupplier> _PurchaseRFQSupplier;

		public PurchaseRFQSupplierLine()
		{
			// Both references begin empty, so HasLoadedOrAssignedValue is false until the first
			// assignment through the Item or PurchaseRFQSupplier property.
			this._Item = default(EntityRef<Item>);
			this._PurchaseRFQSupplier = default(EntityRef<PurchaseRFQSupplier>);
		}
		
		/// <summary>
		/// IsDbGenerated means the value is not sent on insert. AutoSync.OnInsert copies the
		/// identity the database assigns back into this field after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseRFQSupplierLinePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PurchaseRFQSupplierLinePK
		{
			get
			{
				return this._PurchaseRFQSupplierLinePK;
			}
			set
			{
				// The equality test stops a repeated assignment from raising events, so a tracker
				// does not mark the row as changed when the value is unchanged.
				if ((this._PurchaseRFQSupplierLinePK != value))
				{

					// Raised before the field changes so that a listening tracker can record the
					// original values first. Reversing the order would lose the old value.
					this.SendPropertyChanging();
					this._PurchaseRFQSupplierLinePK = value;
					this.SendPropertyChanged("PurchaseRFQSupplierLinePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseRFQSupplierFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseRFQSupplierFK
		{
			get
			{
				return this._PurchaseRFQSupplierFK;
			}
			set
			{
				if ((this._PurchaseRFQSupplierFK != value))
				{
					// Once the supplier reference has been loaded or assigned, the raw key cannot
					// be changed on its own, or key and object would disagree. A different
					// supplier must be set through the PurchaseRFQSupplier property.
					if (this._PurchaseRFQSupplier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PurchaseRFQSupplierFK = value;
					this.SendPropertyChanged("PurchaseRFQSupplierFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemFK
		{
			get
			{
				return this._ItemFK;
			}
			set
			{
				if ((this._ItemFK != value))
				{
					// The same rule holds for Item: after the reference is loaded or assigned,
					// ItemFK changes only through the Item property.
					if (this._Item.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ItemFK = value;
					this.SendPropertyChanged("ItemFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseRFQLine", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseRFQLine
		{
			get
			{
				return this._PurchaseRFQLine;
			}
			set
			{
				if ((this._PurchaseRFQLine != value))
				{
					this.SendPropertyChanging();
					this._PurchaseRFQLine = value;
					this.SendPropertyChanged("PurchaseRFQLine");
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 100 characters, but the setter does not check the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PartNumber
		{
			get
			{
				return this._PartNumber;
			}
			set
			{
				if ((this._PartNumber != value))
				{
					this.SendPropertyChanging();
					this._PartNumber = value;
					this.SendPropertyChanged("PartNumber");
				}
			}
		}
		
		/// <summary>
		/// Revision is limited to 20 characters in the column. Description below allows 200, and
		/// ExternalReferenceNumber allows 50.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Revision", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Revision
		{
			get
			{
				return this._Revision;
			}
			set
			{
				if ((this._Revision != value))
				{
					this.SendPropertyChanging();
					this._Revision = value;
					this.SendPropertyChanged("Revision");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockWidth", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> StockWidth
		{
			get
			{
				return this._StockWidth;
			}
			set
			{
				if ((this._StockWidth != value))
				{
					this.SendPropertyChanging();
					this._StockWidth = value;
					this.SendPropertyChanged("StockWidth");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockLength", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> StockLength
		{
			get
			{
				return this._StockLength;
			}
			set
			{
				if ((this._StockLength != value))
				{
					this.SendPropertyChanging();
					this._StockLength = value;
					this.SendPropertyChanged("StockLength");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalReferenceNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._ExternalReferenceNumber = value;
					this.SendPropertyChanged("ExternalReferenceNumber");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX), so Comment has no practical length limit in the column.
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
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		/// <summary>
		/// Quantity1 pairs with Price1, Quantity2 with Price2, and so on. Each property is set and
		/// tracked on its own, so one field of a pair may be null while the other holds a value.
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
					this.SendPropertyChanging();
					this._Quantity1 = value;
					this.SendPropertyChanged("Quantity1");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._Price1 = value;
					this.SendPropertyChanged("Price1");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._Quantity2 = value;
					this.SendPropertyChanged("Quantity2");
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
					this.SendPropertyChanging();
					this._Price2 = value;
					this.SendPropertyChanged("Price2");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._Quantity3 = value;
					this.SendPropertyChanged("Quantity3");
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
					this.SendPropertyChanging();
					this._Price3 = value;
					this.SendPropertyChanged("Price3");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._Quantity4 = value;
					this.SendPropertyChanged("Quantity4");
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
					this.SendPropertyChanging();
					this._Price4 = value;
					this.SendPropertyChanged("Price4");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._Quantity5 = value;
					this.SendPropertyChanged("Quantity5");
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
					this.SendPropertyChanging();
					this._Price5 = value;
					this.SendPropertyChanged("Price5");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._Quantity6 = value;
					this.SendPropertyChanged("Quantity6");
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
					this.SendPropertyChanging();
					this._Price6 = value;
					this.SendPropertyChanged("Price6");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._Quantity7 = value;
					this.SendPropertyChanged("Quantity7");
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
					this.SendPropertyChanging();
					this._Price7 = value;
					this.SendPropertyChanged("Price7");
				}
			}
		}
		
		/// <summary>
		/// This is the last break. There are no further quantity or price columns, so a ninth break
		/// would need a new column pair here and in the table.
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
					this.SendPropertyChanging();
					this._Quantity8 = value;
					this.SendPropertyChanged("Quantity8");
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
					this.SendPropertyChanging();
					this._Price8 = value;
					this.SendPropertyChanged("Price8");
				}
			}
		}
		
		/// <summary>
		/// The rowversion value is produced by the database. AutoSync.Always re-reads it after
		/// every insert and update, so the stored value is the one the next concurrency check
		/// compares against.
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
		/// ThisKey and OtherKey join ItemFK to Item.ItemPK. IsForeignKey marks this line as the
		/// child side of the relation.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_PurchaseRFQSupplierLine", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				Item previousValue = this._Item.Entity;
				// The second test lets the first assignment proceed even when it equals the
				// current value. For example, setting Item to null on a new line runs the body,
				// leaves HasLoadedOrAssignedValue true and ItemFK null, and after that the ItemFK
				// setter throws on any change.
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If the parent's collection sets
						// Item back on this line during removal, the setter then sees the stored
						// null equal to the new null and returns without recursing.
						this._Item.Entity = null;
						previousValue.PurchaseRFQSupplierLines.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						// The line joins the new parent's collection before the key is copied, so
						// both sides of the relation point at each other.
						value.PurchaseRFQSupplierLines.Add(this);
						// The key is written to the field directly, because the ItemFK setter
						// would now throw on the assigned reference. As a result, no separate
						// ItemFK change event is raised.
						this._ItemFK = value.ItemPK;
					}
					else
					{
						// Clearing the reference also clears the key, so a null Item always leaves
						// ItemFK null.
						this._ItemFK = default(Nullable<int>);
					}
					// Only the "Item" name is reported, even though ItemFK may have changed as
					// well.
					this.SendPropertyChanged("Item");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseRFQSupplier_PurchaseRFQSupplierLine", Storage="_PurchaseRFQSupplier", ThisKey="PurchaseRFQSupplierFK", OtherKey="PurchaseRFQSupplierPK", IsForeignKey=true)]
		public PurchaseRFQSupplier PurchaseRFQSupplier
		{
			get
			{
				return this._PurchaseRFQSupplier.Entity;
			}
			set
			{
				PurchaseRFQSupplier previousValue = this._PurchaseRFQSupplier.Entity;
				// Same steps as Item: detach from the old supplier, attach to the new one, then
				// copy PurchaseRFQSupplierPK into the key field, or clear it when the value is
				// null.
				if (((previousValue != value) 
							|| (this._PurchaseRFQSupplier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PurchaseRFQSupplier.Entity = null;
						previousValue.PurchaseRFQSupplierLines.Remove(this);
					}
					this._PurchaseRFQSupplier.Entity = value;
					if ((value != null))
					{
						value.PurchaseRFQSupplierLines.Add(this);
						// Written directly for the same reason as ItemFK: the
						// PurchaseRFQSupplierFK setter would throw once the reference is assigned.
						this._PurchaseRFQSupplierFK = value.PurchaseRFQSupplierPK;
					}
					else
					{
						this._PurchaseRFQSupplierFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseRFQSupplier");
				}
			}
		}
		
		/// <summary>
		/// Declared new, so these hide same-named members of BusinessEntityBase. Because this class
		/// itself lists INotifyPropertyChanging and INotifyPropertyChanged, subscriptions made
		/// through those interfaces attach to these events.
		/// </summary>
		public new event PropertyChangingEventHandler PropertyChanging;
		public new event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Always passes the shared empty-name arguments. Listeners learn only that something on
		/// this line is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the notification is skipped, so unattached entities raise no
			// events at all.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new argument object is made for each change, carrying the property name given
				// by the caller.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#region Base Class Overridden Properties

		/// <summary>
		/// Id reads and writes the primary key. Setting Id goes through the
		/// PurchaseRFQSupplierLinePK setter, so it raises the same change events.
		/// </summary>
		public override int Id
		{
			get { return PurchaseRFQSupplierLinePK; }
			set { PurchaseRFQSupplierLinePK = value; }
		}
		#endregion
	}
}
