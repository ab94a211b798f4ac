/*
 * Maps rows of dbo.CorrectiveActionType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.CorrectiveActionType")]
	public partial class CorrectiveActionType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _CorrectiveActionTypePK;
		private string _Notes;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Three sets of QualityControl rows, one per foreign key column on QualityControl that can
		/// point at this type, so a QualityControl can appear in more than one of them.
		/// </summary>
		private EntitySet<QualityControl> _QualityControls;
		private EntitySet<QualityControl> _QualityControls1;
		private EntitySet<QualityControl> _QualityControls2;

		public CorrectiveActionType()
		{
			// Each set is wired to its own pair of callbacks, so adding to a set updates only the
			// reference tied to that set's key column.
			_QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls), new Action<QualityControl>(detach_QualityControls));
			_QualityControls1 = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls1), new Action<QualityControl>(detach_QualityControls1));
			_QualityControls2 = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls2), new Action<QualityControl>(detach_QualityControls2));
		}

		[Column(Storage = "_CorrectiveActionTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int CorrectiveActionTypePK
		{
			get { return _CorrectiveActionTypePK; }
			set { if (_CorrectiveActionTypePK != value) { SendPropertyChanging(); _CorrectiveActionTypePK = value; SendPropertyChanged("CorrectiveActionTypePK"); } }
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

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// Holds rows whose CorrectiveActionTypeOneFK equals this key; their reference property is
		/// CorrectiveActionType.
		/// </summary>
		[Association(Name = "CorrectiveActionType_QualityControl", Storage = "_QualityControls", ThisKey = "CorrectiveActionTypePK", OtherKey = "CorrectiveActionTypeOneFK")]
		public EntitySet<QualityControl> QualityControls
		{
			get { return _QualityControls; }
			// Assign swaps the contents of the existing set, keeping its callbacks in place.
			set { _QualityControls.Assign(value); }
		}

		/// <summary>
		/// Holds rows matched on CorrectiveActionTypeThreeFK, not TwoFK; its callbacks set
		/// CorrectiveActionType1.
		/// </summary>
		[Association(Name = "CorrectiveActionType_QualityControl1", Storage = "_QualityControls1", ThisKey = "CorrectiveActionTypePK", OtherKey = "CorrectiveActionTypeThreeFK")]
		public EntitySet<QualityControl> QualityControls1
		{
			get { return _QualityControls1; }
			set { _QualityControls1.Assign(value); }
		}

		/// <summary>
		/// Holds rows matched on CorrectiveActionTypeTwoFK; its callbacks set
		/// CorrectiveActionType2.
		/// </summary>
		[Association(Name = "CorrectiveActionType_QualityControl2", Storage = "_QualityControls2", ThisKey = "CorrectiveActionTypePK", OtherKey = "CorrectiveActionTypeTwoFK")]
		public EntitySet<QualityControl> QualityControls2
		{
			get { return _QualityControls2; }
			set { _QualityControls2.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every setter and callback calls this first, so the change tracker sees the entity as
		/// changing before any field moves.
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

		/// <summary>
		/// Fired when a QualityControl is added to QualityControls; it points that row's
		/// CorrectiveActionType here and leaves the key update to QualityControl's setter.
		/// </summary>
		private void attach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.CorrectiveActionType = this;
		}

		/// <summary>
		/// Removing a row from QualityControls sets its CorrectiveActionType to null; the row's
		/// other two references are left as they were.
		/// </summary>
		private void detach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.CorrectiveActionType = null;
		}

		/// <summary>
		/// Serves QualityControls1, the ThreeFK set, and writes CorrectiveActionType1, so mixing up
		/// the numbered sets changes a different reference.
		/// </summary>
		private void attach_QualityControls1(QualityControl entity)
		{
			SendPropertyChanging();
			entity.CorrectiveActionType1 = this;
		}

		private void detach_QualityControls1(QualityControl entity)
		{
			SendPropertyChanging();
			entity.CorrectiveActionType1 = null;
		}

		/// <summary>
		/// Serves QualityControls2, the TwoFK set, and writes CorrectiveActionType2.
		/// </summary>
		private void attach_QualityControls2(QualityControl entity)
		{
			SendPropertyChanging();
			entity.CorrectiveActionType2 = this;
		}

		private void detach_QualityControls2(QualityControl entity)
		{
			SendPropertyChanging();
			entity.CorrectiveActionType2 = null;
		}

		/// <summary>
		/// Maps the base class's generic key onto CorrectiveActionTypePK, including its change
		/// events.
		/// </summary>
		public override int Id
		{
			get { return CorrectiveActionTypePK; }
			set { CorrectiveActionTypePK = value; }
		}
	}
}
