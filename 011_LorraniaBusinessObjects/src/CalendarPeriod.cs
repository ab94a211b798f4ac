/*
 * Maps rows of dbo.CalendarPeriod for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.CalendarPeriod")]
	public partial class CalendarPeriod : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A shared, preallocated args object that every setter passes to PropertyChanging. It does
		/// not vary with the property being changed.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// The key field and property keep the spelling CalenderPeriodPK. The association below
		/// refers to it by that exact name in ThisKey, so renaming one without the other breaks the
		/// mapping.
		/// </summary>
		private int _CalenderPeriodPK;
		/// <summary>
		/// Period1 through Period13 are int? and map nullable Int columns. Period14 through
		/// Period26 below are plain int and map NOT NULL columns. LINQ to SQL binds each property
		/// to its field by the Storage name, so the order of these declarations has no effect.
		/// </summary>
		private int? _Period1;
		private int? _Period10;
		private int? _Period11;
		private int? _Period12;
		private int? _Period13;
		private int? _Period2;
		private int? _Period3;
		private int? _Period4;
		private int? _Period5;
		private int? _Period6;
		private int? _Period7;
		private int? _Period8;
		private int? _Period9;
		/// <summary>
		/// Period14 through Period26 cannot hold null. A new CalendarPeriod starts with 0 in each,
		/// and an insert writes 0 for any of them that was never set.
		/// </summary>
		private int _Period14;
		private int _Period15;
		private int _Period16;
		private int _Period17;
		private int _Period18;
		private int _Period19;
		private int _Period20;
		private int _Period21;
		private int _Period22;
		private int _Period23;
		private int _Period24;
		private int _Period25;
		private int _Period26;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// ItemMasterProductionSchedule rows whose CalendarPeriodFK equals CalenderPeriodPK. The
		/// set is created once here and its contents change only through Assign, Add or Remove.
		/// </summary>
		private EntitySet<ItemMasterProductionSchedule> _ItemMasterProductionSchedules;

		public CalendarPeriod()
		{
			// Wires the callbacks that set or clear each schedule's CalendarPeriod reference as it
			// joins or leaves the set, so the child side agrees with the collection.
			_ItemMasterProductionSchedules = new EntitySet<ItemMasterProductionSchedule>(new Action<ItemMasterProductionSchedule>(attach_ItemMasterProductionSchedules), new Action<ItemMasterProductionSchedule>(detach_ItemMasterProductionSchedules));
		}

		/// <summary>
		/// The identity is generated by SQL Server on insert and copied back by AutoSync.OnInsert.
		/// Before SubmitChanges a new instance reports 0 here and through Id.
		/// </summary>
		[Column(Storage = "_CalenderPeriodPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int CalenderPeriodPK
		{
			get { return _CalenderPeriodPK; }
			// Notifications bracket the write: changing first so the tracker can snapshot the
			// original, changed after with the property name. An unchanged value skips both.
			set { if (_CalenderPeriodPK != value) { SendPropertyChanging(); _CalenderPeriodPK = value; SendPropertyChanged("CalenderPeriodPK"); } }
		}

		/// <summary>
		/// A nullable Int column. The setter's != is lifted over int?, so null compared with null
		/// counts as equal and raises nothing.
		/// </summary>
		[Column(Storage = "_Period1", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period1
		{
			get { return _Period1; }
			// Worked case: Period1 null set to 5 gives null != 5, which is true, so both events
			// fire. Setting it back to null fires them again. Setting null while already null
			// fires none.
			set { if (_Period1 != value) { SendPropertyChanging(); _Period1 = value; SendPropertyChanged("Period1"); } }
		}

		[Column(Storage = "_Period10", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period10
		{
			get { return _Period10; }
			set { if (_Period10 != value) { SendPropertyChanging(); _Period10 = value; SendPropertyChanged("Period10"); } }
		}

		[Column(Storage = "_Period11", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period11
		{
			get { return _Period11; }
			set { if (_Period11 != value) { SendPropertyChanging(); _Period11 = value; SendPropertyChanged("Period11"); } }
		}

		[Column(Storage = "_Period12", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period12
		{
			get { return _Period12; }
			set { if (_Period12 != value) { SendPropertyChanging(); _Period12 = value; SendPropertyChanged("Period12"); } }
		}

		[Column(Storage = "_Period13", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period13
		{
			get { return _Period13; }
			set { if (_Period13 != value) { SendPropertyChanging(); _Period13 = value; SendPropertyChanged("Period13"); } }
		}

		[Column(Storage = "_Period2", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period2
		{
			get { return _Period2; }
			set { if (_Period2 != value) { SendPropertyChanging(); _Period2 = value; SendPropertyChanged("Period2"); } }
		}

		[Column(Storage = "_Period3", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period3
		{
			get { return _Period3; }
			set { if (_Period3 != value) { SendPropertyChanging(); _Period3 = value; SendPropertyChanged("Period3"); } }
		}

		[Column(Storage = "_Period4", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period4
		{
			get { return _Period4; }
			set { if (_Period4 != value) { SendPropertyChanging(); _Period4 = value; SendPropertyChanged("Period4"); } }
		}

		[Column(Storage = "_Period5", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period5
		{
			get { return _Period5; }
			set { if (_Period5 != value) { SendPropertyChanging(); _Period5 = value; SendPropertyChanged("Period5"); } }
		}

		[Column(Storage = "_Period6", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period6
		{
			get { return _Period6; }
			set { if (_Period6 != value) { SendPropertyChanging(); _Period6 = value; SendPropertyChanged("Period6"); } }
		}

		[Column(Storage = "_Period7", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period7
		{
			get { return _Period7; }
			set { if (_Period7 != value) { SendPropertyChanging(); _Period7 = value; SendPropertyChanged("Period7"); } }
		}

		[Column(Storage = "_Period8", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period8
		{
			get { return _Period8; }
			set { if (_Period8 != value) { SendPropertyChanging(); _Period8 = value; SendPropertyChanged("Period8"); } }
		}

		[Column(Storage = "_Period9", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Period9
		{
			get { return _Period9; }
			set { if (_Period9 != value) { SendPropertyChanging(); _Period9 = value; SendPropertyChanged("Period9"); } }
		}

		/// <summary>
		/// CanBeNull = false together with the non-nullable int means null can never be sent for
		/// this column. Only values that differ from the current one, starting from 0, trigger
		/// notifications.
		/// </summary>
		[Column(Storage = "_Period14", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period14
		{
			get { return _Period14; }
			// Setting Period14 to 0 on a new object compares 0 with 0 and does nothing, so the
			// entity is not marked modified.
			set { if (_Period14 != value) { SendPropertyChanging(); _Period14 = value; SendPropertyChanged("Period14"); } }
		}

		[Column(Storage = "_Period15", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period15
		{
			get { return _Period15; }
			set { if (_Period15 != value) { SendPropertyChanging(); _Period15 = value; SendPropertyChanged("Period15"); } }
		}

		[Column(Storage = "_Period16", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period16
		{
			get { return _Period16; }
			set { if (_Period16 != value) { SendPropertyChanging(); _Period16 = value; SendPropertyChanged("Period16"); } }
		}

		[Column(Storage = "_Period17", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period17
		{
			get { return _Period17; }
			set { if (_Period17 != value) { SendPropertyChanging(); _Period17 = value; SendPropertyChanged("Period17"); } }
		}

		[Column(Storage = "_Period18", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period18
		{
			get { return _Period18; }
			set { if (_Period18 != value) { SendPropertyChanging(); _Period18 = value; SendPropertyChanged("Period18"); } }
		}

		[Column(Storage = "_Period19", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period19
		{
			get { return _Period19; }
			set { if (_Period19 != value) { SendPropertyChanging(); _Period19 = value; SendPropertyChanged("Period19"); } }
		}

		[Column(Storage = "_Period20", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period20
		{
			get { return _Period20; }
			set { if (_Period20 != value) { SendPropertyChanging(); _Period20 = value; SendPropertyChanged("Period20"); } }
		}

		[Column(Storage = "_Period21", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period21
		{
			get { return _Period21; }
			set { if (_Period21 != value) { SendPropertyChanging(); _Period21 = value; SendPropertyChanged("Period21"); } }
		}

		[Column(Storage = "_Period22", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period22
		{
			get { return _Period22; }
			set { if (_Period22 != value) { SendPropertyChanging(); _Period22 = value; SendPropertyChanged("Period22"); } }
		}

		[Column(Storage = "_Period23", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period23
		{
			get { return _Period23; }
			set { if (_Period23 != value) { SendPropertyChanging(); _Period23 = value; SendPropertyChanged("Period23"); } }
		}

		[Column(Storage = "_Period24", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period24
		{
			get { return _Period24; }
			set { if (_Period24 != value) { SendPropertyChanging(); _Period24 = value; SendPropertyChanged("Period24"); } }
		}

		[Column(Storage = "_Period25", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period25
		{
			get { return _Period25; }
			set { if (_Period25 != value) { SendPropertyChanging(); _Period25 = value; SendPropertyChanged("Period25"); } }
		}

		[Column(Storage = "_Period26", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int Period26
		{
			get { return _Period26; }
			set { if (_Period26 != value) { SendPropertyChanging(); _Period26 = value; SendPropertyChanged("Period26"); } }
		}

		/// <summary>
		/// Free text up to 100 characters that may be null. Equal strings are treated as no change.
		/// </summary>
		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// The rowversion token. Updates and deletes include it in their WHERE clause, so a row
		/// changed elsewhere since loading makes SubmitChanges raise a conflict. AutoSync.Always
		/// re-reads it after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// The association names CalenderPeriodPK on this side and CalendarPeriodFK on
		/// ItemMasterProductionSchedule. The child's key comes from this value, which is 0 until
		/// the insert returns the identity.
		/// </summary>
		[Association(Name = "CalendarPeriod_ItemMasterProductionSchedule", Storage = "_ItemMasterProductionSchedules", ThisKey = "CalenderPeriodPK", OtherKey = "CalendarPeriodFK")]
		public EntitySet<ItemMasterProductionSchedule> ItemMasterProductionSchedules
		{
			get { return _ItemMasterProductionSchedules; }
			// Assign swaps the contents, not the set, so each schedule added or dropped passes
			// through the attach or detach callback below.
			set { _ItemMasterProductionSchedules.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Does nothing when no handler is subscribed. Every setter and both association callbacks
		/// route through here before they write.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Allocates fresh args carrying the property name on each call, unlike the shared instance
		/// used for the changing event.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_ItemMasterProductionSchedules(ItemMasterProductionSchedule entity)
		{
			// Marks this period as changing before the child's reference is reassigned to it.
			SendPropertyChanging();
			entity.CalendarPeriod = this;
		}

		private void detach_ItemMasterProductionSchedules(ItemMasterProductionSchedule entity)
		{
			// Clears the child's reference to this period after the schedule is removed from the
			// set.
			SendPropertyChanging();
			entity.CalendarPeriod = null;
		}

		public override int Id
		{
			// Exposes the misspelled key to the base class under the common name Id. Writes pass
			// through the key's setter and its notifications.
			get { return CalenderPeriodPK; }
			set { CalenderPeriodPK = value; }
		}
	}
}
