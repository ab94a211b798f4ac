/*
 * Maps one row of dbo.WorkCenterEmployee, which ties a user to a work center through two nullable
 * keys, for LINQ to SQL. Each key column has a matching reference property. The reference setters
 * write the key fields directly and add or remove this record from the related object's
 * WorkCenterEmployees collection, which keeps both sides in step. Once a reference is loaded or
 * assigned, its key can only change through that reference. Every write raises PropertyChanging
 * before it and PropertyChanged after it, which is how the data context learns that the record
 * needs updating.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkCenterEmployee")]
	public class WorkCenterEmployee : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance and every property, so the changing event always carries an
		/// empty property name and no arguments object is built per write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _WorkCenterEmployeePK;
		
		private System.Nullable<int> _WorkCenterFK;
		
		private System.Nullable<int> _UserFK;
		
		private System.Data.Linq.Binary _LastAccess;

		private EntityRef<User> _User;

		private EntityRef<WorkCenter> _WorkCenter;

		/// <summary>
		/// Routes the base type's Id to the primary key, so writing Id goes through
		/// WorkCenterEmployeePK and raises its change events.
		/// </summary>
		public override int Id
        {
            get
            {
                return this.WorkCenterEmployeePK;
            }
            set
            {
                this.WorkCenterEmployeePK = value;
            }
        }

		public WorkCenterEmployee()
		{
			this._User = default(EntityRef<User>);
			this._WorkCenter = default(EntityRef<WorkCenter>);
		}

		/// <summary>
		/// The database assigns this identity value on insert, and AutoSync.OnInsert copies it back
		/// after submit, so a new record reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkCenterEmployeePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int WorkCenterEmployeePK
		{
			get
			{
				return this._WorkCenterEmployeePK;
			}
			set
			{
				if ((this._WorkCenterEmployeePK != value))
				{
					this.SendPropertyChanging();
					this._WorkCenterEmployeePK = value;
					this.SendPropertyChanged("WorkCenterEmployeePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkCenterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkCenterFK
		{
			get
			{
				return this._WorkCenterFK;
			}
			set
			{
				if ((this._WorkCenterFK != value))
				{
					// Changing the key behind a loaded or assigned WorkCenter would leave the key
					// and the reference disagreeing, so that case throws; change the WorkCenter
					// property instead.
					if (this._WorkCenter.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WorkCenterFK = value;
					this.SendPropertyChanged("WorkCenterFK");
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
		
		/// <summary>
		/// Row version for optimistic concurrency: LINQ to SQL checks it on update and delete, and
		/// with AutoSync.Always it reads the new value back after every insert and update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_WorkCenterEmployee", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// The second test lets a first assignment through even when it matches the current
				// null, so assigning null still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.WorkCenterEmployees.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.WorkCenterEmployees.Add(this);
						// Writes the field, not UserFK, because that setter would throw now that
						// the reference is assigned; a User with UserPK 7 gives UserFK 7, and null
						// gives a null key.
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
		
		/// <summary>
		/// Unlike User, this association carries a cascade delete rule, so deleting a work center
		/// in the database also deletes its employee rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkCenter_WorkCenterEmployee", Storage="_WorkCenter", ThisKey="WorkCenterFK", OtherKey="WorkCenterPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public WorkCenter WorkCenter
		{
			get
			{
				return this._WorkCenter.Entity;
			}
			set
			{
				WorkCenter previousValue = this._WorkCenter.Entity;
				if (((previousValue != value) 
							|| (this._WorkCenter.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkCenter.Entity = null;
						previousValue.WorkCenterEmployees.Remove(this);
					}
					this._WorkCenter.Entity = value;
					if ((value != null))
					{
						value.WorkCenterEmployees.Add(this);
						this._WorkCenterFK = value.WorkCenterPK;
					}
					else
					{
						this._WorkCenterFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkCenter");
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
}
