/*
 * Maps one row of dbo.SecurityGroupModule, which links a security group to a module, and holds
 * that pairing's permission records in two ways. The mapped EntitySet
 * SecurityGroupModulePermissions stays in step with each child's SecurityGroupModule reference
 * through attach and detach callbacks. SecurityGroupModulePermissionList and its deleted list are
 * plain observable collections for screens to bind and edit. AddSecurityGroupModulePermission
 * changes only the observable list. DeleteSecurityGroupModulePermission records the item as
 * deleted, and it detaches the item from the EntitySet only if the item was never saved. The
 * Module and SecurityGroup setters keep keys and the parents' collections in step, as the child
 * record does.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Linq;

namespace Lorrania.BusinessObjects
{
	[Table(Name="dbo.SecurityGroupModule")]
	public class SecurityGroupModule : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SecurityGroupModulePK;
		
		private System.Nullable<int> _SecurityGroupFK;
		
		private System.Nullable<int> _ModuleFK;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Holds the children whose SecurityGroupModuleFK points at this row. Membership and each
		/// child's reference are kept consistent by the callbacks wired in the constructor.
		/// </summary>
		private EntitySet<SecurityGroupModulePermission> _SecurityGroupModulePermissions;
		
		private EntityRef<Module> _Module;
		
		private EntityRef<SecurityGroup> _SecurityGroup;

		public SecurityGroupModule()
		{
			// The callbacks run on every Add and Remove of the set. Attach points the child's
			// SecurityGroupModule at this record, which also copies this record's key into the
			// child. Detach sets that reference to null.
			this._SecurityGroupModulePermissions = new EntitySet<SecurityGroupModulePermission>(new Action<SecurityGroupModulePermission>(this.attach_SecurityGroupModulePermissions), new Action<SecurityGroupModulePermission>(this.detach_SecurityGroupModulePermissions));
			this._Module = default(EntityRef<Module>);
			this._SecurityGroup = default(EntityRef<SecurityGroup>);
		}
		
		[Column(Storage="_SecurityGroupModulePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SecurityGroupModulePK
		{
			get
			{
				return this._SecurityGroupModulePK;
			}
			set
			{
				if ((this._SecurityGroupModulePK != value))
				{
					this.SendPropertyChanging();
					this._SecurityGroupModulePK = value;
					this.SendPropertyChanged("SecurityGroupModulePK");
				}
			}
		}
		
		[Column(Storage="_SecurityGroupFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SecurityGroupFK
		{
			get
			{
				return this._SecurityGroupFK;
			}
			set
			{
				if ((this._SecurityGroupFK != value))
				{
					// Throws once SecurityGroup has been loaded or assigned. After that, the group
					// changes only through the SecurityGroup property, which writes this key's
					// field directly.
					if (this._SecurityGroup.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SecurityGroupFK = value;
					this.SendPropertyChanged("SecurityGroupFK");
				}
			}
		}
		
		[Column(Storage="_ModuleFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ModuleFK
		{
			get
			{
				return this._ModuleFK;
			}
			set
			{
				if ((this._ModuleFK != value))
				{
					if (this._Module.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ModuleFK = value;
					this.SendPropertyChanged("ModuleFK");
				}
			}
		}
		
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
		
		[Association(Name="SecurityGroupModule_SecurityGroupModulePermission", Storage="_SecurityGroupModulePermissions", ThisKey="SecurityGroupModulePK", OtherKey="SecurityGroupModuleFK")]
		public EntitySet<SecurityGroupModulePermission> SecurityGroupModulePermissions
		{
			get
			{
				return this._SecurityGroupModulePermissions;
			}
			set
			{
				// Assign replaces the set's contents with the items of value, so each child
				// removed runs the detach callback and each child added runs attach.
				this._SecurityGroupModulePermissions.Assign(value);
			}
		}

		[Association(Name="Module_SecurityGroupModule", Storage="_Module", ThisKey="ModuleFK", OtherKey="ModulePK", IsForeignKey=true)]
		public Module Module
		{
			get
			{
				return this._Module.Entity;
			}
			set
			{
				Module previousValue = this._Module.Entity;
				// The unloaded test lets assigning null to a fresh record still mark the reference
				// assigned and clear ModuleFK.
				if (((previousValue != value) 
							|| (this._Module.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before removing from the old module's collection, and the new
						// value is stored before Add. Any callback from those collections that
						// sets Module again then finds nothing to change.
						this._Module.Entity = null;
						previousValue.SecurityGroupModules.Remove(this);
					}
					this._Module.Entity = value;
					if ((value != null))
					{
						value.SecurityGroupModules.Add(this);
						this._ModuleFK = value.ModulePK;
					}
					else
					{
						this._ModuleFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Module");
				}
			}
		}
		
		[Association(Name="SecurityGroup_SecurityGroupModule", Storage="_SecurityGroup", ThisKey="SecurityGroupFK", OtherKey="SecurityGroupPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public SecurityGroup SecurityGroup
		{
			get
			{
				return this._SecurityGroup.Entity;
			}
			set
			{
				SecurityGroup previousValue = this._SecurityGroup.Entity;
				if (((previousValue != value) 
							|| (this._SecurityGroup.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SecurityGroup.Entity = null;
						previousValue.SecurityGroupModules.Remove(this);
					}
					this._SecurityGroup.Entity = value;
					if ((value != null))
					{
						value.SecurityGroupModules.Add(this);
						// Example: joining a group whose SecurityGroupPK is 3 adds this record to
						// its SecurityGroupModules and sets SecurityGroupFK to 3. Assigning null
						// sets the key to null.
						this._SecurityGroupFK = value.SecurityGroupPK;
					}
					else
					{
						this._SecurityGroupFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SecurityGroup");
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
		
		private void attach_SecurityGroupModulePermissions(SecurityGroupModulePermission entity)
		{
			// Marks this record as changing before the child is relinked, so a change tracker sees
			// it touched even though none of its own columns change.
			this.SendPropertyChanging();
			// The child's setter ignores this when the child already points here, which is the
			// case when the Add began inside that setter.
			entity.SecurityGroupModule = this;
		}
		
		private void detach_SecurityGroupModulePermissions(SecurityGroupModulePermission entity)
		{
			this.SendPropertyChanging();
			// Leaves the child with a null reference and a null SecurityGroupModuleFK.
			entity.SecurityGroupModule = null;
		}

        /// <summary>
        /// Reads 0 until the database assigns the identity key on insert;
        /// DeleteSecurityGroupModulePermission applies the same test to child records.
        /// </summary>
        public override int Id
        {
            get { return SecurityGroupModulePK; }
            set { SecurityGroupModulePK = value; }
        }

        /// <summary>
        /// Both lists are separate from the mapped EntitySet, and nothing here copies items between
        /// them. What a screen shows depends on what the caller puts into
        /// SecurityGroupModulePermissionList.
        /// </summary>
        private ObservableCollection<SecurityGroupModulePermission> _securityGroupModulePermissionList = new ObservableCollection<SecurityGroupModulePermission>();
        private ObservableCollection<SecurityGroupModulePermission> _deletedSecurityGroupModulePermissionList = new ObservableCollection<SecurityGroupModulePermission>();

        /// <summary>
        /// <SecurityGroupModulePermissionList> of type <SecurityGroupModulePermission>
        /// </summary>
        public ObservableCollection<SecurityGroupModulePermission> SecurityGroupModulePermissionList
        {
            get
            {
                 return _securityGroupModulePermissionList;
            }
            set
            {
                // Replacing the list starts a new, empty deleted list, so deletions recorded
                // against the old list are dropped. A null list leaves the deleted list null as
                // well.
                _securityGroupModulePermissionList = value;
                if (_securityGroupModulePermissionList != null)
                {
                    _deletedSecurityGroupModulePermissionList = new ObservableCollection<SecurityGroupModulePermission>();
                }
                else
                {
                    _deletedSecurityGroupModulePermissionList = null;
                }
            }
        }

        /// <summary>
        /// List of deleted items of <SecurityGroupModulePermissionList> of type <SecurityGroupModulePermission>
        /// </summary>
        public ObservableCollection<SecurityGroupModulePermission> DeletedSecurityGroupModulePermissionList
        {
            get
            {
                return _deletedSecurityGroupModulePermissionList;
            }
        }
        /// <summary>
        /// Adds item to the <SecurityGroupModulePermission> collection
        /// </summary>
        /// <param name="securityGroupModulePermission"><SecurityGroupModulePermission> entity object</param>
        public void AddSecurityGroupModulePermission(SecurityGroupModulePermission securityGroupModulePermission)
        {
            // Only the observable list changes. The child's SecurityGroupModule reference and the
            // EntitySet are left as they are.
            SecurityGroupModulePermissionList.Add(securityGroupModulePermission);
        }

        /// <summary>
        /// Removes item from the <SecurityGroupModulePermission> collection
        /// </summary>
        /// <param name="securityGroupModulePermission"><SecurityGroupModulePermission> entity object</param>
        public void DeleteSecurityGroupModulePermission(SecurityGroupModulePermission securityGroupModulePermission)
        {
            // The item is recorded as deleted first, whether or not the visible list held it.
            // Remove on an absent item just returns false.
            DeletedSecurityGroupModulePermissionList.Add(securityGroupModulePermission);
            SecurityGroupModulePermissionList.Remove(securityGroupModulePermission);
            // Id 0 means the database has not assigned a key yet, so the record was never
            // inserted. Example: an unsaved child with Id 0 is removed from the EntitySet, and the
            // detach callback nulls its reference and key. A saved child with Id 42 stays in the
            // EntitySet and keeps its link, and it appears only in the deleted list.
            if (securityGroupModulePermission.Id == 0)
            {
                if (SecurityGroupModulePermissions != null)
                {
                    SecurityGroupModulePermissions.Remove(securityGroupModulePermission);
                }
            }
        }
    }
}
#pragma warning restore 1591
