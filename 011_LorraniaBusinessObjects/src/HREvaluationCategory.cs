/*
 * Maps rows of dbo.HREvaluationCategory for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.HREvaluationCategory")]
	public partial class HREvaluationCategory : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every category and property shares one args object with an empty property name for
		/// PropertyChanging.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _HREvaluationCategoryPK;
		private int? _HREvaluationTypeFK;
		/// <summary>
		/// MaxScore is a NOT NULL int that nothing here range-checks; a category whose MaxScore was
		/// never set is saved with 0.
		/// </summary>
		private int _MaxScore;
		private string _CategoryName;
		private string _Description;
		private Binary _LastAccess;
		private EntityRef<HREvaluationType> _HREvaluationType;
		/// <summary>
		/// This holds the scores whose HREvaluationCategoryFK equals this category's key.
		/// </summary>
		private EntitySet<HREvaluationScore> _HREvaluationScores;

		public HREvaluationCategory()
		{
			_HREvaluationType = default(EntityRef<HREvaluationType>);
			// The set is created with the attach and detach callbacks below. They run as scores
			// are added or removed, so each score's own category reference follows its membership
			// in the set.
			_HREvaluationScores = new EntitySet<HREvaluationScore>(new Action<HREvaluationScore>(attach_HREvaluationScores), new Action<HREvaluationScore>(detach_HREvaluationScores));
		}

		[Column(Storage = "_HREvaluationCategoryPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int HREvaluationCategoryPK
		{
			get { return _HREvaluationCategoryPK; }
			set { if (_HREvaluationCategoryPK != value) { SendPropertyChanging(); _HREvaluationCategoryPK = value; SendPropertyChanged("HREvaluationCategoryPK"); } }
		}

		[Column(Storage = "_HREvaluationTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? HREvaluationTypeFK
		{
			get { return _HREvaluationTypeFK; }
			// Once HREvaluationType is loaded or assigned, a different HREvaluationTypeFK throws
			// ForeignKeyReferenceAlreadyHasValueException.
			set { if (_HREvaluationTypeFK != value) { if (_HREvaluationType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _HREvaluationTypeFK = value; SendPropertyChanged("HREvaluationTypeFK"); } }
		}

		/// <summary>
		/// The column is NOT NULL, and the type is a non-nullable int.
		/// </summary>
		[Column(Storage = "_MaxScore", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int MaxScore
		{
			get { return _MaxScore; }
			set { if (_MaxScore != value) { SendPropertyChanging(); _MaxScore = value; SendPropertyChanged("MaxScore"); } }
		}

		[Column(Storage = "_CategoryName", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string CategoryName
		{
			get { return _CategoryName; }
			set { if (_CategoryName != value) { SendPropertyChanging(); _CategoryName = value; SendPropertyChanged("CategoryName"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// The version column: it is checked on update and delete and re-read after inserts and
		/// updates.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "HREvaluationType_HREvaluationCategory", Storage = "_HREvaluationType", ThisKey = "HREvaluationTypeFK", OtherKey = "HREvaluationTypePK", IsForeignKey = true)]
		public HREvaluationType HREvaluationType
		{
			get { return _HREvaluationType.Entity; }
			set
			{
				HREvaluationType previousValue = _HREvaluationType.Entity;
				// The setter proceeds on a new value, or on the same value while the reference has
				// never been loaded or assigned.
				if (previousValue != value || _HREvaluationType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_HREvaluationType.Entity = null;
					}
					_HREvaluationType.Entity = value;
					if (value != null)
					{
						// Only the reference and the copied key change. HREvaluationType has no
						// collection of categories, so there is nothing on that side to update.
						_HREvaluationTypeFK = value.HREvaluationTypePK;
					}
					else
					{
						_HREvaluationTypeFK = default(int?);
					}
					SendPropertyChanged("HREvaluationType");
				}
			}
		}

		/// <summary>
		/// This is the collection side of the link: ThisKey is this category's key and OtherKey is
		/// the score's HREvaluationCategoryFK. It is not marked IsForeignKey.
		/// </summary>
		[Association(Name = "HREvaluationCategory_HREvaluationScore", Storage = "_HREvaluationScores", ThisKey = "HREvaluationCategoryPK", OtherKey = "HREvaluationCategoryFK")]
		public EntitySet<HREvaluationScore> HREvaluationScores
		{
			get { return _HREvaluationScores; }
			// Assign loads the given items into the existing set instead of replacing the set
			// object, so the callbacks stay attached and run for the items that move.
			set { _HREvaluationScores.Assign(value); }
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
		/// Called when a score joins the set. PropertyChanging is raised on the category, then the
		/// score is pointed back at this category.
		/// </summary>
		private void attach_HREvaluationScores(HREvaluationScore entity)
		{
			SendPropertyChanging();
			entity.HREvaluationCategory = this;
		}

		/// <summary>
		/// Called when a score leaves the set: PropertyChanging is raised on the category, then the
		/// score's category reference is set to null.
		/// </summary>
		private void detach_HREvaluationScores(HREvaluationScore entity)
		{
			SendPropertyChanging();
			entity.HREvaluationCategory = null;
		}

		/// <summary>
		/// Id maps onto HREvaluationCategoryPK through its notifying setter.
		/// </summary>
		public override int Id
		{
			get { return HREvaluationCategoryPK; }
			set { HREvaluationCategoryPK = value; }
		}
	}
}
