/*
 * Maps rows of dbo.ActivityLogType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ActivityLogType")]
	public partial class ActivityLogType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object shared by every instance and reused on each PropertyChanging raise, so
		/// notifying a change allocates nothing and listeners always receive the same object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ActivityLogTypePK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Holds the child ActivityLog rows whose ActivityLogTypeFK equals this row's key; the set
		/// is created once in the constructor and its contents change, never the instance.
		/// </summary>
		private EntitySet<ActivityLog> _ActivityLogs;

		public ActivityLogType()
		{
			// The two callbacks run as items enter or leave the set, so adding an ActivityLog
			// points its ActivityLogType back here and removing one clears that reference.
			_ActivityLogs = new EntitySet<ActivityLog>(new Action<ActivityLog>(attach_ActivityLogs), new Action<ActivityLog>(detach_ActivityLogs));
		}

		/// <summary>
		/// The database assigns the identity value; AutoSync.OnInsert copies it into the field
		/// after the insert, so a new instance reads 0 until it has been saved.
		/// </summary>
		[Column(Storage = "_ActivityLogTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ActivityLogTypePK
		{
			get { return _ActivityLogTypePK; }
			// Assigning an equal value raises nothing; otherwise PropertyChanging goes out before
			// the field changes so the change tracker can record the old value first, then
			// PropertyChanged names the property.
			set { if (_ActivityLogTypePK != value) { SendPropertyChanging(); _ActivityLogTypePK = value; SendPropertyChanged("ActivityLogTypePK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Row version used for optimistic concurrency; AutoSync.Always reloads it after each
		/// insert and update, so the next update is checked against the version the database last
		/// wrote.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "ActivityLogType_ActivityLog", Storage = "_ActivityLogs", ThisKey = "ActivityLogTypePK", OtherKey = "ActivityLogTypeFK")]
		public EntitySet<ActivityLog> ActivityLogs
		{
			get { return _ActivityLogs; }
			// Assign replaces the contents of the existing set rather than the set itself, so the
			// attach and detach callbacks wired in the constructor stay in force.
			set { _ActivityLogs.Assign(value); }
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

		private void attach_ActivityLogs(ActivityLog entity)
		{
			// Raised on this parent because its collection is changing, then the child's
			// back-reference is pointed here.
			SendPropertyChanging();
			entity.ActivityLogType = this;
		}

		private void detach_ActivityLogs(ActivityLog entity)
		{
			SendPropertyChanging();
			entity.ActivityLogType = null;
		}

		public override int Id
		{
			// Id forwards to the key through the property, so a write through Id raises the same
			// notifications as writing ActivityLogTypePK.
			get { return ActivityLogTypePK; }
			set { ActivityLogTypePK = value; }
		}
	}
}
