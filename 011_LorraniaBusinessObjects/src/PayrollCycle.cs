/*
 * Maps a payroll cycle to the dbo.PayrollCycle table through LINQ to SQL. It holds the cycle's
 * schedule settings: a first start date, up to four month-day slots, a weekly interval and
 * starting weekday, and the date of the last pay period. Every column setter compares the new
 * value, raises PropertyChanging, stores it and raises PropertyChanged, so a DataContext can note
 * the entity as changing before any write. Three child EntitySets (pay periods, time cards, users)
 * are wired at construction to attach and detach callbacks, which keep each child's PayrollCycle
 * reference in step with membership.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace Lorrania.BusinessObjects {
    [Table(Name="dbo.PayrollCycle")]
    public class PayrollCycle : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Routes the base-class identity to the table's primary key, so code written against
        /// BusinessEntityBase reads and writes PayrollCyclePK, with the same change notifications.
        /// </summary>
        public override int Id
        {
            get { return PayrollCyclePK; }
            set { PayrollCyclePK = value; }
        }
		
		/// <summary>
		/// One shared instance serves every PropertyChanging event, so no allocation happens per
		/// change; listeners are told only that something on the entity is about to change, not
		/// which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// LINQ to SQL fills these fields directly through the Storage names in the Column
        /// attributes when it loads a row, which skips the setters and their notifications.
        /// </summary>
        private int _PayrollCyclePK;
        private string _Name;
        private Nullable<bool> _UserDefined;
        private Nullable<DateTime> _FirstStartDate;
        /// <summary>
        /// Monthly and Weekly are independent nullable flags; nothing in this class keeps them
        /// exclusive or checks the month-day, interval or weekday values for range.
        /// </summary>
        private Nullable<bool> _Monthly;
        private Nullable<int> _FirstMonthDay;
        private Nullable<int> _SecondMonthDay;
        private Nullable<int> _ThirdMonthDay;
        private Nullable<int> _ForthMonthDay;
        private Nullable<bool> _Weekly;
        private Nullable<int> _WeekIntervals;
        private Nullable<int> _FirstDayOfWeek;
        private Nullable<DateTime> _LastPayPeriodDate;
        private Binary _LastAccess;
        /// <summary>
        /// Each EntitySet is created once in the constructor and the field is never reassigned; the
        /// association setters load new contents into the existing instance.
        /// </summary>
        private EntitySet<PayPeriod> _PayPeriods;
        private EntitySet<TimeCard> _TimeCards;
        private EntitySet<User> _Users;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        public PayrollCycle()
        {
            // Passing the callbacks here is what makes PayPeriods.Add(p) also set p.PayrollCycle
            // to this cycle and Remove(p) clear it; a set built without them would change
            // membership only.
            _PayPeriods = new EntitySet<PayPeriod>(new Action<PayPeriod>(attach_PayPeriods), new Action<PayPeriod>(detach_PayPeriods));
            _TimeCards = new EntitySet<TimeCard>(new Action<TimeCard>(attach_TimeCards), new Action<TimeCard>(detach_TimeCards));
            _Users = new EntitySet<User>(new Action<User>(attach_Users), new Action<User>(detach_Users));
        }

        /// <summary>
        /// The key is an identity column, so AutoSync.OnInsert copies the generated value back
        /// after the row is inserted; a new cycle reports 0 until then.
        /// </summary>
        [Column(Storage="_PayrollCyclePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int PayrollCyclePK
        {
            get { return _PayrollCyclePK; }
            set
            {
                // Assigning the value already held raises no events, so the tracker sees no
                // change; every column setter below follows this guard-then-notify order.
                if (_PayrollCyclePK != value)
                {
                    SendPropertyChanging();
                    _PayrollCyclePK = value;
                    SendPropertyChanged("PayrollCyclePK");
                }
            }
        }

        [Column(Storage="_Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string Name
        {
            get { return _Name; }
            set
            {
                if (_Name != value)
                {
                    SendPropertyChanging();
                    _Name = value;
                    SendPropertyChanged("Name");
                }
            }
        }

        [Column(Storage="_UserDefined", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public Nullable<bool> UserDefined
        {
            get { return _UserDefined; }
            set
            {
                // For the Nullable columns the lifted != treats two nulls as equal and null
                // against any value as different, so clearing a set value still counts as a
                // change.
                if (_UserDefined != value)
                {
                    SendPropertyChanging();
                    _UserDefined = value;
                    SendPropertyChanged("UserDefined");
                }
            }
        }

        [Column(Storage="_FirstStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public Nullable<DateTime> FirstStartDate
        {
            get { return _FirstStartDate; }
            set
            {
                if (_FirstStartDate != value)
                {
                    SendPropertyChanging();
                    _FirstStartDate = value;
                    SendPropertyChanged("FirstStartDate");
                }
            }
        }

        [Column(Storage="_Monthly", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public Nullable<bool> Monthly
        {
            get { return _Monthly; }
            set
            {
                if (_Monthly != value)
                {
                    SendPropertyChanging();
                    _Monthly = value;
                    SendPropertyChanged("Monthly");
                }
            }
        }

        [Column(Storage="_FirstMonthDay", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> FirstMonthDay
        {
            get { return _FirstMonthDay; }
            set
            {
                if (_FirstMonthDay != value)
                {
                    SendPropertyChanging();
                    _FirstMonthDay = value;
                    SendPropertyChanged("FirstMonthDay");
                }
            }
        }

        [Column(Storage="_SecondMonthDay", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> SecondMonthDay
        {
            get { return _SecondMonthDay; }
            set
            {
                if (_SecondMonthDay != value)
                {
                    SendPropertyChanging();
                    _SecondMonthDay = value;
                    SendPropertyChanged("SecondMonthDay");
                }
            }
        }

        [Column(Storage="_ThirdMonthDay", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> ThirdMonthDay
        {
            get { return _ThirdMonthDay; }
            set
            {
                if (_ThirdMonthDay != value)
                {
                    SendPropertyChanging();
                    _ThirdMonthDay = value;
                    SendPropertyChanged("ThirdMonthDay");
                }
            }
        }

        [Column(Storage="_ForthMonthDay", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> ForthMonthDay
        {
            get { return _ForthMonthDay; }
            set
            {
                if (_ForthMonthDay != value)
                {
                    SendPropertyChanging();
                    _ForthMonthDay = value;
                    SendPropertyChanged("ForthMonthDay");
                }
            }
        }

        [Column(Storage="_Weekly", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public Nullable<bool> Weekly
        {
            get { return _Weekly; }
            set
            {
                if (_Weekly != value)
                {
                    SendPropertyChanging();
                    _Weekly = value;
                    SendPropertyChanged("Weekly");
                }
            }
        }

        [Column(Storage="_WeekIntervals", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> WeekIntervals
        {
            get { return _WeekIntervals; }
            set
            {
                if (_WeekIntervals != value)
                {
                    SendPropertyChanging();
                    _WeekIntervals = value;
                    SendPropertyChanged("WeekIntervals");
                }
            }
        }

        [Column(Storage="_FirstDayOfWeek", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> FirstDayOfWeek
        {
            get { return _FirstDayOfWeek; }
            set
            {
                if (_FirstDayOfWeek != value)
                {
                    SendPropertyChanging();
                    _FirstDayOfWeek = value;
                    SendPropertyChanged("FirstDayOfWeek");
                }
            }
        }

        [Column(Storage="_LastPayPeriodDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public Nullable<DateTime> LastPayPeriodDate
        {
            get { return _LastPayPeriodDate; }
            set
            {
                if (_LastPayPeriodDate != value)
                {
                    SendPropertyChanging();
                    _LastPayPeriodDate = value;
                    SendPropertyChanged("LastPayPeriodDate");
                }
            }
        }

        /// <summary>
        /// The database generates this rowversion and AutoSync.Always reads it back after every
        /// insert and update. As the version column, it is what LINQ to SQL compares on update and
        /// delete. Because every other column is marked UpdateCheck.Never, a concurrent edit is
        /// detected through this value alone.
        /// </summary>
        [Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
        public Binary LastAccess
        {
            get { return _LastAccess; }
            set
            {
                if (_LastAccess != value)
                {
                    SendPropertyChanging();
                    _LastAccess = value;
                    SendPropertyChanged("LastAccess");
                }
            }
        }

        /// <summary>
        /// Pay period rows link to this cycle by their PayrollCycleFK; PayPeriod.PayrollCycle is
        /// the other end of the same named association.
        /// </summary>
        [Association(Name="PayrollCycle_PayPeriod", Storage="_PayPeriods", ThisKey="PayrollCyclePK", OtherKey="PayrollCycleFK")]
        public EntitySet<PayPeriod> PayPeriods
        {
            get { return _PayPeriods; }
            // Assign loads the given items into the existing set instead of replacing the field,
            // so the callbacks wired in the constructor stay in force.
            set { _PayPeriods.Assign(value); }
        }

        [Association(Name="PayrollCycle_TimeCard", Storage="_TimeCards", ThisKey="PayrollCyclePK", OtherKey="PayrollCycleFK")]
        public EntitySet<TimeCard> TimeCards
        {
            get { return _TimeCards; }
            set { _TimeCards.Assign(value); }
        }

        [Association(Name="PayrollCycle_User", Storage="_Users", ThisKey="PayrollCyclePK", OtherKey="PayrollCycleFK")]
        public EntitySet<User> Users
        {
            get { return _Users; }
            set { _Users.Assign(value); }
        }

        /// <summary>
        /// Raised before a field changes so the change tracker can record the entity's state
        /// beforehand; the attach and detach callbacks call it too, because membership changes
        /// count as changes to this entity.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no subscriber, nothing happens, which is the case for an entity not attached to
            // a DataContext and with no other listener.
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
        }

        /// <summary>
        /// Unlike the changing event, each call builds fresh arguments carrying the property name
        /// that just changed.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Runs when a period enters PayPeriods. When PayPeriod.PayrollCycle started the change,
        /// that setter has already stored this cycle before adding, so the assignment here finds
        /// the same value and returns without recursing.
        /// </summary>
        private void attach_PayPeriods(PayPeriod entity)
        {
            SendPropertyChanging();
            entity.PayrollCycle = this;
        }

        /// <summary>
        /// Clearing the reference on removal leaves the period with no cycle, and through
        /// PayPeriod's setter its PayrollCycleFK becomes null as well.
        /// </summary>
        private void detach_PayPeriods(PayPeriod entity)
        {
            SendPropertyChanging();
            entity.PayrollCycle = null;
        }

        /// <summary>
        /// Time cards and users follow the same pattern, assigning this cycle to the child's
        /// PayrollCycle property on add and null on remove.
        /// </summary>
        private void attach_TimeCards(TimeCard entity)
        {
            SendPropertyChanging();
            entity.PayrollCycle = this;
        }

        private void detach_TimeCards(TimeCard entity)
        {
            SendPropertyChanging();
            entity.PayrollCycle = null;
        }

        private void attach_Users(User entity)
        {
            SendPropertyChanging();
            entity.PayrollCycle = this;
        }

        private void detach_Users(User entity)
        {
            SendPropertyChanging();
            entity.PayrollCycle = null;
        }
    }
}
