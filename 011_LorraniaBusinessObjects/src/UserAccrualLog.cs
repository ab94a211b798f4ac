/*
 * Maps one row of the dbo.UserAccrualLog table: an hour amount with an adjustment kind, a submit
 * date and a comment, linked by nullable keys to a user, a time card and a user accrual. Each link
 * keeps a key field next to an EntityRef. Setting the object updates both the key and the other
 * side's UserAccrualLogs set, while setting a key directly is refused once that object is loaded
 * or assigned. Every setter raises PropertyChanging before and PropertyChanged after a real
 * change, so LINQ to SQL change tracking and bound views see edits. The rowversion LastAccess
 * column carries the concurrency check.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Threading;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserAccrualLog")]
	public class UserAccrualLog : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging, so
		/// no object is allocated per change; listeners are not told which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _UserAccrualLogPK;

		private System.Nullable<int> _UserFK;

		private System.Nullable<int> _TimeCardFK;

		private System.Nullable<int> _UserAccrualFK;

		private System.Nullable<System.DateTime> _SubmitDate;

		private decimal _EditHoursAmount;

		private System.Nullable<int> _AdjustmentType;

		private string _Comment;

		private System.Data.Linq.Binary _LastAccess;

		/// <summary>
		/// Each EntityRef holds the related object once the data context loads it or an association
		/// setter assigns it; until then HasLoadedOrAssignedValue is false, which the key setters
		/// below rely on.
		/// </summary>
		private EntityRef<TimeCard> _TimeCard;

		private EntityRef<User> _User;

		private EntityRef<UserAccrual> _UserAccrual;

		private PropertyChangingEventHandler _propertyChanging;

		private PropertyChangedEventHandler _propertyChanged;

    	/// <summary>
    	/// Goes through the UserAccrualLogPK property rather than the field, so setting Id raises
    	/// the same change notifications as setting the key directly.
    	/// </summary>
    	public override int Id
    	{
    		get
    		{
    			return this.UserAccrualLogPK;
    		}
    		set
    		{
    		    this.UserAccrualLogPK = value;
    		}
    	}

    	/// <summary>
    	/// Prefers the user's full name. Without a user it falls back to "TimeCard: " plus the time
    	/// card's PostedDate in short date form. With no time card, or one with no posted date, it
    	/// returns the plain text "TimeCard". For example, no user and a time card posted on some
    	/// day gives "TimeCard: " followed by that day's short date.
    	/// </summary>
    	public string DisplayName
    	{
    		get
    		{
    		    if (User != null)
    		    {
                    return User.FullName;
    		    }

    		    if (TimeCard != null)
    		    {
    		        if (TimeCard.PostedDate != null)
    		        {
    		            return "TimeCard: " + TimeCard.PostedDate.Value.ToShortDateString();    		            
    		        }
    		    }

    		    return "TimeCard";
    		}
    	}

    	/// <summary>
    	/// Kinds of accrual adjustment stored in AdjustmentType, in the order of AdjustmentAction.
    	/// </summary>
    	public enum AdjustmentTypeEnum { Accrue, Take, Edit, Usage }

    	/// <summary>
    	/// Compares the stored integer with the Accrue and Take values of AdjustmentAction; a null
    	/// AdjustmentType or any other number yields an empty string.
    	/// </summary>
    	public string AdjustmentTypeDisplay
    	{
    		get
    		{
    		    if (AdjustmentType != null)
    		    {
    		        if (AdjustmentType == (int) Lorrania.Constants.AdjustmentAction.Accrue)
    		        {
                        return "Hours Accrued";    		            
    		        }
    		        else if (AdjustmentType == (int) Lorrania.Constants.AdjustmentAction.Take)
    		        {
                        return "Hours Taken";
    		        }
    		    }
    		    return "";
    		}
    	}

		/// <summary>
		/// Starts all three references as empty EntityRefs that report no loaded or assigned value,
		/// so the key setters accept changes until a related object is attached.
		/// </summary>
		public UserAccrualLog()
		{
			this._TimeCard = default(EntityRef<TimeCard>);
			this._User = default(EntityRef<User>);
			this._UserAccrual = default(EntityRef<UserAccrual>);
		}

		/// <summary>
		/// Identity key: the database assigns it on insert, AutoSync.OnInsert copies it back into
		/// the entity after the insert, and UpdateCheck.Never keeps it out of the concurrency
		/// comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccrualLogPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int UserAccrualLogPK
		{
			get
			{
				return this._UserAccrualLogPK;
			}
			set
			{
				// Setters compare first, so assigning the current value raises no events and
				// leaves the entity unchanged in the tracker.
				if ((this._UserAccrualLogPK != value))
				{
					this.SendPropertyChanging();
					this._UserAccrualLogPK = value;
					this.SendPropertyChanged("UserAccrualLogPK");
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
					// Once User is loaded or assigned, the key may only change through the User
					// property, which keeps the object and the key in step; changing the raw key
					// here throws. TimeCardFK and UserAccrualFK follow the same rule.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeCardFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TimeCardFK
		{
			get
			{
				return this._TimeCardFK;
			}
			set
			{
				if ((this._TimeCardFK != value))
				{
					if (this._TimeCard.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TimeCardFK = value;
					this.SendPropertyChanged("TimeCardFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccrualFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UserAccrualFK
		{
			get
			{
				return this._UserAccrualFK;
			}
			set
			{
				if ((this._UserAccrualFK != value))
				{
					if (this._UserAccrual.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserAccrualFK = value;
					this.SendPropertyChanged("UserAccrualFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubmitDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SubmitDate
		{
			get
			{
				return this._SubmitDate;
			}
			set
			{
				if ((this._SubmitDate != value))
				{
					this.SendPropertyChanging();
					this._SubmitDate = value;
					this.SendPropertyChanged("SubmitDate");
				}
			}
		}

		/// <summary>
		/// Decimal(18,4) holds up to four decimal places; the column is NOT NULL, so an entity that
		/// never sets this stores 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EditHoursAmount", DbType="Decimal(18,4) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal EditHoursAmount
		{
			get
			{
				return this._EditHoursAmount;
			}
			set
			{
				if ((this._EditHoursAmount != value))
				{
					this.SendPropertyChanging();
					this._EditHoursAmount = value;
					this.SendPropertyChanged("EditHoursAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdjustmentType", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AdjustmentType
		{
			get
			{
				return this._AdjustmentType;
			}
			set
			{
				if ((this._AdjustmentType != value))
				{
					this.SendPropertyChanging();
					this._AdjustmentType = value;
					this.SendPropertyChanged("AdjustmentType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}

		/// <summary>
		/// The database sets this rowversion. IsVersion makes LINQ to SQL compare it when updating
		/// or deleting, and AutoSync.Always reloads it after each insert or update, so a stale copy
		/// makes the save fail with a conflict.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeCard_UserAccrualLog", Storage="_TimeCard", ThisKey="TimeCardFK", OtherKey="TimeCardPK", IsForeignKey=true)]
		public TimeCard TimeCard
		{
			get
			{
				return this._TimeCard.Entity;
			}
			set
			{
				TimeCard previousValue = this._TimeCard.Entity;
				// The body also runs when nothing has been loaded yet, so assigning null to a
				// never-loaded reference still marks it assigned and clears the key.
				if (((previousValue != value) 
							|| (this._TimeCard.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old time card is detached first, and the EntityRef is cleared before
					// Remove. Any callback on the other side that sets this log's TimeCard to null
					// therefore finds nothing left to change.
					if ((previousValue != null))
					{
						this._TimeCard.Entity = null;
						previousValue.UserAccrualLogs.Remove(this);
					}
					this._TimeCard.Entity = value;
					if ((value != null))
					{
						// The new time card's key is copied straight into the field. This bypasses
						// the TimeCardFK setter, whose guard would throw now that the reference is
						// assigned.
						value.UserAccrualLogs.Add(this);
						this._TimeCardFK = value.TimeCardPK;
					}
					else
					{
						this._TimeCardFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("TimeCard");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_UserAccrualLog", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				// Example: setting User to a user whose UserPK is 7 removes this log from the
				// previous user's UserAccrualLogs, adds it to user 7's set and sets UserFK to 7.
				// Setting it to null leaves UserFK null.
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.UserAccrualLogs.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.UserAccrualLogs.Add(this);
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccrual_UserAccrualLog", Storage="_UserAccrual", ThisKey="UserAccrualFK", OtherKey="UserAccrualPK", IsForeignKey=true)]
		public UserAccrual UserAccrual
		{
			get
			{
				return this._UserAccrual.Entity;
			}
			set
			{
				UserAccrual previousValue = this._UserAccrual.Entity;
				if (((previousValue != value) 
							|| (this._UserAccrual.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccrual.Entity = null;
						previousValue.UserAccrualLogs.Remove(this);
					}
					this._UserAccrual.Entity = value;
					if ((value != null))
					{
						value.UserAccrualLogs.Add(this);
						this._UserAccrualFK = value.UserAccrualPK;
					}
					else
					{
						this._UserAccrualFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccrual");
				}
			}
		}

		/// <summary>
		/// Adds and removes handlers without a lock. The new delegate list is swapped in with
		/// Interlocked.CompareExchange, and the loop retries whenever another thread replaced the
		/// list in between, so concurrent subscriptions are not lost.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler useme;
				do {
					useme = h;
					PropertyChangingEventHandler comp = (PropertyChangingEventHandler)Delegate.Combine(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanging, comp, useme);
				} while ((h != useme));
			}
			remove
			{
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler useme;
				do {
					useme = h;
					PropertyChangingEventHandler comp = (PropertyChangingEventHandler)Delegate.Remove(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanging, comp, useme);
				} while ((h != useme));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler useme;
				do {
					useme = h;
					PropertyChangedEventHandler comp = (PropertyChangedEventHandler)Delegate.Combine(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanged, comp, useme);
				} while ((h != useme));
			}
			remove
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler useme;
				do {
					useme = h;
					PropertyChangedEventHandler comp = (PropertyChangedEventHandler)Delegate.Remove(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanged, comp, useme);
				} while ((h != useme));
			}
		}

		/// <summary>
		/// Raised before a field changes; for an entity implementing INotifyPropertyChanging, LINQ
		/// to SQL uses this to copy the original values only when an edit actually happens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this._propertyChanging != null))
			{
				this._propertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, each call allocates args that carry the name of the property
		/// that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this._propertyChanged != null))
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
