#pragma warning disable 1591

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
	/// Business Entity Class for ItemSerialNumber
	/// 
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ItemSerialNumber")]
	public class ItemSerialNumber : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		public override int Id
		{
			get
			{
				return ItemSerialNumberPK;
			}
			set
			{
				ItemSerialNumberPK = (int)value;
			}
		}
		
		public bool SelectItem { get; set; }
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ItemSerialNumberPK;
		
		private System.Nullable<int> _CustomerFK;
		
		private System.Nullable<int> _ItemFK;
		
		private System.Nullable<int> _InvoiceLineFK;
		
		private System.Nullable<int> _StateFK;
		
		private System.Nullable<int> _CountryFK;
		
		private string _SerialNumber;
		
		private string _LotNumber;
		
		private string _WorkOrderNumber;
		
		private string _InvoiceNumber;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<System.DateTime> _PurchaseDate;
		
		private System.Nullable<System.DateTime> _WarrantyDate;
		
		private string _Notes;
		
		private string _WarrantyNotes;
		
		private string _EndUser;
		
		private string _Address1;
		
		private string _Address2;
		
		private string _AddressAlt;
		
		private string _AddressCity;
		
		private string _AddressZipCode;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Country> _Country;
		
		private EntityRef<InvoiceLine> _InvoiceLine;
		
		private EntityRef<Item> _Item;
		
		private EntityRef<Party> _Party;
		
		private EntityRef<State> _State;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ItemSerialNumber"/> class.
		/// </summary>
		public ItemSerialNumber()
		{
			this._Country = default(EntityRef<Country>);
			this._InvoiceLine = default(EntityRef<InvoiceLine>);
			this._Item = default(EntityRef<Item>);
			this._Party = default(EntityRef<Party>);
			this._State = default(EntityRef<State>);
		}
		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemSerialNumberPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ItemSerialNumberPK
		{
			get
			{
				return this._ItemSerialNumberPK;
			}
			set
			{
				if ((this._ItemSerialNumberPK != value))
				{
					this.SendPropertyChanging();
					this._ItemSerialNumberPK = value;
					this.SendPropertyChanged("ItemSerialNumberPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerFK
		{
			get
			{
				return this._CustomerFK;
			}
			set
			{
				if ((this._CustomerFK != value))
				{
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerFK = value;
					this.SendPropertyChanged("CustomerFK");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> InvoiceLineFK
		{
			get
			{
				return this._InvoiceLineFK;
			}
			set
			{
				if ((this._InvoiceLineFK != value))
				{
					if (this._InvoiceLine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InvoiceLineFK = value;
					this.SendPropertyChanged("InvoiceLineFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StateFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> StateFK
		{
			get
			{
				return this._StateFK;
			}
			set
			{
				if ((this._StateFK != value))
				{
					if (this._State.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StateFK = value;
					this.SendPropertyChanged("StateFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountryFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CountryFK
		{
			get
			{
				return this._CountryFK;
			}
			set
			{
				if ((this._CountryFK != value))
				{
					if (this._Country.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CountryFK = value;
					this.SendPropertyChanged("CountryFK");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._SerialNumber = value;
					this.SendPropertyChanged("SerialNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LotNumber", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string LotNumber
		{
			get
			{
				return this._LotNumber;
			}
			set
			{
				if ((this._LotNumber != value))
				{
					this.SendPropertyChanging();
					this._LotNumber = value;
					this.SendPropertyChanged("LotNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string WorkOrderNumber
		{
			get
			{
				return this._WorkOrderNumber;
			}
			set
			{
				if ((this._WorkOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderNumber = value;
					this.SendPropertyChanged("WorkOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string InvoiceNumber
		{
			get
			{
				return this._InvoiceNumber;
			}
			set
			{
				if ((this._InvoiceNumber != value))
				{
					this.SendPropertyChanging();
					this._InvoiceNumber = value;
					this.SendPropertyChanged("InvoiceNumber");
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
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PurchaseDate
		{
			get
			{
				return this._PurchaseDate;
			}
			set
			{
				if ((this._PurchaseDate != value))
				{
					this.SendPropertyChanging();
					this._PurchaseDate = value;
					this.SendPropertyChanged("PurchaseDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarrantyDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> WarrantyDate
		{
			get
			{
				return this._WarrantyDate;
			}
			set
			{
				if ((this._WarrantyDate != value))
				{
					this.SendPropertyChanging();
					this._WarrantyDate = value;
					this.SendPropertyChanged("WarrantyDate");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._Notes = value;
					this.SendPropertyChanged("Notes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarrantyNotes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string WarrantyNotes
		{
			get
			{
				return this._WarrantyNotes;
			}
			set
			{
				if ((this._WarrantyNotes != value))
				{
					this.SendPropertyChanging();
					this._WarrantyNotes = value;
					this.SendPropertyChanged("WarrantyNotes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndUser", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string EndUser
		{
			get
			{
				return this._EndUser;
			}
			set
			{
				if ((this._EndUser != value))
				{
					this.SendPropertyChanging();
					this._EndUser = value;
					this.SendPropertyChanged("EndUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address1", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Address1
		{
			get
			{
				return this._Address1;
			}
			set
			{
				if ((this._Address1 != value))
				{
					this.SendPropertyChanging();
					this._Address1 = value;
					this.SendPropertyChanged("Address1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address2", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Address2
		{
			get
			{
				return this._Address2;
			}
			set
			{
				if ((this._Address2 != value))
				{
					this.SendPropertyChanging();
					this._Address2 = value;
					this.SendPropertyChanged("Address2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressAlt", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string AddressAlt
		{
			get
			{
				return this._AddressAlt;
			}
			set
			{
				if ((this._AddressAlt != value))
				{
					this.SendPropertyChanging();
					this._AddressAlt = value;
					this.SendPropertyChanged("AddressAlt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressCity", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string AddressCity
		{
			get
			{
				return this._AddressCity;
			}
			set
			{
				if ((this._AddressCity != value))
				{
					this.SendPropertyChanging();
					this._AddressCity = value;
					this.SendPropertyChanged("AddressCity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressZipCode", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string AddressZipCode
		{
			get
			{
				return this._AddressZipCode;
			}
			set
			{
				if ((this._AddressZipCode != value))
				{
					this.SendPropertyChanging();
					this._AddressZipCode = value;
					this.SendPropertyChanged("AddressZipCode");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Country_ItemSerialNumber", Storage="_Country", ThisKey="CountryFK", OtherKey="CountryPK", IsForeignKey=true)]
		public Country Country
		{
			get
			{
				return this._Country.Entity;
			}
			set
			{
				Country previousValue = this._Country.Entity;
				if (((previousValue != value) 
							|| (this._Country.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Country.Entity = null;
						previousValue.ItemSerialNumbers.Remove(this);
					}
					this._Country.Entity = value;
					if ((value != null))
					{
						value.ItemSerialNumbers.Add(this);
						this._CountryFK = value.CountryPK;
					}
					else
					{
						this._CountryFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Country");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="InvoiceLine_ItemSerialNumber", Storage="_InvoiceLine", ThisKey="InvoiceLineFK", OtherKey="InvoiceLinePK", IsForeignKey=true)]
		public InvoiceLine InvoiceLine
		{
			get
			{
				return this._InvoiceLine.Entity;
			}
			set
			{
				InvoiceLine previousValue = this._InvoiceLine.Entity;
				if (((previousValue != value) 
							|| (this._InvoiceLine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._InvoiceLine.Entity = null;
						previousValue.ItemSerialNumbers.Remove(this);
					}
					this._InvoiceLine.Entity = value;
					if ((value != null))
					{
						value.ItemSerialNumbers.Add(this);
						this._InvoiceLineFK = value.InvoiceLinePK;
					}
					else
					{
						this._InvoiceLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("InvoiceLine");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_ItemSerialNumber", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				Item previousValue = this._Item.Entity;
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Item.Entity = null;
						previousValue.ItemSerialNumbers.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.ItemSerialNumbers.Add(this);
						this._ItemFK = value.ItemPK;
					}
					else
					{
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_ItemSerialNumber", Storage="_Party", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.ItemSerialNumbers.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.ItemSerialNumbers.Add(this);
						this._CustomerFK = value.PartyPK;
					}
					else
					{
						this._CustomerFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="State_ItemSerialNumber", Storage="_State", ThisKey="StateFK", OtherKey="StatePK", IsForeignKey=true)]
		public State State
		{
			get
			{
				return this._State.Entity;
			}
			set
			{
				State previousValue = this._State.Entity;
				if (((previousValue != value) 
							|| (this._State.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._State.Entity = null;
						previousValue.ItemSerialNumbers.Remove(this);
					}
					this._State.Entity = value;
					if ((value != null))
					{
						value.ItemSerialNumbers.Add(this);
						this._StateFK = value.StatePK;
					}
					else
					{
						this._StateFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("State");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
