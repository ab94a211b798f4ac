/*
 * Maps rows of dbo.HRTraining to a LINQ to SQL entity: a training record with a user, a training
 * class, a grade, a date range, a location, an instructor and comments. Each of the three links is
 * held twice, once as a nullable int key column and once as an EntityRef to the related object.
 * The reference setters keep the key and the object in step and add this record to, or remove it
 * from, the other side's collection. After a reference has been loaded or assigned, writing its
 * key column directly throws, so links are changed through User, Grade or TrainingClass. Grade and
 * TrainingClass are aliases over UserCodeItem and UserCodeItem1, both of which point at
 * UserCodeItem rows.
 */
namespace Lorrania.BusinessObjects
{
	#region Using Directives

	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	#endregion

	/// <summary>
	/// The data entity mapped to table 'dbo.HRTraining'.
	/// </summary>
	[Table(Name = "dbo.HRTraining")]
	public class HRTraining: BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-named args reused for every PropertyChanging raise, so no object is
		/// allocated per write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _HRTrainingPK;
		private System.Nullable<int> _UserFK;
		private System.Nullable<int> _TraningClassFK;
		private System.Nullable<int> _GradeFK;
		private System.Nullable<DateTime> _FromDate;
		private System.Nullable<DateTime> _ToDate;
		private string _Location;
		private string _Instructor;
		private string _Comments;
		private Binary _LastAccess;
		private EntityRef<User> _User;
		/// <summary>
		/// Two references into the same UserCodeItem table: _UserCodeItem follows GradeFK and
		/// _UserCodeItem1 follows TraningClassFK, each paired with its own collection on the code
		/// item (HRTrainings and HRTrainings1).
		/// </summary>
		private EntityRef<UserCodeItem> _UserCodeItem;
		private EntityRef<UserCodeItem> _UserCodeItem1;


		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		public override int Id
		{
			get
			{
				return this.HRTrainingPK;
			}
			set
			{
				this.HRTrainingPK = value;
			}
		}

		/// <summary>
		/// Gets or sets the Grade.
		/// <remarks>This will set the 'UserCodeItem' property.</remarks>
		/// </summary>
		public UserCodeItem Grade
		{
			// Grade reads and writes UserCodeItem, so it goes through that setter's key sync; the
			// change events carry the name UserCodeItem, not Grade.
			get 
			{ 
				return this.UserCodeItem;
			}
			set 
			{ 
				this.UserCodeItem = value; 
			}
		}

		/// <summary>
		/// Gets or sets the TrainingClass.
		/// <remarks>This will set the 'UserCodeItem1' property.</remarks>
		/// </summary>
		public UserCodeItem TrainingClass
		{
			// TrainingClass reads and writes UserCodeItem1, so its change events carry the name
			// UserCodeItem1 and it keeps TraningClassFK in step.
			get 
			{ 
				return this.UserCodeItem1;
			}
			set 
			{ 
				this.UserCodeItem1 = value; 
			}
		}

		#region Contructors

		/// <summary>
		/// Initializes a new instance of the <see cref="HRTraining"/> class.
		/// </summary>
		public HRTraining()
		{
			// A default EntityRef has nothing loaded or assigned, which is what lets the key
			// columns be set directly on a new record until a reference is touched.
			this._User = default(EntityRef<User>);
			this._UserCodeItem = default(EntityRef<UserCodeItem>);
			this._UserCodeItem1 = default(EntityRef<UserCodeItem>);
		}
		#endregion

		#region Data Properties

