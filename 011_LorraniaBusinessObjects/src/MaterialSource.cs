/*
 * Maps rows of dbo.MaterialSource for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.MaterialSource")]
	public partial class MaterialSource : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One empty-named args object, reused for every changing notification on any
		/// MaterialSource.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _MaterialSourcePK;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Projects whose MaterialSourceFK matches this key, held in one set for the life of the
		/// object.
		/// </summary>
		private EntitySet<Project> _Projects;

		public MaterialSource()
		{
			// Adding a project to the set calls attach_Projects and removing one calls
			// detach_Projects, so each project's MaterialSource reference follows the set.
			_Projects = new EntitySet<Project>(new Action<Project>(attach_Projects), new Action<Project>(detach_Projects));
		}

		/// <summary>
		/// An IDENTITY key that the database fills; AutoSync.OnInsert copies it back after insert,
		/// so a new source holds the default 0 until then.
		/// </summary>
		[Column(Storage = "_MaterialSourcePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int MaterialSourcePK
		{
			get { return _MaterialSourcePK; }
			set { if (_MaterialSourcePK != value) { SendPropertyChanging(); _MaterialSourcePK = value; SendPropertyChanged("MaterialSourcePK"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Because every other column uses UpdateCheck.Never, this rowversion is what concurrency
		/// checks compare; it is refreshed after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "MaterialSource_Project", Storage = "_Projects", ThisKey = "MaterialSourcePK", OtherKey = "MaterialSourceFK")]
		public EntitySet<Project> Projects
		{
			get { return _Projects; }
			// Assign refills the existing set instead of replacing it.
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

		private void attach_Projects(Project entity)
		{
			SendPropertyChanging();
			// Setting the project's property leaves the rest of the link to that property's
			// setter.
			entity.MaterialSource = this;
		}

		private void detach_Projects(Project entity)
		{
			SendPropertyChanging();
			// The detach side clears the project's MaterialSource.
			entity.MaterialSource = null;
		}

		public override int Id
		{
			get { return MaterialSourcePK; }
			// Writing Id updates MaterialSourcePK through the notifying setter.
			set { MaterialSourcePK = value; }
		}
	}
}
