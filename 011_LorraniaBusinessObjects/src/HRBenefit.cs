/*
 * Maps each row of dbo.HRBenefit to an entity that links a user, a UserCodeItem and a
 * CompanyBenefit with eligibility, enrolment and stop dates and a stop reason. Every data column
 * except the key and LastAccess is nullable, so a row can exist with any link or date missing.
 * Each column setter runs a fixed sequence: hook, PropertyChanging, field write, PropertyChanged,
 * hook. It skips the whole sequence when the value is unchanged. Each association setter moves
 * this record between parents' HRBenefits collections and copies the parent's key into the
 * matching foreign key field. After an association is loaded or assigned, its key setter throws
 * instead. Only the rowversion LastAccess is checked for concurrency.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Xml.Serialization;




#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	#region HRBenefit

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HRBenefit")]
	public partial class HRBenefit : Lorrania.BusinessObjects.BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{

		

		/// <summary>
		/// Base-class Id reads and writes HRBenefitPK, so code working through the base type still
		/// passes through the PK setter's events and hooks.
		/// </summary>
		public override int Id
        {
		get 
		{
		return this.HRBenefitPK;
		}
		set 
		{
		this.HRBenefitPK = value;
		}
		}
		
		/// <summary>
		/// The three EntityRef fields start empty with no loaded or assigned value, so until an
		/// association property is touched the key setters accept any value, including null.
		/// </summary>
		public HRBenefit()
		{
						
			this._CompanyBenefit = default(EntityRef<CompanyBenefit>);
			this._User = default(EntityRef<User>);
			this._UserCodeItem = default(EntityRef<UserCodeItem>);
		}
		private int _HRBenefitPK;
		
		/// <summary>
		/// Nullable keys let a benefit row exist without a user, code item or company benefit; null
		/// is a stored state the column allows.
		/// </summary>
		private System.Nullable<int> _UserFK;
		
		private System.Nullable<int> _UserCodeItemFK;
		
		private System.Nullable<int> _CompanyBenefitFK;
		
		private System.Nullable<System.DateTime> _EligibleDate;
		
		private System.Nullable<System.DateTime> _EnrolledDate;
		
		private System.Nullable<System.DateTime> _StopDate;
		
		/// <summary>
		/// The column is NVarChar(500), and the setter does no length check of its own.
		/// </summary>
		private string _ReasonStop;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<CompanyBenefit> _CompanyBenefit;
		
		private EntityRef<User> _User;
		
		private EntityRef<UserCodeItem> _UserCodeItem;
		
    #region Extensibility Method Declarations
		
    /// <summary>
    /// Changing hooks receive the incoming value before PropertyChanging fires. Changed hooks run
    /// after PropertyChanged, when the field already holds the new value.
    /// </summary>
    partial void OnHRBenefitPKChanging(int value);
    partial void OnHRBenefitPKChanged();

		
    partial void OnUserFKChanging(System.Nullable<int> value);
    partial void OnUserFKChanged();

		
    partial void OnUserCodeItemFKChanging(System.Nullable<int> value);
    partial void OnUserCodeItemFKChanged();

		
    partial void OnCompanyBenefitFKChanging(System.Nullable<int> value);
    partial void OnCompanyBenefitFKChanged();

		
    partial void OnEligibleDateChanging(System.Nullable<System.DateTime> value);
    partial void OnEligibleDateChanged();

		
    partial void OnEnrolledDateChanging(System.Nullable<System.DateTime> value);
    partial void OnEnrolledDateChanged();

		
    partial void OnStopDateChanging(System.Nullable<System.DateTime> value);
    partial void OnStopDateChanged();

		
    partial void OnReasonStopChanging(string value);
    partial void OnReasonStopChanged();

		
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();

		
    /// <summary>
    /// Association hooks get this entity and the new parent, which is null when the link is being
    /// cleared.
    /// </summary>
    partial void OnUserChanging(HRBenefit instance, Lorrania.BusinessObjects.User value);
    partial void OnUserChanged(HRBenefit instance);

		
    partial void OnUserCodeItemChanging(HRBenefit instance, Lorrania.BusinessObjects.UserCodeItem value);
    partial void OnUserCodeItemChanged(HRBenefit instance);

		
    partial void OnCompanyBenefitChanging(HRBenefit instance, Lorrania.BusinessObjects.CompanyBenefit value);
    partial void OnCompanyBenefitChanged(HRBenefit instance);
    #endregion
		
		
		/// <summary>
		/// Identity key assigned by the database; AutoSync.OnInsert copies it back after insert, so
		/// a new, unsaved benefit reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HRBenefitPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int HRBenefitPK
		{
			get
			{
				return this._HRBenefitPK;
			}
			set
			{
				if ((this._HRBenefitPK != value))
				{
					this.OnHRBenefitPKChanging(value);
					this.SendPropertyChanging();
					this._HRBenefitPK = value;
					this.SendPropertyChanged("HRBenefitPK");
					this.OnHRBenefitPKChanged();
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
				// The nullable comparison is lifted. Null against null counts as unchanged, while
				// null against 7 or 7 against null counts as a change and proceeds.
				if ((this._UserFK != value))
				{
					// Keeps the key from drifting away from a loaded or assigned User. It runs
					// only for a real change, so re-assigning the current key never throws.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserFKChanging(value);
					this.SendPropertyChanging();
					this._UserFK = value;
					this.SendPropertyChanged("UserFK");
					this.OnUserFKChanged();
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
					// Throws once UserCodeItem is loaded or assigned, before any event fires;
					// change the link through the UserCodeItem property instead.
					if (this._UserCodeItem.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserCodeItemFKChanging(value);
					this.SendPropertyChanging();
					this._UserCodeItemFK = value;
					this.SendPropertyChanged("UserCodeItemFK");
					this.OnUserCodeItemFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyBenefitFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CompanyBenefitFK
		{
			get
			{
				return this._CompanyBenefitFK;
			}
			set
			{
				if ((this._CompanyBenefitFK != value))
				{
					// The CompanyBenefit reference guards this key in the same way; after it is
					// loaded or assigned, only the CompanyBenefit property may change the link.
					if (this._CompanyBenefit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCompanyBenefitFKChanging(value);
					this.SendPropertyChanging();
					this._CompanyBenefitFK = value;
					this.SendPropertyChanged("CompanyBenefitFK");
					this.OnCompanyBenefitFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EligibleDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> EligibleDate
		{
			get
			{
				return this._EligibleDate;
			}
			set
			{
				// Clearing a date to null or setting one from null both count as changes. No
				// ordering between EligibleDate, EnrolledDate and StopDate is enforced here.
				if ((this._EligibleDate != value))
				{
					this.OnEligibleDateChanging(value);
					this.SendPropertyChanging();
					this._EligibleDate = value;
					this.SendPropertyChanged("EligibleDate");
					this.OnEligibleDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnrolledDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> EnrolledDate
		{
			get
			{
				return this._EnrolledDate;
			}
			set
			{
				if ((this._EnrolledDate != value))
				{
					this.OnEnrolledDateChanging(value);
					this.SendPropertyChanging();
					this._EnrolledDate = value;
					this.SendPropertyChanged("EnrolledDate");
					this.OnEnrolledDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StopDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> StopDate
		{
			get
			{
				return this._StopDate;
			}
			set
			{
				if ((this._StopDate != value))
				{
					this.OnStopDateChanging(value);
					this.SendPropertyChanging();
					this._StopDate = value;
					this.SendPropertyChanged("StopDate");
					this.OnStopDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReasonStop", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string ReasonStop
		{
			get
			{
				return this._ReasonStop;
			}
			set
			{
				// Strings compare by value, so assigning an equal string from another source fires
				// no events; null and empty count as different.
				if ((this._ReasonStop != value))
				{
					this.OnReasonStopChanging(value);
					this.SendPropertyChanging();
					this._ReasonStop = value;
					this.SendPropertyChanged("ReasonStop");
					this.OnReasonStopChanged();
				}
			}
		}
		
		/// <summary>
		/// A rowversion column that the database renews on every write. AutoSync.Always refreshes
		/// it after insert and update, and as the only version column it is what LINQ to SQL
		/// compares to detect concurrent edits.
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CompanyBenefit_HRBenefit", Storage="_CompanyBenefit", ThisKey="CompanyBenefitFK", OtherKey="CompanyBenefitPK", IsForeignKey=true)]
		public CompanyBenefit CompanyBenefit
		{
			get
			{
				return this._CompanyBenefit.Entity;
			}
			set
			{
				CompanyBenefit previousValue = this._CompanyBenefit.Entity;
				// Runs when the benefit differs or when nothing is loaded or assigned yet. In the
				// second case even assigning null marks the reference assigned and sets
				// CompanyBenefitFK to null.
				if (((previousValue != value) 
							|| (this._CompanyBenefit.HasLoadedOrAssignedValue == false)))
				{
					this.OnCompanyBenefitChanging(this, value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared first, so a callback from Remove that sets this
						// property to null finds null already assigned and stops instead of
						// recursing.
						this._CompanyBenefit.Entity = null;
						previousValue.HRBenefits.Remove(this);
					}
					this._CompanyBenefit.Entity = value;
					if ((value != null))
					{
						value.HRBenefits.Add(this);
						// Writes the field, not the CompanyBenefitFK property, so the key guard is
						// bypassed and only a CompanyBenefit change event is raised. For example,
						// assigning a benefit whose CompanyBenefitPK is 12 leaves CompanyBenefitFK
						// at 12.
						this._CompanyBenefitFK = value.CompanyBenefitPK;
					}
					else
					{
						// The key column is nullable, so detaching stores null rather than 0.
						this._CompanyBenefitFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CompanyBenefit");
					this.OnCompanyBenefitChanged(this);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_HRBenefit", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				// Moves this record from the old user's HRBenefits to the new user's, then copies
				// UserPK into UserFK; assigning null leaves UserFK null.
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.OnUserChanging(this, value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.HRBenefits.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.HRBenefits.Add(this);
						this._UserFK = value.UserPK;
					}
					else
					{
						this._UserFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
					this.OnUserChanged(this);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRBenefit", Storage="_UserCodeItem", ThisKey="UserCodeItemFK", OtherKey="UserCodeItemPK", IsForeignKey=true)]
		public UserCodeItem UserCodeItem
		{
			get
			{
				return this._UserCodeItem.Entity;
			}
			set
			{
				// Same steps for the code item: detach from the previous UserCodeItem's
				// HRBenefits, attach to the new one, and copy UserCodeItemPK, or null when
				// cleared.
				UserCodeItem previousValue = this._UserCodeItem.Entity;
				if (((previousValue != value) 
							|| (this._UserCodeItem.HasLoadedOrAssignedValue == false)))
				{
					this.OnUserCodeItemChanging(this, value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserCodeItem.Entity = null;
						previousValue.HRBenefits.Remove(this);
					}
					this._UserCodeItem.Entity = value;
					if ((value != null))
					{
						value.HRBenefits.Add(this);
						this._UserCodeItemFK = value.UserCodeItemPK;
					}
					else
					{
						this._UserCodeItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserCodeItem");
					this.OnUserCodeItemChanged(this);
				}
			}
		}

		#region INotifyPropertyChanging Members

        /// <summary>
        /// Occurs when [property changing].
        /// </summary>
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Sends the property changing.
        /// </summary>
		protected virtual void SendPropertyChanging() 
        {
			// All properties share the empty-name args, so a listener cannot tell which property
			// is about to change.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		#endregion
		#region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
		protected virtual void SendPropertyChanged(String propertyName)
        {
			// With no handlers subscribed, no args object is allocated.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		

		
		
		/// <summary>
		/// One args instance for the type, reused by every changing notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}

	#endregion
}
#pragma warning restore 1591
