/*
 * Maps rows of dbo.WorkOrderTypeOfHour for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.WorkOrderTypeOfHour")]
	public partial class WorkOrderTypeOfHour : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every PropertyChanging raise reuses this instance with an empty property name, which is
		/// enough for the tracker to snapshot the entity.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _WorkOrderTypeOfHourPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<WorkOrderProgramCollection> _WorkOrderProgramCollections;
		private EntitySet<WorkOrderCollection> _WorkOrderCollections;

		public WorkOrderTypeOfHour()
		{
			// Each of the two sets gets its own callback pair, so adding or removing a child in
			// either set updates only that child's link to this entity.
			_WorkOrderProgramCollections = new EntitySet<WorkOrderProgramCollection>(new Action<WorkOrderProgramCollection>(attach_WorkOrderProgramCollections), new Action<WorkOrderProgramCollection>(detach_WorkOrderProgramCollections));
			_WorkOrderCollections = new EntitySet<WorkOrderCollection>(new Action<WorkOrderCollection>(attach_WorkOrderCollections), new Action<WorkOrderCollection>(detach_WorkOrderCollections));
		}

		/// <summary>
		/// Identity key: 0 on a new object, read back from the database after insert.
		/// </summary>
		[Column(Storage = "_WorkOrderTypeOfHourPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int WorkOrderTypeOfHourPK
		{
			get { return _WorkOrderTypeOfHourPK; }
			set { if (_WorkOrderTypeOfHourPK != value) { SendPropertyChanging(); _WorkOrderTypeOfHourPK = value; SendPropertyChanged("WorkOrderTypeOfHourPK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			// Setters compare first, so an unchanged value raises no events and the entity stays
			// unmodified.
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		/// <summary>
		/// Code and Description are limited to 100 characters by the database; this class does not
		/// check the length.
		/// </summary>
		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Sole concurrency token, because the other columns use UpdateCheck.Never; AutoSync.Always
		/// reloads it after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "WorkOrderTypeOfHour_WorkOrderProgramCollection", Storage = "_WorkOrderProgramCollections", ThisKey = "WorkOrderTypeOfHourPK", OtherKey = "WorkOrderTypeOfHourFK")]
		public EntitySet<WorkOrderProgramCollection> WorkOrderProgramCollections
		{
			get { return _WorkOrderProgramCollections; }
			// Assign replaces the contents with those of value, calling detach for items dropped
			// and attach for items added.
			set { _WorkOrderProgramCollections.Assign(value); }
		}

		[Association(Name = "WorkOrderTypeOfHour_WorkOrderCollection", Storage = "_WorkOrderCollections", ThisKey = "WorkOrderTypeOfHourPK", OtherKey = "WorkOrderTypeOfHourFK")]
		public EntitySet<WorkOrderCollection> WorkOrderCollections
		{
			get { return _WorkOrderCollections; }
			// Same replacement rule, routed through the WorkOrderCollection callbacks.
			set { _WorkOrderCollections.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_WorkOrderProgramCollections(WorkOrderProgramCollection entity)
		{
			// The parent raises PropertyChanging before the child's reference is set, so the
			// tracker records this entity as changing.
			SendPropertyChanging();
			entity.WorkOrderTypeOfHour = this;
		}

		private void detach_WorkOrderProgramCollections(WorkOrderProgramCollection entity)
		{
			SendPropertyChanging();
			// Clears the child's reference; what happens to its foreign key is up to the child's
			// setter.
			entity.WorkOrderTypeOfHour = null;
		}

		private void attach_WorkOrderCollections(WorkOrderCollection entity)
		{
			SendPropertyChanging();
			// Same order as the program-collection callback: raise on the parent first, then link
			// the child to this entity.
			entity.WorkOrderTypeOfHour = this;
		}

		private void detach_WorkOrderCollections(WorkOrderCollection entity)
		{
			SendPropertyChanging();
			// Clears the WorkOrderCollection's reference to this entity.
			entity.WorkOrderTypeOfHour = null;
		}

		public override int Id
		{
			// Id forwards to WorkOrderTypeOfHourPK, so setting Id raises the key's change events.
			get { return WorkOrderTypeOfHourPK; }
			set { WorkOrderTypeOfHourPK = value; }
		}
	}
}
