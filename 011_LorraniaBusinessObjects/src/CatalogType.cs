/*
 * Maps one row of dbo.CatalogType, a required code and description that catalogs point to. Each
 * setter raises PropertyChanging, stores the value and raises PropertyChanged, but only when the
 * value differs. The Catalogs set is built in the constructor with attach and detach callbacks.
 * Adding a catalog to it points that catalog at this type, and removing one clears that link.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Security.Permissions;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[Table(Name="dbo.CatalogType")]
	public class CatalogType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CatalogTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private Binary _LastAccess;
		
		private EntitySet<Catalog> _Catalogs;
		
		#region Base Framework requirements - overriden
		/// <summary>
		/// Maps the base framework's Id onto CatalogTypePK, so setting Id raises the same change
		/// events.
		/// </summary>
		public override int Id
		{
			get { return CatalogTypePK; }
			set { this.CatalogTypePK = value; }
		}
		#endregion

		public CatalogType()
		{
			this._Catalogs = new EntitySet<Catalog>(new Action<Catalog>(this.attach_Catalogs), new Action<Catalog>(this.detach_Catalogs));
		}
		
		[Column(Storage="_CatalogTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int CatalogTypePK
		{
			get
			{
				return this._CatalogTypePK;
			}
			set
			{
				if ((this._CatalogTypePK != value))
				{
					this.SendPropertyChanging();
					this._CatalogTypePK = value;
					this.SendPropertyChanged("CatalogTypePK");
				}
			}
		}
		
		/// <summary>
		/// The setter accepts null, but the column is declared NOT NULL with CanBeNull false, so
		/// the database refuses a null Code.
		/// </summary>
		[Column(Storage="_Code", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[Column(Storage="_Description", DbType="NVarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Server-set row version, re-read after every insert and update; it is the only column
		/// checked for concurrency conflicts on update.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[Association(Name="CatalogType_Catalog", Storage="_Catalogs", ThisKey="CatalogTypePK", OtherKey="CatalogTypeFK")]
		public EntitySet<Catalog> Catalogs
		{
			get
			{
				return this._Catalogs;
			}
			set
			{
				// Assign replaces the contents of the existing set, so the callbacks wired in the
				// constructor keep working.
				this._Catalogs.Assign(value);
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

		/// <summary>
		/// Raises changing on this type because its set changed, then points the catalog at this
		/// type; detach below does the reverse by setting it to null.
		/// </summary>
		private void attach_Catalogs(Catalog entity)
		{
			this.SendPropertyChanging();
			entity.CatalogType = this;
		}

		private void detach_Catalogs(Catalog entity)
		{
			this.SendPropertyChanging();
			entity.CatalogType = null;
		}
	}
}
