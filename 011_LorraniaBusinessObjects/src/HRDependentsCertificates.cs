/*
 * Maps two database tables, dbo.HRDependent and dbo.HRCertificate, to LINQ to SQL entities. Column
 * values live in private fields, and foreign-key links are held in EntityRef fields. Every setter
 * follows the same order: compare the values, raise PropertyChanging, store the new value, then
 * raise PropertyChanged with the property name, so change listeners see each real change exactly
 * once. Association setters keep both sides in step by leaving the old parent's collection,
 * joining the new one's and copying the parent's key into the foreign-key field. Id exposes each
 * table's primary key through the base class.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using CysaVio;

namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// HRDependent points at UserCodeItem twice: DependentTypeFK through UserCodeItem and
	/// RelationshipFK through UserCodeItem1. The two associations have different names so that the
	/// two links stay separate.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HRDependent")]
	public class HRDependent : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging.
		/// Listeners therefore learn which property changed only from the PropertyChanged event
		/// that follows.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _HRDependentPK;
		
		private System.Nullable<int> _DependentTypeFK;
		
		private System.Nullable<int> _RelationshipFK;
		
		private System.Nullable<int> _UserFK;
		
		private System.Nullable<System.DateTime> _DateOfBirth;
		
		private string _DependentName;
		
		private string _Note;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<User> _User;
		
		private EntityRef<UserCodeItem> _UserCodeItem;
		
		private EntityRef<UserCodeItem> _UserCodeItem1;

		/// <summary>
		/// Resets all three references to the empty default. While HasLoadedOrAssignedValue is
		/// false, the foreign-key setters accept raw key values.
		/// </summary>
		public HRDependent()
		{
			this._User = default(EntityRef<User>);
			this._UserCodeItem = default(EntityRef<UserCodeItem>);
			this._UserCodeItem1 = default(EntityRef<UserCodeItem>);
		}

		#region Columns

		/// <summary>
		/// The database assigns this key on insert, and AutoSync.OnInsert copies it back after
		/// submit, so a new entity reads 0 until then. Every column except LastAccess has
		/// UpdateCheck.Never, so only the version column guards against conflicting updates.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HRDependentPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int HRDependentPK
		{
			get
			{
				return this._HRDependentPK;
			}
			set
			{
				// Assigning the current value raises no events, so a no-op assignment never marks
				// the entity as changed.
				if ((this._HRDependentPK != value))
				{
					this.SendPropertyChanging();
					this._HRDependentPK = value;
					this.SendPropertyChanged("HRDependentPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DependentTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DependentTypeFK
		{
			get
			{
				return this._DependentTypeFK;
			}
			set
			{
				if ((this._DependentTypeFK != value))
				{
					// Once the type entity is loaded or assigned, changing only the key would make
					// the key and the reference disagree, so the setter throws. Change the type
					// through UserCodeItem or Dependent instead. Re-setting the same key never
					// reaches this check.
					if (this._UserCodeItem.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DependentTypeFK = value;
					this.SendPropertyChanged("DependentTypeFK");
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
					// Same rule for the relationship key: after UserCodeItem1 is loaded or
					// assigned, change it only through UserCodeItem1 or Relationship.
					if (this._UserCodeItem1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RelationshipFK = value;
					this.SendPropertyChanged("RelationshipFK");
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
					// Same rule for the user key: after User is loaded or assigned, set User
					// instead of UserFK.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateOfBirth", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateOfBirth
		{
			get
			{
				return this._DateOfBirth;
			}
			set
			{
				// A lifted nullable comparison, so going from null to a date, or from a date to
				// null, counts as a change and raises both events.
				if ((this._DateOfBirth != value))
				{
					this.SendPropertyChanging();
					this._DateOfBirth = value;
					this.SendPropertyChanged("DateOfBirth");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DependentName", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string DependentName
		{
			get
			{
				return this._DependentName;
			}
			set
			{
				// String inequality compares values, so null and the empty string differ and
				// replacing one with the other raises events. The NVarChar(100) length is not
				// checked here.
				if ((this._DependentName != value))
				{
					this.SendPropertyChanging();
					this._DependentName = value;
					this.SendPropertyChanged("DependentName");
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
		/// The rowversion column is marked IsVersion, so LINQ to SQL uses it to detect concurrent
		/// edits on update and delete. AutoSync.Always re-reads it after every insert and update.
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
		#endregion

		#region Children

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_HRDependent", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// The second condition lets an assignment go through even when the old and new
				// users are both null. Afterwards the reference counts as assigned, and from then
				// on the UserFK setter throws on any change.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old user's collection is changed. If
						// that removal calls back into this setter, it sees no previous value and
						// does nothing further.
						this._User.Entity = null;
						previousValue.HRDependents.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.HRDependents.Add(this);
						// The key is written to the field directly, not through UserFK, so the
						// foreign-key guard is skipped and only "User" is reported. For example,
						// assigning a user whose UserPK is 7 sets UserFK to 7.
						this._UserFK = value.UserPK;
					}
					else
					{
						// Assigning null also clears the key, so the row stores NULL for the user.
						this._UserFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRDependent", Storage="_UserCodeItem", ThisKey="DependentTypeFK", OtherKey="UserCodeItemPK", IsForeignKey=true)]
		public UserCodeItem UserCodeItem
		{
			get
			{
				return this._UserCodeItem.Entity;
			}
			set
			{
				UserCodeItem previousValue = this._UserCodeItem.Entity;
				if (((previousValue != value) 
							|| (this._UserCodeItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserCodeItem.Entity = null;
						// The type link uses the code item's HRDependents collection, while the
						// relationship link below uses HRDependents1. One code item can hold the
						// same dependent in both collections.
						previousValue.HRDependents.Remove(this);
					}
					this._UserCodeItem.Entity = value;
					if ((value != null))
					{
						value.HRDependents.Add(this);
						this._DependentTypeFK = value.UserCodeItemPK;
					}
					else
					{
						this._DependentTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserCodeItem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRDependent1", Storage="_UserCodeItem1", ThisKey="RelationshipFK", OtherKey="UserCodeItemPK", IsForeignKey=true)]
		public UserCodeItem UserCodeItem1
		{
			get
			{
				return this._UserCodeItem1.Entity;
			}
			set
			{
				UserCodeItem previousValue = this._UserCodeItem1.Entity;
				if (((previousValue != value) 
							|| (this._UserCodeItem1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserCodeItem1.Entity = null;
						// The relationship link leaves and joins HRDependents1, matching the
						// UserCodeItem_HRDependent1 association, so it never disturbs the type
						// link's HRDependents collection.
						previousValue.HRDependents1.Remove(this);
					}
					this._UserCodeItem1.Entity = value;
					if ((value != null))
					{
						value.HRDependents1.Add(this);
						// The relationship key is copied straight into the field from the code
						// item's UserCodeItemPK, bypassing the RelationshipFK guard.
						this._RelationshipFK = value.UserCodeItemPK;
					}
					else
					{
						this._RelationshipFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserCodeItem1");
				}
			}
		}
		#endregion

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called before a field is written, so a listener can record the entity's state before the
		/// change. If nobody is subscribed, nothing happens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the field is written, with new event arguments carrying the property name.
		/// The association setters pass the reference's name, not the key's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Reads and writes go through HRDependentPK, so setting Id raises the same events as
		/// setting the key.
		/// </summary>
		public override int Id 
		{
			get { return this.HRDependentPK; }
			set { this.HRDependentPK = value; }
		}

		/// <summary>
		/// Dependent is an unmapped alias of UserCodeItem, so setting it updates the collections
		/// and DependentTypeFK, and raises the "UserCodeItem" events.
		/// </summary>
		public UserCodeItem Dependent
		{
			get { return this.UserCodeItem; }
			set { this.UserCodeItem = value; }
		}

		/// <summary>
		/// Relationship is an unmapped alias of UserCodeItem1 and has the same effects on
		/// HRDependents1 and RelationshipFK.
		/// </summary>
		public UserCodeItem Relationship
		{
			get { return this.UserCodeItem1; }
			set { this.UserCodeItem1 = value; }
		}
	}


	/// <summary>
	/// HRCertificate uses the same pattern with one user link and one code item link. The code item
	/// link is keyed by UserCodeItemFK.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HRCertificate")]
	public class HRCertificate : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _HRCertificatePK;
		
		private System.Nullable<int> _UserFK;
		
		private System.Nullable<int> _UserCodeItemFK;
		
		private System.Nullable<System.DateTime> _ExpireDate;
		
		private string _CertificationNumber;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<User> _User;
		
		private EntityRef<UserCodeItem> _UserCodeItem;

		public HRCertificate()
		{
			this._User = default(EntityRef<User>);
			this._UserCodeItem = default(EntityRef<UserCodeItem>);
		}

		#region Columns

		/// <summary>
		/// A key generated by the database and copied back on insert. It stays 0 on a new
		/// certificate until submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HRCertificatePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int HRCertificatePK
		{
			get
			{
				return this._HRCertificatePK;
			}
			set
			{
				if ((this._HRCertificatePK != value))
				{
					this.SendPropertyChanging();
					this._HRCertificatePK = value;
					this.SendPropertyChanged("HRCertificatePK");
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
					// Once User is loaded or assigned, a different UserFK throws; reassign User
					// instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCodeItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UserCodeItemFK
		{
			get
			{
				return this._UserCodeItemFK;
			}
			set
			{
				if ((this._UserCodeItemFK != value))
				{
					// Once UserCodeItem is loaded or assigned, a different UserCodeItemFK throws;
					// reassign UserCodeItem instead.
					if (this._UserCodeItem.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserCodeItemFK = value;
					this.SendPropertyChanged("UserCodeItemFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpireDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ExpireDate
		{
			get
			{
				return this._ExpireDate;
			}
			set
			{
				if ((this._ExpireDate != value))
				{
					this.SendPropertyChanging();
					this._ExpireDate = value;
					this.SendPropertyChanged("ExpireDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CertificationNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string CertificationNumber
		{
			get
			{
				return this._CertificationNumber;
			}
			set
			{
				if ((this._CertificationNumber != value))
				{
					this.SendPropertyChanging();
					this._CertificationNumber = value;
					this.SendPropertyChanged("CertificationNumber");
				}
			}
		}
		
		/// <summary>
		/// The version column, refreshed after every insert and update. It is the only column used
		/// to detect concurrent edits on this table.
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
		#endregion

		#region Children

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_HRCertificate", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						// The reference is cleared before removal from the old user's
						// HRCertificates, so a callback from that collection finds no previous
						// value.
						previousValue.HRCertificates.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.HRCertificates.Add(this);
						// UserFK is set from UserPK without going through its own setter, so only
						// "User" is reported.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRCertificate", Storage="_UserCodeItem", ThisKey="UserCodeItemFK", OtherKey="UserCodeItemPK", IsForeignKey=true)]
		public UserCodeItem UserCodeItem
		{
			get
			{
				return this._UserCodeItem.Entity;
			}
			set
			{
				UserCodeItem previousValue = this._UserCodeItem.Entity;
				if (((previousValue != value) 
							|| (this._UserCodeItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserCodeItem.Entity = null;
						// A certificate joins the code item's HRCertificates collection, so a code
						// item lists every certificate of its type.
						previousValue.HRCertificates.Remove(this);
					}
					this._UserCodeItem.Entity = value;
					if ((value != null))
					{
						value.HRCertificates.Add(this);
						// The key is copied straight into the field, and assigning null below
						// clears it to NULL.
						this._UserCodeItemFK = value.UserCodeItemPK;
					}
					else
					{
						this._UserCodeItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserCodeItem");
				}
			}
		}
		#endregion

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
		/// Maps the base class's Id onto HRCertificatePK, with the same events and equality guard.
		/// </summary>
		public override int Id 
		{
			get { return this.HRCertificatePK; }
			set { this.HRCertificatePK = value; }
		}
	}
}
