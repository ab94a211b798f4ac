/*
 * Maps rows of dbo.ImportExportScript for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ImportExportScript")]
	public partial class ImportExportScript : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused empty-name PropertyChanging args, shared by all setters of this type.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Identity key, filled in from the database after insert (AutoSync.OnInsert). It is 0
		/// before that.
		/// </summary>
		private int _ImportExportScriptPK;
		private int? _ImportExportTypeFK;
		private Binary _LastAccess;
		/// <summary>
		/// Reference to the ImportExportType named by ImportExportTypeFK. Its loaded or assigned
		/// state decides whether the raw key can still be written.
		/// </summary>
		private EntityRef<ImportExportType> _ImportExportType;

		public ImportExportScript()
		{
			_ImportExportType = default(EntityRef<ImportExportType>);
		}

		[Column(Storage = "_ImportExportScriptPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ImportExportScriptPK
		{
			get { return _ImportExportScriptPK; }
			set { if (_ImportExportScriptPK != value) { SendPropertyChanging(); _ImportExportScriptPK = value; SendPropertyChanged("ImportExportScriptPK"); } }
		}

		[Column(Storage = "_ImportExportTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ImportExportTypeFK
		{
			get { return _ImportExportTypeFK; }
			// Once the ImportExportType reference has been loaded or assigned, changing the raw
			// key throws; use the ImportExportType property instead. Setting the same key is a
			// no-op.
			set { if (_ImportExportTypeFK != value) { if (_ImportExportType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ImportExportTypeFK = value; SendPropertyChanged("ImportExportTypeFK"); } }
		}

		/// <summary>
		/// Rowversion checked by LINQ to SQL on update and delete, and reloaded after each insert
		/// and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "ImportExportType_ImportExportScript", Storage = "_ImportExportType", ThisKey = "ImportExportTypeFK", OtherKey = "ImportExportTypePK", IsForeignKey = true)]
		public ImportExportType ImportExportType
		{
			get { return _ImportExportType.Entity; }
			set
			{
				ImportExportType previousValue = _ImportExportType.Entity;
				// The extra HasLoadedOrAssignedValue test lets a first assignment of null through,
				// which records the reference as assigned and clears the FK.
				if (previousValue != value || _ImportExportType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_ImportExportType.Entity = null;
						// The reference is cleared first. If Remove's callback assigns null back
						// to this property, it sees null already assigned and stops at the check
						// above.
						previousValue.ImportExportScripts.Remove(this);
					}
					_ImportExportType.Entity = value;
					if (value != null)
					{
						value.ImportExportScripts.Add(this);
						// The script is added to the new type's collection before the key is
						// copied. A type whose ImportExportTypePK is 3 leaves ImportExportTypeFK
						// at 3.
						_ImportExportTypeFK = value.ImportExportTypePK;
					}
					else
					{
						_ImportExportTypeFK = default(int?);
					}
					SendPropertyChanged("ImportExportType");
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
		/// Maps the base-class Id to ImportExportScriptPK through the notifying setter.
		/// </summary>
		public override int Id
		{
			get { return ImportExportScriptPK; }
			set { ImportExportScriptPK = value; }
		}
	}
}
