/*
 * Holds one security group row (name, enabled flag, row version) and links it to its module
 * permissions and user divisions through two LINQ to SQL entity sets. The entity sets' attach and
 * detach callbacks keep each child's back-reference in step. Every setter raises PropertyChanging
 * before storing and PropertyChanged after, so a DataContext tracking the object sees the edit.
 * Beside the mapped set, a separate observable module list is edited through the add, replace and
 * delete methods. Modules deleted that way are collected in a second list instead of simply
 * vanishing.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SecurityGroup")]
	public class SecurityGroup : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by all groups and every property, so PropertyChanging carries no
		/// property name and no new args are built per edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SecurityGroupPK;
		
		private string _Name;
		
		private System.Nullable<bool> _Enabled;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<SecurityGroupModule> _SecurityGroupModules;
		
		private EntitySet<UserDivision> _UserDivisions;
		
		public SecurityGroup()
		{
			this._SecurityGroupModules = new EntitySet<SecurityGroupModule>(new Action<SecurityGroupModule>(this.attach_SecurityGroupModules), new Action<SecurityGroupModule>(this.detach_SecurityGroupModules));
			this._UserDivisions = new EntitySet<UserDivision>(new Action<UserDivision>(this.attach_UserDivisions), new Action<UserDivision>(this.detach_UserDivisions));
		}

		
		/// <summary>
		/// Identity key filled in by the database; AutoSync.OnInsert copies the new value back
		/// after insert, so it stays 0 on an object not yet saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecurityGroupPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SecurityGroupPK
		{
			get
			{
				return this._SecurityGroupPK;
			}
			set
			{
				if ((this._SecurityGroupPK != value))
				{
					this.SendPropertyChanging();
					this._SecurityGroupPK = value;
					this.SendPropertyChanged("SecurityGroupPK");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Enabled", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Enabled
		{
			get
			{
				return this._Enabled;
			}
			set
			{
				if ((this._Enabled != value))
				{
					this.SendPropertyChanging();
					this._Enabled = value;
					this.SendPropertyChanged("Enabled");
				}
			}
		}

		/// <summary>
		/// Row version used as the optimistic concurrency token: since every other column says
		/// UpdateCheck.Never, only this value is compared on update or delete, and AutoSync.Always
		/// refreshes it after each write.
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
		/// Rows of SecurityGroupModule whose SecurityGroupFK equals this SecurityGroupPK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SecurityGroup_SecurityGroupModule", Storage="_SecurityGroupModules", ThisKey="SecurityGroupPK", OtherKey="SecurityGroupFK")]
        public EntitySet<SecurityGroupModule> SecurityGroupModules
		{
			get
			{
				return this._SecurityGroupModules;
			}
			set
			{
				// Assign replaces the set's contents with the given items, so the detach and
				// attach callbacks run for the children removed and added.
				this._SecurityGroupModules.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SecurityGroup_UserDivision", Storage="_UserDivisions", ThisKey="SecurityGroupPK", OtherKey="SecurityGroupFK")]
		public EntitySet<UserDivision> UserDivisions
		{
			get
			{
				return this._UserDivisions;
			}
			set
			{
				this._UserDivisions.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a field changes; the null check skips the call when nothing listens.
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
		}		private void attach_SecurityGroupModules(SecurityGroupModule entity)
		{
			// The entity set calls this when a module is added; pointing the module at this group
			// keeps both sides of the link consistent.
			this.SendPropertyChanging();
			entity.SecurityGroup = this;
		}
		
		private void detach_SecurityGroupModules(SecurityGroupModule entity)
		{
			this.SendPropertyChanging();
			entity.SecurityGroup = null;
		}
		
		private void attach_UserDivisions(UserDivision entity)
		{
			this.SendPropertyChanging();
			entity.SecurityGroup = this;
		}
		
		private void detach_UserDivisions(UserDivision entity)
		{
			this.SendPropertyChanging();
			entity.SecurityGroup = null;
		}
        /// <summary>
        /// Exposes the key through the base class's Id, so a value of 0 means the group has not
        /// been inserted yet.
        /// </summary>
        public override int Id
        {
            get
            {
                return SecurityGroupPK;
            }
            set
            {
                SecurityGroupPK = value;
            }
        }
        
        /// <summary>
        /// Editable working list of modules, kept apart from the mapped SecurityGroupModules set.
        /// </summary>
        private ObservableCollection<SecurityGroupModule> _securityGroupModuleList = new ObservableCollection<SecurityGroupModule>();        
        /// <summary>
        /// Modules removed through DeleteSecurityGroupModule, kept so they can still be reached
        /// after leaving the working list.
        /// </summary>
        private ObservableCollection<SecurityGroupModule> _deletedSecurityGroupModuleList = new ObservableCollection<SecurityGroupModule>();

        #region SecurityGroupModule Methods
        public ObservableCollection<SecurityGroupModule> SecurityGroupModuleList
        {
                get { return _securityGroupModuleList; }
                // Assigning a new list also resets the deleted list: to a fresh empty one, or to
                // null when the new list is null, after which Add, Replace and Delete throw
                // NullReferenceException.
                set
                {
                    _securityGroupModuleList = value;
                    if (_securityGroupModuleList == null)
                        _deletedSecurityGroupModuleList = null;
                    else
                        _deletedSecurityGroupModuleList = new ObservableCollection<SecurityGroupModule>();
                }
        }

        public ObservableCollection<SecurityGroupModule> DeletedSecurityGroupModuleList
        {
            get { return _deletedSecurityGroupModuleList; }
        }

        public void AddSecurityGroupModule(SecurityGroupModule securityGroupModule)
        {            
            SecurityGroupModuleList.Add(securityGroupModule);
        }

        /// <summary>
        /// Swaps a module in place, keeping its position in the working list; the old module must
        /// be present, otherwise IndexOf returns -1 and RemoveAt throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void ReplaceSecurityGroupModule(SecurityGroupModule oldSecurityGroupModule, SecurityGroupModule newSecurityGroupModule)
        {
            int index = this.SecurityGroupModuleList.IndexOf(oldSecurityGroupModule);
            this.SecurityGroupModuleList.RemoveAt(index);
            // A module whose Id is still 0 is also dropped from the mapped set, which runs
            // detach_SecurityGroupModules and clears its SecurityGroup reference; one with an Id
            // stays there. Example: replacing an Id 0 module at index 2 removes it from both
            // collections and puts the new one at index 2.
            if (oldSecurityGroupModule.Id == 0)
                if (this.SecurityGroupModules != null)
                    this.SecurityGroupModules.Remove(oldSecurityGroupModule);
            this.SecurityGroupModuleList.Insert(index, newSecurityGroupModule);
        }

        public void DeleteSecurityGroupModule(SecurityGroupModule securityGroupModule)
        {
            // Recorded as deleted first, whether or not it was in the working list.
            this.DeletedSecurityGroupModuleList.Add(securityGroupModule);
            this.SecurityGroupModuleList.Remove(securityGroupModule);
            // Only a module with Id 0 leaves the mapped set; one with a nonzero Id remains in
            // SecurityGroupModules and is known as deleted only through
            // DeletedSecurityGroupModuleList.
            if (securityGroupModule.Id == 0)
                if (this.SecurityGroupModules != null)
                    this.SecurityGroupModules.Remove(securityGroupModule);

        }
        #endregion
	}
}
