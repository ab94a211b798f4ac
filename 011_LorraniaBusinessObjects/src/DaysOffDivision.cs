/*
 * Maps one row of dbo.DaysOffDivision, which links a day off to a division through two nullable
 * foreign keys. Each key is paired with an entity reference. Assigning a reference keeps the key
 * value and both parents' DaysOffDivisions sets in step. Setting a key directly is refused once
 * its reference is loaded or assigned. Every setter raises PropertyChanging before a real change
 * and PropertyChanged after it, which LINQ to SQL change tracking relies on, and a rowversion
 * column serves as the concurrency token.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;


namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DaysOffDivision")]
    public class DaysOffDivision : global::Lorrania.BusinessObjects.BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// One instance serves every PropertyChanging notice; the empty name reports a change
		/// without naming a property, so no args object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _DaysOffDivisionPK;
		
		private System.Nullable<int> _DaysOffFK;
		
		private System.Nullable<int> _DivisionFK;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<DaysOff> _DaysOff;
		
		private EntityRef<Division> _Division;
		
		/// <summary>
		/// Both references start unloaded, so HasLoadedOrAssignedValue stays false until a DaysOff
		/// or Division is loaded or assigned.
		/// </summary>
		public DaysOffDivision()
		{
			this._DaysOff = default(EntityRef<DaysOff>);
			this._Division = default(EntityRef<Division>);
		}
		
		/// <summary>
		/// Identity column: the database assigns the key on insert and AutoSync copies it back, so
		/// a new link reports 0 until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysOffDivisionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int DaysOffDivisionPK
		{
			get
			{
				return this._DaysOffDivisionPK;
			}
			set
			{
				if ((this._DaysOffDivisionPK != value))
				{
					this.SendPropertyChanging();
					this._DaysOffDivisionPK = value;
					this.SendPropertyChanged("DaysOffDivisionPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysOffFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DaysOffFK
		{
			get
			{
				return this._DaysOffFK;
			}
			set
			{
				// Once the DaysOff reference is loaded or assigned, the key may only change
				// through that reference; writing it here then throws, so key and reference cannot
				// disagree.
				if ((this._DaysOffFK != value))
				{
					if (this._DaysOff.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DaysOffFK = value;
					this.SendPropertyChanged("DaysOffFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DivisionFK
		{
			get
			{
				return this._DivisionFK;
			}
			set
			{
				if ((this._DivisionFK != value))
				{
					if (this._Division.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DivisionFK = value;
					this.SendPropertyChanged("DivisionFK");
				}
			}
		}

		/// <summary>
		/// LINQ to SQL compares this rowversion on update and delete to detect concurrent edits,
		/// and AutoSync reloads it after every insert and update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DaysOff_DaysOffDivision", Storage="_DaysOff", ThisKey="DaysOffFK", OtherKey="DaysOffPK", IsForeignKey=true)]
		public DaysOff DaysOff
		{
			get
			{
				return this._DaysOff.Entity;
			}
			set
			{
				DaysOff previousValue = this._DaysOff.Entity;
				// The second test lets an assignment of null still run when the reference was
				// never loaded, which marks it as assigned.
				if (((previousValue != value) 
							|| (this._DaysOff.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before Remove, so the old parent's detach hook sets
					// DaysOff to null, finds it already null and returns without looping back.
					if ((previousValue != null))
					{
						this._DaysOff.Entity = null;
						previousValue.DaysOffDivisions.Remove(this);
					}
					this._DaysOff.Entity = value;
					// Adding to the new parent's set fires its attach hook, which finds this
					// reference already set and does nothing. A DaysOff with DaysOffPK 12 sets
					// DaysOffFK to 12; the field is written directly to bypass the foreign-key
					// guard.
					if ((value != null))
					{
						value.DaysOffDivisions.Add(this);
						this._DaysOffFK = value.DaysOffPK;
					}
					else
					{
						this._DaysOffFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("DaysOff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_DaysOffDivision", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				// Follows the same sequence as DaysOff: leave the old division's set, join the new
				// one, and copy DivisionPK into DivisionFK, or clear the key when null is
				// assigned.
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Division.Entity = null;
						previousValue.DaysOffDivisions.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.DaysOffDivisions.Add(this);
						this._DivisionFK = value.DivisionPK;
					}
					else
					{
						this._DivisionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Division");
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

        #region Implementation

        /// <summary>
        /// Id reads and writes the primary key, so an Id of 0 marks a link not yet inserted.
        /// </summary>
        public override int Id
        {
            get { return DaysOffDivisionPK; }
            set { DaysOffDivisionPK = value; }
        }
        #endregion
    }
}
