/*
 * Maps one row of dbo.LookupTable and keeps it in step with its related rows. Each column setter
 * does nothing when the value is unchanged; otherwise it calls its partial Changing hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged and calls its Changed hook. The child
 * entity sets are built with attach and detach callbacks that set or clear each child's
 * LookupTable back reference. Separately, an observable list holds the values being edited, and
 * Replace and Delete also remove unsaved values from the mapped entity set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LookupTable")]
	public partial class LookupTable : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is reused for every changing notification, so raising
		/// PropertyChanging never allocates.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		

		private int _LookupTablePK;

		private System.Nullable<int> _LookupTableTypeFK;

		private string _Code;

		private string _Name;

		private string _Comment;

		private System.Nullable<System.DateTime> _LastUpdateDate;

		private System.Data.Linq.Binary _LastAccess;

		private System.Data.Linq.EntitySet<LookupTableValue> _LookupTableValues;

		private System.Data.Linq.EntitySet<OperationFormulaVariable> _OperationFormulaVariables;

		private System.Data.Linq.EntitySet<QuoteAssemblyFormulaVariable> _QuoteAssemblyFormulaVariables;

		private System.Data.Linq.EntityRef<LookupTableType> _LookupTableType;

		/// <summary>
		/// Starts as an empty list, so AddLookupTableValue works on a new record without any setup.
		/// </summary>
		private ObservableCollection<LookupTableValue> _lookupTableValueList = new ObservableCollection<LookupTableValue>();

		/// <summary>
		/// Paired with the value list: the LookupTableValueList setter replaces it with a fresh
		/// empty list, or sets it to null along with that list.
		/// </summary>
		private ObservableCollection<LookupTableValue> _deletedLookupTableValueList = new ObservableCollection<LookupTableValue>();


		public LookupTable()
		{
			// Adding a value to this set runs attach_LookupTableValues, which points the value
			// back at this table; removing it runs the detach callback, which clears that link.
			this._LookupTableValues = new EntitySet<LookupTableValue>(new Action<LookupTableValue>(this.attach_LookupTableValues), new Action<LookupTableValue>(this.detach_LookupTableValues));
			this._OperationFormulaVariables = new EntitySet<OperationFormulaVariable>(new Action<OperationFormulaVariable>(this.attach_OperationFormulaVariables), new Action<OperationFormulaVariable>(this.detach_OperationFormulaVariables));
			this._QuoteAssemblyFormulaVariables = new EntitySet<QuoteAssemblyFormulaVariable>(new Action<QuoteAssemblyFormulaVariable>(this.attach_QuoteAssemblyFormulaVariables), new Action<QuoteAssemblyFormulaVariable>(this.detach_QuoteAssemblyFormulaVariables));
			// A default EntityRef has no loaded or assigned value, so LookupTableTypeFK can still
			// be set directly until a type is loaded or assigned.
			this._LookupTableType = default(EntityRef<LookupTableType>);
		}

		/// <summary>
		/// The database assigns the identity on insert and AutoSync copies it back, so a new record
		/// reports 0 until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LookupTablePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int LookupTablePK
		{
			get
			{
				return this._LookupTablePK;
			}
			set
			{
				// Comparing first means that assigning the same value raises no events and calls
				// no hooks.
				if ((this._LookupTablePK != value))
				{
					this.OnLookupTablePKChanging(value);
					this.SendPropertyChanging();
					this._LookupTablePK = value;
					this.SendPropertyChanged("LookupTablePK");
					this.OnLookupTablePKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LookupTableTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> LookupTableTypeFK
		{
			get
			{
				return this._LookupTableTypeFK;
			}
			set
			{
				if ((this._LookupTableTypeFK != value))
				{
					// Once the type reference is loaded or assigned, the key must change through
					// the LookupTableType property, because a bare key change would leave the
					// reference pointing at the old type.
					if (this._LookupTableType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLookupTableTypeFKChanging(value);
					this.SendPropertyChanging();
					this._LookupTableTypeFK = value;
					this.SendPropertyChanged("LookupTableTypeFK");
					this.OnLookupTableTypeFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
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
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastUpdateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastUpdateDate
		{
			get
			{
				return this._LastUpdateDate;
			}
			set
			{
				if ((this._LastUpdateDate != value))
				{
					this.OnLastUpdateDateChanging(value);
					this.SendPropertyChanging();
					this._LastUpdateDate = value;
					this.SendPropertyChanged("LastUpdateDate");
					this.OnLastUpdateDateChanged();
				}
			}
		}
		
		/// <summary>
		/// A rowversion marked IsVersion is the column LINQ to SQL compares for optimistic
		/// concurrency. AutoSync.Always reloads it after every insert and update. Every other
		/// column is UpdateCheck.Never, so only this value decides whether an update conflicts.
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LookupTable_LookupTableValue", Storage="_LookupTableValues", ThisKey="LookupTablePK", OtherKey="LookupTableFK")]
		public EntitySet<LookupTableValue> LookupTableValues
		{
			get
			{
				return this._LookupTableValues;
			}
			set
			{
				this._LookupTableValues.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LookupTable_OperationFormulaVariable", Storage="_OperationFormulaVariables", ThisKey="LookupTablePK", OtherKey="DefaultLookupTableFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LookupTable_QuoteAssemblyFormulaVariable", Storage="_QuoteAssemblyFormulaVariables", ThisKey="LookupTablePK", OtherKey="VariableLookupTableFK")]
		public EntitySet<QuoteAssemblyFormulaVariable> QuoteAssemblyFormulaVariables
		{
			get
			{
				return this._QuoteAssemblyFormulaVariables;
			}
			set
			{
				this._QuoteAssemblyFormulaVariables.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LookupTableType_LookupTable", Storage="_LookupTableType", ThisKey="LookupTableTypeFK", OtherKey="LookupTableTypePK", IsForeignKey=true)]
		public LookupTableType LookupTableType
		{
			get
			{
				return this._LookupTableType.Entity;
			}
			set
			{
				LookupTableType previousValue = this._LookupTableType.Entity;
				// The second test lets an assignment of null on a reference that was never loaded
				// still run, which marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._LookupTableType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this record leaves the old type's
						// collection. Any callback that re-enters this setter during the removal
						// then finds nothing left to undo.
						this._LookupTableType.Entity = null;
						previousValue.LookupTables.Remove(this);
					}
					this._LookupTableType.Entity = value;
					if ((value != null))
					{
						value.LookupTables.Add(this);
						// The key is written to the field and not through LookupTableTypeFK, whose
						// setter would throw now that the reference is assigned. For example,
						// assigning a type whose PK is 7 sets the key to 7.
						this._LookupTableTypeFK = value.LookupTableTypePK;
					}
					else
					{
						// Clearing the type also clears the key, so the row is saved with a NULL
						// foreign key.
						this._LookupTableTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("LookupTableType");
				}
			}
		}

	
		public event PropertyChangingEventHandler PropertyChanging;
	
	
		public event PropertyChangedEventHandler PropertyChanged;
	
	
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Events are raised only when someone has subscribed, so a record with no
				// listeners never throws here.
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
		/// The table raises its own changing notification first and then points the value at
		/// itself, so the value's foreign key follows this table's key.
		/// </summary>
		private void attach_LookupTableValues(LookupTableValue entity)
		{
			this.SendPropertyChanging();
			entity.LookupTable = this;
		}
		
		/// <summary>
		/// Clearing the back reference is what disconnects a value removed from the set from this
		/// table.
		/// </summary>
		private void detach_LookupTableValues(LookupTableValue entity)
		{
			this.SendPropertyChanging();
			entity.LookupTable = null;
		}
		
		private void attach_OperationFormulaVariables(OperationFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.LookupTable = this;
		}
		
		private void detach_OperationFormulaVariables(OperationFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.LookupTable = null;
		}
		
		private void attach_QuoteAssemblyFormulaVariables(QuoteAssemblyFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.LookupTable = this;
		}
		
		private void detach_QuoteAssemblyFormulaVariables(QuoteAssemblyFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.LookupTable = null;
		}
		
		#region Partial Methods

		partial void OnLookupTablePKChanging(int value);
        partial void OnLookupTablePKChanged();
        partial void OnLookupTableTypeFKChanging(int? value);
        partial void OnLookupTableTypeFKChanged();
        partial void OnCodeChanging(string value);
        partial void OnCodeChanged();
        partial void OnNameChanging(string value);
        partial void OnNameChanged();
        partial void OnCommentChanging(string value);
        partial void OnCommentChanged();
        partial void OnLastUpdateDateChanging(DateTime? value);
        partial void OnLastUpdateDateChanged();
        partial void OnLastAccessChanging(System.Data.Linq.Binary value);
        partial void OnLastAccessChanged();

		#endregion


		#region Business Logic


		private System.Nullable<int> _CommodityFK;
		private EntityRef<Commodity> _Commodity;

		[Column(Storage = "_CommodityFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<int> CommodityFK
		{
			get { return this._CommodityFK; }
			set { if (this._CommodityFK != value) { if (this._Commodity.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); this.SendPropertyChanging(); this._CommodityFK = value; this.SendPropertyChanged("CommodityFK"); } }
		}

		[Association(Name = "Commodity_LookupTable_Commodity", Storage = "_Commodity", ThisKey = "CommodityFK", OtherKey = "CommodityPK", IsForeignKey = true)]
		public Commodity Commodity
		{
			get { return this._Commodity.Entity; }
			set
			{
				if (this._Commodity.Entity != value || this._Commodity.HasLoadedOrAssignedValue == false)
				{
					this.SendPropertyChanging();
					this._Commodity.Entity = value;
					this._CommodityFK = value != null ? value.CommodityPK : default(System.Nullable<int>);
					this.SendPropertyChanged("Commodity");
				}
			}
		}

		/// <summary>
		/// Exposes the identity key through the base class Id, so code that compares Id with 0
		/// treats an unsaved table as new.
		/// </summary>
		public override int Id
		{
			get{ return this.LookupTablePK; }
			set{ this.LookupTablePK = value; }
		}

		public ObservableCollection<LookupTableValue> LookupTableValueList 
        {
		    get
			{
                return _lookupTableValueList;
			}
			// Assigning null makes both lists null, and Add, Replace and Delete then throw
			// NullReferenceException until a list is assigned again.
			set
			{
                _lookupTableValueList = value;

                if (_lookupTableValueList != null)
                {
                    _deletedLookupTableValueList = new ObservableCollection<LookupTableValue>();
                }
                else
                {
                    _deletedLookupTableValueList = null;
                }
			}
		}
		
		/// <summary>
		/// Read-only from outside. DeleteLookupTableValue adds saved values to it; assigning
		/// LookupTableValueList only resets it.
		/// </summary>
		public ObservableCollection<LookupTableValue> DeletedLookupTableValueList 
        {
		    get
			{
                return _deletedLookupTableValueList;
			}
		}
		
		/// <summary>
		/// The value goes into the editable list only, not into the mapped LookupTableValues set.
		/// </summary>
		public void AddLookupTableValue(LookupTableValue lookupTableValue)
		{
			this.LookupTableValueList.Add(lookupTableValue);
		}
		
		public void ReplaceLookupTableValue(LookupTableValue oldLookupTableValue, LookupTableValue newLookupTableValue)
		{
			// Remove the old entry.
			int index = this.LookupTableValueList.IndexOf(oldLookupTableValue);
			// If oldLookupTableValue is not in the list, IndexOf returns -1 and RemoveAt throws
			// ArgumentOutOfRangeException before anything changes.
			this.LookupTableValueList.RemoveAt(index);
			
			// If it has not been persisted then detach from the entity set, just to be safe.
			if((oldLookupTableValue.Id == default(int)) && (this.LookupTableValues != null))
			{
				this.LookupTableValues.Remove(oldLookupTableValue);
			}
			
			// Insert the replacement.
			this.LookupTableValueList.Insert(index, newLookupTableValue);
		}
		
		/// <summary>
		/// Remove returns false and changes nothing when the value is absent, so deleting a value
		/// twice does not throw. It does throw if the list is null. As in ReplaceLookupTableValue,
		/// only a value whose Id is 0 is also taken out of the entity set.
		/// </summary>
		public void DeleteLookupTableValue(LookupTableValue lookupTableValue)
		{
			// Remove from the collection.
			this.LookupTableValueList.Remove(lookupTableValue);
			
			// If it has not been persisted then detach from the entity set, just to be safe.
			if((lookupTableValue.Id == default(int)) && (this.LookupTableValues != null))
			{
				this.LookupTableValues.Remove(lookupTableValue);
			}
			else if (lookupTableValue.Id != default(int))
			{
				this.DeletedLookupTableValueList.Add(lookupTableValue);
			}
		}
		#endregion
	}
}
