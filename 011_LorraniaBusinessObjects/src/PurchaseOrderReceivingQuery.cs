/*
 * Maps rows of dbo.PurchaseOrderReceivingQuery for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.PurchaseOrderReceivingQuery")]
	public partial class PurchaseOrderReceivingQuery : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PurchaseOrderReceivingQueryPK;
		private Binary _LastAccess;

		public PurchaseOrderReceivingQuery()
		{
		}

		[Column(Storage = "_PurchaseOrderReceivingQueryPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int PurchaseOrderReceivingQueryPK
		{
			get { return _PurchaseOrderReceivingQueryPK; }
			set { if (_PurchaseOrderReceivingQueryPK != value) { SendPropertyChanging(); _PurchaseOrderReceivingQueryPK = value; SendPropertyChanged("PurchaseOrderReceivingQueryPK"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		public int? ItemId { get; set; }
		public int? PurchaseOrderId { get; set; }
		public int? SupplierId { get; set; }
		public decimal? QuantityToReceive { get; set; }
		public bool Receive { get; set; }
		public decimal? QuantityOrdered { get; set; }
		public decimal? OriginalQuantityReceived { get; set; }
		public decimal QuantityReceived { get; set; }
		public int? PurchaseOrderLineId { get; set; }
		public string LotNumber { get; set; }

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

		public override int Id
		{
			get { return PurchaseOrderReceivingQueryPK; }
			set { PurchaseOrderReceivingQueryPK = value; }
		}
	}
}
