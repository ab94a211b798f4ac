namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;


	#region HRAdditionalInfoTypes
	[System.Data.Linq.Mapping.TableAttribute(Name="dbo.HRAdditionalInfoType")]
	public partial class HRAdditionalInfoType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _HRAdditionalInfoTypePK;

		private int _InfoType;

		private string _Name;

		private int _OrderIndex;

		private string _SelectionChoices;

		private System.Data.Linq.Binary _LastAccess;

		private EntitySet<HRAdditionalInfo> _HRAdditionalInfos;

		#region Extensibility Method Definitions
    partial void OnCreated();
		partial void OnHRAdditionalInfoTypePKChanging(int value);
    partial void OnHRAdditionalInfoTypePKChanged();
    partial void OnInfoTypeChanging(int value);
    partial void OnInfoTypeChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    partial void OnOrderIndexChanging(int value);
    partial void OnOrderIndexChanged();
    partial void OnSelectionChoicesChanging(string value);
    partial void OnSelectionChoicesChanged();
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion

		public HRAdditionalInfoType()
		{
			this._HRAdditionalInfos = new EntitySet<HRAdditionalInfo>(new Action<HRAdditionalInfo>(this.attach_HRAdditionalInfos), new Action<HRAdditionalInfo>(this.detach_HRAdditionalInfos));
			OnCreated();
		}

		public override int Id
		{
			get
			{
				return this.HRAdditionalInfoTypePK;
			}
			set
			{
				this.HRAdditionalInfoTypePK = value;
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HRAdditionalInfoTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int HRAdditionalInfoTypePK
		{
			get
			{
				return this._HRAdditionalInfoTypePK;
			}
			set
			{
				if ((this._HRAdditionalInfoTypePK != value))
				{
					this.OnHRAdditionalInfoTypePKChanging(value);
					this.SendPropertyChanging();
					this._HRAdditionalInfoTypePK = value;
					this.SendPropertyChanged("HRAdditionalInfoTypePK");
					this.OnHRAdditionalInfoTypePKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InfoType", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int InfoType
		{
			get
			{
				return this._InfoType;
			}
			set
			{
				if ((this._InfoType != value))
				{
					this.OnInfoTypeChanging(value);
					this.SendPropertyChanging();
					this._InfoType = value;
					this.SendPropertyChanged("InfoType");
					this.OnInfoTypeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderIndex", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int OrderIndex
		{
			get
			{
				return this._OrderIndex;
			}
			set
			{
				if ((this._OrderIndex != value))
				{
					this.OnOrderIndexChanging(value);
					this.SendPropertyChanging();
					this._OrderIndex = value;
					this.SendPropertyChanged("OrderIndex");
					this.OnOrderIndexChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SelectionChoices", DbType="NVarChar(550)", UpdateCheck=UpdateCheck.Never)]
		public string SelectionChoices
		{
			get
			{
				return this._SelectionChoices;
			}
			set
			{
				if ((this._SelectionChoices != value))
				{
					this.OnSelectionChoicesChanging(value);
					this.SendPropertyChanging();
					this._SelectionChoices = value;
					this.SendPropertyChanged("SelectionChoices");
					this.OnSelectionChoicesChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HRAdditionalInfoType_HRAdditionalInfo", Storage="_HRAdditionalInfos", ThisKey="HRAdditionalInfoTypePK", OtherKey="HRAddtionalInfoTypeFK")]
		public EntitySet<HRAdditionalInfo> HRAdditionalInfos
		{
			get
			{
				return this._HRAdditionalInfos;
			}
			set
			{
				this._HRAdditionalInfos.Assign(value);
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

		private void attach_HRAdditionalInfos(HRAdditionalInfo entity)
		{
			this.SendPropertyChanging();
			entity.HRAdditionalInfoType = this;
		}

		private void detach_HRAdditionalInfos(HRAdditionalInfo entity)
		{
			this.SendPropertyChanging();
			entity.HRAdditionalInfoType = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HRAdditionalInfo")]
	public partial class HRAdditionalInfo : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _HRAddtionalInfoPK;

		private int _UserFK;

		private int _HRAddtionalInfoTypeFK;

		private System.Nullable<bool> _CheckBoxValue;

		private string _ShortTextValue;

		private string _LongTextValue;

		private string _MultiplyChoiceValue;

		private System.Nullable<int> _IntegerValue;

		private System.Nullable<decimal> _DecimalValue;

		private System.Nullable<System.DateTime> _DateValue;

		private System.Data.Linq.Binary _LastAccess;

		private EntityRef<HRAdditionalInfoType> _HRAdditionalInfoType;

		private EntityRef<User> _User;

		#region Extensibility Method Definitions
    partial void OnCreated();
		partial void OnHRAddtionalInfoPKChanging(int value);
    partial void OnHRAddtionalInfoPKChanged();
    partial void OnUserFKChanging(int value);
    partial void OnUserFKChanged();
    partial void OnHRAddtionalInfoTypeFKChanging(int value);
    partial void OnHRAddtionalInfoTypeFKChanged();
    partial void OnCheckBoxValueChanging(System.Nullable<bool> value);
    partial void OnCheckBoxValueChanged();
    partial void OnShortTextValueChanging(string value);
    partial void OnShortTextValueChanged();
    partial void OnLongTextValueChanging(string value);
    partial void OnLongTextValueChanged();
    partial void OnMultiplyChoiceValueChanging(string value);
    partial void OnMultiplyChoiceValueChanged();
    partial void OnIntegerValueChanging(System.Nullable<int> value);
    partial void OnIntegerValueChanged();
    partial void OnDecimalValueChanging(System.Nullable<decimal> value);
    partial void OnDecimalValueChanged();
    partial void OnDateValueChanging(System.Nullable<System.DateTime> value);
    partial void OnDateValueChanged();
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion

		public HRAdditionalInfo()
		{
			this._HRAdditionalInfoType = default(EntityRef<HRAdditionalInfoType>);
			this._User = default(EntityRef<User>);
			OnCreated();
		}

		public override int Id
		{
			get
			{
				return this.HRAddtionalInfoPK;
			}
			set
			{
				this.HRAddtionalInfoPK = value;
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HRAddtionalInfoPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int HRAddtionalInfoPK
		{
			get
			{
				return this._HRAddtionalInfoPK;
			}
			set
			{
				if ((this._HRAddtionalInfoPK != value))
				{
					this.OnHRAddtionalInfoPKChanging(value);
					this.SendPropertyChanging();
					this._HRAddtionalInfoPK = value;
					this.SendPropertyChanged("HRAddtionalInfoPK");
					this.OnHRAddtionalInfoPKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int UserFK
		{
			get
			{
				return this._UserFK;
			}
			set
			{
				if ((this._UserFK != value))
				{
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserFKChanging(value);
					this.SendPropertyChanging();
					this._UserFK = value;
					this.SendPropertyChanged("UserFK");
					this.OnUserFKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HRAddtionalInfoTypeFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int HRAddtionalInfoTypeFK
		{
			get
			{
				return this._HRAddtionalInfoTypeFK;
			}
			set
			{
				if ((this._HRAddtionalInfoTypeFK != value))
				{
					if (this._HRAdditionalInfoType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnHRAddtionalInfoTypeFKChanging(value);
					this.SendPropertyChanging();
					this._HRAddtionalInfoTypeFK = value;
					this.SendPropertyChanged("HRAddtionalInfoTypeFK");
					this.OnHRAddtionalInfoTypeFKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckBoxValue", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> CheckBoxValue
		{
			get
			{
				return this._CheckBoxValue;
			}
			set
			{
				if ((this._CheckBoxValue != value))
				{
					this.OnCheckBoxValueChanging(value);
					this.SendPropertyChanging();
					this._CheckBoxValue = value;
					this.SendPropertyChanged("CheckBoxValue");
					this.OnCheckBoxValueChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortTextValue", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ShortTextValue
		{
			get
			{
				return this._ShortTextValue;
			}
			set
			{
				if ((this._ShortTextValue != value))
				{
					this.OnShortTextValueChanging(value);
					this.SendPropertyChanging();
					this._ShortTextValue = value;
					this.SendPropertyChanged("ShortTextValue");
					this.OnShortTextValueChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LongTextValue", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string LongTextValue
		{
			get
			{
				return this._LongTextValue;
			}
			set
			{
				if ((this._LongTextValue != value))
				{
					this.OnLongTextValueChanging(value);
					this.SendPropertyChanging();
					this._LongTextValue = value;
					this.SendPropertyChanged("LongTextValue");
					this.OnLongTextValueChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MultiplyChoiceValue", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string MultiplyChoiceValue
		{
			get
			{
				return this._MultiplyChoiceValue;
			}
			set
			{
				if ((this._MultiplyChoiceValue != value))
				{
					this.OnMultiplyChoiceValueChanging(value);
					this.SendPropertyChanging();
					this._MultiplyChoiceValue = value;
					this.SendPropertyChanged("MultiplyChoiceValue");
					this.OnMultiplyChoiceValueChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntegerValue", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IntegerValue
		{
			get
			{
				return this._IntegerValue;
			}
			set
			{
				if ((this._IntegerValue != value))
				{
					this.OnIntegerValueChanging(value);
					this.SendPropertyChanging();
					this._IntegerValue = value;
					this.SendPropertyChanged("IntegerValue");
					this.OnIntegerValueChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DecimalValue", DbType="Decimal(18,4)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> DecimalValue
		{
			get
			{
				return this._DecimalValue;
			}
			set
			{
				if ((this._DecimalValue != value))
				{
					this.OnDecimalValueChanging(value);
					this.SendPropertyChanging();
					this._DecimalValue = value;
					this.SendPropertyChanged("DecimalValue");
					this.OnDecimalValueChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateValue", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateValue
		{
			get
			{
				return this._DateValue;
			}
			set
			{
				if ((this._DateValue != value))
				{
					this.OnDateValueChanging(value);
					this.SendPropertyChanging();
					this._DateValue = value;
					this.SendPropertyChanged("DateValue");
					this.OnDateValueChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HRAdditionalInfoType_HRAdditionalInfo", Storage="_HRAdditionalInfoType", ThisKey="HRAddtionalInfoTypeFK", OtherKey="HRAdditionalInfoTypePK", IsForeignKey=true)]
		public HRAdditionalInfoType HRAdditionalInfoType
		{
			get
			{
				return this._HRAdditionalInfoType.Entity;
			}
			set
			{
				HRAdditionalInfoType previousValue = this._HRAdditionalInfoType.Entity;
				if (((previousValue != value) 
							|| (this._HRAdditionalInfoType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HRAdditionalInfoType.Entity = null;
						previousValue.HRAdditionalInfos.Remove(this);
					}
					this._HRAdditionalInfoType.Entity = value;
					if ((value != null))
					{
						value.HRAdditionalInfos.Add(this);
						this._HRAddtionalInfoTypeFK = value.HRAdditionalInfoTypePK;
					}
					else
					{
						this._HRAddtionalInfoTypeFK = default(int);
					}
					this.SendPropertyChanged("HRAdditionalInfoType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_HRAdditionalInfo", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.HRAdditionalInfos.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.HRAdditionalInfos.Add(this);
						this._UserFK = value.UserPK;
					}
					else
					{
						this._UserFK = default(int);
					}
					this.SendPropertyChanged("User");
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
	#endregion
}
#pragma warning restore 1591
