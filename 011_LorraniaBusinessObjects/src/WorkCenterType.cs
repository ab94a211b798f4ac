/*
 * Maps rows of dbo.WorkCenterType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.WorkCenterType")]
	public partial class WorkCenterType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared args with an empty property name, reused by every PropertyChanging raise to tell
		/// the tracker the entity is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _WorkCenterTypePK;
		private Binary _LastAccess;
		private EntitySet<WorkCenter> _WorkCenters;

		public WorkCenterType()
		{
			// The callbacks keep both sides linked: adding a WorkCenter to the set runs
			// attach_WorkCenters, and removing one runs detach_WorkCenters.
			_WorkCenters = new EntitySet<WorkCenter>(new Action<WorkCenter>(attach_WorkCenters), new Action<WorkCenter>(detach_WorkCenters));
		}

		/// <summary>
		/// Identity key, 0 until insert and then read back from the database.
		/// </summary>
		[Column(Storage = "_WorkCenterTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int WorkCenterTypePK
		{
			get { return _WorkCenterTypePK; }
			set { if (_WorkCenterTypePK != value) { SendPropertyChanging(); _WorkCenterTypePK = value; SendPropertyChanged("WorkCenterTypePK"); } }
		}

		/// <summary>
		/// Rowversion used alone for optimistic concurrency, because the other column has
		/// UpdateCheck.Never; it is reloaded after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "WorkCenterType_WorkCenter", Storage = "_WorkCenters", ThisKey = "WorkCenterTypePK", OtherKey = "WorkCenterTypeFK")]
		public EntitySet<WorkCenter> WorkCenters
		{
			get { return _WorkCenters; }
			// Assign replaces the set's contents with those of value, so removed items pass
			// through detach_WorkCenters and added ones through attach_WorkCenters.
			set { _WorkCenters.Assign(value); }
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

		private void attach_WorkCenters(WorkCenter entity)
		{
			// The parent raises PropertyChanging before the child is touched, so the tracker
			// records this entity as modified as well.
			SendPropertyChanging();
			entity.WorkCenterType = this;
		}

		private void detach_WorkCenters(WorkCenter entity)
		{
			SendPropertyChanging();
			// Clears the child's link to this type; what happens to its foreign key is up to the
			// child's own setter.
			entity.WorkCenterType = null;
		}

		public override int Id
		{
			// Id forwards to WorkCenterTypePK through its notifying setter.
			get { return WorkCenterTypePK; }
			set { WorkCenterTypePK = value; }
		}
	}
}
