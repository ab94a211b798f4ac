/*
 * Maps rows of dbo.MachineUsageReading for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.MachineUsageReading")]
	public partial class MachineUsageReading : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single args instance with an empty property name is shared by every changing
		/// notification of this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _MachineUsageReadingPK;
		private int? _MachineFK;
		private int? _MachineUsageReadingTypeFK;
		private DateTime? _LastReadingDate;
		private decimal? _ReadingValue;
		private string _Reader;
		private string _Comment;
		private Binary _LastAccess;
		/// <summary>
		/// Both references start as default EntityRef values in the constructor: empty and not yet
		/// loaded, which is what the foreign key setters below test for.
		/// </summary>
		private EntityRef<Machine> _Machine;
		private EntityRef<MachineUsageReadingType> _MachineUsageReadingType;

		public MachineUsageReading()
		{
			_Machine = default(EntityRef<Machine>);
			_MachineUsageReadingType = default(EntityRef<MachineUsageReadingType>);
		}

		/// <summary>
		/// The identity key is set by the database and copied back on insert by AutoSync.OnInsert;
		/// a new reading keeps the default 0 until it is saved.
		/// </summary>
		[Column(Storage = "_MachineUsageReadingPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int MachineUsageReadingPK
		{
			get { return _MachineUsageReadingPK; }
			set { if (_MachineUsageReadingPK != value) { SendPropertyChanging(); _MachineUsageReadingPK = value; SendPropertyChanged("MachineUsageReadingPK"); } }
		}

		[Column(Storage = "_MachineFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? MachineFK
		{
			get { return _MachineFK; }
			// Once _Machine has a loaded or assigned entity, changing this key throws
			// ForeignKeyReferenceAlreadyHasValueException, so after that the link must be changed
			// through the Machine property; writing the same value is a no-op and does not throw.
			set { if (_MachineFK != value) { if (_Machine.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _MachineFK = value; SendPropertyChanged("MachineFK"); } }
		}

		[Column(Storage = "_MachineUsageReadingTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? MachineUsageReadingTypeFK
		{
			get { return _MachineUsageReadingTypeFK; }
			// Follows the same rule as MachineFK: after MachineUsageReadingType has been read or
			// assigned, only that reference property may change the key.
			set { if (_MachineUsageReadingTypeFK != value) { if (_MachineUsageReadingType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _MachineUsageReadingTypeFK = value; SendPropertyChanged("MachineUsageReadingTypeFK"); } }
		}

		[Column(Storage = "_LastReadingDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? LastReadingDate
		{
			get { return _LastReadingDate; }
			set { if (_LastReadingDate != value) { SendPropertyChanging(); _LastReadingDate = value; SendPropertyChanged("LastReadingDate"); } }
		}

		/// <summary>
		/// Decimal(17,5) stores up to 12 digits before the point and 5 after it.
		/// </summary>
		[Column(Storage = "_ReadingValue", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? ReadingValue
		{
			get { return _ReadingValue; }
			set { if (_ReadingValue != value) { SendPropertyChanging(); _ReadingValue = value; SendPropertyChanged("ReadingValue"); } }
		}

		[Column(Storage = "_Reader", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Reader
		{
			get { return _Reader; }
			set { if (_Reader != value) { SendPropertyChanging(); _Reader = value; SendPropertyChanged("Reader"); } }
		}

		[Column(Storage = "_Comment", DbType = "NVarChar(255)", UpdateCheck = UpdateCheck.Never)]
		public string Comment
		{
			get { return _Comment; }
			set { if (_Comment != value) { SendPropertyChanging(); _Comment = value; SendPropertyChanged("Comment"); } }
		}

		/// <summary>
		/// The rowversion is the only concurrency value, since every other column uses
		/// UpdateCheck.Never; it is reloaded after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Machine_MachineUsageReading", Storage = "_Machine", ThisKey = "MachineFK", OtherKey = "MachinePK", IsForeignKey = true)]
		public Machine Machine
		{
			get { return _Machine.Entity; }
			set
			{
				// When the object is tracked by a DataContext, reading Entity may trigger a
				// deferred load of the current machine.
				Machine previousValue = _Machine.Entity;
				// Assigning the same machine again skips all work once the reference is loaded;
				// assigning to an unloaded reference always runs, so even null marks the reference
				// as assigned.
				if (previousValue != value || _Machine.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The stored entity is cleared before removing this reading from the old
						// machine's set, so a detach callback that sets this property back to null
						// finds nothing left to change.
						_Machine.Entity = null;
						previousValue.MachineUsageReadings.Remove(this);
					}
					// This is stored before Add, so an attach callback that assigns this reading's
					// Machine back to the same machine meets the same entity and returns at once.
					_Machine.Entity = value;
					if (value != null)
					{
						value.MachineUsageReadings.Add(this);
						// The key is copied from the machine as it is now; for example, assigning
						// a machine whose MachinePK is 7 sets MachineFK to 7 without raising
						// MachineFK notifications.
						_MachineFK = value.MachinePK;
					}
					else
					{
						// Assigning null clears the foreign key as well, so the row is saved with
						// no machine.
						_MachineFK = default(int?);
					}
					SendPropertyChanged("Machine");
				}
			}
		}

		[Association(Name = "MachineUsageReadingType_MachineUsageReading", Storage = "_MachineUsageReadingType", ThisKey = "MachineUsageReadingTypeFK", OtherKey = "MachineUsageReadingTypePK", IsForeignKey = true)]
		public MachineUsageReadingType MachineUsageReadingType
		{
			get { return _MachineUsageReadingType.Entity; }
			set
			{
				// Reading Entity may load the current type lazily when the object is tracked by a
				// DataContext.
				MachineUsageReadingType previousValue = _MachineUsageReadingType.Entity;
				if (previousValue != value || _MachineUsageReadingType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// MachineUsageReadingType has no collection of readings, so unlike the
						// Machine setter nothing is removed from or added to the other side, and
						// only the reference and the key change.
						_MachineUsageReadingType.Entity = null;
					}
					_MachineUsageReadingType.Entity = value;
					if (value != null)
					{
						// The key is copied straight from the type, and no notification is raised
						// for MachineUsageReadingTypeFK itself.
						_MachineUsageReadingTypeFK = value.MachineUsageReadingTypePK;
					}
					else
					{
						_MachineUsageReadingTypeFK = default(int?);
					}
					SendPropertyChanged("MachineUsageReadingType");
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

		public override int Id
		{
			get { return MachineUsageReadingPK; }
			// Id forwards to the key, so writing it runs the same equality check and
			// notifications.
			set { MachineUsageReadingPK = value; }
		}
	}
}
