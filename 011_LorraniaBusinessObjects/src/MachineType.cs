/*
 * Maps rows of dbo.MachineType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.MachineType")]
	public partial class MachineType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every changing notification on any MachineType, with an empty property name,
		/// so no new args object is built per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _MachineTypePK;
		private string _Description;
		private string _Notes;
		private string _Code;
		private Binary _LastAccess;
		/// <summary>
		/// Machines whose MachineTypeFK equals this type's key, kept as one set object for the life
		/// of the instance.
		/// </summary>
		private EntitySet<Machine> _Machines;

		public MachineType()
		{
			// attach_Machines and detach_Machines run as machines are added to or removed from the
			// set, so each machine's MachineType property follows the collection.
			_Machines = new EntitySet<Machine>(new Action<Machine>(attach_Machines), new Action<Machine>(detach_Machines));
		}

		/// <summary>
		/// The database assigns this identity value, and AutoSync.OnInsert reads it back once the
		/// row is inserted; until then it stays at the default 0.
		/// </summary>
		[Column(Storage = "_MachineTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int MachineTypePK
		{
			get { return _MachineTypePK; }
			set { if (_MachineTypePK != value) { SendPropertyChanging(); _MachineTypePK = value; SendPropertyChanged("MachineTypePK"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		[Column(Storage = "_Notes", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Notes
		{
			get { return _Notes; }
			set { if (_Notes != value) { SendPropertyChanging(); _Notes = value; SendPropertyChanged("Notes"); } }
		}

		/// <summary>
		/// Code allows 50 characters where Description and Notes allow 100; none of the setters
		/// enforce these lengths, so the limits apply only at the database.
		/// </summary>
		[Column(Storage = "_Code", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		/// <summary>
		/// As the version column, this rowversion is the only value checked for concurrency,
		/// because every other column has UpdateCheck.Never; it is refreshed after each insert and
		/// update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "MachineType_Machine", Storage = "_Machines", ThisKey = "MachineTypePK", OtherKey = "MachineTypeFK")]
		public EntitySet<Machine> Machines
		{
			get { return _Machines; }
			// Assign refills the existing set, so the attach and detach callbacks run for the
			// machines that are removed and added.
			set { _Machines.Assign(value); }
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

		private void attach_Machines(Machine entity)
		{
			SendPropertyChanging();
			// Pointing the machine at this type hands the remaining bookkeeping to the machine's
			// own MachineType setter.
			entity.MachineType = this;
		}

		private void detach_Machines(Machine entity)
		{
			SendPropertyChanging();
			// A machine that leaves the set ends up with no machine type.
			entity.MachineType = null;
		}

		public override int Id
		{
			get { return MachineTypePK; }
			// Writing Id goes through MachineTypePK, so notifications fire only when the value
			// really changes.
			set { MachineTypePK = value; }
		}
	}
}
