/*
 * Maps one row of dbo.RouterWorkCenterMachine onto plain fields. The two key properties write
 * their columns directly, but they refuse changes once the matching parent object is loaded or
 * assigned. The Machine and RouterWorkCenter setters are the usual way to relink: they move this
 * record between the parents' RouterWorkCenterMachines collections and copy the parent's primary
 * key into the foreign key field. Every setter raises PropertyChanging before writing and
 * PropertyChanged after, and only when the value really differs.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RouterWorkCenterMachine")]
	public class RouterWorkCenterMachine : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance serves every PropertyChanging notification, so listeners are never
		/// told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _RouterWorkCenterMachinePK;
		
		private System.Nullable<int> _RouterWorkCenterFK;
		
		private System.Nullable<int> _MachineFK;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Machine> _Machine;
		
		private EntityRef<RouterWorkCenter> _RouterWorkCenter;
		
		public RouterWorkCenterMachine()
		{
			// Default EntityRef values start with nothing loaded or assigned, which the
			// association setters and the foreign key guards test through
			// HasLoadedOrAssignedValue.
			this._Machine = default(EntityRef<Machine>);
			this._RouterWorkCenter = default(EntityRef<RouterWorkCenter>);
		}

		#region Persistent Properties
		
		/// <summary>
		/// The database generates this identity value, and it is read back only after insert, so it
		/// stays zero on a new record until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterWorkCenterMachinePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int RouterWorkCenterMachinePK
		{
			get
			{
				return this._RouterWorkCenterMachinePK;
			}
			set
			{
				if ((this._RouterWorkCenterMachinePK != value))
				{
					this.SendPropertyChanging();
					this._RouterWorkCenterMachinePK = value;
					this.SendPropertyChanged("RouterWorkCenterMachinePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterWorkCenterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RouterWorkCenterFK
		{
			get
			{
				return this._RouterWorkCenterFK;
			}
			set
			{
				if ((this._RouterWorkCenterFK != value))
				{
					// Changing the raw key while a RouterWorkCenter object is attached would leave
					// the key and the object disagreeing, so it throws instead; relink through the
					// RouterWorkCenter property.
					if (this._RouterWorkCenter.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RouterWorkCenterFK = value;
					this.SendPropertyChanged("RouterWorkCenterFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineFK
		{
			get
			{
				return this._MachineFK;
			}
			set
			{
				if ((this._MachineFK != value))
				{
					if (this._Machine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineFK = value;
					this.SendPropertyChanged("MachineFK");
				}
			}
		}
		
		/// <summary>
		/// The database generates the rowversion and it is refreshed after every insert and update,
		/// so it acts as this row's version for optimistic concurrency checks.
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
		#endregion
		
		#region Parents

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_RouterWorkCenterMachine", Storage="_Machine", ThisKey="MachineFK", OtherKey="MachinePK", IsForeignKey=true)]
		public Machine Machine
		{
			get
			{
				return this._Machine.Entity;
			}
			set
			{
				// The second test lets the first assignment through even when the value equals the
				// current Entity, for example null on a fresh record, so the reference becomes
				// assigned.
				if (((this._Machine.Entity != value) || (this._Machine.HasLoadedOrAssignedValue == false)))
				{
					Machine previousValue = this._Machine.Entity;
					this.SendPropertyChanging();
					// Moving from machine A with MachinePK 3 to machine B with MachinePK 7 removes
					// this from A's collection, adds it to B's, and sets MachineFK to 7.
					if ((previousValue != null))
					{
						this._Machine.Entity = null;
						previousValue.RouterWorkCenterMachines.Remove(this);
					}
					this._Machine.Entity = value;
					if ((value != null))
					{
						value.RouterWorkCenterMachines.Add(this);
						this._MachineFK = value.MachinePK;
					}
					else
					{
						// Assigning null detaches the record and clears MachineFK to null.
						this._MachineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Machine");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RouterWorkCenter_RouterWorkCenterMachine", Storage="_RouterWorkCenter", ThisKey="RouterWorkCenterFK", OtherKey="RouterWorkCenterPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public RouterWorkCenter RouterWorkCenter
		{
			get
			{
				return this._RouterWorkCenter.Entity;
			}
			set
			{
				// This follows the same steps as the Machine setter: unlink from the old work
				// center's collection, link into the new one, and copy RouterWorkCenterPK into
				// RouterWorkCenterFK, or null when detaching.
				if (((this._RouterWorkCenter.Entity != value) || (this._RouterWorkCenter.HasLoadedOrAssignedValue == false)))
				{
					RouterWorkCenter previousValue = this._RouterWorkCenter.Entity;
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RouterWorkCenter.Entity = null;
						previousValue.RouterWorkCenterMachines.Remove(this);
					}
					this._RouterWorkCenter.Entity = value;
					if ((value != null))
					{
						value.RouterWorkCenterMachines.Add(this);
						this._RouterWorkCenterFK = value.RouterWorkCenterPK;
					}
					else
					{
						this._RouterWorkCenterFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("RouterWorkCenter");
				}
			}
		}

		#endregion
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is called before the field is written, so listeners can capture the record's state
		/// before the change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is built on each call so that it names the property that just
		/// changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Id reads and writes the primary key through its setter, so it raises the same
		/// notifications as RouterWorkCenterMachinePK.
		/// </summary>
		public override int Id
		{
            get { return this.RouterWorkCenterMachinePK; }
		    set { this.RouterWorkCenterMachinePK = value; }
		}	
	}

}
#pragma warning restore 1591
