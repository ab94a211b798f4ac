/*
 * Maps rows of dbo.ItemClass for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ItemClass")]
	public partial class ItemClass : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ItemClassPK;
		private string _Name;
		private string _Code;
		private Binary _LastAccess;
		/// <summary>
		/// The set holds the Projects whose ProjectItemClassFK points at this row, and its
		/// callbacks keep each Project's ItemClass reference in step with membership.
		/// </summary>
		private EntitySet<Project> _Projects;

		public ItemClass()
		{
			// The set is built in the constructor, so Projects is never null, even before the
			// entity is attached to a context.
			_Projects = new EntitySet<Project>(new Action<Project>(attach_Projects), new Action<Project>(detach_Projects));
		}

		[Column(Storage = "_ItemClassPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ItemClassPK
		{
			get { return _ItemClassPK; }
			set { if (_ItemClassPK != value) { SendPropertyChanging(); _ItemClassPK = value; SendPropertyChanged("ItemClassPK"); } }
		}

		/// <summary>
		/// Name holds up to 100 characters and Code up to 50. String != compares content, so
		/// assigning equal text raises no events, while null and an empty string count as different
		/// values.
		/// </summary>
		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "ItemClass_Project", Storage = "_Projects", ThisKey = "ItemClassPK", OtherKey = "ProjectItemClassFK")]
		public EntitySet<Project> Projects
		{
			get { return _Projects; }
			// Assign replaces the set's contents with the given entities, and each entity added or
			// removed passes through attach_Projects or detach_Projects.
			set { _Projects.Assign(value); }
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
		/// This raises PropertyChanging on this class first, then points the project back here so
		/// both ends of the association agree.
		/// </summary>
		private void attach_Projects(Project entity)
		{
			SendPropertyChanging();
			entity.ItemClass = this;
		}

		private void detach_Projects(Project entity)
		{
			SendPropertyChanging();
			// Removal from the set clears the project's reference to this class.
			entity.ItemClass = null;
		}

		public override int Id
		{
			// This exposes the identity key through the base class Id, and the setter routes
			// through ItemClassPK so notifications are raised.
			get { return ItemClassPK; }
			set { ItemClassPK = value; }
		}
	}
}
