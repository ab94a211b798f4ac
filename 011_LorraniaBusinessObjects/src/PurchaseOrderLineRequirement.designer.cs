namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchaseOrderLineRequirement")]
	public partial class PurchaseOrderLineRequirement : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PurchaseOrderLineRequirementPK;
		
		private System.Nullable<int> _PurchaseOrderLineFK;
		
		private System.Nullable<int> _ItemFK;
		
		private System.Nullable<int> _WorkOrderAssemblyFK;
		
		private string _WorkOrderNumber;
		
		private System.Nullable<decimal> _Quantity;
		
		private System.Nullable<decimal> _Received;
		
		private string _PartNumber;
		
		private string _Revision;
		
		private string _Description;
		
		private global::System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<PurchaseOrderReceivingLineRequirement> _PurchaseOrderReceivingLineRequirements;
		
		private EntityRef<PurchaseOrderLine> _PurchaseOrderLine;
		
		private EntityRef<Item> _Item;
		
		private EntityRef<WorkOrderAssembly> _WorkOrderAssembly;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnPurchaseOrderLineRequirementPKChanging(int value);
		partial void OnPurchaseOrderLineRequirementPKChanged();
		partial void OnPurchaseOrderLineFKChanging(System.Nullable<int> value);
		partial void OnPurchaseOrderLineFKChanged();
		partial void OnItemFKChanging(System.Nullable<int> value);
		partial void OnItemFKChanged();
		partial void OnWorkOrderAssemblyFKChanging(System.Nullable<int> value);
		partial void OnWorkOrderAssemblyFKChanged();
		partial void OnWorkOrderNumberChanging(string value);
		partial void OnWorkOrderNumberChanged();
		partial void OnQuantityChanging(System.Nullable<decimal> value);
		partial void OnQuantityChanged();
		partial void OnReceivedChanging(System.Nullable<decimal> value);
		partial void OnReceivedChanged();
		partial void OnPartNumberChanging(string value);
		partial void OnPartNumberChanged();
		partial void OnRevisionChanging(string value);
		partial void OnRevisionChanged();
		partial void OnDescriptionChanging(string value);
		partial void OnDescriptionChanged();
		partial void OnLastAccessChanging(global::System.Data.Linq.Binary value);
		partial void OnLastAccessChanged();
		partial void OnPurchaseOrderLineChanging(PurchaseOrderLine value);
		partial void OnPurchaseOrderLineChanged();
		partial void OnItemChanging(Item value);
		partial void OnItemChanged();
		partial void OnWorkOrderAssemblyChanging(WorkOrderAssembly value);
		partial void OnWorkOrderAssemblyChanged();
		#endregion

		public PurchaseOrderLineRequirement()
		{
			this._PurchaseOrderReceivingLineRequirements = new EntitySet<PurchaseOrderReceivingLineRequirement>(new Action<PurchaseOrderReceivingLineRequirement>(this.attach_PurchaseOrderReceivingLineRequirements), new Action<PurchaseOrderReceivingLineRequirement>(this.detach_PurchaseOrderReceivingLineRequirements));
			this._PurchaseOrderLine = default(EntityRef<PurchaseOrderLine>);
			this._Item = default(EntityRef<Item>);
			this._WorkOrderAssembly = default(EntityRef<WorkOrderAssembly>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderLineRequirementPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PurchaseOrderLineRequirementPK
		{
			get
			{
				return this._PurchaseOrderLineRequirementPK;
			}
			set
			{
				if ((this._PurchaseOrderLineRequirementPK != value))
				{
					this.OnPurchaseOrderLineRequirementPKChanging(value);
					this.SendPropertyChanging();
					this._PurchaseOrderLineRequirementPK = value;
					this.SendPropertyChanged("PurchaseOrderLineRequirementPK");
					this.OnPurchaseOrderLineRequirementPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderLineFK
		{
			get
			{
				return this._PurchaseOrderLineFK;
			}
			set
			{
				if ((this._PurchaseOrderLineFK != value))
				{
					if (this._PurchaseOrderLine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPurchaseOrderLineFKChanging(value);
					this.SendPropertyChanging();
					this._PurchaseOrderLineFK = value;
					this.SendPropertyChanged("PurchaseOrderLineFK");
					this.OnPurchaseOrderLineFKChanged();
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
					this.OnItemFKChanging(value);
					this.SendPropertyChanging();
					this._ItemFK = value;
					this.SendPropertyChanged("ItemFK");
					this.OnItemFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderAssemblyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderAssemblyFK
		{
			get
			{
				return this._WorkOrderAssemblyFK;
			}
			set
			{
				if ((this._WorkOrderAssemblyFK != value))
				{
					if (this._WorkOrderAssembly.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWorkOrderAssemblyFKChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderAssemblyFK = value;
					this.SendPropertyChanged("WorkOrderAssemblyFK");
					this.OnWorkOrderAssemblyFKChanged();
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
					this.OnWorkOrderNumberChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderNumber = value;
					this.SendPropertyChanged("WorkOrderNumber");
					this.OnWorkOrderNumberChanged();
				}
			}
		}
		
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
					this.OnQuantityChanging(value);
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
					this.OnQuantityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Received", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Received
		{
			get
			{
				return this._Received;
			}
			set
			{
				if ((this._Received != value))
				{
					this.OnReceivedChanging(value);
					this.SendPropertyChanging();
					this._Received = value;
					this.SendPropertyChanged("Received");
					this.OnReceivedChanged();
				}
			}
		}
		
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
					this.OnPartNumberChanging(value);
					this.SendPropertyChanging();
					this._PartNumber = value;
					this.SendPropertyChanged("PartNumber");
					this.OnPartNumberChanged();
				}
			}
		}
		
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
					this.OnRevisionChanging(value);
					this.SendPropertyChanging();
					this._Revision = value;
					this.SendPropertyChanged("Revision");
					this.OnRevisionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary LastAccess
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderLineRequirement_PurchaseOrderReceivingLineRequirement", Storage="_PurchaseOrderReceivingLineRequirements", ThisKey="PurchaseOrderLineRequirementPK", OtherKey="PurchaseOrderLineRequirementFK")]
		public EntitySet<PurchaseOrderReceivingLineRequirement> PurchaseOrderReceivingLineRequirements
		{
			get
			{
				return this._PurchaseOrderReceivingLineRequirements;
			}
			set
			{
				this._PurchaseOrderReceivingLineRequirements.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderLine_PurchaseOrderLineRequirement", Storage="_PurchaseOrderLine", ThisKey="PurchaseOrderLineFK", OtherKey="PurchaseOrderLinePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public PurchaseOrderLine PurchaseOrderLine
		{
			get
			{
				return this._PurchaseOrderLine.Entity;
			}
			set
			{
				PurchaseOrderLine previousValue = this._PurchaseOrderLine.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrderLine.HasLoadedOrAssignedValue == false)))
				{
					this.OnPurchaseOrderLineChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PurchaseOrderLine.Entity = null;
						previousValue.PurchaseOrderLineRequirements.Remove(this);
					}
					this._PurchaseOrderLine.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrderLineRequirements.Add(this);
						this._PurchaseOrderLineFK = value.PurchaseOrderLinePK;
					}
					else
					{
						this._PurchaseOrderLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrderLine");
					this.OnPurchaseOrderLineChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_PurchaseOrderLineRequirement", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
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
					this.OnItemChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Item.Entity = null;
						previousValue.PurchaseOrderLineRequirements.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrderLineRequirements.Add(this);
						this._ItemFK = value.ItemPK;
					}
					else
					{
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
					this.OnItemChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderAssembly_PurchaseOrderLineRequirement", Storage="_WorkOrderAssembly", ThisKey="WorkOrderAssemblyFK", OtherKey="WorkOrderAssemblyPK", IsForeignKey=true)]
		public WorkOrderAssembly WorkOrderAssembly
		{
			get
			{
				return this._WorkOrderAssembly.Entity;
			}
			set
			{
				WorkOrderAssembly previousValue = this._WorkOrderAssembly.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderAssembly.HasLoadedOrAssignedValue == false)))
				{
					this.OnWorkOrderAssemblyChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderAssembly.Entity = null;
						previousValue.PurchaseOrderLineRequirements.Remove(this);
					}
					this._WorkOrderAssembly.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrderLineRequirements.Add(this);
						this._WorkOrderAssemblyFK = value.WorkOrderAssemblyPK;
					}
					else
					{
						this._WorkOrderAssemblyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderAssembly");
					this.OnWorkOrderAssemblyChanged();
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
		
		private void attach_PurchaseOrderReceivingLineRequirements(PurchaseOrderReceivingLineRequirement entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrderLineRequirement = this;
		}
		
		private void detach_PurchaseOrderReceivingLineRequirements(PurchaseOrderReceivingLineRequirement entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrderLineRequirement = null;
		}

        public override int Id
        {
            get
            {
                return this.PurchaseOrderLineRequirementPK;
            }
            set
            {
                this.PurchaseOrderLineRequirementPK = value;
            }
        }
    }
}
#pragma warning restore 1591
