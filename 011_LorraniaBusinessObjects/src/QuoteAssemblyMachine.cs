/*
 * Maps one row of dbo.QuoteAssemblyMachine, a link row that ties one quote assembly to one machine
 * through two nullable foreign keys. Each property setter compares the old and new values, raises
 * PropertyChanging, stores the value and raises PropertyChanged; this is the signal a LINQ to SQL
 * change tracker listens for. The Machine and QuoteAssembly setters also keep the matching key
 * column and the other side's QuoteAssemblyMachines collection in step. Either the object or the
 * key can be set, but a key cannot be changed directly once its object is loaded or assigned.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Security.Permissions;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[Table(Name="dbo.QuoteAssemblyMachine")]
	public class QuoteAssemblyMachine : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every changing event, so
		/// listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _QuoteAssemblyMachinePK;
		
		private System.Nullable<int> _QuoteAssemblyFK;
		
		private System.Nullable<int> _MachineFK;
		
		private Binary _LastAccess;
		
		/// <summary>
		/// Stays unloaded until it is read or assigned; HasLoadedOrAssignedValue on these two
		/// references decides whether the key properties may still be set directly.
		/// </summary>
		private EntityRef<Machine> _Machine;

		private EntityRef<QuoteAssembly> _QuoteAssembly;

		#region Base Framework requirements - overriden
		/// <summary>
		/// Exposes the primary key under the name the base framework expects; reading or writing Id
		/// goes through QuoteAssemblyMachinePK and so raises the same notifications.
		/// </summary>
		public override int Id
		{
			get { return this.QuoteAssemblyMachinePK; }
			set { this.QuoteAssemblyMachinePK = value; }
		}
		#endregion
		
		public QuoteAssemblyMachine()
		{
			this._Machine = default(EntityRef<Machine>);
			this._QuoteAssembly = default(EntityRef<QuoteAssembly>);
		}

		/// <summary>
		/// The database assigns this identity on insert, and AutoSync copies it back to the object
		/// after the insert succeeds.
		/// </summary>
		[Column(Storage="_QuoteAssemblyMachinePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int QuoteAssemblyMachinePK
		{
			get
			{
				return this._QuoteAssemblyMachinePK;
			}
			set
			{
				if ((this._QuoteAssemblyMachinePK != value))
				{
					this.SendPropertyChanging();
					this._QuoteAssemblyMachinePK = value;
					this.SendPropertyChanged("QuoteAssemblyMachinePK");
				}
			}
		}
		
		[Column(Storage="_QuoteAssemblyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> QuoteAssemblyFK
		{
			get
			{
				return this._QuoteAssemblyFK;
			}
			set
			{
				if ((this._QuoteAssemblyFK != value))
				{
					// Once the QuoteAssembly object is loaded or assigned, the key must change
					// through that property instead, so a direct key change here throws rather
					// than letting key and object disagree.
					if (this._QuoteAssembly.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._QuoteAssemblyFK = value;
					this.SendPropertyChanged("QuoteAssemblyFK");
				}
			}
		}
		
		[Column(Storage="_MachineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					// Same rule as QuoteAssemblyFK: after Machine is loaded or assigned, only the
					// Machine property may change this key.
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
		/// Row version set by the server and re-read after every insert and update; with
		/// UpdateCheck.Never on every other column, it alone decides whether an update hits a
		/// concurrency conflict.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[Association(Name="Machine_QuoteAssemblyMachine", Storage="_Machine", ThisKey="MachineFK", OtherKey="MachinePK", IsForeignKey=true)]
		public Machine Machine
		{
			get
			{
				return this._Machine.Entity;
			}
			set
			{
				Machine previousValue = this._Machine.Entity;
                // The second test lets an assignment run even when the value equals the current
                // one if nothing was loaded yet; for example, assigning null to a fresh instance
                // still marks the reference as assigned and clears MachineFK.
                if (((previousValue != value) 
                            || (this._Machine.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing the reference before removing this row from the old machine's
                        // collection means any callback that sets Machine back to null finds
                        // nothing to change, so the two sides don't loop.
                        this._Machine.Entity = null;
                        previousValue.QuoteAssemblyMachines.Remove(this);
                    }
                    this._Machine.Entity = value;
                    if ((value != null))
                    {
                        value.QuoteAssemblyMachines.Add(this);
                        // Writes the field rather than the MachineFK property, because the
                        // reference now counts as assigned and that setter would throw.
                        this._MachineFK = value.MachinePK;
                    }
                    else
                    {
                        this._MachineFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Machine");
                }
			}
		}
		
		[Association(Name="QuoteAssembly_QuoteAssemblyMachine", Storage="_QuoteAssembly", ThisKey="QuoteAssemblyFK", OtherKey="QuoteAssemblyPK", IsForeignKey=true)]
		public QuoteAssembly QuoteAssembly
		{
			get
			{
				return this._QuoteAssembly.Entity;
			}
			set
			{
				// Works like the Machine setter: detach from the old assembly's collection, attach
				// to the new one, then copy QuoteAssemblyFK from it or null it out.
				QuoteAssembly previousValue = this._QuoteAssembly.Entity;
                if (((previousValue != value) 
                            || (this._QuoteAssembly.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._QuoteAssembly.Entity = null;
                        previousValue.QuoteAssemblyMachines.Remove(this);
                    }
                    this._QuoteAssembly.Entity = value;
                    if ((value != null))
                    {
                        value.QuoteAssemblyMachines.Add(this);
                        this._QuoteAssemblyFK = value.QuoteAssemblyPK;
                    }
                    else
                    {
                        this._QuoteAssemblyFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("QuoteAssembly");
                }
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every stored change; does nothing when no handler is subscribed.
		/// </summary>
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
