/*
 * Maps one row of the dbo.UserAccrual table to an object. It keeps the row's two nullable foreign
 * keys in step with the entity references they point at, and tracks the child log rows through an
 * EntitySet. Before every field change it raises PropertyChanging, and after it raises
 * PropertyChanged, so that LINQ to SQL change tracking and data binding see each edit. Below the
 * mapped members, read-only properties derive the balance and display strings from HoursAccrued
 * and HoursTaken, and they only use those values when both are non-null.
 */
namespace Lorrania.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserAccrual")]

    public class UserAccrual : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Properties
        
        /// <summary>
        /// One shared instance with an empty property name serves every PropertyChanging call, so
        /// listeners learn that something is about to change but not which member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _UserAccrualPK;

        private System.Nullable<int> _UserFK;
        
        private System.Nullable<int> _TimeClockAccrualFK;
        
        private System.Nullable<decimal> _YearlyAccrual;
        
        private System.Nullable<decimal> _HoursAccrued;
        
        private System.Nullable<decimal> _HoursTaken;
        
        private System.Data.Linq.Binary _LastAccess;

        /// <summary>
        /// Filled with the log rows whose UserAccrualFK matches this row's key. The constructor
        /// wires it so that adding or removing a log also fixes that log's back reference.
        /// </summary>
        private EntitySet<UserAccrualLog> _UserAccrualLogs;

        /// <summary>
        /// Each EntityRef starts empty until a query loads it or a setter assigns it, and
        /// HasLoadedOrAssignedValue reports which state it is in.
        /// </summary>
        private EntityRef<TimeClockAccrual> _TimeClockAccrual;

        private EntityRef<User> _User;
        #endregion

        #region Constructor
        public UserAccrual()
        {
            // The attach and detach callbacks run whenever a log is added to or removed from this
            // set, including through Assign.
            this._UserAccrualLogs = new EntitySet<UserAccrualLog>(new Action<UserAccrualLog>(this.attach_UserAccrualLogs), new Action<UserAccrualLog>(this.detach_UserAccrualLogs));
            this._TimeClockAccrual = default(EntityRef<TimeClockAccrual>);
            this._User = default(EntityRef<User>);
        }
        #endregion Constructor

        #region Storage Definition

        /// <summary>
        /// The database generates the identity value, and AutoSync.OnInsert copies it back into
        /// this field after an insert, so new objects read 0 until they are submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccrualPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int UserAccrualPK
        {
            get
            {
                return this._UserAccrualPK;
            }
            set
            {
                if ((this._UserAccrualPK != value))
                {
                    this.SendPropertyChanging();
                    this._UserAccrualPK = value;
                    this.SendPropertyChanged("UserAccrualPK");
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
                    // Once the User reference is loaded or assigned, the raw key can no longer be
                    // changed here. Change it by setting the User property, which updates _UserFK
                    // itself.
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeClockAccrualFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> TimeClockAccrualFK
        {
            get
            {
                return this._TimeClockAccrualFK;
            }
            set
            {
                if ((this._TimeClockAccrualFK != value))
                {
                    // Same rule as UserFK: after TimeClockAccrual is loaded or assigned, set that
                    // property instead of the key.
                    if (this._TimeClockAccrual.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._TimeClockAccrualFK = value;
                    this.SendPropertyChanged("TimeClockAccrualFK");
                }
            }
        }

        /// <summary>
        /// The column keeps four decimal places, so values such as 7.6923 round-trip exactly, and
        /// the display properties below cut them to two.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_YearlyAccrual", DbType="Decimal(18,4)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> YearlyAccrual
        {
            get
            {
                return this._YearlyAccrual;
            }
            set
            {
                if ((this._YearlyAccrual != value))
                {
                    this.SendPropertyChanging();
                    this._YearlyAccrual = value;
                    this.SendPropertyChanged("YearlyAccrual");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoursAccrued", DbType="Decimal(18,4)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> HoursAccrued
        {
            get
            {
                return this._HoursAccrued;
            }
            set
            {
                if ((this._HoursAccrued != value))
                {
                    this.SendPropertyChanging();
                    this._HoursAccrued = value;
                    this.SendPropertyChanged("HoursAccrued");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoursTaken", DbType="Decimal(18,4)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> HoursTaken
        {
            get
            {
                return this._HoursTaken;
            }
            set
            {
                if ((this._HoursTaken != value))
                {
                    this.SendPropertyChanging();
                    this._HoursTaken = value;
                    this.SendPropertyChanged("HoursTaken");
                }
            }
        }

        /// <summary>
        /// The rowversion column is the only concurrency token, since every other column sets
        /// UpdateCheck.Never. AutoSync.Always reloads it after each insert and update, so a later
        /// submit compares against the current version.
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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccrual_UserAccrualLog", Storage="_UserAccrualLogs", ThisKey="UserAccrualPK", OtherKey="UserAccrualFK")]
        public EntitySet<UserAccrualLog> UserAccrualLogs
        {
            get
            {
                return this._UserAccrualLogs;
            }
            set
            {
                // Assign replaces the contents of the set and leaves the set instance itself in
                // place, so the attach and detach callbacks fire for the items that come and go.
                this._UserAccrualLogs.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeClockAccrual_UserAccrual", Storage="_TimeClockAccrual", ThisKey="TimeClockAccrualFK", OtherKey="TimeClockAccrualPK", IsForeignKey=true)]
        public TimeClockAccrual TimeClockAccrual
        {
            get
            {
                return this._TimeClockAccrual.Entity;
            }
            set
            {
                TimeClockAccrual previousValue = this._TimeClockAccrual.Entity;
                // The second test lets the first assignment go through even when both sides are
                // null, which marks the reference as assigned.
                if (((previousValue != value) 
                            || (this._TimeClockAccrual.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing the reference before removing this object from the old parent's
                        // collection means that any callback into this setter sees a null previous
                        // value and stops.
                        this._TimeClockAccrual.Entity = null;
                        previousValue.UserAccruals.Remove(this);
                    }
                    this._TimeClockAccrual.Entity = value;
                    if ((value != null))
                    {
                        value.UserAccruals.Add(this);
                        // The private key field is written directly, because the UserFK and
                        // TimeClockAccrualFK setters would throw once the reference is assigned.
                        this._TimeClockAccrualFK = value.TimeClockAccrualPK;
                    }
                    else
                    {
                        this._TimeClockAccrualFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TimeClockAccrual");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_UserAccrual", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
        public User User
        {
            get
            {
                return this._User.Entity;
            }
            set
            {
                User previousValue = this._User.Entity;
                // Works the same way as the TimeClockAccrual setter: detach from the old user,
                // attach to the new one, then copy its key or clear it to null.
                if (((previousValue != value) 
                            || (this._User.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._User.Entity = null;
                        previousValue.UserAccruals.Remove(this);
                    }
                    this._User.Entity = value;
                    if ((value != null))
                    {
                        value.UserAccruals.Add(this);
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
        #endregion Storage Definition

        #region Entity Set 
        /// <summary>
        /// This is called by the EntitySet when a log is added. The changing notification comes
        /// first so the tracker records this entity as modified before the log's reference points
        /// here.
        /// </summary>
        private void attach_UserAccrualLogs(UserAccrualLog entity)
        {
            this.SendPropertyChanging();
            entity.UserAccrual = this;
        }
 
        /// <summary>
        /// This is called when a log leaves the set, and it clears the log's reference to this
        /// accrual.
        /// </summary>
        private void detach_UserAccrualLogs(UserAccrualLog entity)
        {
            this.SendPropertyChanging();
            entity.UserAccrual = null;
        }
        #endregion Entity Set

        #region Entity Abstaraction
        public override int Id 
        {
            // Exposes the primary key under the base class's common Id member, and reads and
            // writes go through UserAccrualPK, so notifications still fire.
            get { return UserAccrualPK; }
            set { UserAccrualPK = value; }
        }

        #endregion Entity Abstraction Class

        #region Required Methods and Members

        public string  RemainingHours
        {
            get
            {
                // decimal.Round with no mode rounds halves to even. For example, 40.1250 accrued
                // minus 12.0000 taken gives 28.125, which becomes "28.12", while 28.135 would
                // become "28.14". If either value is null, the result is "0", not a partial
                // figure.
                if(HoursAccrued != null 
                   && HoursTaken != null)   
                    return decimal.Round((HoursAccrued.GetValueOrDefault() - 
                                          HoursTaken.GetValueOrDefault()), 2).ToString();
                return "0";
            }
        }

        public decimal TotalHours
        {
            get
            {
                // This is the same difference as RemainingHours but left unrounded and numeric, so
                // 40.1250 − 12.0000 gives 28.1250. It is 0 when either value is null.
                if (HoursAccrued != null && HoursTaken != null)
                    return Convert.ToDecimal(HoursAccrued) - Convert.ToDecimal(HoursTaken);
                return 0;
            }
        }

        public string DisplayAccruedHours
        {
            get
            {
                // Both values must be present. A row with HoursAccrued 16 and a null HoursTaken
                // therefore shows "0" accrued, not "16".
                if (HoursAccrued != null && HoursTaken != null)
                    return decimal.Round(Convert.ToDecimal(HoursAccrued), 2).ToString();
                return "0";
            }
        }

        public string  DisplayTakenHours
        {
            get
            {
                // This shows "0" unless both values are set, and otherwise rounds HoursTaken to
                // two places by the same half-to-even rule as RemainingHours.
                if (HoursAccrued != null && HoursTaken != null)
                    return decimal.Round(Convert.ToDecimal(HoursTaken), 2).ToString();
                return "0";
            }
        }

        #endregion Required Methods and Members
    }
}
