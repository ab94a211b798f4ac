/*
 * Maps rows of dbo.PurchaseOrderReceivingLineStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.PurchaseOrderReceivingLineStatus")]
	public partial class PurchaseOrderReceivingLineStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PurchaseOrderReceivingLineStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<PurchaseOrderReceivingLine> _PurchaseOrderReceivingLines;

		public PurchaseOrderReceivingLineStatus()
		{
			_PurchaseOrderReceivingLines = new EntitySet<PurchaseOrderReceivingLine>(new Action<PurchaseOrderReceivingLine>(attach_PurchaseOrderReceivingLines), new Action<PurchaseOrderReceivingLine>(detach_PurchaseOrderReceivingLines));
		}

		/// <summary>
		/// Identity key filled in by the database. AutoSync.OnInsert copies the generated number
		/// back into this field after the insert, so a new object reads 0 until its changes are
		/// submitted.
		/// </summary>
		[Column(Storage = "_PurchaseOrderReceivingLineStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int PurchaseOrderReceivingLineStatusPK
		{
			get { return _PurchaseOrderReceivingLineStatusPK; }
			// Assigning the value already held raises no events. Otherwise the changing event
			// fires before the write, so the change tracker can record the old state first.
			set { if (_PurchaseOrderReceivingLineStatusPK != value) { SendPropertyChanging(); _PurchaseOrderReceivingLineStatusPK = value; SendPropertyChanged("PurchaseOrderReceivingLineStatusPK"); } }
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
		/// The server bumps this rowversion on each write, and AutoSync.Always re-reads it after
		/// each insert or update. Every other column here has UpdateCheck.Never, so update
		/// conflicts are detected through this column alone.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "PurchaseOrderReceivingLineStatus_PurchaseOrderReceivingLine", Storage = "_PurchaseOrderReceivingLines", ThisKey = "PurchaseOrderReceivingLineStatusPK", OtherKey = "PurchaseOrderReceivingLineStatusFK")]
		public EntitySet<PurchaseOrderReceivingLine> PurchaseOrderReceivingLines
		{
			get { return _PurchaseOrderReceivingLines; }
			// Assign replaces the contents of the existing set instead of swapping in another set
			// object, so the attach and detach callbacks stay wired.
			set { _PurchaseOrderReceivingLines.Assign(value); }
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
		/// Runs when a line joins the set. It raises changing on this status first, then points the
		/// line back here so both ends of the association agree.
		/// </summary>
		private void attach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderReceivingLineStatus = this;
		}

		/// <summary>
		/// Runs when a line leaves the set. It clears the line's reference, which leaves that line
		/// with no status rather than moving it to another one.
		/// </summary>
		private void detach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderReceivingLineStatus = null;
		}

		/// <summary>
		/// The Id from BusinessEntityBase reads and writes the identity key. Setting Id therefore
		/// goes through the key's notifying setter.
		/// </summary>
		public override int Id
		{
			get { return PurchaseOrderReceivingLineStatusPK; }
			set { PurchaseOrderReceivingLineStatusPK = value; }
		}
	}
}
