/*
 * Maps rows of dbo.Picture for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Picture")]
	public partial class Picture : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by all Picture objects and carries an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PicturePK;
		/// <summary>
		/// The image bytes are held as a Binary in an Image column. The setter raises events only
		/// when the new Binary compares unequal to the stored one.
		/// </summary>
		private Binary _Photo;
		private Binary _LastAccess;

		/// <summary>
		/// With no associations there are no references or collections to prepare.
		/// </summary>
		public Picture()
		{
		}

		[Column(Storage = "_PicturePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int PicturePK
		{
			get { return _PicturePK; }
			// Equal values return early; otherwise PropertyChanging is raised before the write, so
			// the tracker sees the old key.
			set { if (_PicturePK != value) { SendPropertyChanging(); _PicturePK = value; SendPropertyChanged("PicturePK"); } }
		}

		[Column(Storage = "_Photo", DbType = "Image", UpdateCheck = UpdateCheck.Never)]
		public Binary Photo
		{
			get { return _Photo; }
			set { if (_Photo != value) { SendPropertyChanging(); _Photo = value; SendPropertyChanged("Photo"); } }
		}

		/// <summary>
		/// As the version member, this column drives LINQ to SQL's concurrency check.
		/// AutoSync.Always reloads it after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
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
				// The property name is passed so listeners know which member changed.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The base class's Id reads and writes PicturePK.
		/// </summary>
		public override int Id
		{
			get { return PicturePK; }
			set { PicturePK = value; }
		}
	}
}
