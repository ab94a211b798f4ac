/*
 * Maps rows of dbo.HREvaluationType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.HREvaluationType")]
	public partial class HREvaluationType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object with an empty property name is shared by all types for PropertyChanging.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _HREvaluationTypePK;
		private string _Name;
		private Binary _LastAccess;
		private EntitySet<HREvaluation> _HREvaluations;

		public HREvaluationType()
		{
			// The set is created with the attach and detach callbacks, so adding an evaluation
			// points it at this type, and removing one clears that link.
			_HREvaluations = new EntitySet<HREvaluation>(new Action<HREvaluation>(attach_HREvaluations), new Action<HREvaluation>(detach_HREvaluations));
		}

		[Column(Storage = "_HREvaluationTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int HREvaluationTypePK
		{
			get { return _HREvaluationTypePK; }
			set { if (_HREvaluationTypePK != value) { SendPropertyChanging(); _HREvaluationTypePK = value; SendPropertyChanged("HREvaluationTypePK"); } }
		}

		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		/// <summary>
		/// The version column is re-read after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// This collection matches this type's key against EvaluationTypeFK on HREvaluation.
		/// </summary>
		[Association(Name = "HREvaluationType_HREvaluation", Storage = "_HREvaluations", ThisKey = "HREvaluationTypePK", OtherKey = "EvaluationTypeFK")]
		public EntitySet<HREvaluation> HREvaluations
		{
			get { return _HREvaluations; }
			// Assign fills the existing set rather than swapping it out, so the callbacks keep
			// running.
			set { _HREvaluations.Assign(value); }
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

		/// <summary>
		/// Called for each evaluation added to the set: PropertyChanging is raised on the type,
		/// then the evaluation's HREvaluationType is set to this.
		/// </summary>
		private void attach_HREvaluations(HREvaluation entity)
		{
			SendPropertyChanging();
			entity.HREvaluationType = this;
		}

		/// <summary>
		/// Called for each evaluation removed: it raises PropertyChanging, then sets the
		/// evaluation's HREvaluationType to null.
		/// </summary>
		private void detach_HREvaluations(HREvaluation entity)
		{
			SendPropertyChanging();
			entity.HREvaluationType = null;
		}

		/// <summary>
		/// Id is the identity key, and a write goes through its notifying setter.
		/// </summary>
		public override int Id
		{
			get { return HREvaluationTypePK; }
			set { HREvaluationTypePK = value; }
		}
	}
}
