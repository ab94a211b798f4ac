/*
 * Maps one row linking a user to a division for LINQ to SQL, holding nullable keys to a user, a
 * division and a security group, plus enabled and default flags. Every setter raises
 * PropertyChanging before a change and PropertyChanged after it, so a DataContext can track edits.
 * The three association setters keep both ends in step: they detach this record from the old
 * parent's UserDivisions collection, attach it to the new parent's collection, and copy that
 * parent's primary key into the matching key field. Once an association has been loaded or
 * assigned, its raw key setter refuses changes, so the relationship must then be changed through
 * the association property.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace Lorrania.BusinessObjects
{
    [Table(Name="dbo.UserDivision")]
    public class UserDivision : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _UserDivisionPK;
		
		private System.Nullable<int> _UserFK;
		
		private System.Nullable<int> _DivisionFK;
		
		private System.Nullable<int> _SecurityGroupFK;
		
		private System.Nullable<bool> _Enabled;
		
		private System.Nullable<bool> _IsDefault;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Division> _Division;
		
		private EntityRef<SecurityGroup> _SecurityGroup;
		
		private EntityRef<User> _User;

        /// <summary>
        /// Reads and writes go through UserDivisionPK, so change notifications still fire when Id
        /// is set.
        /// </summary>
        public override int Id
        {
            get { return this.UserDivisionPK; }
            set { this.UserDivisionPK = value; }
        }
        /// <summary>
        /// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false until
        /// a load or an assignment happens.
        /// </summary>
        public UserDivision()
		{
			this._Division = default(EntityRef<Division>);
			this._SecurityGroup = default(EntityRef<SecurityGroup>);
			this._User = default(EntityRef<User>);
		}

        /// <summary>
        /// The database assigns this identity on insert, and AutoSync.OnInsert copies it back after
        /// the insert; a new unsaved record reads 0.
        /// </summary>
        [Column(Storage="_UserDivisionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int UserDivisionPK
		{
			get
			{
				return this._UserDivisionPK;
			}
			set
			{
				// The equality test skips notification when the value is unchanged, so assigning
				// the same value records no change.
				if ((this._UserDivisionPK != value))
				{
					this.SendPropertyChanging();
					this._UserDivisionPK = value;
					this.SendPropertyChanged("UserDivisionPK");
				}
			}
		}
		
		[Column(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					// Once the User reference is loaded or assigned, the key belongs to that
					// reference, and changing the key alone would make the two disagree, so it
					// throws instead.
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
		
		[Column(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DivisionFK
		{
			get
			{
				return this._DivisionFK;
			}
			set
			{
				if ((this._DivisionFK != value))
				{
					if (this._Division.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DivisionFK = value;
					this.SendPropertyChanged("DivisionFK");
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
		
		[Column(Storage="_Enabled", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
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
		
		[Column(Storage="_IsDefault", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> IsDefault
		{
			get
			{
				return this._IsDefault;
			}
			set
			{
				if ((this._IsDefault != value))
				{
					this.SendPropertyChanging();
					this._IsDefault = value;
					this.SendPropertyChanged("IsDefault");
				}
			}
		}
		
		/// <summary>
		/// The server rewrites this rowversion on every write. IsVersion makes it the optimistic
		/// concurrency check, and AutoSync.Always refreshes it after inserts and updates. Because
		/// the other columns use UpdateCheck.Never, only this value decides whether an update
		/// conflicts.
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
		
		[Association(Name="Division_UserDivision", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				// The HasLoadedOrAssignedValue test lets a first assignment of null still run. The
				// reference then counts as assigned and the key is cleared.
				if (((previousValue != value) || (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If the removal calls back into
						// this setter with null, the old and new values already match, so the
						// callback returns without looping.
						this._Division.Entity = null;
						previousValue.UserDivisions.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.UserDivisions.Add(this);
						// The field is written directly because the guarded DivisionFK setter
						// would now throw. For example, a Division whose DivisionPK is 7 sets
						// DivisionFK to 7.
						this._DivisionFK = value.DivisionPK;
					}
					else
					{
						// Detaching from every division leaves the key null.
						this._DivisionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Division");
				}
			}
		}
		
		/// <summary>
		/// Follows the same pattern as Division, but declares no cascade delete rule.
		/// </summary>
		[Association(Name="SecurityGroup_UserDivision", Storage="_SecurityGroup", ThisKey="SecurityGroupFK", OtherKey="SecurityGroupPK", IsForeignKey=true)]
		public SecurityGroup SecurityGroup
		{
			get
			{
				return this._SecurityGroup.Entity;
			}
			set
			{
				SecurityGroup previousValue = this._SecurityGroup.Entity;
				if (((previousValue != value) || (this._SecurityGroup.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SecurityGroup.Entity = null;
						previousValue.UserDivisions.Remove(this);
					}
					this._SecurityGroup.Entity = value;
					if ((value != null))
					{
						value.UserDivisions.Add(this);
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
		
		[Association(Name="User_UserDivision", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) || (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.UserDivisions.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.UserDivisions.Add(this);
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // A single shared argument with an empty name signals that some property on this
                // object is about to change.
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
        /// Created once and reused for every changing event, because it carries no property name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
