/*
 * Maps one row of dbo.KitType, an optional code and description with a database-generated key, to
 * a LINQ to SQL object whose changes a DataContext can track and save. Each setter raises
 * PropertyChanging before and PropertyChanged after writing, and only on a real change. The Kits
 * collection's callbacks set or clear each kit's KitType, so both ends of the link stay
 * consistent.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;

namespace Lorrania.BusinessObjects 
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KitType")]
	public class KitType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance is reused for every changing event, which carries no property
		/// name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _KitTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<Kit> _Kits;
		
		public KitType()
		{
			this._Kits = new EntitySet<Kit>(new Action<Kit>(this.attach_Kits), new Action<Kit>(this.detach_Kits));
		}
		
		/// <summary>
		/// Identity column: assigned by the database and read back by AutoSync.OnInsert after
		/// insert, so it is 0 on a new object before submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KitTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int KitTypePK
		{
			get
			{
				return this._KitTypePK;
			}
			set
			{
				if ((this._KitTypePK != value))
				{
					this.SendPropertyChanging();
					this._KitTypePK = value;
					this.SendPropertyChanged("KitTypePK");
				}
			}
		}
		
		/// <summary>
		/// Nullable column of up to 20 characters; assigning a string equal to the current one
		/// raises no events, because != compares contents.
		/// </summary>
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
		
		/// <summary>
		/// Rowversion concurrency token: LINQ to SQL checks it in updates and deletes, so a stale
		/// copy fails with a conflict, and AutoSync.Always refreshes it after each save.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="KitType_Kit", Storage="_Kits", ThisKey="KitTypePK", OtherKey="KitTypeFK")]
		public EntitySet<Kit> Kits
		{
			get
			{
				return this._Kits;
			}
			set
			{
				this._Kits.Assign(value);
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
		/// Runs when a kit is added to Kits, including through Assign, and points the kit back to
		/// this type.
		/// </summary>
		private void attach_Kits(Kit entity)
		{
			this.SendPropertyChanging();
			entity.KitType = this;
		}
		
		/// <summary>
		/// Runs on removal and sets the kit's KitType to null, leaving the kit in place without a
		/// type.
		/// </summary>
		private void detach_Kits(Kit entity)
		{
			this.SendPropertyChanging();
			entity.KitType = null;
		}
		
		/// <summary>
		/// Exposes the key to the base type; the setter writes the field directly, so unlike
		/// KitTypePK it raises no change events.
		/// </summary>
		public override int Id
		{
			get
			{
				return _KitTypePK;
			}
			set
			{
				_KitTypePK = value;
			}
		}
	}
}
