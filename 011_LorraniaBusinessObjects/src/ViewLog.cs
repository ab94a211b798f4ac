/*
 * Maps one row of dbo.ViewLog for LINQ to SQL: a record that a user opened a view within a module,
 * with a view id, a description and a time. User and Module are optional parent links, each stored
 * both as a nullable key and as an EntityRef. The reference setters keep the key and the parent's
 * ViewLogs collection in step, while the key setters refuse changes once a reference is loaded or
 * assigned. Column setters raise changing then changed events, so a tracking DataContext records
 * edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using CysaVio;

namespace Lorrania.BusinessObjects {
	#region ViewLog
	[Table(Name="dbo.ViewLog")]
	public class ViewLog : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared, empty-named changing arguments reused for every change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _ViewLogPK;
		private System.Nullable<int> _UserFK;
		private System.Nullable<int> _ModuleFK;
		private string _ViewId;
		private string _Description;
		private System.Nullable<System.DateTime> _ViewTime;
		private System.Data.Linq.Binary _LastAccess;
		private EntityRef<Module> _Module;
		private EntityRef<User> _User;
		/// <summary>
		/// Id goes through ViewLogPK, so code that sets Id in the base class still raises the same
		/// change events.
		/// </summary>
		public override int Id
		{
			get
			{
				return ViewLogPK;
			}
			set
			{
				ViewLogPK = value;
			}
		}
		/// <summary>
		/// Both references start with no user or module loaded or assigned until one is set or
		/// fetched.
		/// </summary>
		public ViewLog()
		{
			this._Module = default(EntityRef<Module>);
			this._User = default(EntityRef<User>);
		}
		/// <summary>
		/// Identity column: the database assigns the value, and it is copied back after insert, so
		/// an unsaved log shows 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ViewLogPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ViewLogPK
		{
			get
			{
				return this._ViewLogPK;
			}
			set
			{
				if ((this._ViewLogPK != value))
				{
					this.SendPropertyChanging();
					this._ViewLogPK = value;
					this.SendPropertyChanged("ViewLogPK");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UserFK
		{
			get
			{
				return this._UserFK;
			}
			set
			{
				if ((this._UserFK != value))
				{
					// Throws once a User is loaded or assigned, because the key would then
					// disagree with that object; set User instead.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserFK = value;
					this.SendPropertyChanged("UserFK");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ModuleFK
		{
			get
			{
				return this._ModuleFK;
			}
			set
			{
				if ((this._ModuleFK != value))
				{
					// Same rule for the module key: when a Module reference is present, change it
					// through Module.
					if (this._Module.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ModuleFK = value;
					this.SendPropertyChanged("ModuleFK");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ViewId", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ViewId
		{
			get
			{
				return this._ViewId;
			}
			set
			{
				if ((this._ViewId != value))
				{
					this.SendPropertyChanging();
					this._ViewId = value;
					this.SendPropertyChanged("ViewId");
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ViewTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ViewTime
		{
			get
			{
				return this._ViewTime;
			}
			set
			{
				// With nullable comparison, changing null to a date or a date to null counts as a
				// change; null to null does not.
				if ((this._ViewTime != value))
				{
					this.SendPropertyChanging();
					this._ViewTime = value;
					this.SendPropertyChanged("ViewTime");
				}
			}
		}
		/// <summary>
		/// Rowversion regenerated by the database on each write and read back every time. As the
		/// version column, it drives optimistic concurrency for updates and deletes.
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
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Module_ViewLog", Storage="_Module", ThisKey="ModuleFK", OtherKey="ModulePK", IsForeignKey=true)]
		public Module Module
		{
			get
			{
				return this._Module.Entity;
			}
			set
			{
				Module previousValue = this._Module.Entity;
				// Runs when the module differs, or when nothing is loaded or assigned yet, so even
				// a first null assignment marks the reference as set.
				if (((previousValue != value) 
							|| (this._Module.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Leaves the old module's ViewLogs before joining the new one, so the log
						// is never listed under two modules.
						this._Module.Entity = null;
						previousValue.ViewLogs.Remove(this);
					}
					this._Module.Entity = value;
					if ((value != null))
					{
						value.ViewLogs.Add(this);
						// Copies the module's key so ModuleFK matches. A null module sets the key
						// to null.
						this._ModuleFK = value.ModulePK;
					}
					else
					{
						this._ModuleFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Module");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ViewLog", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// Same sequence for User: leave the old user's ViewLogs, join the new one, then
				// copy UserPK into UserFK or clear it.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.ViewLogs.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.ViewLogs.Add(this);
						this._UserFK = value.UserPK;
					}
					else
					{
						this._UserFK = default(Nullable<int>);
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
