namespace Lorrania.BusinessObjects
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OperationFormulaVariableType")]
	public class OperationFormulaVariableType : Lorrania.BusinessObjects.BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _OperationFormulaVariableTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<OperationFormulaVariable> _OperationFormulaVariables;
		
		public override int Id
		{
			get { return this.OperationFormulaVariableTypePK; }
			set { this.OperationFormulaVariableTypePK = value;}
		}
		
		public OperationFormulaVariableType()
		{
			this._OperationFormulaVariables = new EntitySet<OperationFormulaVariable>(new Action<OperationFormulaVariable>(this.attach_OperationFormulaVariables), new Action<OperationFormulaVariable>(this.detach_OperationFormulaVariables));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationFormulaVariableTypePK", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int OperationFormulaVariableTypePK
		{
			get
			{
				return this._OperationFormulaVariableTypePK;
			}
			set
			{
				if ((this._OperationFormulaVariableTypePK != value))
				{
					this.SendPropertyChanging();
					this._OperationFormulaVariableTypePK = value;
					this.SendPropertyChanged("OperationFormulaVariableTypePK");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OperationFormulaVariableType_OperationFormulaVariable", Storage="_OperationFormulaVariables", ThisKey="OperationFormulaVariableTypePK", OtherKey="OperationFormulaVariableTypeFK")]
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
		
		private void attach_OperationFormulaVariables(OperationFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormulaVariableType = this;
		}
		
		private void detach_OperationFormulaVariables(OperationFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormulaVariableType = null;
		}
	}
}
#pragma warning restore 1591
