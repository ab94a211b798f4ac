namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.QuoteAssemblyFormulaVariable")]
	public partial class QuoteAssemblyFormulaVariable : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _QuoteAssemblyFormulaVariablePK;
		
		private System.Nullable<int> _QuoteAssemblyFK;
		
		private System.Nullable<int> _OperationFormulaVariableFK;
		
		private System.Nullable<int> _VariableLookupTableFK;
		
		private System.Nullable<decimal> _VariableLookupValue;
		
		private System.Nullable<decimal> _VariableValue;
		
		private System.Nullable<bool> _FormulaType;
		
		private global::System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<LookupTable> _LookupTable;
		
		private EntityRef<OperationFormulaVariable> _OperationFormulaVariable;
		
		private EntityRef<QuoteAssembly> _QuoteAssembly;

		#region Extensibility Method Definitions
		partial void OnQuoteAssemblyFormulaVariablePKChanging(int value);
		partial void OnQuoteAssemblyFormulaVariablePKChanged();
		partial void OnQuoteAssemblyFKChanging(System.Nullable<int> value);
		partial void OnQuoteAssemblyFKChanged();
		partial void OnOperationFormulaVariableFKChanging(System.Nullable<int> value);
		partial void OnOperationFormulaVariableFKChanged();
		partial void OnVariableLookupTableFKChanging(System.Nullable<int> value);
		partial void OnVariableLookupTableFKChanged();
		partial void OnVariableLookupValueChanging(System.Nullable<decimal> value);
		partial void OnVariableLookupValueChanged();
		partial void OnVariableValueChanging(System.Nullable<decimal> value);
		partial void OnVariableValueChanged();
		partial void OnFormulaTypeChanging(System.Nullable<bool> value);
		partial void OnFormulaTypeChanged();
		partial void OnLastAccessChanging(global::System.Data.Linq.Binary value);
		partial void OnLastAccessChanged();
		partial void OnLookupTableChanging(LookupTable value);
		partial void OnLookupTableChanged();
		partial void OnOperationFormulaVariableChanging(OperationFormulaVariable value);
		partial void OnOperationFormulaVariableChanged();
		partial void OnQuoteAssemblyChanging(QuoteAssembly value);
		partial void OnQuoteAssemblyChanged();
		#endregion
		public QuoteAssemblyFormulaVariable()
		{
			this._LookupTable = default(EntityRef<LookupTable>);
			this._OperationFormulaVariable = default(EntityRef<OperationFormulaVariable>);
			this._QuoteAssembly = default(EntityRef<QuoteAssembly>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteAssemblyFormulaVariablePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int QuoteAssemblyFormulaVariablePK
		{
			get
			{
				return this._QuoteAssemblyFormulaVariablePK;
			}
			set
			{
				if ((this._QuoteAssemblyFormulaVariablePK != value))
				{
					this.OnQuoteAssemblyFormulaVariablePKChanging(value);
					this.SendPropertyChanging();
					this._QuoteAssemblyFormulaVariablePK = value;
					this.SendPropertyChanged("QuoteAssemblyFormulaVariablePK");
					this.OnQuoteAssemblyFormulaVariablePKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteAssemblyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> QuoteAssemblyFK
		{
			get
			{
				return this._QuoteAssemblyFK;
			}
			set
			{
				if ((this._QuoteAssemblyFK != value))
				{
					if (this._QuoteAssembly.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnQuoteAssemblyFKChanging(value);
					this.SendPropertyChanging();
					this._QuoteAssemblyFK = value;
					this.SendPropertyChanged("QuoteAssemblyFK");
					this.OnQuoteAssemblyFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationFormulaVariableFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OperationFormulaVariableFK
		{
			get
			{
				return this._OperationFormulaVariableFK;
			}
			set
			{
				if ((this._OperationFormulaVariableFK != value))
				{
					if (this._OperationFormulaVariable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnOperationFormulaVariableFKChanging(value);
					this.SendPropertyChanging();
					this._OperationFormulaVariableFK = value;
					this.SendPropertyChanged("OperationFormulaVariableFK");
					this.OnOperationFormulaVariableFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VariableLookupTableFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> VariableLookupTableFK
		{
			get
			{
				return this._VariableLookupTableFK;
			}
			set
			{
				if ((this._VariableLookupTableFK != value))
				{
					if (this._LookupTable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnVariableLookupTableFKChanging(value);
					this.SendPropertyChanging();
					this._VariableLookupTableFK = value;
					this.SendPropertyChanged("VariableLookupTableFK");
					this.OnVariableLookupTableFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VariableLookupValue", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> VariableLookupValue
		{
			get
			{
				return this._VariableLookupValue;
			}
			set
			{
				if ((this._VariableLookupValue != value))
				{
					this.OnVariableLookupValueChanging(value);
					this.SendPropertyChanging();
					this._VariableLookupValue = value;
					this.SendPropertyChanged("VariableLookupValue");
					this.OnVariableLookupValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VariableValue", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> VariableValue
		{
			get
			{
				return this._VariableValue;
			}
			set
			{
				if ((this._VariableValue != value))
				{
					this.OnVariableValueChanging(value);
					this.SendPropertyChanging();
					this._VariableValue = value;
					this.SendPropertyChanged("VariableValue");
					this.OnVariableValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormulaType", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> FormulaType
		{
			get
			{
				return this._FormulaType;
			}
			set
			{
				if ((this._FormulaType != value))
				{
					this.OnFormulaTypeChanging(value);
					this.SendPropertyChanging();
					this._FormulaType = value;
					this.SendPropertyChanged("FormulaType");
					this.OnFormulaTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary LastAccess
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LookupTable_QuoteAssemblyFormulaVariable", Storage="_LookupTable", ThisKey="VariableLookupTableFK", OtherKey="LookupTablePK", IsForeignKey=true)]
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
					this.OnLookupTableChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._LookupTable.Entity = null;
						previousValue.QuoteAssemblyFormulaVariables.Remove(this);
					}
					this._LookupTable.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblyFormulaVariables.Add(this);
						this._VariableLookupTableFK = value.LookupTablePK;
					}
					else
					{
						this._VariableLookupTableFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("LookupTable");
					this.OnLookupTableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OperationFormulaVariable_QuoteAssemblyFormulaVariable", Storage="_OperationFormulaVariable", ThisKey="OperationFormulaVariableFK", OtherKey="OperationFormulaVariablePK", IsForeignKey=true)]
		public OperationFormulaVariable OperationFormulaVariable
		{
			get
			{
				return this._OperationFormulaVariable.Entity;
			}
			set
			{
				OperationFormulaVariable previousValue = this._OperationFormulaVariable.Entity;
				if (((previousValue != value) 
							|| (this._OperationFormulaVariable.HasLoadedOrAssignedValue == false)))
				{
					this.OnOperationFormulaVariableChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OperationFormulaVariable.Entity = null;
						previousValue.QuoteAssemblyFormulaVariables.Remove(this);
					}
					this._OperationFormulaVariable.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblyFormulaVariables.Add(this);
						this._OperationFormulaVariableFK = value.OperationFormulaVariablePK;
					}
					else
					{
						this._OperationFormulaVariableFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("OperationFormulaVariable");
					this.OnOperationFormulaVariableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QuoteAssembly_QuoteAssemblyFormulaVariable", Storage="_QuoteAssembly", ThisKey="QuoteAssemblyFK", OtherKey="QuoteAssemblyPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public QuoteAssembly QuoteAssembly
		{
			get
			{
				return this._QuoteAssembly.Entity;
			}
			set
			{
				QuoteAssembly previousValue = this._QuoteAssembly.Entity;
				if (((previousValue != value) 
							|| (this._QuoteAssembly.HasLoadedOrAssignedValue == false)))
				{
					this.OnQuoteAssemblyChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._QuoteAssembly.Entity = null;
						previousValue.QuoteAssemblyFormulaVariables.Remove(this);
					}
					this._QuoteAssembly.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblyFormulaVariables.Add(this);
						this._QuoteAssemblyFK = value.QuoteAssemblyPK;
					}
					else
					{
						this._QuoteAssemblyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("QuoteAssembly");
					this.OnQuoteAssemblyChanged();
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

        public override int Id
        {
            get
            {
                return this.QuoteAssemblyFormulaVariablePK;
            }
            set
            {
                this.QuoteAssemblyFormulaVariablePK = value;
            }
        }

        public LookupTable VariableLookupTable
        {
            get
            {
                return this.LookupTable;
            }
            set
            {
                this.LookupTable = value;
            }
        }
    }
}
#pragma warning restore 1591
