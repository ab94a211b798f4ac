/*
 * Maps one row of dbo.LookupTableType, a code and description that group lookup tables and formula
 * variables. Its two child collections are EntitySets whose attach and detach callbacks set each
 * child's LookupTableType, so adding to or removing from a collection also updates the child's
 * side. Scalar setters raise PropertyChanging before a write and PropertyChanged after it, but
 * only when the value differs. Only the rowversion column takes part in conflict detection on
 * update and delete.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LookupTableType")]
	public class LookupTableType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _LookupTableTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Both collections are created in the constructor and are never replaced; their setters
		/// copy new contents into the existing sets.
		/// </summary>
		private EntitySet<LookupTable> _LookupTables;
		
		private EntitySet<OperationFormulaVariable> _OperationFormulaVariables;

        /// <summary>
        /// Maps Id onto LookupTableTypePK, so it reads 0 on a new row until the database assigns
        /// the identity value on insert.
        /// </summary>
        public override int Id
        {
            get
            {
                return LookupTableTypePK;
            }
            set
            {
                LookupTableTypePK = value;
            }
        }

		public LookupTableType()
		{
			// Passing these callbacks makes every Add or Remove on the sets run the matching
			// attach or detach method below.
			this._LookupTables = new EntitySet<LookupTable>(new Action<LookupTable>(this.attach_LookupTables), new Action<LookupTable>(this.detach_LookupTables));
			this._OperationFormulaVariables = new EntitySet<OperationFormulaVariable>(new Action<OperationFormulaVariable>(this.attach_OperationFormulaVariables), new Action<OperationFormulaVariable>(this.detach_OperationFormulaVariables));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LookupTableTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int LookupTableTypePK
		{
			get
			{
				return this._LookupTableTypePK;
			}
			set
			{
				if ((this._LookupTableTypePK != value))
				{
					this.SendPropertyChanging();
					this._LookupTableTypePK = value;
					this.SendPropertyChanged("LookupTableTypePK");
				}
			}
		}
		
		/// <summary>
		/// Length is not checked here; the column holds at most 20 characters, and Description at
		/// most 100.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// Ordinary string equality, so assigning an identical string raises no events.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// LINQ to SQL refreshes this database-maintained version after every insert and update,
		/// and compares it on update and delete to detect an edit made by someone else in between.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LookupTableType_LookupTable", Storage="_LookupTables", ThisKey="LookupTableTypePK", OtherKey="LookupTableTypeFK")]
		public EntitySet<LookupTable> LookupTables
		{
			get
			{
				return this._LookupTables;
			}
			set
			{
				// Assign replaces the set's contents with the given items, so detach runs for the
				// old children and attach runs for the new ones.
				this._LookupTables.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LookupTableType_OperationFormulaVariable", Storage="_OperationFormulaVariables", ThisKey="LookupTableTypePK", OtherKey="LookupTableTypeFK")]
		public EntitySet<OperationFormulaVariable> OperationFormulaVariables
		{
			get
			{
				return this._OperationFormulaVariables;
			}
			set
			{
				this._OperationFormulaVariables.Assign(value);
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
		/// Raising PropertyChanging on the parent first marks it as changing; the assignment then
		/// points the child at this type, which keeps both sides of the link in step.
		/// </summary>
		private void attach_LookupTables(LookupTable entity)
		{
			this.SendPropertyChanging();
			entity.LookupTableType = this;
		}
		
		/// <summary>
		/// Setting the child's reference to null cuts its link to this type when it is removed from
		/// the set.
		/// </summary>
		private void detach_LookupTables(LookupTable entity)
		{
			this.SendPropertyChanging();
			entity.LookupTableType = null;
		}
		
		/// <summary>
		/// Works the same way as attach_LookupTables, but for formula variables that use this type.
		/// </summary>
		private void attach_OperationFormulaVariables(OperationFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.LookupTableType = this;
		}
		
		private void detach_OperationFormulaVariables(OperationFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.LookupTableType = null;
		}
	}
}
