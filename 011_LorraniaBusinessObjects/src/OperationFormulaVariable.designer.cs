#pragma warning disable 1591
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Data.Linq.SqlClient;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OperationFormulaVariable")]
	public partial class OperationFormulaVariable : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _OperationFormulaVariablePK;
		
		private System.Nullable<int> _OperationFormulaFK;
		
		private System.Nullable<int> _OperationFormulaVariableTypeFK;
		
		private System.Nullable<int> _LookupTableTypeFK;
		
		private System.Nullable<int> _DefaultLookupTableFK;
		
		private System.Nullable<bool> _Required;
		
		private string _Name;
		
		private string _Description;
		
		private System.Nullable<decimal> _DefaultValue;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<QuoteAssemblyFormulaVariable> _QuoteAssemblyFormulaVariables;
		
		private EntityRef<LookupTable> _LookupTable;
		
		private EntityRef<LookupTableType> _LookupTableType;
		
		private EntityRef<OperationFormula> _OperationFormula;
		
		private EntityRef<OperationFormulaVariableType> _OperationFormulaVariableType;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnOperationFormulaVariablePKChanging(int value);
    partial void OnOperationFormulaVariablePKChanged();
    partial void OnOperationFormulaFKChanging(System.Nullable<int> value);
    partial void OnOperationFormulaFKChanged();
    partial void OnOperationFormulaVariableTypeFKChanging(System.Nullable<int> value);
    partial void OnOperationFormulaVariableTypeFKChanged();
    partial void OnLookupTableTypeFKChanging(System.Nullable<int> value);
    partial void OnLookupTableTypeFKChanged();
    partial void OnDefaultLookupTableFKChanging(System.Nullable<int> value);
    partial void OnDefaultLookupTableFKChanged();
    partial void OnRequiredChanging(System.Nullable<bool> value);
    partial void OnRequiredChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnDefaultValueChanging(System.Nullable<decimal> value);
    partial void OnDefaultValueChanged();
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion

		public OperationFormulaVariable()
		{
			this._QuoteAssemblyFormulaVariables = new EntitySet<QuoteAssemblyFormulaVariable>(new Action<QuoteAssemblyFormulaVariable>(this.attach_QuoteAssemblyFormulaVariables), new Action<QuoteAssemblyFormulaVariable>(this.detach_QuoteAssemblyFormulaVariables));
			this._LookupTable = default(EntityRef<LookupTable>);
			this._LookupTableType = default(EntityRef<LookupTableType>);
			this._OperationFormula = default(EntityRef<OperationFormula>);
			this._OperationFormulaVariableType = default(EntityRef<OperationFormulaVariableType>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationFormulaVariablePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int OperationFormulaVariablePK
		{
			get
			{
				return this._OperationFormulaVariablePK;
			}
			set
			{
				if ((this._OperationFormulaVariablePK != value))
				{
					this.OnOperationFormulaVariablePKChanging(value);
					this.SendPropertyChanging();
					this._OperationFormulaVariablePK = value;
					this.SendPropertyChanged("OperationFormulaVariablePK");
					this.OnOperationFormulaVariablePKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationFormulaFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OperationFormulaFK
		{
			get
			{
				return this._OperationFormulaFK;
			}
			set
			{
				if ((this._OperationFormulaFK != value))
				{
					if (this._OperationFormula.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnOperationFormulaFKChanging(value);
					this.SendPropertyChanging();
					this._OperationFormulaFK = value;
					this.SendPropertyChanged("OperationFormulaFK");
					this.OnOperationFormulaFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationFormulaVariableTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OperationFormulaVariableTypeFK
		{
			get
			{
				return this._OperationFormulaVariableTypeFK;
			}
			set
			{
				if ((this._OperationFormulaVariableTypeFK != value))
				{
					if (this._OperationFormulaVariableType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnOperationFormulaVariableTypeFKChanging(value);
					this.SendPropertyChanging();
					this._OperationFormulaVariableTypeFK = value;
					this.SendPropertyChanged("OperationFormulaVariableTypeFK");
					this.OnOperationFormulaVariableTypeFKChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultLookupTableFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DefaultLookupTableFK
		{
			get
			{
				return this._DefaultLookupTableFK;
			}
			set
			{
				if ((this._DefaultLookupTableFK != value))
				{
					if (this._LookupTable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDefaultLookupTableFKChanging(value);
					this.SendPropertyChanging();
					this._DefaultLookupTableFK = value;
					this.SendPropertyChanged("DefaultLookupTableFK");
					this.OnDefaultLookupTableFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Required", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Required
		{
			get
			{
				return this._Required;
			}
			set
			{
				if ((this._Required != value))
				{
					this.OnRequiredChanging(value);
					this.SendPropertyChanging();
					this._Required = value;
					this.SendPropertyChanged("Required");
					this.OnRequiredChanged();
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
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultValue", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> DefaultValue
		{
			get
			{
				return this._DefaultValue;
			}
			set
			{
				if ((this._DefaultValue != value))
				{
					this.OnDefaultValueChanging(value);
					this.SendPropertyChanging();
					this._DefaultValue = value;
					this.SendPropertyChanged("DefaultValue");
					this.OnDefaultValueChanged();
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OperationFormulaVariable_QuoteAssemblyFormulaVariable", Storage="_QuoteAssemblyFormulaVariables", ThisKey="OperationFormulaVariablePK", OtherKey="OperationFormulaVariableFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LookupTable_OperationFormulaVariable", Storage="_LookupTable", ThisKey="DefaultLookupTableFK", OtherKey="LookupTablePK", IsForeignKey=true)]
		public LookupTable LookupTable
		{
			get
			{
				return this._LookupTable.Entity;
			}
			set
			{
				LookupTable previousValue = this._LookupTable.Entity;
				if (((previousValue != value) 
							|| (this._LookupTable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._LookupTable.Entity = null;
						previousValue.OperationFormulaVariables.Remove(this);
					}
					this._LookupTable.Entity = value;
					if ((value != null))
					{
						value.OperationFormulaVariables.Add(this);
						this._DefaultLookupTableFK = value.LookupTablePK;
					}
					else
					{
						this._DefaultLookupTableFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("LookupTable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LookupTableType_OperationFormulaVariable", Storage="_LookupTableType", ThisKey="LookupTableTypeFK", OtherKey="LookupTableTypePK", IsForeignKey=true)]
		public LookupTableType LookupTableType
		{
			get
			{
				return this._LookupTableType.Entity;
			}
			set
			{
				LookupTableType previousValue = this._LookupTableType.Entity;
				if (((previousValue != value) 
							|| (this._LookupTableType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._LookupTableType.Entity = null;
						previousValue.OperationFormulaVariables.Remove(this);
					}
					this._LookupTableType.Entity = value;
					if ((value != null))
					{
						value.OperationFormulaVariables.Add(this);
						this._LookupTableTypeFK = value.LookupTableTypePK;
					}
					else
					{
						this._LookupTableTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("LookupTableType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OperationFormula_OperationFormulaVariable", Storage="_OperationFormula", ThisKey="OperationFormulaFK", OtherKey="OperationFormulaPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public OperationFormula OperationFormula
		{
			get
			{
				return this._OperationFormula.Entity;
			}
			set
			{
				OperationFormula previousValue = this._OperationFormula.Entity;
				if (((previousValue != value) 
							|| (this._OperationFormula.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OperationFormula.Entity = null;
						previousValue.OperationFormulaVariables.Remove(this);
					}
					this._OperationFormula.Entity = value;
					if ((value != null))
					{
						value.OperationFormulaVariables.Add(this);
						this._OperationFormulaFK = value.OperationFormulaPK;
					}
					else
					{
						this._OperationFormulaFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("OperationFormula");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OperationFormulaVariableType_OperationFormulaVariable", Storage="_OperationFormulaVariableType", ThisKey="OperationFormulaVariableTypeFK", OtherKey="OperationFormulaVariableTypePK", IsForeignKey=true)]
		public OperationFormulaVariableType OperationFormulaVariableType
		{
			get
			{
				return this._OperationFormulaVariableType.Entity;
			}
			set
			{
				OperationFormulaVariableType previousValue = this._OperationFormulaVariableType.Entity;
				if (((previousValue != value) 
							|| (this._OperationFormulaVariableType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OperationFormulaVariableType.Entity = null;
						previousValue.OperationFormulaVariables.Remove(this);
					}
					this._OperationFormulaVariableType.Entity = value;
					if ((value != null))
					{
						value.OperationFormulaVariables.Add(this);
						this._OperationFormulaVariableTypeFK = value.OperationFormulaVariableTypePK;
					}
					else
					{
						this._OperationFormulaVariableTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("OperationFormulaVariableType");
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
		
		private void attach_QuoteAssemblyFormulaVariables(QuoteAssemblyFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormulaVariable = this;
		}
		
		private void detach_QuoteAssemblyFormulaVariables(QuoteAssemblyFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormulaVariable = null;
		}
	}
}
#pragma warning restore 1591
