#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Discount")]
	public class Discount : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _DiscountPK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Nullable<decimal> _DiscountPercentage;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<Party> _Parties;
		
		private EntitySet<RequestForQuote> _RequestForQuotes;
		
		private EntitySet<SalesOrder> _SalesOrders;

		public Discount()
		{
			this._Parties = new EntitySet<Party>(new Action<Party>(this.attach_Parties), new Action<Party>(this.detach_Parties));
			this._RequestForQuotes = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(this.attach_RequestForQuotes), new Action<RequestForQuote>(this.detach_RequestForQuotes));
			this._SalesOrders = new EntitySet<SalesOrder>(new Action<SalesOrder>(this.attach_SalesOrders), new Action<SalesOrder>(this.detach_SalesOrders));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int DiscountPK
		{
			get
			{
				return this._DiscountPK;
			}
			set
			{
				if ((this._DiscountPK != value))
				{
					this.SendPropertyChanging();
					this._DiscountPK = value;
					this.SendPropertyChanged("DiscountPK");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPercentage", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> DiscountPercentage
		{
			get
			{
				return this._DiscountPercentage;
			}
			set
			{
				if ((this._DiscountPercentage != value))
				{
					this.SendPropertyChanging();
					this._DiscountPercentage = value;
					this.SendPropertyChanged("DiscountPercentage");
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Discount_Party", Storage="_Parties", ThisKey="DiscountPK", OtherKey="DiscountFK")]
		public EntitySet<Party> Parties
		{
			get
			{
				return this._Parties;
			}
			set
			{
				this._Parties.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Discount_RequestForQuote", Storage="_RequestForQuotes", ThisKey="DiscountPK", OtherKey="DiscountFK")]
		public EntitySet<RequestForQuote> RequestForQuotes
		{
			get
			{
				return this._RequestForQuotes;
			}
			set
			{
				this._RequestForQuotes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Discount_SalesOrder", Storage="_SalesOrders", ThisKey="DiscountPK", OtherKey="DiscountFK")]
		public EntitySet<SalesOrder> SalesOrders
		{
			get
			{
				return this._SalesOrders;
			}
			set
			{
				this._SalesOrders.Assign(value);
			}
		}

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
		
		private void attach_Parties(Party entity)
		{
			this.SendPropertyChanging();
			entity.Discount = this;
		}
		
		private void detach_Parties(Party entity)
		{
			this.SendPropertyChanging();
			entity.Discount = null;
		}
		
		private void attach_RequestForQuotes(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.Discount = this;
		}
		
		private void detach_RequestForQuotes(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.Discount = null;
		}
		
		private void attach_SalesOrders(SalesOrder entity)
		{
			this.SendPropertyChanging();
			entity.Discount = this;
		}
		
		private void detach_SalesOrders(SalesOrder entity)
		{
			this.SendPropertyChanging();
			entity.Discount = null;
		}

        public override int Id
        {
            get { return this.DiscountPK; }
            set { this.DiscountPK = value; }
        }

        public string CodeDescription
        {
            get
            {
                return this.Code + " - " + this.Description;
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.Department")]
	public class Department : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _DepartmentPK;
		
		private System.Nullable<int> _DivisionFK;
		
		private string _Code;
		
		private string _Name;
		
		private string _Leader;
		
		private string _Comment;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<BulletinMessage> _BulletinMessages;
		
		private EntitySet<Project> _Projects;
		
		private EntitySet<TimeCard> _TimeCards;
		
		private EntitySet<User> _Users;
		
		private EntitySet<WorkCenter> _WorkCenters;
		
		private EntityRef<Division> _Division;

        public override int Id
        {
            get { return this.DepartmentPK; }
            set { this.DepartmentPK = value; }
        }

        ObservableCollection<User> _userList =new ObservableCollection<User>();
        ObservableCollection<User> _deleteUserList = new ObservableCollection<User>();
        public ObservableCollection<User> EmployeeList
        {
            get
            {
                return this._userList;
            }
            set
            {
                this._userList = value;
                if (this._userList != null)
                {
                    this._deleteUserList = new ObservableCollection<User>();
                }
                else
                {
                    this._deleteUserList = null;
                }
            }
        }

		public Department()
		{
			this._BulletinMessages = new EntitySet<BulletinMessage>(new Action<BulletinMessage>(this.attach_BulletinMessages), new Action<BulletinMessage>(this.detach_BulletinMessages));
			this._Projects = new EntitySet<Project>(new Action<Project>(this.attach_Projects), new Action<Project>(this.detach_Projects));
			this._TimeCards = new EntitySet<TimeCard>(new Action<TimeCard>(this.attach_TimeCards), new Action<TimeCard>(this.detach_TimeCards));
			this._Users = new EntitySet<User>(new Action<User>(this.attach_Users), new Action<User>(this.detach_Users));
			this._WorkCenters = new EntitySet<WorkCenter>(new Action<WorkCenter>(this.attach_WorkCenters), new Action<WorkCenter>(this.detach_WorkCenters));
			this._Division = default(EntityRef<Division>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int DepartmentPK
		{
			get
			{
				return this._DepartmentPK;
			}
			set
			{
				if ((this._DepartmentPK != value))
				{
					this.SendPropertyChanging();
					this._DepartmentPK = value;
					this.SendPropertyChanged("DepartmentPK");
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
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Leader", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Leader
		{
			get
			{
				return this._Leader;
			}
			set
			{
				if ((this._Leader != value))
				{
					this.SendPropertyChanging();
					this._Leader = value;
					this.SendPropertyChanged("Leader");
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
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_BulletinMessage", Storage="_BulletinMessages", ThisKey="DepartmentPK", OtherKey="DepartmentFK")]
		public EntitySet<BulletinMessage> BulletinMessages
		{
			get
			{
				return this._BulletinMessages;
			}
			set
			{
				this._BulletinMessages.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_Project", Storage="_Projects", ThisKey="DepartmentPK", OtherKey="DepartmentFK")]
		public EntitySet<Project> Projects
		{
			get
			{
				return this._Projects;
			}
			set
			{
				this._Projects.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_TimeCard", Storage="_TimeCards", ThisKey="DepartmentPK", OtherKey="DepartmentFK")]
		public EntitySet<TimeCard> TimeCards
		{
			get
			{
				return this._TimeCards;
			}
			set
			{
				this._TimeCards.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_User", Storage="_Users", ThisKey="DepartmentPK", OtherKey="DepartmentFK")]
		public EntitySet<User> Users
		{
			get
			{
				return this._Users;
			}
			set
			{
				this._Users.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_WorkCenter", Storage="_WorkCenters", ThisKey="DepartmentPK", OtherKey="DepartmentFK")]
		public EntitySet<WorkCenter> WorkCenters
		{
			get
			{
				return this._WorkCenters;
			}
			set
			{
				this._WorkCenters.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_Department", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Division.Entity = null;
						previousValue.Departments.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.Departments.Add(this);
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

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
		
		private void attach_BulletinMessages(BulletinMessage entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_BulletinMessages(BulletinMessage entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_Projects(Project entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_Projects(Project entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_TimeCards(TimeCard entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_TimeCards(TimeCard entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_Users(User entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_Users(User entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_WorkCenters(WorkCenter entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_WorkCenters(WorkCenter entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DefaultPropertyValue")]
	public class DefaultPropertyValue : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _DefaultPropertyValuePK;
		
		private string _ObjectName;
		
		private string _PropertyName;
		
		private string _DefaultValue;
		
		private System.Data.Linq.Binary _LastAccess;

        public override int Id
        {
            get { return this.DefaultPropertyValuePK; }
            set { this.DefaultPropertyValuePK = value; }
        }

        public DefaultPropertyValue()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultPropertyValuePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int DefaultPropertyValuePK
		{
			get
			{
				return this._DefaultPropertyValuePK;
			}
			set
			{
				if ((this._DefaultPropertyValuePK != value))
				{
					this.SendPropertyChanging();
					this._DefaultPropertyValuePK = value;
					this.SendPropertyChanged("DefaultPropertyValuePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObjectName", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ObjectName
		{
			get
			{
				return this._ObjectName;
			}
			set
			{
				if ((this._ObjectName != value))
				{
					this.SendPropertyChanging();
					this._ObjectName = value;
					this.SendPropertyChanged("ObjectName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyName", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string PropertyName
		{
			get
			{
				return this._PropertyName;
			}
			set
			{
				if ((this._PropertyName != value))
				{
					this.SendPropertyChanging();
					this._PropertyName = value;
					this.SendPropertyChanged("PropertyName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultValue", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string DefaultValue
		{
			get
			{
				return this._DefaultValue;
			}
			set
			{
				if ((this._DefaultValue != value))
				{
					this.SendPropertyChanging();
					this._DefaultValue = value;
					this.SendPropertyChanged("DefaultValue");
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

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
