namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
    using CysaVio;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchaseOrderReceivingLineRequirement")]
	public class PurchaseOrderReceivingLineRequirement : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{

		private int _PurchaseOrderReceivingLineRequirementPK;
		
		private System.Nullable<int> _PurchaseOrderReceivingLineFK;
		
		private System.Nullable<int> _PurchaseOrderLineRequirementFK;
		
		private System.Nullable<int> _ItemFK;
		
		private System.Nullable<int> _WorkOrderAssemblyFK;
		
		private string _WorkOrderNumber;
		
		private System.Nullable<decimal> _Quantity;
		
		private System.Nullable<decimal> _Received;
		
		private string _PartNumber;
		
		private string _Revision;
		
		private string _Description;
		
		private Binary _LastAccess;
		
		private EntityRef<Item> _Item;
		
		private EntityRef<PurchaseOrderLineRequirement> _PurchaseOrderLineRequirement;
		
		private EntityRef<PurchaseOrderReceivingLine> _PurchaseOrderReceivingLine;

		public PurchaseOrderReceivingLineRequirement()
		{
			this._Item = default(EntityRef<Item>);
			this._PurchaseOrderLineRequirement = default(EntityRef<PurchaseOrderLineRequirement>);
			this._PurchaseOrderReceivingLine = default(EntityRef<PurchaseOrderReceivingLine>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderReceivingLineRequirementPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PurchaseOrderReceivingLineRequirementPK
		{
			get
			{
				return this._PurchaseOrderReceivingLineRequirementPK;
			}
			set
			{
				if ((this._PurchaseOrderReceivingLineRequirementPK != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderReceivingLineRequirementPK = value;
					this.SendPropertyChanged("PurchaseOrderReceivingLineRequirementPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderReceivingLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderReceivingLineFK
		{
			get
			{
				return this._PurchaseOrderReceivingLineFK;
			}
			set
			{
				if ((this._PurchaseOrderReceivingLineFK != value))
				{
					if (this._PurchaseOrderReceivingLine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PurchaseOrderReceivingLineFK = value;
					this.SendPropertyChanged("PurchaseOrderReceivingLineFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderLineRequirementFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderLineRequirementFK
		{
			get
			{
				return this._PurchaseOrderLineRequirementFK;
			}
			set
			{
				if ((this._PurchaseOrderLineRequirementFK != value))
				{
					if (this._PurchaseOrderLineRequirement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PurchaseOrderLineRequirementFK = value;
					this.SendPropertyChanged("PurchaseOrderLineRequirementFK");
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
					this.SendPropertyChanging();
					this._WorkOrderAssemblyFK = value;
					this.SendPropertyChanged("WorkOrderAssemblyFK");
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
					this.SendPropertyChanging();
					this._Received = value;
					this.SendPropertyChanged("Received");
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
					this.SendPropertyChanging();
					this._PartNumber = value;
					this.SendPropertyChanged("PartNumber");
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
					this.SendPropertyChanging();
					this._Revision = value;
					this.SendPropertyChanged("Revision");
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
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_PurchaseOrderReceivingLineRequirement", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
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
						previousValue.PurchaseOrderReceivingLineRequirements.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrderReceivingLineRequirements.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderLineRequirement_PurchaseOrderReceivingLineRequirement", Storage="_PurchaseOrderLineRequirement", ThisKey="PurchaseOrderLineRequirementFK", OtherKey="PurchaseOrderLineRequirementPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public PurchaseOrderLineRequirement PurchaseOrderLineRequirement
		{
			get
			{
				return this._PurchaseOrderLineRequirement.Entity;
			}
			set
			{
				PurchaseOrderLineRequirement previousValue = this._PurchaseOrderLineRequirement.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrderLineRequirement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PurchaseOrderLineRequirement.Entity = null;
						previousValue.PurchaseOrderReceivingLineRequirements.Remove(this);
					}
					this._PurchaseOrderLineRequirement.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrderReceivingLineRequirements.Add(this);
						this._PurchaseOrderLineRequirementFK = value.PurchaseOrderLineRequirementPK;
					}
					else
					{
						this._PurchaseOrderLineRequirementFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrderLineRequirement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderReceivingLine_PurchaseOrderReceivingLineRequirement", Storage="_PurchaseOrderReceivingLine", ThisKey="PurchaseOrderReceivingLineFK", OtherKey="PurchaseOrderReceivingLinePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public PurchaseOrderReceivingLine PurchaseOrderReceivingLine
		{
			get
			{
				return this._PurchaseOrderReceivingLine.Entity;
			}
			set
			{
				PurchaseOrderReceivingLine previousValue = this._PurchaseOrderReceivingLine.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrderReceivingLine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PurchaseOrderReceivingLine.Entity = null;
						previousValue.PurchaseOrderReceivingLineRequirements.Remove(this);
					}
					this._PurchaseOrderReceivingLine.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrderReceivingLineRequirements.Add(this);
						this._PurchaseOrderReceivingLineFK = value.PurchaseOrderReceivingLinePK;
					}
					else
					{
						this._PurchaseOrderReceivingLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrderReceivingLine");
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

        static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public override int Id
		{
			get
			{
				return this.PurchaseOrderReceivingLineRequirementPK;
			}
			set
			{
				this.PurchaseOrderReceivingLineRequirementPK = value;
			}
		}
	}
}
