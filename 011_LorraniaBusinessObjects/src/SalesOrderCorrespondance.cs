/*
 * Maps one row of dbo.SalesOrderCorrespondance for LINQ to SQL: a dated note logged against a
 * sales order, with an optional correspondence type and user. Every setter raises PropertyChanging
 * before it writes and PropertyChanged after, so a change tracker listening to these events sees
 * each edit. Each of the three links is stored twice, as a nullable key column and as an
 * EntityRef. Assigning the reference updates the other side's collection and copies its key into
 * the key field. Once a reference is loaded or assigned, writing the raw key throws. LastAccess is
 * the row version used to detect concurrent edits.
 */
namespace Lorrania.BusinessObjects
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System.Collections.Generic;
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SalesOrderCorrespondance")]
	public class SalesOrderCorrespondance : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared argument serves every PropertyChanging event; the empty name reports that the
		/// entity as a whole is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SalesOrderCorrespondancePK;
		
		private System.Nullable<int> _SalesOrderFK;
		
		private System.Nullable<int> _SalesOrderCorrespondanceTypeFK;
		
		private System.Nullable<int> _UserFK;

		private System.Nullable<System.DateTime> _DateTime;

        private string _Notes;

        private System.Data.Linq.Binary _LastAccess;

        private EntityRef<SalesOrder> _SalesOrder;
		
		private EntityRef<SalesOrderCorrespondanceType> _SalesOrderCorrespondanceType;
		
		private EntityRef<User> _User;

		/// <summary>
		/// Forwards the base Id to the identity key, so writing Id goes through
		/// SalesOrderCorrespondancePK and raises its change events.
		/// </summary>
		public override Int32 Id
		{
			get
			{
				return this.SalesOrderCorrespondancePK;
			}
			set
			{
				this.SalesOrderCorrespondancePK = value;
			}
		}
		
		public SalesOrderCorrespondance()
		{
			// Default EntityRefs start unloaded, so HasLoadedOrAssignedValue is false until a load
			// or an assignment; both the key setters and the association setters test that flag.
			this._SalesOrder = default(EntityRef<SalesOrder>);
			this._SalesOrderCorrespondanceType = default(EntityRef<SalesOrderCorrespondanceType>);
			this._User = default(EntityRef<User>);
		}
		
		/// <summary>
		/// The database generates the identity, and AutoSync.OnInsert copies it back into this
		/// field after the row is inserted, so a new object holds 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderCorrespondancePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SalesOrderCorrespondancePK
		{
			get
			{
				return this._SalesOrderCorrespondancePK;
			}
			set
			{
				// Events fire only when the value differs, so assigning the same key again raises
				// nothing.
				if ((this._SalesOrderCorrespondancePK != value))
				{
					this.SendPropertyChanging();
					this._SalesOrderCorrespondancePK = value;
					this.SendPropertyChanged("SalesOrderCorrespondancePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderFK
		{
			get
			{
				return this._SalesOrderFK;
			}
			set
			{
				if ((this._SalesOrderFK != value))
				{
					// While the SalesOrder reference is loaded or assigned, the key may only
					// change through the SalesOrder property; changing it here would let key and
					// reference disagree, so the LINQ to SQL exception is thrown.
					if (this._SalesOrder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesOrderFK = value;
					this.SendPropertyChanged("SalesOrderFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderCorrespondanceTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderCorrespondanceTypeFK
		{
			get
			{
				return this._SalesOrderCorrespondanceTypeFK;
			}
			set
			{
				if ((this._SalesOrderCorrespondanceTypeFK != value))
				{
					if (this._SalesOrderCorrespondanceType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesOrderCorrespondanceTypeFK = value;
					this.SendPropertyChanged("SalesOrderCorrespondanceTypeFK");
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateTime
		{
			get
			{
				return this._DateTime;
			}
			set
			{
				if ((this._DateTime != value))
				{
					this.SendPropertyChanging();
					this._DateTime = value;
					this.SendPropertyChanged("DateTime");
				}
			}
		}

        /// <summary>
        /// NVarChar(MAX) with nulls allowed, so a note has no length limit in the mapping and may
        /// be absent.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				if ((this._Notes != value))
				{
					this.SendPropertyChanging();
					this._Notes = value;
					this.SendPropertyChanged("Notes");
				}
			}
		}
        
        /// <summary>
        /// The server stamps this rowversion on each insert and update. AutoSync.Always reads it
        /// back after every submit, and as the version column it is compared on update to catch
        /// concurrent edits, while every other column uses UpdateCheck.Never.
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
		
		/// <summary>
		/// The CASCADE delete rule records that deleting the sales order also deletes its
		/// correspondence rows in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_SalesOrderCorrespondance", Storage="_SalesOrder", ThisKey="SalesOrderFK", OtherKey="SalesOrderPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public SalesOrder SalesOrder
		{
			get
			{
				return this._SalesOrder.Entity;
			}
			set
			{
				SalesOrder previousValue = this._SalesOrder.Entity;
				// The second test admits the first assignment even when both old and new values
				// are null, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._SalesOrder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clears the reference before removing this from the old order's
						// collection, so any call back into this setter during that removal finds
						// no previous value.
						this._SalesOrder.Entity = null;
						previousValue.SalesOrderCorrespondances.Remove(this);
					}
					this._SalesOrder.Entity = value;
					if ((value != null))
					{
						value.SalesOrderCorrespondances.Add(this);
						// Writes the field directly, because the SalesOrderFK setter would throw
						// now that the reference is assigned.
						this._SalesOrderFK = value.SalesOrderPK;
					}
					else
					{
						// Clearing the reference also clears the key, for example from 42 to null.
						this._SalesOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrder");
				}
			}
		}
		
		/// <summary>
		/// Follows the same steps as SalesOrder, keeping the type's SalesOrderCorrespondances
		/// collection and SalesOrderCorrespondanceTypeFK in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderCorrespondanceType_SalesOrderCorrespondance", Storage="_SalesOrderCorrespondanceType", ThisKey="SalesOrderCorrespondanceTypeFK", OtherKey="SalesOrderCorrespondanceTypePK", IsForeignKey=true)]
		public SalesOrderCorrespondanceType SalesOrderCorrespondanceType
		{
			get
			{
				return this._SalesOrderCorrespondanceType.Entity;
			}
			set
			{
				SalesOrderCorrespondanceType previousValue = this._SalesOrderCorrespondanceType.Entity;
				if (((previousValue != value) 
							|| (this._SalesOrderCorrespondanceType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesOrderCorrespondanceType.Entity = null;
						previousValue.SalesOrderCorrespondances.Remove(this);
					}
					this._SalesOrderCorrespondanceType.Entity = value;
					if ((value != null))
					{
						value.SalesOrderCorrespondances.Add(this);
						this._SalesOrderCorrespondanceTypeFK = value.SalesOrderCorrespondanceTypePK;
					}
					else
					{
						this._SalesOrderCorrespondanceTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrderCorrespondanceType");
				}
			}
		}
		
		/// <summary>
		/// Follows the same steps again for the user, updating the user's SalesOrderCorrespondances
		/// collection and UserFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_SalesOrderCorrespondance", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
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
						previousValue.SalesOrderCorrespondances.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.SalesOrderCorrespondances.Add(this);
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
		
		/// <summary>
		/// Raised before every field write so a tracker can record the original values; with no
		/// subscriber nothing happens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call makes new arguments that carry the changed property's name, unlike the shared
		/// changing arguments.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
