/*
 * Maps one row of dbo.LookupTableValue, pairing a lookup number with a return number, and links it
 * to its owning LookupTable through both a nullable key and an object reference. Each property
 * setter compares first, raises PropertyChanging, writes the field, then raises PropertyChanged,
 * and LINQ to SQL uses these events to track edits. The LookupTable setter keeps three things in
 * step: the reference, the key and the parent's LookupTableValues collection. Conflicting saves
 * are caught through the rowversion column alone, because every other column opts out of update
 * checks.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LookupTableValue")]
	public class LookupTableValue : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance with an empty name is shared by every raise of PropertyChanging, so no
		/// allocation happens per change and listeners are not told which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _LookupTableValuePK;
		
		private System.Nullable<int> _LookupTableFK;
		
		private System.Nullable<decimal> _LookupValue;
		
		private System.Nullable<decimal> _ReturnValue;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Holds the parent entity lazily; until it is loaded or assigned, only the key is known.
		/// </summary>
		private EntityRef<LookupTable> _LookupTable;

        /// <summary>
        /// Reads and writes the primary key through LookupTableValuePK, so setting Id raises the
        /// same change events as setting the key directly.
        /// </summary>
        public override int Id
        {
            get
            {
                return LookupTableValuePK;
            }
            set
            {
                LookupTableValuePK = value;
            }
        }

		/// <summary>
		/// Starts with an unloaded, unassigned reference, so the first LookupTable assignment
		/// always runs the setter body, even when null is assigned.
		/// </summary>
		public LookupTableValue()
		{
			this._LookupTable = default(EntityRef<LookupTable>);
		}
		
		/// <summary>
		/// The database generates this identity value and copies it back after insert, so it stays
		/// 0 on a new row until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LookupTableValuePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int LookupTableValuePK
		{
			get
			{
				return this._LookupTableValuePK;
			}
			set
			{
				// Assigning an equal value raises no events, so the row is not marked as changed.
				if ((this._LookupTableValuePK != value))
				{
					this.SendPropertyChanging();
					this._LookupTableValuePK = value;
					this.SendPropertyChanged("LookupTableValuePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LookupTableFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> LookupTableFK
		{
			get
			{
				return this._LookupTableFK;
			}
			set
			{
				if ((this._LookupTableFK != value))
				{
					// Once the parent has been loaded or assigned, the key can change only through
					// the LookupTable property; otherwise the key and the reference could
					// disagree.
					if (this._LookupTable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._LookupTableFK = value;
					this.SendPropertyChanged("LookupTableFK");
				}
			}
		}
		
		/// <summary>
		/// The column keeps five decimal places and 13 integer digits, so values beyond that do not
		/// fit exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LookupValue", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> LookupValue
		{
			get
			{
				return this._LookupValue;
			}
			set
			{
				if ((this._LookupValue != value))
				{
					this.SendPropertyChanging();
					this._LookupValue = value;
					this.SendPropertyChanged("LookupValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReturnValue", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ReturnValue
		{
			get
			{
				return this._ReturnValue;
			}
			set
			{
				if ((this._ReturnValue != value))
				{
					this.SendPropertyChanging();
					this._ReturnValue = value;
					this.SendPropertyChanged("ReturnValue");
				}
			}
		}
		
		/// <summary>
		/// SQL Server changes this value on every write and LINQ to SQL re-reads it after each
		/// insert and update; it is the only column checked when an update or delete looks for
		/// conflicting edits.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LookupTable_LookupTableValue", Storage="_LookupTable", ThisKey="LookupTableFK", OtherKey="LookupTablePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public LookupTable LookupTable
		{
			get
			{
				return this._LookupTable.Entity;
			}
			set
			{
				LookupTable previousValue = this._LookupTable.Entity;
				// The second test makes the first assignment go through even when the new value
				// equals the unloaded default of null.
				if (((previousValue != value) 
							|| (this._LookupTable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing from the old parent's collection
						// means any callback into this setter sees a null previous value and stops
						// instead of removing again.
						this._LookupTable.Entity = null;
						previousValue.LookupTableValues.Remove(this);
					}
					this._LookupTable.Entity = value;
					if ((value != null))
					{
						value.LookupTableValues.Add(this);
						// The key is copied from the parent's current key, so a parent that has
						// not yet been inserted gives its unsaved key value.
						this._LookupTableFK = value.LookupTablePK;
					}
					else
					{
						// Detaching from the parent clears the key to null as well, so the row no
						// longer points at any table.
						this._LookupTableFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("LookupTable");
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
	}
}
