/*
 * Maps rows of dbo.RejectionType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.RejectionType")]
	public partial class RejectionType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared PropertyChangingEventArgs with an empty name is raised before every change,
		/// so setters allocate nothing for this event. The empty name signals only that the object
		/// is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _RejectionTypePK;
		private string _Notes;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Both sets hold QualityControl rows that point at this type, each through a different
		/// foreign-key column named in the Association attributes below.
		/// </summary>
		private EntitySet<QualityControl> _QualityControls;
		private EntitySet<QualityControl> _QualityControls1;

		public RejectionType()
		{
			// The attach and detach callbacks run as QualityControl rows are added to or removed
			// from each set, so each child's back-reference follows its membership.
			_QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls), new Action<QualityControl>(detach_QualityControls));
			_QualityControls1 = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls1), new Action<QualityControl>(detach_QualityControls1));
		}

		/// <summary>
		/// The database generates this identity key, and AutoSync.OnInsert copies it back into the
		/// field after the row is inserted. A new object holds 0 until then.
		/// </summary>
		[Column(Storage = "_RejectionTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int RejectionTypePK
		{
			get { return _RejectionTypePK; }
			// The equality guard keeps a repeated assignment silent: no events fire, and the
			// change tracker sees nothing to save.
			set { if (_RejectionTypePK != value) { SendPropertyChanging(); _RejectionTypePK = value; SendPropertyChanged("RejectionTypePK"); } }
		}

		[Column(Storage = "_Notes", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Notes
		{
			get { return _Notes; }
			set { if (_Notes != value) { SendPropertyChanging(); _Notes = value; SendPropertyChanged("Notes"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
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
		/// SQL Server changes this rowversion on every update. As the version column, it is what
		/// LINQ to SQL compares on update and delete, while UpdateCheck.Never keeps the other
		/// columns out of that check. AutoSync.Always reads it back after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// Matches this key against QualityControl.CustomerRejectionTypeFK, while the attach
		/// callback sets the child's RejectionType property.
		/// </summary>
		[Association(Name = "RejectionType_QualityControl", Storage = "_QualityControls", ThisKey = "RejectionTypePK", OtherKey = "CustomerRejectionTypeFK")]
		public EntitySet<QualityControl> QualityControls
		{
			get { return _QualityControls; }
			// Assign replaces the set's contents with the given rows, so the attach and detach
			// callbacks run for each row moved in or out.
			set { _QualityControls.Assign(value); }
		}

		/// <summary>
		/// Matches against QualityControl.RejectionTypeFK instead, and its callbacks set the
		/// child's RejectionType1 property.
		/// </summary>
		[Association(Name = "RejectionType_QualityControl1", Storage = "_QualityControls1", ThisKey = "RejectionTypePK", OtherKey = "RejectionTypeFK")]
		public EntitySet<QualityControl> QualityControls1
		{
			get { return _QualityControls1; }
			set { _QualityControls1.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Fired before any field is written, so that a listening change tracker can capture the
		/// original values first.
		/// </summary>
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

		private void attach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.RejectionType = this;
		}

		private void detach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.RejectionType = null;
		}

		private void attach_QualityControls1(QualityControl entity)
		{
			SendPropertyChanging();
			entity.RejectionType1 = this;
		}

		private void detach_QualityControls1(QualityControl entity)
		{
			SendPropertyChanging();
			entity.RejectionType1 = null;
		}

		/// <summary>
		/// Exposes the key through the base type's Id. A write to Id goes through RejectionTypePK's
		/// setter and raises its notifications.
		/// </summary>
		public override int Id
		{
			get { return RejectionTypePK; }
			set { RejectionTypePK = value; }
		}
	}
}
