/*
 * Maps rows of dbo.DocumentType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.DocumentType")]
	public partial class DocumentType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is raised before every change, so
		/// PropertyChanging listeners learn that this entity is about to change but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _DocumentTypePK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<Document> _Documents;

		public DocumentType()
		{
			// The attach and detach callbacks keep both sides in step: adding a Document to
			// Documents points that document back at this type, and removing it sets its
			// DocumentType to null.
			_Documents = new EntitySet<Document>(new Action<Document>(attach_Documents), new Action<Document>(detach_Documents));
		}

		/// <summary>
		/// The database identity assigns the key, and AutoSync.OnInsert reads it back into this
		/// field after the row is inserted.
		/// </summary>
		[Column(Storage = "_DocumentTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int DocumentTypePK
		{
			get { return _DocumentTypePK; }
			// Change events fire only when the value actually differs, with Changing raised before
			// the field is written and Changed after.
			set { if (_DocumentTypePK != value) { SendPropertyChanging(); _DocumentTypePK = value; SendPropertyChanged("DocumentTypePK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// The rowversion serves as the concurrency token, and AutoSync.Always refreshes it after
		/// each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "DocumentType_Document", Storage = "_Documents", ThisKey = "DocumentTypePK", OtherKey = "DocumentTypeFK")]
		public EntitySet<Document> Documents
		{
			get { return _Documents; }
			// Assign replaces the contents rather than the set itself, so the attach and detach
			// callbacks stay wired.
			set { _Documents.Assign(value); }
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

		private void attach_Documents(Document entity)
		{
			// Raising Changing first lets a listening change tracker record this entity before the
			// association is altered.
			SendPropertyChanging();
			entity.DocumentType = this;
		}

		private void detach_Documents(Document entity)
		{
			SendPropertyChanging();
			entity.DocumentType = null;
		}

		public override int Id
		{
			// Id reads and writes the key through DocumentTypePK, so its change events fire as
			// well.
			get { return DocumentTypePK; }
			set { DocumentTypePK = value; }
		}
	}
}
