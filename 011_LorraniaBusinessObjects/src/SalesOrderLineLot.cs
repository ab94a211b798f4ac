/*
 * Maps rows of dbo.SalesOrderLineLot for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.SalesOrderLineLot")]
	public partial class SalesOrderLineLot : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A shared, empty-named argument is raised before every change, so setters allocate no
		/// event data for PropertyChanging.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _SalesOrderLineLotPK;
		/// <summary>
		/// Both foreign keys are nullable, so a lot may exist with no sales order line or no
		/// status.
		/// </summary>
		private int? _SalesOrderLineFK;
		private int? _SalesOrderLineLotStatusFK;
		private DateTime? _DueDate;
		private decimal? _QuantityDue;
		private DateTime? _OriginalDueDate;
		private DateTime? _DateStamp;
		private DateTime? _PromiseDate;
		private decimal? _QuantityShipped;
		/// <summary>
		/// These dates are non-nullable, so on a new object they hold DateTime.MinValue. That value
		/// lies below the range of SQL Server's DateTime type, so they need real values before the
		/// row is inserted.
		/// </summary>
		private DateTime _ExpectedReleaseDate;
		private DateTime _ReleaseDate;
		private decimal? _OriginalQuantity;
		private string _WorkOrderNumber;
		private string _PurchaseOrderNumber;
		private string _Notes;
		private string _UserDefined;
		private decimal? _QuantityToFabricate;
		/// <summary>
		/// QuantityToPull and PlannedFlag are NOT NULL columns that start at 0 and false on a new
		/// object.
		/// </summary>
		private decimal _QuantityToPull;
		private bool _PlannedFlag;
		private Binary _LastAccess;
		/// <summary>
		/// EntityRef holds the loaded or assigned parent row. Its HasLoadedOrAssignedValue flag
		/// decides whether the raw foreign-key setters may still be used.
		/// </summary>
		private EntityRef<SalesOrderLine> _SalesOrderLine;
		private EntityRef<SalesOrderLineLotStatus> _SalesOrderLineLotStatus;
		private EntitySet<InvoiceLine> _InvoiceLines;
		private EntitySet<MRPDetail> _MRPDetails;
		private EntitySet<WorkOrderJob> _WorkOrderJobs;

		public SalesOrderLineLot()
		{
			// A default EntityRef has neither loaded nor been assigned, so the foreign-key setters
			// stay writable until a parent is set or loaded.
			_SalesOrderLine = default(EntityRef<SalesOrderLine>);
			_SalesOrderLineLotStatus = default(EntityRef<SalesOrderLineLotStatus>);
			// Each child set gets attach and detach callbacks that point the child's
			// SalesOrderLineLot at this lot, or clear it, as rows enter or leave.
			_InvoiceLines = new EntitySet<InvoiceLine>(new Action<InvoiceLine>(attach_InvoiceLines), new Action<InvoiceLine>(detach_InvoiceLines));
			_MRPDetails = new EntitySet<MRPDetail>(new Action<MRPDetail>(attach_MRPDetails), new Action<MRPDetail>(detach_MRPDetails));
			_WorkOrderJobs = new EntitySet<WorkOrderJob>(new Action<WorkOrderJob>(attach_WorkOrderJobs), new Action<WorkOrderJob>(detach_WorkOrderJobs));
		}

		/// <summary>
		/// The database generates this identity key, and AutoSync.OnInsert reads it back after
		/// insert. Until then it is 0, and the child FK values it feeds stay 0 as well.
		/// </summary>
		[Column(Storage = "_SalesOrderLineLotPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int SalesOrderLineLotPK
		{
			get { return _SalesOrderLineLotPK; }
			set { if (_SalesOrderLineLotPK != value) { SendPropertyChanging(); _SalesOrderLineLotPK = value; SendPropertyChanged("SalesOrderLineLotPK"); } }
		}

		[Column(Storage = "_SalesOrderLineFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesOrderLineFK
		{
			get { return _SalesOrderLineFK; }
			// Writing the raw key is allowed only while no SalesOrderLine has been loaded or
			// assigned; otherwise ForeignKeyReferenceAlreadyHasValueException is thrown. For
			// example, once SalesOrderLine was read, setting SalesOrderLineFK from 5 to 9 throws,
			// and the line must be changed through the SalesOrderLine property instead.
			set { if (_SalesOrderLineFK != value) { if (_SalesOrderLine.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesOrderLineFK = value; SendPropertyChanged("SalesOrderLineFK"); } }
		}

		[Column(Storage = "_SalesOrderLineLotStatusFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesOrderLineLotStatusFK
		{
			get { return _SalesOrderLineLotStatusFK; }
			// Same rule as SalesOrderLineFK: once SalesOrderLineLotStatus is loaded or assigned,
			// change the status object, not this key.
			set { if (_SalesOrderLineLotStatusFK != value) { if (_SalesOrderLineLotStatus.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesOrderLineLotStatusFK = value; SendPropertyChanged("SalesOrderLineLotStatusFK"); } }
		}

		[Column(Storage = "_DueDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? DueDate
		{
			get { return _DueDate; }
			set { if (_DueDate != value) { SendPropertyChanging(); _DueDate = value; SendPropertyChanged("DueDate"); } }
		}

		/// <summary>
		/// Decimal(17,5) columns hold up to 12 digits before the decimal point and 5 after it.
		/// </summary>
		[Column(Storage = "_QuantityDue", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? QuantityDue
		{
			get { return _QuantityDue; }
			set { if (_QuantityDue != value) { SendPropertyChanging(); _QuantityDue = value; SendPropertyChanged("QuantityDue"); } }
		}

		[Column(Storage = "_OriginalDueDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? OriginalDueDate
		{
			get { return _OriginalDueDate; }
			set { if (_OriginalDueDate != value) { SendPropertyChanging(); _OriginalDueDate = value; SendPropertyChanged("OriginalDueDate"); } }
		}

		[Column(Storage = "_DateStamp", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? DateStamp
		{
			get { return _DateStamp; }
			set { if (_DateStamp != value) { SendPropertyChanging(); _DateStamp = value; SendPropertyChanged("DateStamp"); } }
		}

		[Column(Storage = "_PromiseDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? PromiseDate
		{
			get { return _PromiseDate; }
			set { if (_PromiseDate != value) { SendPropertyChanging(); _PromiseDate = value; SendPropertyChanged("PromiseDate"); } }
		}

		[Column(Storage = "_QuantityShipped", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? QuantityShipped
		{
			get { return _QuantityShipped; }
			set { if (_QuantityShipped != value) { SendPropertyChanging(); _QuantityShipped = value; SendPropertyChanged("QuantityShipped"); } }
		}

		[Column(Storage = "_ExpectedReleaseDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime ExpectedReleaseDate
		{
			get { return _ExpectedReleaseDate; }
			set { if (_ExpectedReleaseDate != value) { SendPropertyChanging(); _ExpectedReleaseDate = value; SendPropertyChanged("ExpectedReleaseDate"); } }
		}

		[Column(Storage = "_ReleaseDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime ReleaseDate
		{
			get { return _ReleaseDate; }
			set { if (_ReleaseDate != value) { SendPropertyChanging(); _ReleaseDate = value; SendPropertyChanged("ReleaseDate"); } }
		}

		[Column(Storage = "_OriginalQuantity", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? OriginalQuantity
		{
			get { return _OriginalQuantity; }
			set { if (_OriginalQuantity != value) { SendPropertyChanging(); _OriginalQuantity = value; SendPropertyChanged("OriginalQuantity"); } }
		}

		[Column(Storage = "_WorkOrderNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string WorkOrderNumber
		{
			get { return _WorkOrderNumber; }
			set { if (_WorkOrderNumber != value) { SendPropertyChanging(); _WorkOrderNumber = value; SendPropertyChanged("WorkOrderNumber"); } }
		}

		[Column(Storage = "_PurchaseOrderNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string PurchaseOrderNumber
		{
			get { return _PurchaseOrderNumber; }
			set { if (_PurchaseOrderNumber != value) { SendPropertyChanging(); _PurchaseOrderNumber = value; SendPropertyChanged("PurchaseOrderNumber"); } }
		}

		[Column(Storage = "_Notes", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Notes
		{
			get { return _Notes; }
			set { if (_Notes != value) { SendPropertyChanging(); _Notes = value; SendPropertyChanged("Notes"); } }
		}

		[Column(Storage = "_UserDefined", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string UserDefined
		{
			get { return _UserDefined; }
			set { if (_UserDefined != value) { SendPropertyChanging(); _UserDefined = value; SendPropertyChanged("UserDefined"); } }
		}

		[Column(Storage = "_QuantityToFabricate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? QuantityToFabricate
		{
			get { return _QuantityToFabricate; }
			set { if (_QuantityToFabricate != value) { SendPropertyChanging(); _QuantityToFabricate = value; SendPropertyChanged("QuantityToFabricate"); } }
		}

		[Column(Storage = "_QuantityToPull", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal QuantityToPull
		{
			get { return _QuantityToPull; }
			set { if (_QuantityToPull != value) { SendPropertyChanging(); _QuantityToPull = value; SendPropertyChanged("QuantityToPull"); } }
		}

		[Column(Storage = "_PlannedFlag", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool PlannedFlag
		{
			get { return _PlannedFlag; }
			set { if (_PlannedFlag != value) { SendPropertyChanging(); _PlannedFlag = value; SendPropertyChanged("PlannedFlag"); } }
		}

		/// <summary>
		/// Rowversion used as the concurrency token on update and delete. AutoSync.Always reloads
		/// it after every insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// IsForeignKey marks this side as the owner of SalesOrderLineFK, which the setter below
		/// keeps in step with the referenced line.
		/// </summary>
		[Association(Name = "SalesOrderLine_SalesOrderLineLot", Storage = "_SalesOrderLine", ThisKey = "SalesOrderLineFK", OtherKey = "SalesOrderLinePK", IsForeignKey = true)]
		public SalesOrderLine SalesOrderLine
		{
			get { return _SalesOrderLine.Entity; }
			set
			{
				SalesOrderLine previousValue = _SalesOrderLine.Entity;
				// The setter also runs when the value is unchanged but nothing has been loaded or
				// assigned yet. That path marks the reference as assigned, which then blocks the
				// raw FK setter.
				if (previousValue != value || _SalesOrderLine.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is emptied before removal from the old line's collection.
						// So if that removal calls back into this setter, it finds null already,
						// and the guard sees no change.
						_SalesOrderLine.Entity = null;
						previousValue.SalesOrderLineLots.Remove(this);
					}
					_SalesOrderLine.Entity = value;
					if (value != null)
					{
						value.SalesOrderLineLots.Add(this);
						_SalesOrderLineFK = value.SalesOrderLinePK;
					}
					else
					{
						// Setting null detaches the lot, and the foreign key becomes null.
						_SalesOrderLineFK = default(int?);
					}
					// Only the association name is announced, although the foreign-key field also
					// changed.
					SendPropertyChanged("SalesOrderLine");
				}
			}
		}

		[Association(Name = "SalesOrderLineLotStatus_SalesOrderLineLot", Storage = "_SalesOrderLineLotStatus", ThisKey = "SalesOrderLineLotStatusFK", OtherKey = "SalesOrderLineLotStatusPK", IsForeignKey = true)]
		public SalesOrderLineLotStatus SalesOrderLineLotStatus
		{
			get { return _SalesOrderLineLotStatus.Entity; }
			set
			{
				SalesOrderLineLotStatus previousValue = _SalesOrderLineLotStatus.Entity;
				// Same guard as SalesOrderLine: a different status, or a first assignment, runs
				// the body.
				if (previousValue != value || _SalesOrderLineLotStatus.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// Unlike SalesOrderLine, no collection on the status is updated, so only
						// this side's reference and key change.
						_SalesOrderLineLotStatus.Entity = null;
					}
					_SalesOrderLineLotStatus.Entity = value;
					if (value != null)
					{
						// Copies the status key into the field directly, because the
						// SalesOrderLineLotStatusFK setter would throw once the reference is
						// assigned.
						_SalesOrderLineLotStatusFK = value.SalesOrderLineLotStatusPK;
					}
					else
					{
						_SalesOrderLineLotStatusFK = default(int?);
					}
					SendPropertyChanged("SalesOrderLineLotStatus");
				}
			}
		}

		/// <summary>
		/// InvoiceLine, MRPDetail and WorkOrderJob rows each refer to this lot through their own
		/// SalesOrderLineLotFK column.
		/// </summary>
		[Association(Name = "SalesOrderLineLot_InvoiceLine", Storage = "_InvoiceLines", ThisKey = "SalesOrderLineLotPK", OtherKey = "SalesOrderLineLotFK")]
		public EntitySet<InvoiceLine> InvoiceLines
		{
			get { return _InvoiceLines; }
			set { _InvoiceLines.Assign(value); }
		}

		[Association(Name = "SalesOrderLineLot_MRPDetail", Storage = "_MRPDetails", ThisKey = "SalesOrderLineLotPK", OtherKey = "SalesOrderLineLotFK")]
		public EntitySet<MRPDetail> MRPDetails
		{
			get { return _MRPDetails; }
			set { _MRPDetails.Assign(value); }
		}

		[Association(Name = "SalesOrderLineLot_WorkOrderJob", Storage = "_WorkOrderJobs", ThisKey = "SalesOrderLineLotPK", OtherKey = "SalesOrderLineLotFK")]
		public EntitySet<WorkOrderJob> WorkOrderJobs
		{
			get { return _WorkOrderJobs; }
			// Assign replaces the job set, and each job added or removed passes through
			// attach_WorkOrderJobs or detach_WorkOrderJobs.
			set { _WorkOrderJobs.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Fires before any field or reference is written, so a listening tracker can record the
		/// original state.
		/// </summary>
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
		/// Each attach callback raises PropertyChanging on this lot before pointing the child at
		/// it.
		/// </summary>
		private void attach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			entity.SalesOrderLineLot = this;
		}

		/// <summary>
		/// Each detach callback clears the child's SalesOrderLineLot when the child leaves the set.
		/// </summary>
		private void detach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			entity.SalesOrderLineLot = null;
		}

		private void attach_MRPDetails(MRPDetail entity)
		{
			SendPropertyChanging();
			entity.SalesOrderLineLot = this;
		}

		private void detach_MRPDetails(MRPDetail entity)
		{
			SendPropertyChanging();
			entity.SalesOrderLineLot = null;
		}

		private void attach_WorkOrderJobs(WorkOrderJob entity)
		{
			SendPropertyChanging();
			entity.SalesOrderLineLot = this;
		}

		private void detach_WorkOrderJobs(WorkOrderJob entity)
		{
			SendPropertyChanging();
			entity.SalesOrderLineLot = null;
		}

		/// <summary>
		/// The base Id reads and writes SalesOrderLineLotPK, so a write raises that key's
		/// notifications.
		/// </summary>
		public override int Id
		{
			get { return SalesOrderLineLotPK; }
			set { SalesOrderLineLotPK = value; }
		}
	}
}
