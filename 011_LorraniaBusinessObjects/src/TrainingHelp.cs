/*
 * Maps rows of dbo.TrainingHelp for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.TrainingHelp")]
	public partial class TrainingHelp : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging raise
		/// here, so each setter call avoids an allocation and listeners are not told which member
		/// changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _TrainingHelpPK;
		private int? _ModuleFK;
		private int? _ApplicationTypeFK;
		private string _Link;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Two independent lazily loaded parents, each paired with its own nullable key column.
		/// Either can be null, since both key columns are plain Int without NOT NULL.
		/// </summary>
		private EntityRef<Module> _Module;
		private EntityRef<ApplicationType> _ApplicationType;

		/// <summary>
		/// Both references start with no loaded or assigned value. This is what lets ModuleFK and
		/// ApplicationTypeFK be set directly on a new object.
		/// </summary>
		public TrainingHelp()
		{
			_Module = default(EntityRef<Module>);
			_ApplicationType = default(EntityRef<ApplicationType>);
		}

		/// <summary>
		/// Identity key filled in by the database after insert via AutoSync.OnInsert; it stays 0 on
		/// an unsaved object.
		/// </summary>
		[Column(Storage = "_TrainingHelpPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int TrainingHelpPK
		{
			get { return _TrainingHelpPK; }
			set { if (_TrainingHelpPK != value) { SendPropertyChanging(); _TrainingHelpPK = value; SendPropertyChanged("TrainingHelpPK"); } }
		}

		[Column(Storage = "_ModuleFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ModuleFK
		{
			get { return _ModuleFK; }
			// Changing ModuleFK throws once Module has been loaded or assigned, so key and object
			// cannot point at different rows. Assigning the same value, null to null included,
			// skips the throw and raises no events.
			set { if (_ModuleFK != value) { if (_Module.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ModuleFK = value; SendPropertyChanged("ModuleFK"); } }
		}

		[Column(Storage = "_ApplicationTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ApplicationTypeFK
		{
			get { return _ApplicationTypeFK; }
			// Guarded by _ApplicationType only, so ApplicationTypeFK can still be set while Module
			// is loaded, and the other way round.
			set { if (_ApplicationTypeFK != value) { if (_ApplicationType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ApplicationTypeFK = value; SendPropertyChanged("ApplicationTypeFK"); } }
		}

		/// <summary>
		/// The 100-character limit comes from the column type; this setter does not check the
		/// length before the value is sent.
		/// </summary>
		[Column(Storage = "_Link", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Link
		{
			get { return _Link; }
			set { if (_Link != value) { SendPropertyChanging(); _Link = value; SendPropertyChanged("Link"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Rowversion regenerated by the database on every write and read back after each insert or
		/// update. As the version column it alone decides concurrency conflicts, since every other
		/// column uses UpdateCheck.Never.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Module_TrainingHelp", Storage = "_Module", ThisKey = "ModuleFK", OtherKey = "ModulePK", IsForeignKey = true)]
		public Module Module
		{
			get { return _Module.Entity; }
			set
			{
				Module previousValue = _Module.Entity;
				// The second condition lets the first assignment go through even if it equals the
				// current value, e.g. null on a new object, so the reference is marked as
				// assigned.
				if (previousValue != value || _Module.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before removal from the old module's
						// TrainingHelps. If that removal calls back into this setter with null,
						// the guard sees equal null values on an assigned reference and stops.
						_Module.Entity = null;
						previousValue.TrainingHelps.Remove(this);
					}
					_Module.Entity = value;
					if (value != null)
					{
						value.TrainingHelps.Add(this);
						// The key follows the object: a module with ModulePK 4 stores 4 in
						// ModuleFK, and null stores null. Writing the field directly avoids the
						// key setter's exception check.
						_ModuleFK = value.ModulePK;
					}
					else
					{
						_ModuleFK = default(int?);
					}
					SendPropertyChanged("Module");
				}
			}
		}

		[Association(Name = "ApplicationType_TrainingHelp", Storage = "_ApplicationType", ThisKey = "ApplicationTypeFK", OtherKey = "ApplicationTypePK", IsForeignKey = true)]
		public ApplicationType ApplicationType
		{
			get { return _ApplicationType.Entity; }
			set
			{
				ApplicationType previousValue = _ApplicationType.Entity;
				if (previousValue != value || _ApplicationType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_ApplicationType.Entity = null;
						previousValue.TrainingHelps.Remove(this);
					}
					_ApplicationType.Entity = value;
					if (value != null)
					{
						value.TrainingHelps.Add(this);
						// The same key sync for the application type: ApplicationTypePK 9 gives
						// ApplicationTypeFK 9, and clearing the object clears the key.
						_ApplicationTypeFK = value.ApplicationTypePK;
					}
					else
					{
						_ApplicationTypeFK = default(int?);
					}
					SendPropertyChanged("ApplicationType");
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
		/// Maps the base class's Id onto the identity key through the notifying setter.
		/// </summary>
		public override int Id
		{
			get { return TrainingHelpPK; }
			set { TrainingHelpPK = value; }
		}
	}
}
