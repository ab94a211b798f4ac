/*
 * Maps a pay period to the dbo.PayPeriod table through LINQ to SQL: its name, description, start
 * and end dates, posted flag and posted date, a foreign key to its payroll cycle, and a set of
 * time cards. The PayrollCycle reference and the cycle's PayPeriods set are kept in step from
 * either side, and the foreign key follows the reference. Alongside the mapped TimeCards set, the
 * period keeps two unmapped observable lists, a working list of time cards and a list of deleted
 * ones. Calling code edits these through AddTimeCard, ReplaceTimeCard and DeleteTimeCard.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace Lorrania.BusinessObjects {
    [Table(Name="dbo.PayPeriod")]
    public class PayPeriod : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Routes the base-class identity to PayPeriodPK.
        /// </summary>
        public override int Id
        {
            get { return PayPeriodPK; }
            set { PayPeriodPK = value; }
        }

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _PayPeriodPK;
        /// <summary>
        /// The key is nullable, so a period may exist without a cycle; the PayrollCycle setter
        /// writes this field directly, skipping the guard in the PayrollCycleFK setter.
        /// </summary>
        private Nullable<int> _PayrollCycleFK;
        private string _Name;
        private string _Description;
        private Nullable<DateTime> _StartDate;
        private Nullable<DateTime> _EndDate;
        private Nullable<bool> _Posted;
        private Nullable<DateTime> _PostedDate;
        private Binary _LastAccess;
        private EntitySet<TimeCard> _TimeCards;
        private EntityRef<PayrollCycle> _PayrollCycle;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This list has no Column attribute, so LINQ to SQL neither fills nor saves it; every
		/// instance, including one the DataContext loads, starts with it empty.
		/// </summary>
		private ObservableCollection<TimeCard> _timeCardList = new ObservableCollection<TimeCard>();
        /// <summary>
        /// Cards removed through DeleteTimeCard collect here; within this class only assigning
        /// TimeCardList resets it.
        /// </summary>
        private ObservableCollection<TimeCard> _deletedTimeCardList = new ObservableCollection<TimeCard>();

        public PayPeriod()
        {
            _TimeCards = new EntitySet<TimeCard>(new Action<TimeCard>(attach_TimeCards), new Action<TimeCard>(detach_TimeCards));
            // The default leaves HasLoadedOrAssignedValue false, which is what still allows
            // PayrollCycleFK to be set directly on a new period.
            _PayrollCycle = default(EntityRef<PayrollCycle>);
        }

        [Column(Storage="_PayPeriodPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int PayPeriodPK
        {
            get { return _PayPeriodPK; }
            set
            {
                if (_PayPeriodPK != value)
                {
                    SendPropertyChanging();
                    _PayPeriodPK = value;
                    SendPropertyChanged("PayPeriodPK");
                }
            }
        }

        [Column(Storage="_PayrollCycleFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> PayrollCycleFK
        {
            get { return _PayrollCycleFK; }
            set
            {
                if (_PayrollCycleFK != value)
                {
                    // Once the reference has been loaded or assigned, the key can only change
                    // through PayrollCycle, so the number and the referenced cycle cannot
                    // disagree.
                    if (_PayrollCycle.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _PayrollCycleFK = value;
                    SendPropertyChanged("PayrollCycleFK");
                }
            }
        }

        /// <summary>
        /// Mapped as a non-nullable NVarChar(100), unlike Description.
        /// </summary>
        [Column(Storage="_Name", DbType="NVarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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

        [Column(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string Description
        {
            get { return _Description; }
            set
            {
                if (_Description != value)
                {
                    SendPropertyChanging();
                    _Description = value;
                    SendPropertyChanged("Description");
                }
            }
        }

        [Column(Storage="_StartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public Nullable<DateTime> StartDate
        {
            get { return _StartDate; }
            set
            {
                if (_StartDate != value)
                {
                    SendPropertyChanging();
                    _StartDate = value;
                    SendPropertyChanged("StartDate");
                }
            }
        }

        [Column(Storage="_EndDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public Nullable<DateTime> EndDate
        {
            get { return _EndDate; }
            set
            {
                if (_EndDate != value)
                {
                    SendPropertyChanging();
                    _EndDate = value;
                    SendPropertyChanged("EndDate");
                }
            }
        }

        [Column(Storage="_Posted", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public Nullable<bool> Posted
        {
            get { return _Posted; }
            set
            {
                if (_Posted != value)
                {
                    SendPropertyChanging();
                    _Posted = value;
                    SendPropertyChanged("Posted");
                }
            }
        }

        [Column(Storage="_PostedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public Nullable<DateTime> PostedDate
        {
            get { return _PostedDate; }
            set
            {
                if (_PostedDate != value)
                {
                    SendPropertyChanging();
                    _PostedDate = value;
                    SendPropertyChanged("PostedDate");
                }
            }
        }

        /// <summary>
        /// As with the cycle, this database-generated rowversion is the only column checked for
        /// concurrent edits.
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

        [Association(Name="PayPeriod_TimeCard", Storage="_TimeCards", ThisKey="PayPeriodPK", OtherKey="PayPeriodFK")]
        public EntitySet<TimeCard> TimeCards
        {
            get { return _TimeCards; }
            set { _TimeCards.Assign(value); }
        }

        [Association(Name="PayrollCycle_PayPeriod", Storage="_PayrollCycle", ThisKey="PayrollCycleFK", OtherKey="PayrollCyclePK", IsForeignKey=true)]
        public PayrollCycle PayrollCycle
        {
            get { return _PayrollCycle.Entity; }
            set
            {
                PayrollCycle previousValue = _PayrollCycle.Entity;
                // The HasLoadedOrAssignedValue test lets the first assignment run even when it
                // matches the current value: assigning null to a fresh period still marks the
                // reference as assigned and sets the key to null.
                if (previousValue != value || !_PayrollCycle.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // Clearing Entity before Remove matters, because Remove calls the cycle's
                        // detach_PayPeriods, which assigns null back to this property. With Entity
                        // already null, that nested call changes nothing.
                        _PayrollCycle.Entity = null;
                        previousValue.PayPeriods.Remove(this);
                    }
                    // Entity is likewise stored before Add. For example, when a period moves from
                    // cycle A to cycle B, the callbacks from A's Remove and B's Add re-enter this
                    // setter, find A already cleared and B already stored, and return.
                    _PayrollCycle.Entity = value;
                    if (value != null)
                    {
                        value.PayPeriods.Add(this);
                        // The key is copied at assignment time, so for a cycle not yet inserted it
                        // is 0 here.
                        _PayrollCycleFK = value.PayrollCyclePK;
                    }
                    else
                    {
                        _PayrollCycleFK = default(Nullable<int>);
                    }
                    SendPropertyChanged("PayrollCycle");
                }
            }
        }

        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Mirrors the cycle's callbacks: a card entering TimeCards gets this period as its
        /// PayPeriod, and one leaving gets null.
        /// </summary>
        private void attach_TimeCards(TimeCard entity)
        {
            SendPropertyChanging();
            entity.PayPeriod = this;
        }

        private void detach_TimeCards(TimeCard entity)
        {
            SendPropertyChanging();
            entity.PayPeriod = null;
        }

        /// <summary>
        /// Assigning a new list also discards pending deletions. A non-null list gets a fresh empty
        /// DeletedTimeCardList, and a null list sets it to null as well.
        /// </summary>
        public ObservableCollection<TimeCard> TimeCardList
        {
            get { return _timeCardList; }
            set
            {
                _timeCardList = value;
                if (_timeCardList != null)
                    _deletedTimeCardList = new ObservableCollection<TimeCard>();
                else
                    _deletedTimeCardList = null;
            }
        }
        /// <summary>
        /// Read-only from outside; it changes only through the TimeCardList setter and
        /// DeleteTimeCard.
        /// </summary>
        public ObservableCollection<TimeCard> DeletedTimeCardList
        {
            get { return _deletedTimeCardList; }
        }
		
		/// <summary>
		/// Only appends to the working list; the mapped TimeCards set and the card's PayPeriod are
		/// left untouched.
		/// </summary>
		public void AddTimeCard(TimeCard timeCard)
        {
            TimeCardList.Add(timeCard);
        }

        public void ReplaceTimeCard(TimeCard oldTimeCard, TimeCard newTimeCard)
        {
            // oldTimeCard must be in TimeCardList. Otherwise IndexOf returns -1 and RemoveAt
            // throws ArgumentOutOfRangeException before anything has changed.
            int index = TimeCardList.IndexOf(oldTimeCard);
            TimeCardList.RemoveAt(index);
            // New records that are not saved yet are not in TimeCards list
            if (oldTimeCard.Id == 0)
            {
                // An Id of 0 marks a card with no database key yet. Removing it from TimeCards
                // runs detach_TimeCards, which sets that card's PayPeriod to null.
                if (TimeCards != null)
                    TimeCards.Remove(oldTimeCard);
            }
            // Inserting at the saved index keeps the replacement in the old card's place;
            // replacing the second of three cards leaves the new one second. The old card is not
            // recorded as deleted, and the new one is not added to TimeCards.
            TimeCardList.Insert(index, newTimeCard);
        }

        /// <summary>
        /// Unlike ReplaceTimeCard, this does not throw for a card missing from TimeCardList,
        /// because Remove then just returns false; the card is still recorded as deleted.
        /// </summary>
        public void DeleteTimeCard(TimeCard timeCard)
        {
            // Every card is recorded whether saved or not, so the deleted list can hold cards with
            // Id 0; saved cards also remain in TimeCards.
            DeletedTimeCardList.Add(timeCard);
            TimeCardList.Remove(timeCard);
            // New records that are not saved yet are not in TimeCards list
            if (timeCard.Id == 0)
            {
                // As in ReplaceTimeCard, this removal runs detach_TimeCards and clears the card's
                // PayPeriod.
                if (TimeCards != null)
                    TimeCards.Remove(timeCard);
            }
        }
    }
}