		/// <summary>
		/// Gets or sets HRTrainingPK.
		/// </summary>
		[Column(Storage="_HRTrainingPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int HRTrainingPK
		{
			get
			{
				return this._HRTrainingPK;
			}
			set
			{
				if ((this._HRTrainingPK != value))
				{
					this.SendPropertyChanging();
					this._HRTrainingPK = value;
					this.SendPropertyChanged("HRTrainingPK");
				}
			}
		}

		/// <summary>
		/// Gets or sets UserFK.
		/// </summary>
		[Column(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UserFK
		{
			get
			{
				return this._UserFK;
			}
			set
			{
				if ((this._UserFK != value))
				{
					// Once the User reference is loaded or assigned, the key may change only
					// through User, so the key and the object cannot disagree. Example: after User
					// = null on a new record the ref counts as assigned and UserFK is null;
					// setting UserFK = 7 then throws ForeignKeyReferenceAlreadyHasValueException.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserFK = value;
					this.SendPropertyChanged("UserFK");
				}
			}
		}

		/// <summary>
		/// Gets or sets TraningClassFK.
		/// </summary>
		[Column(Storage="_TraningClassFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TraningClassFK
		{
			get
			{
				return this._TraningClassFK;
			}
			set
			{
				if ((this._TraningClassFK != value))
				{
					// TraningClassFK is guarded by _UserCodeItem1, the TrainingClass link, not by
					// _UserCodeItem.
					if (this._UserCodeItem1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TraningClassFK = value;
					this.SendPropertyChanged("TraningClassFK");
				}
			}
		}

		/// <summary>
		/// Gets or sets GradeFK.
		/// </summary>
		[Column(Storage="_GradeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> GradeFK
		{
			get
			{
				return this._GradeFK;
			}
			set
			{
				if ((this._GradeFK != value))
				{
					// GradeFK is guarded by _UserCodeItem, the Grade link.
					if (this._UserCodeItem.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._GradeFK = value;
					this.SendPropertyChanged("GradeFK");
				}
			}
		}

		/// <summary>
		/// Gets or sets FromDate.
		/// </summary>
		[Column(Storage="_FromDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<DateTime> FromDate
		{
			get
			{
				return this._FromDate;
			}
			set
			{
				// Nullable comparison: null against null counts as equal and fires nothing, while
				// null against any date counts as a change.
				if ((this._FromDate != value))
				{
					this.SendPropertyChanging();
					this._FromDate = value;
					this.SendPropertyChanged("FromDate");
				}
			}
		}

		/// <summary>
		/// Gets or sets ToDate.
		/// </summary>
		[Column(Storage="_ToDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<DateTime> ToDate
		{
			get
			{
				return this._ToDate;
			}
			set
			{
				if ((this._ToDate != value))
				{
					this.SendPropertyChanging();
					this._ToDate = value;
					this.SendPropertyChanged("ToDate");
				}
			}
		}

		/// <summary>
		/// Gets or sets Location.
		/// </summary>
		[Column(Storage="_Location", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string Location
		{
			get
			{
				return this._Location;
			}
			set
			{
				if ((this._Location != value))
				{
					this.SendPropertyChanging();
					this._Location = value;
					this.SendPropertyChanged("Location");
				}
			}
		}

		/// <summary>
		/// Gets or sets Instructor.
		/// </summary>
		[Column(Storage="_Instructor", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Instructor
		{
			get
			{
				return this._Instructor;
			}
			set
			{
				if ((this._Instructor != value))
				{
					this.SendPropertyChanging();
					this._Instructor = value;
					this.SendPropertyChanged("Instructor");
				}
			}
		}

		/// <summary>
		/// Gets or sets Comments.
		/// </summary>
		[Column(Storage="_Comments", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string Comments
		{
			get
			{
				return this._Comments;
			}
			set
			{
				if ((this._Comments != value))
				{
					this.SendPropertyChanging();
					this._Comments = value;
					this.SendPropertyChanged("Comments");
				}
			}
		}

		/// <summary>
		/// Gets or sets LastAccess.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
		{
			// Rowversion stamp; since no column is update-checked, this value alone detects
			// concurrent edits, and it is refreshed after every insert and update.
			get
			{
				return this._LastAccess;
			}
			set
			{
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}

		#endregion

		#region Foreign Keys

		/// <summary>
		/// Gets or sets the User.
		/// </summary>
		[Association(Name="User_HRTraining", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				// The body runs when the user differs or when the ref was never loaded or
				// assigned; the second test makes even a first assignment of null mark the link as
				// assigned and clear UserFK.
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The ref is cleared before this record is removed from the old user's
						// collection, so if that removal calls back into this setter with null it
						// finds no change and stops.
						this._User.Entity = null;
						previousValue.HRTrainings.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						// The new user's collection gains this record, and UserPK is copied into
						// the key field directly, bypassing the UserFK guard and its events; only
						// the User change notice goes out.
						value.HRTrainings.Add(this);
						this._UserFK = value.UserPK;
					}
					else
					{
						// With no user the key becomes null.
						this._UserFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}

		/// <summary>
		/// Gets or sets the UserCodeItem.
		/// </summary>
		[Association(Name="UserCodeItem_HRTraining", Storage="_UserCodeItem", ThisKey="GradeFK", OtherKey="UserCodeItemPK", IsForeignKey=true)]
		public UserCodeItem UserCodeItem
		{
			get
			{
				return this._UserCodeItem.Entity;
			}
			set
			{
				// Same pattern as User, keeping GradeFK in step with the code item and using that
				// item's HRTrainings collection.
				UserCodeItem previousValue = this._UserCodeItem.Entity;
				if (((previousValue != value) 
							|| (this._UserCodeItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserCodeItem.Entity = null;
						previousValue.HRTrainings.Remove(this);
					}
					this._UserCodeItem.Entity = value;
					if ((value != null))
					{
						value.HRTrainings.Add(this);
						this._GradeFK = value.UserCodeItemPK;
					}
					else
					{
						this._GradeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserCodeItem");
				}
			}
		}

		/// <summary>
		/// Gets or sets the UserCodeItem1.
		/// </summary>
		[Association(Name="UserCodeItem_HRTraining1", Storage="_UserCodeItem1", ThisKey="TraningClassFK", OtherKey="UserCodeItemPK", IsForeignKey=true)]
		public UserCodeItem UserCodeItem1
		{
			get
			{
				return this._UserCodeItem1.Entity;
			}
			set
			{
				UserCodeItem previousValue = this._UserCodeItem1.Entity;
				if (((previousValue != value) 
							|| (this._UserCodeItem1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserCodeItem1.Entity = null;
						// The training class link uses HRTrainings1 on the code item, so the two
						// links to code items stay in separate collections.
						previousValue.HRTrainings1.Remove(this);
					}
					this._UserCodeItem1.Entity = value;
					if ((value != null))
					{
						value.HRTrainings1.Add(this);
						this._TraningClassFK = value.UserCodeItemPK;
					}
					else
					{
						this._TraningClassFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserCodeItem1");
				}
			}
		}

		#endregion

		#region Property Change Notification

		/// <summary>
		/// Occurs when a property value is changing.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Occurs when a property value has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the PropertyChanging event.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// No property name is passed; the notice only says that some change is about to
			// happen.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="propertyName">The name of the changed property.</param>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

	}
}
