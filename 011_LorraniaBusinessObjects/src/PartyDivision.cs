/*
 * Maps the dbo.PartyDivision link table for LINQ to SQL, joining one Party to one Division through
 * two nullable foreign keys. Each key has a matching reference property: setting the reference
 * updates its key field and the other side's PartyDivisions collection. Setting a key directly is
 * refused once its reference has been loaded or assigned, so the key and the reference cannot
 * disagree. Change events, the rowversion stamp and Id work as on the other entities, and only
 * LastAccess is used to detect conflicting edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient; 
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PartyDivision")]
	public class PartyDivision : BusinessEntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(string.Empty);
		
		private int _PartyDivisionPK;
		
		private System.Nullable<int> _PartyFK;

        private System.Nullable<int> _DivisionFK;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Division> _Division;
		
		private EntityRef<Party> _Party;

		public PartyDivision()
		{
			// Both references start empty and unloaded, so HasLoadedOrAssignedValue stays false
			// until one is assigned or loaded.
			this._Division = default(EntityRef<Division>);
			this._Party = default(EntityRef<Party>);
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartyDivisionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PartyDivisionPK
		{
			get
			{
				return this._PartyDivisionPK;
			}
			set
			{
				if ((this._PartyDivisionPK != value))
				{
					this.SendPropertyChanging();
					this._PartyDivisionPK = value;
					this.SendPropertyChanged("PartyDivisionPK");
				}
			}
		}

		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PartyFK
		{
			get
			{
				return this._PartyFK;
			}
			set
			{
				if ((this._PartyFK != value))
				{
					// Once Party is loaded or assigned, the key can change only through Party; for
					// example, after Party = null, setting PartyFK = 5 still throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PartyFK = value;
					this.SendPropertyChanged("PartyFK");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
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
		
        [Association(Name = "Division_PartyDivision", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				// The second test lets the first assignment through even when it equals the
				// current null entity, so assigning null to an unloaded reference still marks it
				// assigned and clears the key.
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the removal from the old Division's
						// collection, so a setter call made during that removal sees null on both
						// sides and stops.
						this._Division.Entity = null;
						previousValue.PartyDivisions.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.PartyDivisions.Add(this);
						// The key field is written directly, bypassing the DivisionFK setter and
						// its guard; for example, a Division with DivisionPK 7 leaves DivisionFK
						// at 7 but raises no DivisionFK event.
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
		
        [Association(Name = "Party_PartyDivision", Storage = "_Party", ThisKey = "PartyFK", OtherKey = "PartyPK", IsForeignKey = true, DeleteRule = "CASCADE")]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				// Follows the same steps as Division: leave the previous Party's collection, join
				// the new one, then copy its PartyPK into the key or clear the key.
				Party previousValue = this._Party.Entity;
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party.Entity = null;
						previousValue.PartyDivisions.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.PartyDivisions.Add(this);
						this._PartyFK = value.PartyPK;
					}
					else
					{
						this._PartyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}

		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Writes go through the PartyDivisionPK setter, so they raise change events.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.PartyDivisionPK;
            }
            set
            {
                this.PartyDivisionPK = value;
            }
        }
    }
}
