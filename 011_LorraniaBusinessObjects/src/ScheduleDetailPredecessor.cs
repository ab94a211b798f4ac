/*
 * Maps one row of dbo.ScheduleDetailPredecessor for LINQ to SQL, linking a successor detail
 * (SucessorFK, exposed as ScheduleDetail) to a predecessor detail (PredecessorFK, exposed as
 * ScheduleDetail1). Every setter follows the same order: return if unchanged, raise
 * PropertyChanging, store, then raise PropertyChanged. The constructor subscribes a handler, so
 * each such change sets IsChanged. The association setters also keep the other detail's collection
 * and the raw key field in step. After a row is materialized, OnLoaded copies both associations
 * into the unmapped Predecessor and Successor properties.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ScheduleDetailPredecessor")]
	public class ScheduleDetailPredecessor : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>The kinds of DependencyType; a successor starts when its predecessor finishes.</summary>
		public enum Dependency { FinishStart }

		
		/// <summary>
		/// One shared instance serves every PropertyChanging event; its empty property name ties
		/// the change to no single property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ScheduleDetailPredecessorPK;
		
		private int _SucessorFK;
		
		private int _PredecessorFK;
		
		private int _DependencyType;
		
		private int _LagMintues;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<ScheduleDetail> _ScheduleDetail;
		
		private EntityRef<ScheduleDetail> _ScheduleDetail1;

		#region Overridden Property
        /// <summary>
        /// Routes the base Id through the mapped key, so setting Id also raises notifications and
        /// marks the entity changed.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.ScheduleDetailPredecessorPK;
            }
            set
            {
                this.ScheduleDetailPredecessorPK = value;
            }
        }
        #endregion

        public ScheduleDetailPredecessor()
		{
			this._ScheduleDetail = default(EntityRef<ScheduleDetail>);
			this._ScheduleDetail1 = default(EntityRef<ScheduleDetail>);
			// OnCreated attaches the IsChanged handler, so PropertyChanged always has a subscriber
			// for objects built here.
			this.OnCreated();
		}

        private void OnCreated()
        {
            this.PropertyChanged += ScheduleDetailPredecessor_PropertyChanged;
        }

        void ScheduleDetailPredecessor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }
		
		/// <summary>
		/// The database generates this identity; AutoSync.OnInsert writes it back after an insert,
		/// so it stays 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScheduleDetailPredecessorPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ScheduleDetailPredecessorPK
		{
			get
			{
				return this._ScheduleDetailPredecessorPK;
			}
			set
			{
				if ((this._ScheduleDetailPredecessorPK != value))
				{
					this.SendPropertyChanging();
					this._ScheduleDetailPredecessorPK = value;
					this.SendPropertyChanged("ScheduleDetailPredecessorPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SucessorFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SucessorFK
		{
			get
			{
				return this._SucessorFK;
			}
			set
			{
				if ((this._SucessorFK != value))
				{
					// Once the reference is loaded or assigned, the raw key can't change alone
					// because it would stop matching the referenced object; change ScheduleDetail
					// instead.
					if (this._ScheduleDetail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SucessorFK = value;
					this.SendPropertyChanged("SucessorFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PredecessorFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int PredecessorFK
		{
			get
			{
				return this._PredecessorFK;
			}
			set
			{
				if ((this._PredecessorFK != value))
				{
					if (this._ScheduleDetail1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PredecessorFK = value;
					this.SendPropertyChanged("PredecessorFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DependencyType", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int DependencyType
		{
			get
			{
				return this._DependencyType;
			}
			set
			{
				if ((this._DependencyType != value))
				{
					this.SendPropertyChanging();
					this._DependencyType = value;
					this.SendPropertyChanged("DependencyType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LagMintues", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int LagMintues
		{
			get
			{
				return this._LagMintues;
			}
			set
			{
				if ((this._LagMintues != value))
				{
					this.SendPropertyChanging();
					this._LagMintues = value;
					this.SendPropertyChanged("LagMintues");
				}
			}
		}
		
		/// <summary>
		/// Row version for optimistic concurrency, which is why the other columns use
		/// UpdateCheck.Never; AutoSync.Always refreshes it after each insert and update.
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
		
		/// <summary>
		/// With DeleteOnNull, setting this to null and then submitting deletes the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ScheduleDetail_ScheduleDetailPredecessor", Storage="_ScheduleDetail", ThisKey="SucessorFK", OtherKey="ScheduleDetailPK", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public ScheduleDetail ScheduleDetail
		{
			get
			{
				return this._ScheduleDetail.Entity;
			}
			set
			{
				ScheduleDetail previousValue = this._ScheduleDetail.Entity;
				// The HasLoadedOrAssignedValue test lets a first assignment run even when it
				// equals the current, still unloaded, value.
				if (((previousValue != value) 
							|| (this._ScheduleDetail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a call back into this setter
						// during removal finds no previous value.
						this._ScheduleDetail.Entity = null;
						previousValue.ScheduleDetailPredecessors.Remove(this);
					}
					this._ScheduleDetail.Entity = value;
					if ((value != null))
					{
						value.ScheduleDetailPredecessors.Add(this);
						// The key is written directly because the SucessorFK setter would now
						// throw; no SucessorFK event is raised. Assigning a detail with
						// ScheduleDetailPK 7 sets the key to 7, and null sets it to 0.
						this._SucessorFK = value.ScheduleDetailPK;
					}
					else
					{
						this._SucessorFK = default(int);
					}
					this.SendPropertyChanged("ScheduleDetail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ScheduleDetail_ScheduleDetailPredecessor1", Storage="_ScheduleDetail1", ThisKey="PredecessorFK", OtherKey="ScheduleDetailPK", IsForeignKey=true)]
		public ScheduleDetail ScheduleDetail1
		{
			get
			{
				return this._ScheduleDetail1.Entity;
			}
			set
			{
				// Mirrors the ScheduleDetail setter on the predecessor side, but without
				// DeleteOnNull, so null only zeroes PredecessorFK.
				ScheduleDetail previousValue = this._ScheduleDetail1.Entity;
				if (((previousValue != value) 
							|| (this._ScheduleDetail1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ScheduleDetail1.Entity = null;
						previousValue.ScheduleDetailPredecessors1.Remove(this);
					}
					this._ScheduleDetail1.Entity = value;
					if ((value != null))
					{
						value.ScheduleDetailPredecessors1.Add(this);
						this._PredecessorFK = value.ScheduleDetailPK;
					}
					else
					{
						this._PredecessorFK = default(int);
					}
					this.SendPropertyChanged("ScheduleDetail1");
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
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
        
        /// <summary>
        /// These are unmapped; they keep what OnLoaded copied and don't follow later association
        /// changes.
        /// </summary>
        public ScheduleDetail Predecessor { get; set; }

        public ScheduleDetail Successor { get; set; }

        /// <summary>
        /// LINQ to SQL calls a parameterless OnLoaded after materializing an entity, so both copies
        /// are set before the caller sees the row.
        /// </summary>
        private void OnLoaded()
        {
            this.Predecessor = this.ScheduleDetail1;
            this.Successor = this.ScheduleDetail;
        }
	}
}
#pragma warning restore 1591
