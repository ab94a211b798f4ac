/*
 * Maps rows of dbo.TrackingComment for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.TrackingComment")]
	public partial class TrackingComment : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _TrackingCommentPK;
		private string _Comment;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<WorkOrderCollection> _WorkOrderCollections;

		public TrackingComment()
		{
			_WorkOrderCollections = new EntitySet<WorkOrderCollection>(new Action<WorkOrderCollection>(attach_WorkOrderCollections), new Action<WorkOrderCollection>(detach_WorkOrderCollections));
		}

		[Column(Storage = "_TrackingCommentPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int TrackingCommentPK
		{
			get { return _TrackingCommentPK; }
			set { if (_TrackingCommentPK != value) { SendPropertyChanging(); _TrackingCommentPK = value; SendPropertyChanged("TrackingCommentPK"); } }
		}

		[Column(Storage = "_Comment", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Comment
		{
			get { return _Comment; }
			set { if (_Comment != value) { SendPropertyChanging(); _Comment = value; SendPropertyChanged("Comment"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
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

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "TrackingComment_WorkOrderCollection", Storage = "_WorkOrderCollections", ThisKey = "TrackingCommentPK", OtherKey = "TrackingCommentFK")]
		public EntitySet<WorkOrderCollection> WorkOrderCollections
		{
			get { return _WorkOrderCollections; }
			set { _WorkOrderCollections.Assign(value); }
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

		private void attach_WorkOrderCollections(WorkOrderCollection entity)
		{
			SendPropertyChanging();
			entity.TrackingComment = this;
		}

		private void detach_WorkOrderCollections(WorkOrderCollection entity)
		{
			SendPropertyChanging();
			entity.TrackingComment = null;
		}

		public override int Id
		{
			get { return TrackingCommentPK; }
			set { TrackingCommentPK = value; }
		}
	}
}
