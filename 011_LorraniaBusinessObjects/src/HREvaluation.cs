/*
 * Maps one row of dbo.HREvaluation to an object that LINQ to SQL can load, track and save, and
 * that raises change events for bound views. Column setters raise PropertyChanging before and
 * PropertyChanged after a real change. The foreign key columns can be set directly only while the
 * matching related object is neither loaded nor assigned. Score lines live in two places: the
 * mapped HREvaluationScores set, and an observable working list that the Add, Replace and Delete
 * methods edit. Removed lines are collected in a separate list for the caller to act on. Setting
 * an association property also updates the key column and the other side's collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;
using CysaVio;
using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HREvaluation")]
	public class HREvaluation : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent for every PropertyChanging
		/// event, so nothing is allocated per change and listeners are not told which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _HREvaluationPK;
		
		private System.Nullable<int> _UserFK;
		
		private System.Nullable<int> _EvaluatedByFK;
		
		private System.Nullable<int> _EvaluationTypeFK;
		
		private System.Nullable<System.DateTime> _SubmitDate;
		
		private string _EvaluatedBy;
		
		private string _EvaluatorComment;
		
		private string _EmployeeComment;
		
		private int _Score;
		
		private int _MaxScore;
		
		private System.Data.Linq.Binary _LastAccess;

        /// <summary>
        /// Working list of score lines edited by the methods below; it starts empty, and no code
        /// here fills it from HREvaluationScores.
        /// </summary>
        private ObservableCollection<HREvaluationScore> _HREvaluationScoreList = new ObservableCollection<HREvaluationScore>();
		
		private EntitySet<HREvaluationScore> _HREvaluationScores;
		
		private EntityRef<HREvaluationType> _HREvaluationType;
		
		private EntityRef<User> _User;
		
		/// <summary>
		/// _User1 backs the employee side (UserFK, exposed as EmployeeUser) and _User backs the
		/// evaluator side (EvaluatedByFK, exposed as EvaluatorUser).
		/// </summary>
		private EntityRef<User> _User1;

        /// <summary>
        /// Collects lines removed by DeleteHREvaluationScore; it is replaced with a fresh empty
        /// list whenever HREvaluationScoreList is assigned.
        /// </summary>
        private ObservableCollection<HREvaluationScore> _deletedHREvaluationScoreList = new ObservableCollection<HREvaluationScore>();

        /// <summary>
        /// Routes the base class key through HREvaluationPK, so setting Id raises the same change
        /// events as setting the key itself.
        /// </summary>
        public override int Id
        {
            get { return this.HREvaluationPK; }
            set { this.HREvaluationPK = value; }
        }

        public User EmployeeUser
        {
            get { return this.User1; }
            set { this.User1 = value; }
        }

        public User EvaluatorUser
        {
            get { return this.User; }
            set { this.User = value; }
        }

        /// <summary>
        /// Display text built as Score/MaxScore; for example, Score 7 and MaxScore 10 give "7/10".
        /// No division is done, so MaxScore 0 is shown as it is.
        /// </summary>
        public string ScoreColumn
        {
            get { return string.Concat(Score, "/", MaxScore); }
        }

        public ObservableCollection<HREvaluationScore> HREvaluationScoreList
        {
            get { return _HREvaluationScoreList; }
            // Assigning a new list discards any recorded deletions. Assigning null also sets
            // DeletedHREvaluationScoreList to null, after which DeleteHREvaluationScore fails with
            // a NullReferenceException.
            set
            {
                _HREvaluationScoreList = value;
                if (_HREvaluationScoreList != null)
                {
                    _deletedHREvaluationScoreList = new ObservableCollection<HREvaluationScore>();
                }
                else
                {
                    _deletedHREvaluationScoreList = null;
                }
            }
        }

        public ObservableCollection<HREvaluationScore> DeletedHREvaluationScoreList
        {
            get { return _deletedHREvaluationScoreList; }
        }

        public void AddHREvaluationScore(HREvaluationScore hREvaluationScore)
        {
            HREvaluationScoreList.Add(hREvaluationScore);
        }

        /// <summary>
        /// The old line must be in HREvaluationScoreList; otherwise IndexOf returns -1 and RemoveAt
        /// throws ArgumentOutOfRangeException. The new line takes the old one's position, so
        /// replacing B with D in the list A, B, C gives A, D, C. The old line is not added to
        /// DeletedHREvaluationScoreList.
        /// </summary>
        public void ReplaceHREvaluationScore(HREvaluationScore oldHREvaluationScore, HREvaluationScore newHREvaluationScore)
        {
            int index = HREvaluationScoreList.IndexOf(oldHREvaluationScore);
            HREvaluationScoreList.RemoveAt(index);
            // Only a line whose Id is 0 is taken out of the mapped set here; any other line stays
            // in HREvaluationScores.
            if (oldHREvaluationScore.Id == 0 && this.HREvaluationScores != null)
                this.HREvaluationScores.Remove(oldHREvaluationScore);
            HREvaluationScoreList.Insert(index, newHREvaluationScore);
        }

        /// <summary>
        /// Records the line as deleted before removing it from the working list. Like Replace, it
        /// removes the line from HREvaluationScores only when its Id is 0, leaving other lines for
        /// the caller to handle through DeletedHREvaluationScoreList.
        /// </summary>
        public void DeleteHREvaluationScore(HREvaluationScore hREvaluationScore)
        {
            DeletedHREvaluationScoreList.Add(hREvaluationScore);
            HREvaluationScoreList.Remove(hREvaluationScore);
            if (hREvaluationScore.Id == 0 && this.HREvaluationScores != null)
                this.HREvaluationScores.Remove(hREvaluationScore);
        }

		public HREvaluation()
		{
			// The attach and detach callbacks run when lines are added to or removed from
			// HREvaluationScores, so each line's HREvaluation reference either points at this
			// evaluation or is cleared.
			this._HREvaluationScores = new EntitySet<HREvaluationScore>(new Action<HREvaluationScore>(this.attach_HREvaluationScores), new Action<HREvaluationScore>(this.detach_HREvaluationScores));
			this._HREvaluationType = default(EntityRef<HREvaluationType>);
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
		}
		
		/// <summary>
		/// Identity key generated by the database; AutoSync.OnInsert reads the new value back after
		/// an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HREvaluationPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int HREvaluationPK
		{
			get
			{
				return this._HREvaluationPK;
			}
			set
			{
				if ((this._HREvaluationPK != value))
				{
					this.SendPropertyChanging();
					this._HREvaluationPK = value;
					this.SendPropertyChanged("HREvaluationPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UserFK
		{
			get
			{
				return this._UserFK;
			}
			set
			{
				// Compared as nullable ints, so setting null over null is no change and raises no
				// events.
				if ((this._UserFK != value))
				{
					// The key may be set directly only while the employee reference _User1 is
					// neither loaded nor assigned; after that, change User1 or EmployeeUser
					// instead.
					if (this._User1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserFK = value;
					this.SendPropertyChanged("UserFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluatedByFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EvaluatedByFK
		{
			get
			{
				return this._EvaluatedByFK;
			}
			set
			{
				if ((this._EvaluatedByFK != value))
				{
					// EvaluatedByFK is guarded by the evaluator reference _User, not by _User1.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EvaluatedByFK = value;
					this.SendPropertyChanged("EvaluatedByFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluationTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EvaluationTypeFK
		{
			get
			{
				return this._EvaluationTypeFK;
			}
			set
			{
				if ((this._EvaluationTypeFK != value))
				{
					// Same guard as UserFK, here for the evaluation type reference.
					if (this._HREvaluationType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EvaluationTypeFK = value;
					this.SendPropertyChanged("EvaluationTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubmitDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SubmitDate
		{
			get
			{
				return this._SubmitDate;
			}
			set
			{
				if ((this._SubmitDate != value))
				{
					this.SendPropertyChanging();
					this._SubmitDate = value;
					this.SendPropertyChanged("SubmitDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluatedBy", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string EvaluatedBy
		{
			get
			{
				return this._EvaluatedBy;
			}
			set
			{
				if ((this._EvaluatedBy != value))
				{
					this.SendPropertyChanging();
					this._EvaluatedBy = value;
					this.SendPropertyChanged("EvaluatedBy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluatorComment", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string EvaluatorComment
		{
			get
			{
				return this._EvaluatorComment;
			}
			set
			{
				if ((this._EvaluatorComment != value))
				{
					this.SendPropertyChanging();
					this._EvaluatorComment = value;
					this.SendPropertyChanged("EvaluatorComment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeComment", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string EmployeeComment
		{
			get
			{
				return this._EmployeeComment;
			}
			set
			{
				if ((this._EmployeeComment != value))
				{
					this.SendPropertyChanging();
					this._EmployeeComment = value;
					this.SendPropertyChanged("EmployeeComment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Score", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Score
		{
			get
			{
				return this._Score;
			}
			set
			{
				if ((this._Score != value))
				{
					this.SendPropertyChanging();
					this._Score = value;
					this.SendPropertyChanged("Score");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxScore", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int MaxScore
		{
			get
			{
				return this._MaxScore;
			}
			set
			{
				if ((this._MaxScore != value))
				{
					this.SendPropertyChanging();
					this._MaxScore = value;
					this.SendPropertyChanged("MaxScore");
				}
			}
		}
		
		/// <summary>
		/// The database sets this rowversion column. Because IsVersion is set, LINQ to SQL compares
		/// it on update and delete to detect concurrent changes, which lets every other column use
		/// UpdateCheck.Never. AutoSync.Always refreshes it after each insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess
		{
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HREvaluation_HREvaluationScore", Storage="_HREvaluationScores", ThisKey="HREvaluationPK", OtherKey="HREvaluationFK")]
		public EntitySet<HREvaluationScore> HREvaluationScores
		{
			get
			{
				return this._HREvaluationScores;
			}
			set
			{
				// Assign replaces the set's contents with the given lines, so the attach and
				// detach callbacks run for the lines added and removed.
				this._HREvaluationScores.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HREvaluationType_HREvaluation", Storage="_HREvaluationType", ThisKey="EvaluationTypeFK", OtherKey="HREvaluationTypePK", IsForeignKey=true)]
		public HREvaluationType HREvaluationType
		{
			get
			{
				return this._HREvaluationType.Entity;
			}
			set
			{
				HREvaluationType previousValue = this._HREvaluationType.Entity;
				// The second test lets the assignment run even when the value is unchanged, as
				// long as the reference has never been loaded or assigned. The reference then
				// counts as assigned, and the EvaluationTypeFK guard starts to apply.
				if (((previousValue != value) 
							|| (this._HREvaluationType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this evaluation leaves the old type's
						// collection, so any call back into this setter from that removal finds no
						// previous value to detach.
						this._HREvaluationType.Entity = null;
						previousValue.HREvaluations.Remove(this);
					}
					this._HREvaluationType.Entity = value;
					if ((value != null))
					{
						value.HREvaluations.Add(this);
						// The key is written through the field, which bypasses the guard in
						// EvaluationTypeFK and raises no separate event for it.
						this._EvaluationTypeFK = value.HREvaluationTypePK;
					}
					else
					{
						// Clearing the type sets EvaluationTypeFK to null.
						this._EvaluationTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("HREvaluationType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_HREvaluation", Storage="_User", ThisKey="EvaluatedByFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// Evaluator side: keeps EvaluatedByFK and the related user's HREvaluations
				// collection in step.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.HREvaluations.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.HREvaluations.Add(this);
						this._EvaluatedByFK = value.UserPK;
					}
					else
					{
						this._EvaluatedByFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_HREvaluation1", Storage="_User1", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User1
		{
			get
			{
				return this._User1.Entity;
			}
			set
			{
				User previousValue = this._User1.Entity;
				// Employee side: keeps UserFK and the related user's HREvaluations1 collection in
				// step, not HREvaluations.
				if (((previousValue != value) 
							|| (this._User1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User1.Entity = null;
						previousValue.HREvaluations1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.HREvaluations1.Add(this);
						this._UserFK = value.UserPK;
					}
					else
					{
						this._UserFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before each change with the shared empty-name args; LINQ to SQL change tracking
		/// listens to this event on entities that implement INotifyPropertyChanging.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after a change with the property's name; a new args object is created on every
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Also raises PropertyChanging on this evaluation, so a line joining the set counts as a
		/// change to the evaluation.
		/// </summary>
		private void attach_HREvaluationScores(HREvaluationScore entity)
		{
			this.SendPropertyChanging();
			entity.HREvaluation = this;
		}
		
		private void detach_HREvaluationScores(HREvaluationScore entity)
		{
			this.SendPropertyChanging();
			entity.HREvaluation = null;
		}
	}
}
