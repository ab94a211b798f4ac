namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
    using CysaVio;
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchaseOrderRequestStatus")]
	public class PurchaseOrderRequestStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _PurchaseOrderRequestStatusPK;
		
		private string _Code;
		
		private string _Description;
		
		private Binary _LastAccess;
		
		private EntitySet<PurchaseOrderRequest> _PurchaseOrderRequests;

		public override int Id
		{
			get
			{
				return this.PurchaseOrderRequestStatusPK;
			}
			set
			{
				this.PurchaseOrderRequestStatusPK = value;
			}
		}
		
		public PurchaseOrderRequestStatus()
		{
			this._PurchaseOrderRequests = new EntitySet<PurchaseOrderRequest>(new Action<PurchaseOrderRequest>(this.attach_PurchaseOrderRequests), new Action<PurchaseOrderRequest>(this.detach_PurchaseOrderRequests));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderRequestStatusPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PurchaseOrderRequestStatusPK
		{
			get
			{
				return this._PurchaseOrderRequestStatusPK;
			}
			set
			{
				if ((this._PurchaseOrderRequestStatusPK != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderRequestStatusPK = value;
					this.SendPropertyChanged("PurchaseOrderRequestStatusPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderRequestStatus_PurchaseOrderRequest", Storage="_PurchaseOrderRequests", ThisKey="PurchaseOrderRequestStatusPK", OtherKey="StatusFK")]
		public EntitySet<PurchaseOrderRequest> PurchaseOrderRequests
		{
			get
			{
				return this._PurchaseOrderRequests;
			}
			set
			{
				this._PurchaseOrderRequests.Assign(value);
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
        
        private void attach_PurchaseOrderRequests(PurchaseOrderRequest entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrderRequestStatus = this;
		}
		
		private void detach_PurchaseOrderRequests(PurchaseOrderRequest entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrderRequestStatus = null;
		}
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
