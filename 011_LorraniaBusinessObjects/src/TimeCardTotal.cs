/*
 * Maps one row of the dbo.TimeCardTotal table through LINQ to SQL, so the DataContext can load,
 * track and save it. Every mapped setter does nothing when the value is unchanged; otherwise it
 * raises PropertyChanging before storing and PropertyChanged after, which is how pending changes
 * are noticed. The TimeCard and TimeClockEntryType setters keep both sides of each link in step:
 * they move this record between the parents' TimeCardTotals collections and copy the parent's key
 * into the matching foreign-key field. A second partial part adds a two-decimal display string for
 * the hours.
 */
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Data;
using System;
using System.ComponentModel;
using System.Security;

namespace Lorrania.BusinessObjects
{
    [Table(Name="dbo.TimeCardTotal")]
    public partial class TimeCardTotal : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// One shared instance with an empty property name is reused for every changing
        /// notification, so a set allocates nothing here, but listeners are not told which property
        /// is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _TimeCardTotalsPK;
        private Nullable<int> _TimeCardFK;
        private Nullable<int> _TimeClockEntryTypeFK;
        private decimal _TotalHours;
        private Binary _LastAccess;

        private EntityRef<TimeCard> _TimeCard;
        private EntityRef<TimeClockEntryType> _TimeClockEntryType;

        /// <summary>
        /// A default EntityRef is neither loaded nor assigned, so HasLoadedOrAssignedValue stays
        /// false until the DataContext loads the parent or a setter assigns one.
        /// </summary>
        public TimeCardTotal()
        {
            _TimeCard = default(EntityRef<TimeCard>);
            _TimeClockEntryType = default(EntityRef<TimeClockEntryType>);
        }

        /// <summary>
        /// The database generates the identity, and AutoSync.OnInsert reads it back after insert,
        /// so the key stays 0 until the record is saved; TotalHoursDisplay relies on that.
        /// </summary>
        [Column(Storage = "_TimeCardTotalsPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int TimeCardTotalsPK
        {
            get
            {
                return this._TimeCardTotalsPK;
            }
            set
            {
                if ((this._TimeCardTotalsPK != value))
                {
                    this.SendPropertyChanging();
                    this._TimeCardTotalsPK = value;
                    this.SendPropertyChanged("TimeCardTotalsPK");
                }
            }
        }

        [Column(Storage = "_TimeCardFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public Nullable<int> TimeCardFK
        {
            get
            {
                return this._TimeCardFK;
            }
            set
            {
                if ((this._TimeCardFK != value))
                {
                    // Once the linked TimeCard is loaded or assigned, changing only the raw key
                    // would leave the key and the object disagreeing, so the key can then be
                    // changed only through the TimeCard property.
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


        [Column(Storage = "_TimeClockEntryTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public Nullable<int> TimeClockEntryTypeFK
        {
            get
            {
                return this._TimeClockEntryTypeFK;
            }
            set
            {
                if ((this._TimeClockEntryTypeFK != value))
                {
                    if (this._TimeClockEntryType.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._TimeClockEntryTypeFK = value;
                    this.SendPropertyChanged("TimeClockEntryTypeFK");
                }
            }
        }

        /// <summary>
        /// The column keeps four decimal places, while TotalHoursDisplay shows only two.
        /// </summary>
        [Column(Storage = "_TotalHours", DbType = "Decimal(10,4) NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public decimal TotalHours
        {
            get
            {
                return this._TotalHours;
            }
            set
            {
                if ((this._TotalHours != value))
                {
                    this.SendPropertyChanging();
                    this._TotalHours = value;
                    this.SendPropertyChanged("TotalHours");
                }
            }
        }

        /// <summary>
        /// As a rowversion version column, it is compared on update for optimistic concurrency, and
        /// AutoSync.Always refreshes it after every insert and update.
        /// </summary>
        [Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
        public Binary LastAccess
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

        [Association(Name = "TimeCard_TimeCardTotal", Storage = "_TimeCard", ThisKey = "TimeCardFK", OtherKey = "TimeCardPK", IsForeignKey = true)]
        public TimeCard TimeCard
        {
            get
            {
                return this._TimeCard.Entity;
            }
            set
            {
                TimeCard previousValue = this._TimeCard.Entity;
                // The second condition makes the body run for an unassigned reference even when
                // the value is null, so assigning null still marks the link as assigned.
                if (((previousValue != value) || (this._TimeCard.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the old parent's collection is changed,
                        // so any code reacting to the removal already sees this record as
                        // detached.
                        this._TimeCard.Entity = null;
                        previousValue.TimeCardTotals.Remove(this);
                    }
                    this._TimeCard.Entity = value;
                    if ((value != null))
                    {
                        value.TimeCardTotals.Add(this);
                        // The key is written to the field, not through TimeCardFK, because that
                        // setter would throw now that the reference is assigned; for example, a
                        // TimeCard with TimeCardPK 42 leaves _TimeCardFK at 42.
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

        [Association(Name = "TimeClockEntryType_TimeCardTotal", Storage = "_TimeClockEntryType", ThisKey = "TimeClockEntryTypeFK", OtherKey = "TimeClockEntryTypePK", IsForeignKey = true)]
        public TimeClockEntryType TimeClockEntryType
        {
            get
            {
                return this._TimeClockEntryType.Entity;
            }
            set
            {
                TimeClockEntryType previousValue = this._TimeClockEntryType.Entity;
                // Same pattern as TimeCard: detach from the old entry type, attach to the new one,
                // then set the key field directly.
                if (((previousValue != value) || (this._TimeClockEntryType.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TimeClockEntryType.Entity = null;
                        previousValue.TimeCardTotals.Remove(this);
                    }
                    this._TimeClockEntryType.Entity = value;
                    if ((value != null))
                    {
                        value.TimeCardTotals.Add(this);
                        this._TimeClockEntryTypeFK = value.TimeClockEntryTypePK;
                    }
                    else
                    {
                        this._TimeClockEntryTypeFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TimeClockEntryType");
                }
            }
        }

        #endregion

        #region Events and Delegates
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a derived class can change how or whether notifications are raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging.Invoke(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Unlike the changing event, each call builds new arguments that carry the
                // property name.
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region BusinessEntityBase Overrides

        /// <summary>
        /// The base class's generic identifier is the table's primary key, and setting it goes
        /// through TimeCardTotalsPK so the change notifications still fire.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.TimeCardTotalsPK;
            }
            set
            {
                this.TimeCardTotalsPK = value;
            }
        }
        #endregion
    }



    public partial class TimeCardTotal
    {
        public string TotalHoursDisplay
        {
            get
            {
                // The result is empty only when the record is unsaved (key 0) and has no entry
                // type. A new blank record shows "" rather than "0.00", while a saved one with
                // 8.3333 hours shows "8.33".
                if (this.TimeCardTotalsPK == 0 && this.TimeClockEntryType == null)
                    return string.Empty;
                return (TotalHours.ToString("0.00"));
            }
        }
    }

}
