/*
 * One row of the purchase-order receiving query (open lines to receive), read by
 * PurchaseOrderReceivingQueryDao like the other query rows; no table of its own.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	public partial class PurchaseOrderReceivingQuery : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One empty-name args instance is shared, so raising PropertyChanging allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PurchaseOrderReceivingQueryPK;

		public PurchaseOrderReceivingQuery()
		{
		}

		/// <summary>
		/// Only this key's setter raises change events. The auto-properties below change silently,
		/// so listeners bound to this object see no update when those properties are set.
		/// </summary>
		public int PurchaseOrderReceivingQueryPK
		{
			get { return _PurchaseOrderReceivingQueryPK; }
			set { if (_PurchaseOrderReceivingQueryPK != value) { SendPropertyChanging(); _PurchaseOrderReceivingQueryPK = value; SendPropertyChanged("PurchaseOrderReceivingQueryPK"); } }
		}

		/// <summary>
		/// The nullable ids, quantities, price and date can hold null when no value is given.
		/// Receive and QuantityReceived are not nullable, so they start at false and 0.
		/// </summary>
		public int? ItemId { get; set; }
		public int? PurchaseOrderId { get; set; }
		public int? SupplierId { get; set; }
		public decimal? QuantityToReceive { get; set; }
		public bool Receive { get; set; }
		public decimal? QuantityOrdered { get; set; }
		public decimal? OriginalQuantityReceived { get; set; }
		/// <summary>
		/// QuantityReceived cannot be null, unlike OriginalQuantityReceived beside it.
		/// </summary>
		public decimal QuantityReceived { get; set; }
		public int? PurchaseOrderLineId { get; set; }
		public string LotNumber { get; set; }
		public string PartNumberExtend { get; set; }
		public string Description { get; set; }
		public string Revision { get; set; }
		public decimal? Price { get; set; }
		public int? PurchaseOrderNumber { get; set; }
		public DateTime? RequiredDate { get; set; }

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
		/// Id forwards to the key, so writing Id raises the same notifications as writing
		/// PurchaseOrderReceivingQueryPK.
		/// </summary>
		public override int Id
		{
			get { return PurchaseOrderReceivingQueryPK; }
			set { PurchaseOrderReceivingQueryPK = value; }
		}
	}
}
