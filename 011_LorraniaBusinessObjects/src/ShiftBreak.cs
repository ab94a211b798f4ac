/*
 * Maps one row of dbo.ShiftBreak, a break that belongs to exactly one shift, for LINQ to SQL. The
 * Shift setter keeps the required ShiftFK key and the Shift reference in step, and it also moves
 * this break between the old shift's and the new shift's ShiftBreaks collections. Each write
 * raises PropertyChanging and then PropertyChanged so the data context can track edits.
 */
namespace Lorrania.BusinessObjects
{
  using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ShiftBreak")]
	public class ShiftBreak : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ShiftBreakPK;
		
		/// <summary>
		/// Not nullable, to match the NOT NULL column, so an unset key reads 0 rather than null.
		/// </summary>
		private int _ShiftFK;
		
		private string _BreakStartTime;
		
		private System.Nullable<decimal> _BreakTimeAllowed;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Shift> _Shift;


		public override int Id
        {
            get
            {
                return this.ShiftBreakPK;
            }
            set
            {
                this.ShiftBreakPK = value;
            }
        }

		public ShiftBreak()
		{
			this._Shift = default(EntityRef<Shift>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftBreakPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ShiftBreakPK
		{
			get
			{
				return this._ShiftBreakPK;
			}
			set
			{
				if ((this._ShiftBreakPK != value))
				{
					this.SendPropertyChanging();
					this._ShiftBreakPK = value;
					this.SendPropertyChanged("ShiftBreakPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ShiftFK
		{
			get
			{
				return this._ShiftFK;
			}
			set
			{
				if ((this._ShiftFK != value))
				{
					// Once Shift is loaded or assigned, this key can only change through the Shift
					// property; a direct write throws.
					if (this._Shift.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ShiftFK = value;
					this.SendPropertyChanged("ShiftFK");
				}
			}
		}
		
		/// <summary>
		/// Stored as text of at most five characters; nothing here parses or checks its format.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BreakStartTime", DbType="NVarChar(5)", UpdateCheck=UpdateCheck.Never)]
		public string BreakStartTime
		{
			get
			{
				return this._BreakStartTime;
			}
			set
			{
				if ((this._BreakStartTime != value))
				{
					this.SendPropertyChanging();
					this._BreakStartTime = value;
					this.SendPropertyChanged("BreakStartTime");
				}
			}
		}
		
		/// <summary>
		/// Nullable, with at most three digits before the point and two after it, so values run up
		/// to 999.99.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BreakTimeAllowed", DbType="Decimal(5,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> BreakTimeAllowed
		{
			get
			{
				return this._BreakTimeAllowed;
			}
			set
			{
				if ((this._BreakTimeAllowed != value))
				{
					this.SendPropertyChanging();
					this._BreakTimeAllowed = value;
					this.SendPropertyChanged("BreakTimeAllowed");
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
		
		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete this break on submit when Shift is set to null,
		/// since a break cannot exist without its shift.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Shift_ShiftBreak", Storage="_Shift", ThisKey="ShiftFK", OtherKey="ShiftPK", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Shift Shift
		{
			get
			{
				return this._Shift.Entity;
			}
			set
			{
				Shift previousValue = this._Shift.Entity;
				if (((previousValue != value) 
							|| (this._Shift.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Shift.Entity = null;
						previousValue.ShiftBreaks.Remove(this);
					}
					this._Shift.Entity = value;
					if ((value != null))
					{
						value.ShiftBreaks.Add(this);
						// Copied into the field directly, because the ShiftFK setter throws once
						// the reference is assigned; a Shift with ShiftPK 12 gives ShiftFK 12.
						this._ShiftFK = value.ShiftPK;
					}
					else
					{
						// With no shift the key becomes 0 here, and because of DeleteOnNull the
						// break is removed on submit rather than saved with that key.
						this._ShiftFK = default(int);
					}
					this.SendPropertyChanged("Shift");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Always sends the shared empty-name arguments, so listeners learn that something
				// is about to change but not which property.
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
