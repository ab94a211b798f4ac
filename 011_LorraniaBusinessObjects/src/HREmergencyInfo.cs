/*
 * Maps one row of dbo.HREmergencyInfo, an emergency contact with name, phone, address and note, to
 * an object that LINQ to SQL can load, track and save. It also raises change events for bound
 * views. Each column setter raises PropertyChanging, stores the value and raises PropertyChanged,
 * but only when the value actually differs. Two foreign keys link the contact to a User and to a
 * UserCodeItem through RelationshipFK. Each key can be set directly only while its related object
 * is neither loaded nor assigned, and setting the related object keeps the key and the other
 * side's collection in step.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;
using CysaVio;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HREmergencyInfo")]
	public class HREmergencyInfo : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args sent for every PropertyChanging event, so none are allocated per
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _HREmergencyInfoPK;
		
		private System.Nullable<int> _UserFK;
		
		private System.Nullable<int> _RelationshipFK;
		
		private string _Name;
		
		private string _Phone;
		
		private string _Address;
		
		private string _City;
		
		private string _State;
		
		private string _ZipCode;
		
		private string _Note;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<User> _User;
		
		/// <summary>
		/// Backs the UserCodeItem association, whose key column is RelationshipFK.
		/// </summary>
		private EntityRef<UserCodeItem> _UserCodeItem;

        /// <summary>
        /// Exposes the identity key through the base class's Id, raising the same events as
        /// HREmergencyInfoPK.
        /// </summary>
        public override int Id
        {
            get { return this.HREmergencyInfoPK; }
            set { this.HREmergencyInfoPK = value; }
        }

		public HREmergencyInfo()
		{
			this._User = default(EntityRef<User>);
			this._UserCodeItem = default(EntityRef<UserCodeItem>);
		}
		
		/// <summary>
		/// Identity column filled by the database and read back after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HREmergencyInfoPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int HREmergencyInfoPK
		{
			get
			{
				return this._HREmergencyInfoPK;
			}
			set
			{
				if ((this._HREmergencyInfoPK != value))
				{
					this.SendPropertyChanging();
					this._HREmergencyInfoPK = value;
					this.SendPropertyChanged("HREmergencyInfoPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UserFK
		{
			get
			{
				return this._UserFK;
			}
			set
			{
				if ((this._UserFK != value))
				{
					// Throws ForeignKeyReferenceAlreadyHasValueException once User has been loaded
					// or assigned; change User instead.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserFK = value;
					this.SendPropertyChanged("UserFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelationshipFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RelationshipFK
		{
			get
			{
				return this._RelationshipFK;
			}
			set
			{
				if ((this._RelationshipFK != value))
				{
					// Guarded by the UserCodeItem reference in the same way as UserFK.
					if (this._UserCodeItem.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RelationshipFK = value;
					this.SendPropertyChanged("RelationshipFK");
				}
			}
		}
		
		/// <summary>
		/// String setters compare by value, and they do not enforce the NVarChar lengths given in
		/// DbType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Phone
		{
			get
			{
				return this._Phone;
			}
			set
			{
				if ((this._Phone != value))
				{
					this.SendPropertyChanging();
					this._Phone = value;
					this.SendPropertyChanged("Phone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				if ((this._Address != value))
				{
					this.SendPropertyChanging();
					this._Address = value;
					this.SendPropertyChanged("Address");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_City", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string City
		{
			get
			{
				return this._City;
			}
			set
			{
				if ((this._City != value))
				{
					this.SendPropertyChanging();
					this._City = value;
					this.SendPropertyChanged("City");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_State", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string State
		{
			get
			{
				return this._State;
			}
			set
			{
				if ((this._State != value))
				{
					this.SendPropertyChanging();
					this._State = value;
					this.SendPropertyChanged("State");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZipCode", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string ZipCode
		{
			get
			{
				return this._ZipCode;
			}
			set
			{
				if ((this._ZipCode != value))
				{
					this.SendPropertyChanging();
					this._ZipCode = value;
					this.SendPropertyChanged("ZipCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}
		
		/// <summary>
		/// Version column: LINQ to SQL compares it on update and delete to detect concurrent edits,
		/// and refreshes it after each insert and update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_HREmergencyInfo", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// Also runs when the value is unchanged if the reference was never loaded or
				// assigned; this marks it as assigned so the UserFK guard applies.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared first, so any call back into this setter from the old user's
						// collection finds nothing to detach.
						this._User.Entity = null;
						previousValue.HREmergencyInfos.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.HREmergencyInfos.Add(this);
						// Written through the field, which skips the UserFK guard; clearing User
						// sets UserFK to null.
						this._UserFK = value.UserPK;
					}
					else
					{
						this._UserFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HREmergencyInfo", Storage="_UserCodeItem", ThisKey="RelationshipFK", OtherKey="UserCodeItemPK", IsForeignKey=true)]
		public UserCodeItem UserCodeItem
		{
			get
			{
				return this._UserCodeItem.Entity;
			}
			set
			{
				UserCodeItem previousValue = this._UserCodeItem.Entity;
				// Follows the same steps as User, keeping RelationshipFK and the code item's
				// HREmergencyInfos collection in step.
				if (((previousValue != value) 
							|| (this._UserCodeItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserCodeItem.Entity = null;
						previousValue.HREmergencyInfos.Remove(this);
					}
					this._UserCodeItem.Entity = value;
					if ((value != null))
					{
						value.HREmergencyInfos.Add(this);
						this._RelationshipFK = value.UserCodeItemPK;
					}
					else
					{
						this._RelationshipFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserCodeItem");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each change with the shared empty-name args, which LINQ to SQL change
		/// tracking listens for.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after each change with the property's name, so bindings can refresh that
		/// property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
