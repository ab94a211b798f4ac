/*
 * Maps one row of dbo.SecurityGroupModulePermission, the privilege flags that one group-module
 * pairing holds for one module permission. Every setter raises PropertyChanging before it writes
 * and PropertyChanged after. This lets a LINQ to SQL DataContext take the original values and lets
 * bound screens refresh. Each foreign key can be set as a raw int or through its ModulePermission
 * or SecurityGroupModule reference. The reference setters keep the key field and the parent's
 * child collection in step, and once a reference is loaded or assigned the raw key setter refuses
 * changes.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;

namespace Lorrania.BusinessObjects
{
	[Table(Name="dbo.SecurityGroupModulePermission")]
	public class SecurityGroupModulePermission : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every changing notification, so a
		/// write allocates nothing for it. Listeners learn only that something is about to change,
		/// not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SecurityGroupModulePermissionPK;
		
		private System.Nullable<int> _SecurityGroupModuleFK;
		
		private System.Nullable<int> _ModulePermissionFK;
		
		private System.Nullable<bool> _AccessPrivilege;
		
		private System.Nullable<bool> _AddPrivilege;
		
		private System.Nullable<bool> _ModifyPrivilege;
		
		private System.Nullable<bool> _DeletePrivilege;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<ModulePermission> _ModulePermission;
		
		private EntityRef<SecurityGroupModule> _SecurityGroupModule;

        /// <summary>
        /// Exposes the identity key through the base class's Id. It reads 0 until the database
        /// assigns the key on insert, and writing it raises the same notifications as the key
        /// setter.
        /// </summary>
        public override int Id
        {
            get { return SecurityGroupModulePermissionPK; }
            set { SecurityGroupModulePermissionPK = value; }
        }

		/// <summary>
		/// Both references start empty and unloaded (HasLoadedOrAssignedValue is false), so the raw
		/// key setters stay usable until a reference is assigned.
		/// </summary>
		public SecurityGroupModulePermission()
		{
			this._ModulePermission = default(EntityRef<ModulePermission>);
			this._SecurityGroupModule = default(EntityRef<SecurityGroupModule>);
		}
		
		/// <summary>
		/// AutoSync.OnInsert copies the database-generated identity back into this field once the
		/// insert has been submitted.
		/// </summary>
		[Column(Storage="_SecurityGroupModulePermissionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SecurityGroupModulePermissionPK
		{
			get
			{
				return this._SecurityGroupModulePermissionPK;
			}
			set
			{
				if ((this._SecurityGroupModulePermissionPK != value))
				{
					this.SendPropertyChanging();
					this._SecurityGroupModulePermissionPK = value;
					this.SendPropertyChanged("SecurityGroupModulePermissionPK");
				}
			}
		}
		
		[Column(Storage="_SecurityGroupModuleFK", DbType="Int", UpdateCheck=UpdateCheck.Never)] 
		public System.Nullable<int> SecurityGroupModuleFK
		{
			get
			{
				return this._SecurityGroupModuleFK;
			}
			set
			{
				if ((this._SecurityGroupModuleFK != value))
				{
					// Once the reference is loaded or assigned, a changed raw key would disagree
					// with it, so LINQ to SQL's exception is thrown instead. In that state the key
					// can only change through the SecurityGroupModule property.
					if (this._SecurityGroupModule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SecurityGroupModuleFK = value;
					this.SendPropertyChanged("SecurityGroupModuleFK");
				}
			}
		}
		
		[Column(Storage="_ModulePermissionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)] 
		public System.Nullable<int> ModulePermissionFK
		{
			get
			{
				return this._ModulePermissionFK;
			}
			set
			{
				if ((this._ModulePermissionFK != value))
				{
					if (this._ModulePermission.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ModulePermissionFK = value;
					this.SendPropertyChanged("ModulePermissionFK");
				}
			}
		}
		
		[Column(Storage="_AccessPrivilege", DbType="Bit", UpdateCheck=UpdateCheck.Never)] 
		public System.Nullable<bool> AccessPrivilege
		{
			get
			{
				return this._AccessPrivilege;
			}
			set
			{
				// The != test on nullable bools treats null and false as different values, so
				// going from null to false still writes the field and raises both notifications.
				if ((this._AccessPrivilege != value))
				{
					this.SendPropertyChanging();
					this._AccessPrivilege = value;
					this.SendPropertyChanged("AccessPrivilege");
				}
			}
		}
		
		[Column(Storage="_AddPrivilege", DbType="Bit", UpdateCheck=UpdateCheck.Never)] 
		public System.Nullable<bool> AddPrivilege
		{
			get
			{
				return this._AddPrivilege;
			}
			set
			{
				if ((this._AddPrivilege != value))
				{
					this.SendPropertyChanging();
					this._AddPrivilege = value;
					this.SendPropertyChanged("AddPrivilege");
				}
			}
		}
		
		[Column(Storage="_ModifyPrivilege", DbType="Bit", UpdateCheck=UpdateCheck.Never)] 
		public System.Nullable<bool> ModifyPrivilege
		{
			get
			{
				return this._ModifyPrivilege;
			}
			set
			{
				if ((this._ModifyPrivilege != value))
				{
					this.SendPropertyChanging();
					this._ModifyPrivilege = value;
					this.SendPropertyChanged("ModifyPrivilege");
				}
			}
		}
		
		[Column(Storage="_DeletePrivilege", DbType="Bit", UpdateCheck=UpdateCheck.Never)] 
		public System.Nullable<bool> DeletePrivilege
		{
			get
			{
				return this._DeletePrivilege;
			}
			set
			{
				if ((this._DeletePrivilege != value))
				{
					this.SendPropertyChanging();
					this._DeletePrivilege = value;
					this.SendPropertyChanged("DeletePrivilege");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes this rowversion the concurrency token, and every other column is
		/// UpdateCheck.Never, so updates and deletes compare only this value. AutoSync.Always
		/// reloads it after each insert and update.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[Association(Name="ModulePermission_SecurityGroupModulePermission", Storage="_ModulePermission", ThisKey="ModulePermissionFK", OtherKey="ModulePermissionPK", IsForeignKey=true)]
		public ModulePermission ModulePermission
		{
			get
			{
				return this._ModulePermission.Entity;
			}
			set
			{
				ModulePermission previousValue = this._ModulePermission.Entity;
				// The second test makes the setter run even when the value is unchanged, as long
				// as the reference was never loaded or assigned. So assigning null to a fresh
				// record still marks it assigned and clears the key.
				if (((previousValue != value) 
							|| (this._ModulePermission.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing from the old parent's
						// collection because that collection's removal callback sets this property
						// back to null. With the reference already null and marked assigned, the
						// re-entered setter then does nothing.
						this._ModulePermission.Entity = null;
						previousValue.SecurityGroupModulePermissions.Remove(this);
					}
					// Stored before Add for the same reason: the new parent's add callback sets
					// this property to value, finds it already equal, and stops.
					this._ModulePermission.Entity = value;
					if ((value != null))
					{
						value.SecurityGroupModulePermissions.Add(this);
						// The backing field is written directly, which bypasses the raw key
						// setter's exception and raises no separate key notification.
						this._ModulePermissionFK = value.ModulePermissionPK;
					}
					else
					{
						this._ModulePermissionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ModulePermission");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as ModulePermission. DeleteRule records the database's cascade rule, and
		/// nothing in this setter deletes records.
		/// </summary>
		[Association(Name="SecurityGroupModule_SecurityGroupModulePermission", Storage="_SecurityGroupModule", ThisKey="SecurityGroupModuleFK", OtherKey="SecurityGroupModulePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public SecurityGroupModule SecurityGroupModule
		{
			get
			{
				return this._SecurityGroupModule.Entity;
			}
			set
			{
				SecurityGroupModule previousValue = this._SecurityGroupModule.Entity;
				if (((previousValue != value) 
							|| (this._SecurityGroupModule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SecurityGroupModule.Entity = null;
						previousValue.SecurityGroupModulePermissions.Remove(this);
					}
					this._SecurityGroupModule.Entity = value;
					if ((value != null))
					{
						value.SecurityGroupModulePermissions.Add(this);
						// Example: a parent with SecurityGroupModulePK 7 sets the key to 7. A
						// parent that has not been inserted yet still has PK 0, and that 0 is what
						// gets copied.
						this._SecurityGroupModuleFK = value.SecurityGroupModulePK;
					}
					else
					{
						this._SecurityGroupModuleFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SecurityGroupModule");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The null check skips raising the event when nobody has subscribed. Being virtual, a
		/// subclass can replace how the notification is raised.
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
				// A new args object carrying the property name is built on each call, unlike the
				// shared changing args.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
