/*
 * Maps one sales tax type row and exposes, as four separate entity sets, the addresses that point
 * at it through each of four foreign key columns. Each set has its own attach and detach pair that
 * sets or clears the matching reference on Address. So adding an address to one set ties only that
 * tax slot to this type. Setters raise change events around each real change for DataContext
 * tracking, and the row version drives concurrency checks.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SalesTaxType")]
	public class SalesTaxType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, reused by every PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SalesTaxTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Four sets because Address refers to a sales tax type four times; each set follows a
		/// different foreign key column.
		/// </summary>
		private EntitySet<Address> _Addresses;
		
		private EntitySet<Address> _Addresses1;
		
		private EntitySet<Address> _Addresses2;
		
		private EntitySet<Address> _Addresses3;
          
		public SalesTaxType()
		{
			this._Addresses = new EntitySet<Address>(new Action<Address>(this.attach_Addresses), new Action<Address>(this.detach_Addresses));
			this._Addresses1 = new EntitySet<Address>(new Action<Address>(this.attach_Addresses1), new Action<Address>(this.detach_Addresses1));
			this._Addresses2 = new EntitySet<Address>(new Action<Address>(this.attach_Addresses2), new Action<Address>(this.detach_Addresses2));
			this._Addresses3 = new EntitySet<Address>(new Action<Address>(this.attach_Addresses3), new Action<Address>(this.detach_Addresses3));
		}
		
		/// <summary>
		/// Identity key assigned by the database and copied back on insert; Id below reads and
		/// writes it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTaxTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SalesTaxTypePK
		{
			get
			{
				return this._SalesTaxTypePK;
			}
			set
			{
				if ((this._SalesTaxTypePK != value))
				{
					this.SendPropertyChanging();
					this._SalesTaxTypePK = value;
					this.SendPropertyChanged("SalesTaxTypePK");
				}
			}
		}
		
		/// <summary>
		/// Holds up to 20 characters, fewer than the 50 allowed for SchedulingMode.Code.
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
		/// Only this rowversion column is checked for conflicts on update, since every other column
		/// sets UpdateCheck.Never.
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
		/// Names are offset by one from the columns: Addresses follows SalesTax1TypeFK, Addresses1
		/// follows SalesTax2TypeFK, and so on up to Addresses3 and SalesTax4TypeFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesTaxType_Address", Storage="_Addresses", ThisKey="SalesTaxTypePK", OtherKey="SalesTax1TypeFK")]
		public EntitySet<Address> Addresses
		{
			get
			{
				return this._Addresses;
			}
			set
			{
				// Assign swaps in the given addresses, calling detach_Addresses for those removed
				// and attach_Addresses for those added.
				this._Addresses.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesTaxType_Address1", Storage="_Addresses1", ThisKey="SalesTaxTypePK", OtherKey="SalesTax2TypeFK")]
		public EntitySet<Address> Addresses1
		{
			get
			{
				return this._Addresses1;
			}
			set
			{
				this._Addresses1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesTaxType_Address2", Storage="_Addresses2", ThisKey="SalesTaxTypePK", OtherKey="SalesTax3TypeFK")]
		public EntitySet<Address> Addresses2
		{
			get
			{
				return this._Addresses2;
			}
			set
			{
				this._Addresses2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesTaxType_Address3", Storage="_Addresses3", ThisKey="SalesTaxTypePK", OtherKey="SalesTax4TypeFK")]
		public EntitySet<Address> Addresses3
		{
			get
			{
				return this._Addresses3;
			}
			set
			{
				this._Addresses3.Assign(value);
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
		/// Adding an address to Addresses sets its SalesTaxType, the reference for SalesTax1TypeFK;
		/// an address added to Addresses2 instead gets SalesTaxType2, tied to SalesTax3TypeFK.
		/// </summary>
		private void attach_Addresses(Address entity)
		{
			this.SendPropertyChanging();
			entity.SalesTaxType = this;
		}
		
		/// <summary>
		/// Clears only the first tax slot; the address keeps any other references it has to this
		/// type.
		/// </summary>
		private void detach_Addresses(Address entity)
		{
			this.SendPropertyChanging();
			entity.SalesTaxType = null;
		}
		
		private void attach_Addresses1(Address entity)
		{
			this.SendPropertyChanging();
			entity.SalesTaxType1 = this;
		}
		
		private void detach_Addresses1(Address entity)
		{
			this.SendPropertyChanging();
			entity.SalesTaxType1 = null;
		}
		
		private void attach_Addresses2(Address entity)
		{
			this.SendPropertyChanging();
			entity.SalesTaxType2 = this;
		}
		
		private void detach_Addresses2(Address entity)
		{
			this.SendPropertyChanging();
			entity.SalesTaxType2 = null;
		}
		
		private void attach_Addresses3(Address entity)
		{
			this.SendPropertyChanging();
			entity.SalesTaxType3 = this;
		}
		
		private void detach_Addresses3(Address entity)
		{
			this.SendPropertyChanging();
			entity.SalesTaxType3 = null;
		}
        /// <summary>
        /// Id forwards to SalesTaxTypePK, so 0 marks a type that has not been inserted.
        /// </summary>
        public override int Id
        {
            get
            {
                return SalesTaxTypePK;
            }
            set
            {
                SalesTaxTypePK = value;
            }
        }
	}
}
#pragma warning restore 1591
