/*
 * Maps rows of dbo.CellMachine for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.CellMachine")]
	public partial class CellMachine : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _CellMachinePK;
		private int? _MachineFK;
		private int? _CellFK;
		private int _SequenceNumber;
		private Binary _LastAccess;
		/// <summary>
		/// Two parent references, each paired with a nullable key column, so a row may belong to
		/// neither, one or both of a Machine and a Cell.
		/// </summary>
		private EntityRef<Machine> _Machine;
		private EntityRef<Cell> _Cell;

		public CellMachine()
		{
			_Machine = default(EntityRef<Machine>);
			_Cell = default(EntityRef<Cell>);
		}

		[Column(Storage = "_CellMachinePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int CellMachinePK
		{
			get { return _CellMachinePK; }
			set { if (_CellMachinePK != value) { SendPropertyChanging(); _CellMachinePK = value; SendPropertyChanged("CellMachinePK"); } }
		}

		[Column(Storage = "_MachineFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? MachineFK
		{
			get { return _MachineFK; }
			// Changing MachineFK after Machine has been loaded or assigned throws
			// ForeignKeyReferenceAlreadyHasValueException; assigning Machine updates the key
			// instead.
			set { if (_MachineFK != value) { if (_Machine.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _MachineFK = value; SendPropertyChanged("MachineFK"); } }
		}

		[Column(Storage = "_CellFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CellFK
		{
			get { return _CellFK; }
			set { if (_CellFK != value) { if (_Cell.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CellFK = value; SendPropertyChanged("CellFK"); } }
		}

		/// <summary>
		/// Int NOT NULL with no default in code, so a new row gets sequence 0 unless it is set.
		/// </summary>
		[Column(Storage = "_SequenceNumber", DbType = "Int NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public int SequenceNumber
		{
			get { return _SequenceNumber; }
			set { if (_SequenceNumber != value) { SendPropertyChanging(); _SequenceNumber = value; SendPropertyChanged("SequenceNumber"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Machine_CellMachine", Storage = "_Machine", ThisKey = "MachineFK", OtherKey = "MachinePK", IsForeignKey = true)]
		public Machine Machine
		{
			get { return _Machine.Entity; }
			set
			{
				Machine previousValue = _Machine.Entity;
				// Also enters on the first assignment of an equal value, for example null onto an
				// unloaded reference, so that the reference is marked assigned.
				if (previousValue != value || _Machine.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Machine.Entity = null;
						// The reference is nulled first, then this row leaves the old machine's
						// CellMachines; without the removal the old machine would still list it.
						previousValue.CellMachines.Remove(this);
					}
					_Machine.Entity = value;
					if (value != null)
					{
						value.CellMachines.Add(this);
						// The key comes from the parent's MachinePK and is written to the field,
						// skipping the MachineFK setter, which would throw now.
						_MachineFK = value.MachinePK;
					}
					else
					{
						_MachineFK = default(int?);
					}
					SendPropertyChanged("Machine");
				}
			}
		}

		[Association(Name = "Cell_CellMachine", Storage = "_Cell", ThisKey = "CellFK", OtherKey = "CellPK", IsForeignKey = true)]
		public Cell Cell
		{
			get { return _Cell.Entity; }
			set
			{
				Cell previousValue = _Cell.Entity;
				if (previousValue != value || _Cell.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Cell.Entity = null;
						// Cell's detach callback for this set assigns null to Cell again; since
						// the reference is already null and marked assigned, that inner call
						// changes nothing.
						previousValue.CellMachines.Remove(this);
					}
					_Cell.Entity = value;
					if (value != null)
					{
						// Cell's attach callback assigns this Cell again; _Cell already holds it,
						// so that call finds nothing to change.
						value.CellMachines.Add(this);
						_CellFK = value.CellPK;
					}
					else
					{
						// Moving a row out of its cell: setting Cell to null drops CellFK to null,
						// while Machine and MachineFK are left as they were.
						_CellFK = default(int?);
					}
					SendPropertyChanged("Cell");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Maps the base class's generic key onto CellMachinePK, including its change events.
		/// </summary>
		public override int Id
		{
			get { return CellMachinePK; }
			set { CellMachinePK = value; }
		}
	}
}
