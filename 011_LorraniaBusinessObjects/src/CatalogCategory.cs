/*
 * Maps one row of dbo.CatalogCategory: a named category that may belong to a catalog, with items
 * filed under it through ItemCatalogCategory link rows. The category holds both the raw CatalogFK
 * and a Catalog reference. The Catalog setter keeps those two, and the catalog's own
 * CatalogCategories collection, in step, while CatalogFK may be set directly only until the
 * reference is loaded or assigned. Callbacks set or clear the CatalogCategory pointer of link rows
 * added to or removed from ItemCatalogCategories, and setters raise change events only on a real
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CatalogCategory")]
	public class CatalogCategory : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private int _CatalogCategoryPK;
		
		/// <summary>
		/// Nullable, so a category may belong to no catalog; when the Catalog setter is given null
		/// this becomes null as well.
		/// </summary>
		private System.Nullable<int> _CatalogFK;
		
		private string _Name;
		
		private string _Description;
		
		private string _ExternalReferenceNumber;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<ItemCatalogCategory> _ItemCatalogCategories;

		private EntityRef<Catalog> _Catalog;

		public CatalogCategory()
		{
			this._ItemCatalogCategories = new EntitySet<ItemCatalogCategory>(new Action<ItemCatalogCategory>(attach_ItemCatalogCategories), new Action<ItemCatalogCategory>(detach_ItemCatalogCategories));
			// An empty reference, neither loaded nor assigned, so CatalogFK can still be set
			// directly on a new object.
			this._Catalog = default(EntityRef<Catalog>);
		}

		/// <summary>
		/// Goes through CatalogCategoryPK rather than the field, so changing Id raises the same
		/// events as changing the key.
		/// </summary>
		public override int Id
		{
			get
			{
				return this.CatalogCategoryPK;
			}
			set
			{
				this.CatalogCategoryPK = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CatalogCategoryPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int CatalogCategoryPK
		{
			get
			{
				return this._CatalogCategoryPK;
			}
			set
			{
				if ((this._CatalogCategoryPK != value))
				{
					this.SendPropertyChanging();
					this._CatalogCategoryPK = value;
					this.SendPropertyChanged("CatalogCategoryPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CatalogFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CatalogFK
		{
			get
			{
				return this._CatalogFK;
			}
			set
			{
				if ((this._CatalogFK != value))
				{
					// Once Catalog has been loaded or assigned, the key may change only through
					// Catalog, so this throws; an unchanged value never reaches this check.
					if (this._Catalog.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CatalogFK = value;
					this.SendPropertyChanged("CatalogFK");
				}
			}
		}
		
		/// <summary>
		/// Required column of up to 50 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Row version used for the concurrency check, refreshed from the database after each
		/// insert and update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CatalogCategory_ItemCatalogCategory", Storage="_ItemCatalogCategories", ThisKey="CatalogCategoryPK", OtherKey="CatalogCategoryFK")]
		public EntitySet<ItemCatalogCategory> ItemCatalogCategories
		{
			get
			{
				return this._ItemCatalogCategories;
			}
			set
			{
				this._ItemCatalogCategories.Assign(value);
			}
		}
		
		/// <summary>
		/// Foreign key side of the catalog link; DeleteRule records that deleting a catalog
		/// cascades to its categories in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Catalog_CatalogCategory", Storage="_Catalog", ThisKey="CatalogFK", OtherKey="CatalogPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Catalog Catalog
		{
			get
			{
				return this._Catalog.Entity;
			}
			set
			{
				Catalog previousValue = this._Catalog.Entity;
				// The second test lets the first assignment through even when it equals the
				// current value (for example null on a new object), which marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Catalog.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, so if removal calls back into this setter with
						// null, previousValue is already null and that nested call ends without
						// doing anything.
						this._Catalog.Entity = null;
						previousValue.CatalogCategories.Remove(this);
					}
					this._Catalog.Entity = value;
					if ((value != null))
					{
						// If Add calls back with this same catalog, the value already matches and
						// the reference is assigned, so the nested call does nothing.
						value.CatalogCategories.Add(this);
						// Written to the field, not CatalogFK, because that setter would throw now
						// that the reference is assigned; assigning a catalog whose CatalogPK is 7
						// leaves CatalogFK at 7.
						this._CatalogFK = value.CatalogPK;
					}
					else
					{
						// A null catalog leaves the foreign key null too.
						this._CatalogFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Catalog");
				}
			}
		}

		/// <summary>
		/// Called when a link row joins ItemCatalogCategories; it announces the change, then points
		/// the row back at this category.
		/// </summary>
		private void attach_ItemCatalogCategories(ItemCatalogCategory entity)
		{
			this.SendPropertyChanging();
			entity.CatalogCategory = this;
		}
		
		/// <summary>
		/// Clears the link row's category when it leaves the set.
		/// </summary>
		private void detach_ItemCatalogCategories(ItemCatalogCategory entity)
		{
			this.SendPropertyChanging();
			entity.CatalogCategory = null;
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Uses the shared empty-name arguments, so listeners are not told which property is
		/// changing.
		/// </summary>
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

		/// <summary>
		/// Shared by all categories and reused on every PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
