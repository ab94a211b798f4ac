#pragma warning disable 1591
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Data.Linq.SqlClient;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OperationFormulaType")]
	public partial class OperationFormulaType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _OperationFormulaTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<OperationFormula> _OperationFormulas;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnOperationFormulaTypePKChanging(int value);
    partial void OnOperationFormulaTypePKChanged();
    partial void OnCodeChanging(string value);
    partial void OnCodeChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion

		public OperationFormulaType()
		{
			this._OperationFormulas = new EntitySet<OperationFormula>(new Action<OperationFormula>(this.attach_OperationFormulas), new Action<OperationFormula>(this.detach_OperationFormulas));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationFormulaTypePK", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int OperationFormulaTypePK
		{
			get
			{
				return this._OperationFormulaTypePK;
			}
			set
			{
				if ((this._OperationFormulaTypePK != value))
				{
					this.OnOperationFormulaTypePKChanging(value);
					this.SendPropertyChanging();
					this._OperationFormulaTypePK = value;
					this.SendPropertyChanged("OperationFormulaTypePK");
					this.OnOperationFormulaTypePKChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OperationFormulaType_OperationFormula", Storage="_OperationFormulas", ThisKey="OperationFormulaTypePK", OtherKey="OperationFormulaTypeFK")]
		public EntitySet<OperationFormula> OperationFormulas
		{
			get
			{
				return this._OperationFormulas;
			}
			set
			{
				this._OperationFormulas.Assign(value);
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
		
		private void attach_OperationFormulas(OperationFormula entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormulaType = this;
		}
		
		private void detach_OperationFormulas(OperationFormula entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormulaType = null;
		}
	}
}
#pragma warning restore 1591
