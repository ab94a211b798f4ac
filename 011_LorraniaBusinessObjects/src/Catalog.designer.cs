namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Catalog")]
	public class Catalog : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CatalogPK;
		
		private System.Nullable<int> _CatalogTypeFK;
		
		private System.Nullable<int> _OrganizationFK;
		
		private string _Name;
		
		private string _Description;
		
		private string _Title;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<System.DateTime> _LastUpdateDate;
		
		private System.Nullable<System.DateTime> _EffectiveStartDate;
		
		private System.Nullable<System.DateTime> _EffectiveEndDate;
		
		private string _ExternalReferenceNumber;
		
		private System.Nullable<bool> _Viewable;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<CatalogCategory> _CatalogCategories;
		
		private EntityRef<CatalogType> _CatalogType;
		
		private EntityRef<Organization> _Organization;

		public Catalog()
		{
			this._CatalogCategories = new EntitySet<CatalogCategory>(new Action<CatalogCategory>(this.attach_CatalogCategories), new Action<CatalogCategory>(this.detach_CatalogCategories));
			this._CatalogType = default(EntityRef<CatalogType>);
			this._Organization = default(EntityRef<Organization>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CatalogPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int CatalogPK
		{
			get
			{
				return this._CatalogPK;
			}
			set
			{
				if ((this._CatalogPK != value))
				{
					this.SendPropertyChanging();
					this._CatalogPK = value;
					this.SendPropertyChanged("CatalogPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CatalogTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CatalogTypeFK
		{
			get
			{
				return this._CatalogTypeFK;
			}
			set
			{
				if ((this._CatalogTypeFK != value))
				{
					if (this._CatalogType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CatalogTypeFK = value;
					this.SendPropertyChanged("CatalogTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrganizationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OrganizationFK
		{
			get
			{
				return this._OrganizationFK;
			}
			set
			{
				if ((this._OrganizationFK != value))
				{
					if (this._Organization.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OrganizationFK = value;
					this.SendPropertyChanged("OrganizationFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastUpdateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastUpdateDate
		{
			get
			{
				return this._LastUpdateDate;
			}
			set
			{
				if ((this._LastUpdateDate != value))
				{
					this.SendPropertyChanging();
					this._LastUpdateDate = value;
					this.SendPropertyChanged("LastUpdateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EffectiveStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> EffectiveStartDate
		{
			get
			{
				return this._EffectiveStartDate;
			}
			set
			{
				if ((this._EffectiveStartDate != value))
				{
					this.SendPropertyChanging();
					this._EffectiveStartDate = value;
					this.SendPropertyChanged("EffectiveStartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EffectiveEndDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> EffectiveEndDate
		{
			get
			{
				return this._EffectiveEndDate;
			}
			set
			{
				if ((this._EffectiveEndDate != value))
				{
					this.SendPropertyChanging();
					this._EffectiveEndDate = value;
					this.SendPropertyChanged("EffectiveEndDate");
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
					this.SendPropertyChanging();
					this._ExternalReferenceNumber = value;
					this.SendPropertyChanged("ExternalReferenceNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Viewable", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Viewable
		{
			get
			{
				return this._Viewable;
			}
			set
			{
				if ((this._Viewable != value))
				{
					this.SendPropertyChanging();
					this._Viewable = value;
					this.SendPropertyChanged("Viewable");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Catalog_CatalogCategory", Storage="_CatalogCategories", ThisKey="CatalogPK", OtherKey="CatalogFK")]
		public EntitySet<CatalogCategory> CatalogCategories
		{
			get
			{
				return this._CatalogCategories;
			}
			set
			{
				this._CatalogCategories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CatalogType_Catalog", Storage="_CatalogType", ThisKey="CatalogTypeFK", OtherKey="CatalogTypePK", IsForeignKey=true)]
		public CatalogType CatalogType
		{
			get
			{
				return this._CatalogType.Entity;
			}
			set
			{
				CatalogType previousValue = this._CatalogType.Entity;
				if (((previousValue != value) 
							|| (this._CatalogType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CatalogType.Entity = null;
						previousValue.Catalogs.Remove(this);
					}
					this._CatalogType.Entity = value;
					if ((value != null))
					{
						value.Catalogs.Add(this);
						this._CatalogTypeFK = value.CatalogTypePK;
					}
					else
					{
						this._CatalogTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CatalogType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Organization_Catalog", Storage="_Organization", ThisKey="OrganizationFK", OtherKey="OrganizationPK", IsForeignKey=true)]
		public Organization Organization
		{
			get
			{
				return this._Organization.Entity;
			}
			set
			{
				Organization previousValue = this._Organization.Entity;
				if (((previousValue != value) 
							|| (this._Organization.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Organization.Entity = null;
						previousValue.Catalogs.Remove(this);
					}
					this._Organization.Entity = value;
					if ((value != null))
					{
						value.Catalogs.Add(this);
						this._OrganizationFK = value.OrganizationPK;
					}
					else
					{
						this._OrganizationFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Organization");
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
		
		private void attach_CatalogCategories(CatalogCategory entity)
		{
			this.SendPropertyChanging();
			entity.Catalog = this;
		}
		
		private void detach_CatalogCategories(CatalogCategory entity)
		{
			this.SendPropertyChanging();
			entity.Catalog = null;
		}

		public override int Id
		{
			get
			{
				return this.CatalogPK;
			}
			set
			{
				this.CatalogPK = value;
			}
		}
	}
}
#pragma warning restore 1591
