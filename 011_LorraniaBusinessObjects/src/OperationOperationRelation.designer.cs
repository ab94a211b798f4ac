namespace Lorrania.BusinessObjects
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OperationOperationRelation")]
	public class OperationOperationRelation : Lorrania.BusinessObjects.BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _OperationOperationRelationPK;
		
		private System.Nullable<int> _OperationFromFK;
		
		private System.Nullable<int> _OperationToFK;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Operation> _Operation;
		
		private EntityRef<Operation> _Operation1;
		
		public OperationOperationRelation()
		{
			this._Operation = default(EntityRef<Operation>);
			this._Operation1 = default(EntityRef<Operation>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationOperationRelationPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int OperationOperationRelationPK
		{
			get
			{
				return this._OperationOperationRelationPK;
			}
			set
			{
				if ((this._OperationOperationRelationPK != value))
				{
					this.SendPropertyChanging();
					this._OperationOperationRelationPK = value;
					this.SendPropertyChanged("OperationOperationRelationPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationFromFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OperationFromFK
		{
			get
			{
				return this._OperationFromFK;
			}
			set
			{
				if ((this._OperationFromFK != value))
				{
					if (this._Operation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OperationFromFK = value;
					this.SendPropertyChanged("OperationFromFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationToFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OperationToFK
		{
			get
			{
				return this._OperationToFK;
			}
			set
			{
				if ((this._OperationToFK != value))
				{
					if (this._Operation1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OperationToFK = value;
					this.SendPropertyChanged("OperationToFK");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Operation_OperationOperationRelation", Storage="_Operation", ThisKey="OperationFromFK", OtherKey="OperationPK", IsForeignKey=true)]
		public Operation Operation
		{
			get
			{
				return this._Operation.Entity;
			}
			set
			{
				Operation previousValue = this._Operation.Entity;
				if (((previousValue != value) 
							|| (this._Operation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Operation.Entity = null;
						previousValue.OperationOperationRelations.Remove(this);
					}
					this._Operation.Entity = value;
					if ((value != null))
					{
						value.OperationOperationRelations.Add(this);
						this._OperationFromFK = value.OperationPK;
					}
					else
					{
						this._OperationFromFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Operation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Operation_OperationOperationRelation1", Storage="_Operation1", ThisKey="OperationToFK", OtherKey="OperationPK", IsForeignKey=true)]
		public Operation Operation1
		{
			get
			{
				return this._Operation1.Entity;
			}
			set
			{
				Operation previousValue = this._Operation1.Entity;
				if (((previousValue != value) 
							|| (this._Operation1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Operation1.Entity = null;
						previousValue.OperationOperationRelations1.Remove(this);
					}
					this._Operation1.Entity = value;
					if ((value != null))
					{
						value.OperationOperationRelations1.Add(this);
						this._OperationToFK = value.OperationPK;
					}
					else
					{
						this._OperationToFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Operation1");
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
			get { return this.OperationOperationRelationPK; }
			set { this.OperationOperationRelationPK = value;}
		}
	}
}
#pragma warning restore 1591
