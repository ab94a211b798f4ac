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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchaseOrderSupplier")]
	public partial class PurchaseOrderSupplier : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _PurchaseOrderSupplierPK;
		
		private System.Nullable<int> _PurchaseOrderBidStatusFK;
		
		private System.Nullable<int> _ContactFK;
		
		private System.Nullable<int> _PurchaseOrderFK;
		
		private System.Nullable<int> _SupplierFK;
		
		private System.Nullable<bool> _IsUsed;
		
		private System.Nullable<System.DateTime> _DateEmailSent;
		
		private string _Comment;
		
		private global::System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Party> _Party;
		
		private EntityRef<PurchaseOrder> _PurchaseOrder;
		
		private EntityRef<PurchaseOrderBidStatus> _PurchaseOrderBidStatus;
		
		private EntityRef<Party> _Party1;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnPurchaseOrderSupplierPKChanging(int value);
    partial void OnPurchaseOrderSupplierPKChanged();
    partial void OnPurchaseOrderBidStatusFKChanging(System.Nullable<int> value);
    partial void OnPurchaseOrderBidStatusFKChanged();
    partial void OnContactFKChanging(System.Nullable<int> value);
    partial void OnContactFKChanged();
    partial void OnPurchaseOrderFKChanging(System.Nullable<int> value);
    partial void OnPurchaseOrderFKChanged();
    partial void OnSupplierFKChanging(System.Nullable<int> value);
    partial void OnSupplierFKChanged();
    partial void OnIsUsedChanging(System.Nullable<bool> value);
    partial void OnIsUsedChanged();
    partial void OnDateEmailSentChanging(System.Nullable<System.DateTime> value);
    partial void OnDateEmailSentChanged();
    partial void OnCommentChanging(string value);
    partial void OnCommentChanged();
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion

public override int Id{
 get { return PurchaseOrderSupplierPK; }
 set { PurchaseOrderSupplierPK = value; }
}

public Party Contact {
    get { return Party; }
    set { Party = value; }
}

public Party Supplier {
    get { return Party1; }
    set { Party1 = value; }
}

		public PurchaseOrderSupplier()
		{
			this._Party = default(EntityRef<Party>);
			this._PurchaseOrder = default(EntityRef<PurchaseOrder>);
			this._PurchaseOrderBidStatus = default(EntityRef<PurchaseOrderBidStatus>);
			this._Party1 = default(EntityRef<Party>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderSupplierPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PurchaseOrderSupplierPK
		{
			get
			{
				return this._PurchaseOrderSupplierPK;
			}
			set
			{
				if ((this._PurchaseOrderSupplierPK != value))
				{
					this.OnPurchaseOrderSupplierPKChanging(value);
					this.SendPropertyChanging();
					this._PurchaseOrderSupplierPK = value;
					this.SendPropertyChanged("PurchaseOrderSupplierPK");
					this.OnPurchaseOrderSupplierPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderBidStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderBidStatusFK
		{
			get
			{
				return this._PurchaseOrderBidStatusFK;
			}
			set
			{
				if ((this._PurchaseOrderBidStatusFK != value))
				{
					if (this._PurchaseOrderBidStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPurchaseOrderBidStatusFKChanging(value);
					this.SendPropertyChanging();
					this._PurchaseOrderBidStatusFK = value;
					this.SendPropertyChanged("PurchaseOrderBidStatusFK");
					this.OnPurchaseOrderBidStatusFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ContactFK
		{
			get
			{
				return this._ContactFK;
			}
			set
			{
				if ((this._ContactFK != value))
				{
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnContactFKChanging(value);
					this.SendPropertyChanging();
					this._ContactFK = value;
					this.SendPropertyChanged("ContactFK");
					this.OnContactFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderFK
		{
			get
			{
				return this._PurchaseOrderFK;
			}
			set
			{
				if ((this._PurchaseOrderFK != value))
				{
					if (this._PurchaseOrder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPurchaseOrderFKChanging(value);
					this.SendPropertyChanging();
					this._PurchaseOrderFK = value;
					this.SendPropertyChanged("PurchaseOrderFK");
					this.OnPurchaseOrderFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SupplierFK
		{
			get
			{
				return this._SupplierFK;
			}
			set
			{
				if ((this._SupplierFK != value))
				{
					if (this._Party1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSupplierFKChanging(value);
					this.SendPropertyChanging();
					this._SupplierFK = value;
					this.SendPropertyChanged("SupplierFK");
					this.OnSupplierFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsUsed", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> IsUsed
		{
			get
			{
				return this._IsUsed;
			}
			set
			{
				if ((this._IsUsed != value))
				{
					this.OnIsUsedChanging(value);
					this.SendPropertyChanging();
					this._IsUsed = value;
					this.SendPropertyChanged("IsUsed");
					this.OnIsUsedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateEmailSent", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateEmailSent
		{
			get
			{
				return this._DateEmailSent;
			}
			set
			{
				if ((this._DateEmailSent != value))
				{
					this.OnDateEmailSentChanging(value);
					this.SendPropertyChanging();
					this._DateEmailSent = value;
					this.SendPropertyChanged("DateEmailSent");
					this.OnDateEmailSentChanged();
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseOrderSupplier", Storage="_Party", ThisKey="ContactFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.PurchaseOrderSuppliers.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrderSuppliers.Add(this);
						this._ContactFK = value.PartyPK;
					}
					else
					{
						this._ContactFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrder_PurchaseOrderSupplier", Storage="_PurchaseOrder", ThisKey="PurchaseOrderFK", OtherKey="PurchaseOrderPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public PurchaseOrder PurchaseOrder
		{
			get
			{
				return this._PurchaseOrder.Entity;
			}
			set
			{
				PurchaseOrder previousValue = this._PurchaseOrder.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PurchaseOrder.Entity = null;
						previousValue.PurchaseOrderSuppliers.Remove(this);
					}
					this._PurchaseOrder.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrderSuppliers.Add(this);
						this._PurchaseOrderFK = value.PurchaseOrderPK;
					}
					else
					{
						this._PurchaseOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderBidStatus_PurchaseOrderSupplier", Storage="_PurchaseOrderBidStatus", ThisKey="PurchaseOrderBidStatusFK", OtherKey="PurchaseOrderBidStatusPK", IsForeignKey=true)]
		public PurchaseOrderBidStatus PurchaseOrderBidStatus
		{
			get
			{
				return this._PurchaseOrderBidStatus.Entity;
			}
			set
			{
				PurchaseOrderBidStatus previousValue = this._PurchaseOrderBidStatus.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrderBidStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PurchaseOrderBidStatus.Entity = null;
						previousValue.PurchaseOrderSuppliers.Remove(this);
					}
					this._PurchaseOrderBidStatus.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrderSuppliers.Add(this);
						this._PurchaseOrderBidStatusFK = value.PurchaseOrderBidStatusPK;
					}
					else
					{
						this._PurchaseOrderBidStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrderBidStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseOrderSupplier1", Storage="_Party1", ThisKey="SupplierFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.PurchaseOrderSuppliers1.Remove(this);
					}
					this._Party1.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrderSuppliers1.Add(this);
						this._SupplierFK = value.PartyPK;
					}
					else
					{
						this._SupplierFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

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
