/*
 * Maps rows of dbo.HREvaluationScore to a LINQ to SQL entity: one score within an evaluation and a
 * category. Score and MaxScore are required integers, and Comment is optional text of up to 500
 * characters. The evaluation link and the category link each pair a nullable key column with an
 * EntityRef. The reference setters move this score between the related objects' HREvaluationScores
 * collections and copy the key across, while the key setters refuse any change once their
 * reference has been loaded or assigned. Every change raises PropertyChanging before the write and
 * PropertyChanged after it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HREvaluationScore")]
	public class HREvaluationScore : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-named args reused for every PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _HREvaluationScorePK;
		private System.Nullable<int> _HREvaluationCategoryFK;
		private System.Nullable<int> _HREvaluationFK;
		private int _Score;
		private int _MaxScore;
		private string _Comment;
		private System.Data.Linq.Binary _LastAccess;
		private EntityRef<HREvaluation> _HREvaluation;
		private EntityRef<HREvaluationCategory> _HREvaluationCategory;

		/// <summary>
		/// Id maps to HREvaluationScorePK, the database identity read back after insert; setting it
		/// raises the key's change events.
		/// </summary>
		public override int Id 
		{ 
			get 
			{ 
				return HREvaluationScorePK; 
			}
			set 
			{ 
				this.HREvaluationScorePK = value; 
			}
		}

		/// <summary>
		/// Both links start with nothing loaded or assigned, so the key columns can be set directly
		/// on a new score until a reference is touched.
		/// </summary>
		public HREvaluationScore()
		{
			this._HREvaluation = default(EntityRef<HREvaluation>);
			this._HREvaluationCategory = default(EntityRef<HREvaluationCategory>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HREvaluationScorePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int HREvaluationScorePK
		{
			get
			{
				return this._HREvaluationScorePK;
			}
			set
			{
				if ((this._HREvaluationScorePK != value))
				{
					this.SendPropertyChanging();
					this._HREvaluationScorePK = value;
					this.SendPropertyChanged("HREvaluationScorePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HREvaluationCategoryFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> HREvaluationCategoryFK
		{
			get
			{
				return this._HREvaluationCategoryFK;
			}
			set
			{
				if ((this._HREvaluationCategoryFK != value))
				{
					// Example: after HREvaluationCategory is set to a category with key 3,
					// HREvaluationCategoryFK is 3 and the ref counts as assigned; setting the key
					// to 4 then throws, while setting it to 3 again is equal and does nothing.
					if (this._HREvaluationCategory.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._HREvaluationCategoryFK = value;
					this.SendPropertyChanged("HREvaluationCategoryFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HREvaluationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> HREvaluationFK
		{
			get
			{
				return this._HREvaluationFK;
			}
			set
			{
				if ((this._HREvaluationFK != value))
				{
					// The same guard applies to the evaluation key, tied to _HREvaluation.
					if (this._HREvaluation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._HREvaluationFK = value;
					this.SendPropertyChanged("HREvaluationFK");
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
				// No range is enforced here: any int, including one above MaxScore, is stored, and
				// only the change is reported.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		/// <summary>
		/// Rowversion stamp and the only concurrency check, since every column is
		/// UpdateCheck.Never; AutoSync.Always refreshes it after each save.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HREvaluation_HREvaluationScore", Storage="_HREvaluation", ThisKey="HREvaluationFK", OtherKey="HREvaluationPK", IsForeignKey=true)]
		public HREvaluation HREvaluation
		{
			get
			{
				return this._HREvaluation.Entity;
			}
			set
			{
				HREvaluation previousValue = this._HREvaluation.Entity;
				// Runs when the evaluation differs or the ref was never loaded or assigned, so a
				// first assignment of null still marks the link as assigned and clears the key.
				if (((previousValue != value) 
							|| (this._HREvaluation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The ref is emptied before the removal from the old evaluation's
						// collection, so a callback into this setter with null sees no change and
						// returns.
						this._HREvaluation.Entity = null;
						previousValue.HREvaluationScores.Remove(this);
					}
					this._HREvaluation.Entity = value;
					if ((value != null))
					{
						value.HREvaluationScores.Add(this);
						// The key is written to the field directly, bypassing the HREvaluationFK
						// guard; only the HREvaluation change notice is raised.
						this._HREvaluationFK = value.HREvaluationPK;
					}
					else
					{
						this._HREvaluationFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("HREvaluation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HREvaluationCategory_HREvaluationScore", Storage="_HREvaluationCategory", ThisKey="HREvaluationCategoryFK", OtherKey="HREvaluationCategoryPK", IsForeignKey=true)]
		public HREvaluationCategory HREvaluationCategory
		{
			get
			{
				return this._HREvaluationCategory.Entity;
			}
			set
			{
				HREvaluationCategory previousValue = this._HREvaluationCategory.Entity;
				if (((previousValue != value) 
							|| (this._HREvaluationCategory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HREvaluationCategory.Entity = null;
						// The category keeps its own HREvaluationScores collection, apart from the
						// evaluation's, so a score sits in one list on each side.
						previousValue.HREvaluationScores.Remove(this);
					}
					this._HREvaluationCategory.Entity = value;
					if ((value != null))
					{
						value.HREvaluationScores.Add(this);
						this._HREvaluationCategoryFK = value.HREvaluationCategoryPK;
					}
					else
					{
						this._HREvaluationCategoryFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("HREvaluationCategory");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			// Unlike the shared PropertyChanging args, each PropertyChanged raise gets a new args
			// object naming the property.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
