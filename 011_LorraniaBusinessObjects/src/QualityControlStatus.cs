/*
 * Maps rows of dbo.QualityControlStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.QualityControlStatus")]
	public partial class QualityControlStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One empty-name args object is reused for every changing event, so raising it allocates
		/// nothing. The empty name only signals that some property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _QualityControlStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<QualityControl> _QualityControls;

		public QualityControlStatus()
		{
			// The set calls attach_QualityControls on each add and detach_QualityControls on each
			// remove, so every quality control's back-reference follows its membership here.
			_QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls), new Action<QualityControl>(detach_QualityControls));
		}

		/// <summary>
		/// Database identity key. AutoSync.OnInsert reads the new value back after insert, so it is
		/// 0 until the first submit.
		/// </summary>
		[Column(Storage = "_QualityControlStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int QualityControlStatusPK
		{
			get { return _QualityControlStatusPK; }
			// Assigning the current value raises nothing. Otherwise changing is raised before the
			// write so the tracker can snapshot the old row.
			set { if (_QualityControlStatusPK != value) { SendPropertyChanging(); _QualityControlStatusPK = value; SendPropertyChanged("QualityControlStatusPK"); } }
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
		/// The server sets this rowversion and AutoSync.Always re-reads it after each insert and
		/// update. Because other columns use UpdateCheck.Never, update conflicts are detected by
		/// this value alone.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "QualityControlStatus_QualityControl", Storage = "_QualityControls", ThisKey = "QualityControlStatusPK", OtherKey = "QualityControlStatusFK")]
		public EntitySet<QualityControl> QualityControls
		{
			get { return _QualityControls; }
			// Assign refills the existing set from the given sequence instead of replacing the set
			// object, so the attach and detach callbacks stay in place.
			set { _QualityControls.Assign(value); }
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
		/// Raises changing on this status, then points the added quality control back at this
		/// status.
		/// </summary>
		private void attach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.QualityControlStatus = this;
		}

		/// <summary>
		/// On removal, the quality control's status is set to null, leaving it without a status.
		/// </summary>
		private void detach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.QualityControlStatus = null;
		}

		/// <summary>
		/// Id reads and writes the identity key through its notifying setter.
		/// </summary>
		public override int Id
		{
			get { return QualityControlStatusPK; }
			set { QualityControlStatusPK = value; }
		}
	}
}
