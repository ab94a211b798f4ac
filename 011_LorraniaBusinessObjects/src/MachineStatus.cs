/*
 * Maps one row of the dbo.MachineStatus table to an object that LINQ to SQL can query, track and
 * save, together with the Machine rows whose MachineStatusFK points at it. Each column setter acts
 * only when the value really differs, raising PropertyChanging before the write and
 * PropertyChanged after it; this is how the change tracker learns what to update. The Machines set
 * calls back into this class on every add and remove, so each Machine's own reference stays in
 * step.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MachineStatus")]
	public class MachineStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every changing notification so no object is created per write; its empty name
		/// means listeners cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MachineStatusPK;
		
		private string _Code;
		
		private string _Description;
		
		private Binary _LastAccess;

		private EntitySet<Machine> _Machines;

		public override int Id
		{
			get { return this.MachineStatusPK; }
			set { this.MachineStatusPK = value; }
		}

		public MachineStatus()
		{
			this._Machines = new EntitySet<Machine>(new Action<Machine>(this.attach_Machines), new Action<Machine>(this.detach_Machines));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineStatusPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MachineStatusPK
		{
			get
			{
				return this._MachineStatusPK;
			}
			set
			{
				if ((this._MachineStatusPK != value))
				{
					this.SendPropertyChanging();
					this._MachineStatusPK = value;
					this.SendPropertyChanged("MachineStatusPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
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

		/// <summary>
		/// A rowversion the server changes on every write. LINQ to SQL puts it in the WHERE clause
		/// of updates and deletes, so a save fails with a conflict if the row changed after it was
		/// read, and the new value is read back after each insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineStatus_Machine", Storage="_Machines", ThisKey="MachineStatusPK", OtherKey="MachineStatusFK")]
		public EntitySet<Machine> Machines
		{
			get
			{
				return this._Machines;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object, so
				// the attach and detach callbacks stay wired.
				this._Machines.Assign(value);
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
		
		private void attach_Machines(Machine entity)
		{
			// Warns the tracker first, then points the added Machine's back-reference at this
			// status.
			this.SendPropertyChanging();
			entity.MachineStatus = this;
		}
		
		private void detach_Machines(Machine entity)
		{
			this.SendPropertyChanging();
			// Removal clears the Machine's back-reference instead.
			entity.MachineStatus = null;
		}
	}
}
#pragma warning restore 1591
