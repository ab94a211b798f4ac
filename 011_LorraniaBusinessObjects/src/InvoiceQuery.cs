/*
 * Holds one row of an invoice query as plain fields, with property setters that notify listeners
 * before and after a value changes. Each setter compares the new value with the stored one and,
 * only when they differ, raises PropertyChanging, stores the value, then raises PropertyChanged
 * with the property's name. Both events go through two protected virtual helpers that every setter
 * shares, so overriding them changes notification for all properties at once.
 * ItemInventoryLocation and Id are stored without any notification.
 */
using System;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
    public class InvoiceQuery : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance serves every PropertyChanging raise, so handlers always receive an
        /// empty property name and cannot tell which property is about to change; the instance is
        /// never modified.
        /// </summary>
        static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        /// <summary>
        /// Backing fields start at their defaults: null for the nullable numbers, dates and
        /// strings, 0 for SalesOrderNumber and false for ShipOut.
        /// </summary>
        private int? _SalesOrderId;
        private int? _SalesOrderLineId;
        private int? _SalesOrderLineLotId;
        private int? _ItemId;
        private int? _CustomerId;
        private string _PartNumber;
        private string _PartNumberExtend;
        private int _SalesOrderNumber;
        private string _PurchaseOrderNumber;
        private int? _JobNumber;
        private decimal? _QuantityOrdered;
        private decimal? _QuantityShipped;
        private decimal? _OriginalQuantityShipped;
        private decimal? _QuantityDue;
        private decimal? _QuantityOnHand;
        private decimal? _QuantityBackordered;
        private decimal? _OriginalQuantityBackordered;
        private decimal? _QuantityToShip;
        private decimal? _Price;
        private DateTime? _DueDate;
        private bool _ShipOut;
        private string _Revision;

        private string _ShippingAddressName;
        
        /// <summary>
        /// Set only through its property, which raises no change events.
        /// </summary>
        private ItemInventoryLocation _ItemInventoryLocation;

        /// <summary>
        /// Lifted != on int? treats two nulls as equal, so assigning null over null raises nothing,
        /// while going from null to 0 or from 0 to null counts as a change and raises both events.
        /// </summary>
        public int? SalesOrderId
        {
            get 
            { 
                return this._SalesOrderId; 
            }
            set 
            {
                if (this._SalesOrderId != value)
                {
                    // Raising PropertyChanging before the assignment lets handlers still read the
                    // old value; the order of changing, store, changed is the same in every
                    // setter.
                    this.SendPropertyChanging();
                    this._SalesOrderId = value;
                    // The name passed here must match the property name exactly, because it is the
                    // only way PropertyChanged handlers learn what changed.
                    this.SendPropertyChanged("SalesOrderId");
                }
            }
        }

        /// <summary>
        /// SalesOrderLineId and SalesOrderLineLotId are independent nullable keys; setting one
        /// never clears or checks the other.
        /// </summary>
        public int? SalesOrderLineId
        {
            get 
            { 
                return this._SalesOrderLineId; 
            }
            set 
            {
                if (this._SalesOrderLineId != value)
                {
                    this.SendPropertyChanging();
                    this._SalesOrderLineId = value;
                    this.SendPropertyChanged("SalesOrderLineId");
                }
            }
        }

        public int? SalesOrderLineLotId
        {
            get 
            { 
                return this._SalesOrderLineLotId; 
            }
            set 
            {
                if (this._SalesOrderLineLotId != value)
                {
                    this.SendPropertyChanging();
                    this._SalesOrderLineLotId = value;
                    this.SendPropertyChanged("SalesOrderLineLotId");
                }
            }
        }

        /// <summary>
        /// ItemId and CustomerId accept any int value, including zero or negatives; no range check
        /// is made.
        /// </summary>
        public int? ItemId
        {
            get 
            { 
                return this._ItemId; 
            }
            set 
            {
                if (this._ItemId != value)
                {
                    this.SendPropertyChanging();
                    this._ItemId = value;
                    this.SendPropertyChanged("ItemId");
                }
            }
        }

        public int? CustomerId
        {
            get 
            { 
                return this._CustomerId; 
            }
            set 
            {
                if (this._CustomerId != value)
                {
                    this.SendPropertyChanging();
                    this._CustomerId = value;
                    this.SendPropertyChanged("CustomerId");
                }
            }
        }

        /// <summary>
        /// String != compares content rather than reference, so assigning an equal string from
        /// another source raises no events, while a change of case does.
        /// </summary>
        public string Revision
        {
            get 
            { 
                return this._Revision; 
            }
            set 
            {
                if (this._Revision != value)
                {
                    this.SendPropertyChanging();
                    this._Revision = value;
                    this.SendPropertyChanged("Revision");
                }
            }
        }

        /// <summary>
        /// PartNumber and PartNumberExtend are stored separately; neither setter builds or trims
        /// one from the other.
        /// </summary>
        public string PartNumber
        {
            get 
            { 
                return this._PartNumber; 
            }
            set 
            {
                if (this._PartNumber != value)
                {
                    this.SendPropertyChanging();
                    this._PartNumber = value;
                    this.SendPropertyChanged("PartNumber");
                }
            }
        }

        public string PartNumberExtend
        {
            get 
            { 
                return this._PartNumberExtend; 
            }
            set 
            {
                if (this._PartNumberExtend != value)
                {
                    this.SendPropertyChanging();
                    this._PartNumberExtend = value;
                    this.SendPropertyChanged("PartNumberExtend");
                }
            }
        }

        /// <summary>
        /// SalesOrderNumber is a plain int, so it can never be null and reads 0 until assigned.
        /// </summary>
        public int SalesOrderNumber
        {
            get 
            { 
                return this._SalesOrderNumber; 
            }
            set 
            {
                if (this._SalesOrderNumber != value)
                {
                    this.SendPropertyChanging();
                    this._SalesOrderNumber = value;
                    this.SendPropertyChanged("SalesOrderNumber");
                }
            }
        }

        /// <summary>
        /// PurchaseOrderNumber is a string while SalesOrderNumber and JobNumber are numbers, so
        /// leading zeros are kept only here.
        /// </summary>
        public string PurchaseOrderNumber
        {
            get 
            { 
                return this._PurchaseOrderNumber; 
            }
            set 
            {
                if (this._PurchaseOrderNumber != value)
                {
                    this.SendPropertyChanging();
                    this._PurchaseOrderNumber = value;
                    this.SendPropertyChanged("PurchaseOrderNumber");
                }
            }
        }

        public int? JobNumber
        {
            get 
            { 
                return this._JobNumber; 
            }
            set 
            {
                if (this._JobNumber != value)
                {
                    this.SendPropertyChanging();
                    this._JobNumber = value;
                    this.SendPropertyChanged("JobNumber");
                }
            }
        }

        /// <summary>
        /// Decimal equality ignores trailing zeros, so replacing 5.0 with 5.00 raises no events and
        /// keeps the stored 5.0 with its original scale.
        /// </summary>
        public decimal? QuantityOrdered
        {
            get 
            { 
                return this._QuantityOrdered; 
            }
            set 
            {
                if (this._QuantityOrdered != value)
                {
                    this.SendPropertyChanging();
                    this._QuantityOrdered = value;
                    this.SendPropertyChanged("QuantityOrdered");
                }
            }
        }

        public decimal? QuantityShipped
        {
            get 
            { 
                return this._QuantityShipped; 
            }
            set 
            {
                if (this._QuantityShipped != value)
                {
                    this.SendPropertyChanging();
                    this._QuantityShipped = value;
                    this.SendPropertyChanged("QuantityShipped");
                }
            }
        }

        /// <summary>
        /// OriginalQuantityShipped is stored separately from QuantityShipped; no setter here
        /// updates one from the other, so callers must keep them in step.
        /// </summary>
        public decimal? OriginalQuantityShipped
        {
            get 
            { 
                return this._OriginalQuantityShipped; 
            }
            set 
            {
                if (this._OriginalQuantityShipped != value)
                {
                    this.SendPropertyChanging();
                    this._OriginalQuantityShipped = value;
                    this.SendPropertyChanged("OriginalQuantityShipped");
                }
            }
        }

        public decimal? QuantityDue
        {
            get 
            { 
                return this._QuantityDue; 
            }
            set 
            {
                if (this._QuantityDue != value)
                {
                    this.SendPropertyChanging();
                    this._QuantityDue = value;
                    this.SendPropertyChanged("QuantityDue");
                }
            }
        }

        public decimal? QuantityOnHand
        {
            get 
            { 
                return this._QuantityOnHand; 
            }
            set 
            {
                if (this._QuantityOnHand != value)
                {
                    this.SendPropertyChanging();
                    this._QuantityOnHand = value;
                    this.SendPropertyChanged("QuantityOnHand");
                }
            }
        }

        public decimal? QuantityBackordered
        {
            get 
            { 
                return this._QuantityBackordered; 
            }
            set 
            {
                if (this._QuantityBackordered != value)
                {
                    this.SendPropertyChanging();
                    this._QuantityBackordered = value;
                    this.SendPropertyChanged("QuantityBackordered");
                }
            }
        }

        /// <summary>
        /// As with the shipped pair, OriginalQuantityBackordered and QuantityBackordered are
        /// independent fields with no link in this class.
        /// </summary>
        public decimal? OriginalQuantityBackordered
        {
            get 
            { 
                return this._OriginalQuantityBackordered; 
            }
            set 
            {
                if (this._OriginalQuantityBackordered != value)
                {
                    this.SendPropertyChanging();
                    this._OriginalQuantityBackordered = value;
                    this.SendPropertyChanged("OriginalQuantityBackordered");
                }
            }
        }

        /// <summary>
        /// QuantityToShip is not derived from the due, on-hand or backordered quantities; it holds
        /// whatever value a caller assigns.
        /// </summary>
        public decimal? QuantityToShip
        {
            get
            {
                return this._QuantityToShip;
            }
            set
            {
                if (this._QuantityToShip != value)
                {
                    this.SendPropertyChanging();
                    this._QuantityToShip = value;
                    this.SendPropertyChanged("QuantityToShip");
                }
            }
        }

        /// <summary>
        /// Price is stored as given; null stays null and is not turned into zero here.
        /// </summary>
        public decimal? Price
        {
            get 
            { 
                return this._Price; 
            }
            set 
            {
                if (this._Price != value)
                {
                    this.SendPropertyChanging();
                    this._Price = value;
                    this.SendPropertyChanged("Price");
                }
            }
        }

        /// <summary>
        /// DateTime? comparison uses ticks only, so a value that differs just in DateTimeKind
        /// counts as equal and raises nothing.
        /// </summary>
        public DateTime? DueDate
        {
            get 
            { 
                return this._DueDate; 
            }
            set 
            {
                if (this._DueDate != value)
                {
                    this.SendPropertyChanging();
                    this._DueDate = value;
                    this.SendPropertyChanged("DueDate");
                }
            }
        }

        /// <summary>
        /// ShipOut is a plain bool starting at false; each real flip raises both events, while
        /// reassigning the same value raises none.
        /// </summary>
        public bool ShipOut
        {
            get 
            { 
                return this._ShipOut; 
            }
            set 
            {
                if (this._ShipOut != value)
                {
                    this.SendPropertyChanging();
                    this._ShipOut = value;
                    this.SendPropertyChanged("ShipOut");
                }
            }
        }

        /// <summary>
        /// ShippingAddressName is a free string with no link to any address record in this class.
        /// </summary>
        public string ShippingAddressName
        {
            get
            {
                return this._ShippingAddressName;
            }
            set
            {
                if (this._ShippingAddressName != value)
                {
                    this.SendPropertyChanging();
                    this._ShippingAddressName = value;
                    this.SendPropertyChanged("ShippingAddressName");
                }
            }
        }

        /// <summary>
        /// Unlike the other properties, this setter assigns without comparing or raising events, so
        /// listeners never hear of a new location.
        /// </summary>
        public ItemInventoryLocation ItemInventoryLocation
        {
            get
            {
                return _ItemInventoryLocation;
            }
            set
            {
                this._ItemInventoryLocation = value;
            }
        }

        #region INotifyPropertyChanging Members

        /// <summary>
        /// Raised with the shared empty-name arguments before a value changes; a handler added here
        /// sees the coming change of every property through this one event.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised after the new value is stored, carrying the name given to SendPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Property Change Code

        /// <summary>
        /// Does nothing when no handler is attached; an override replaces the notice for every
        /// setter, because all of them call this method.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Creates new event arguments on each call, carrying the name the calling setter passes;
        /// with no handlers it returns without allocating.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Base Overrides

        /// <summary>
        /// Id is an auto-property override with no comparison or events, so changing it never
        /// reaches PropertyChanging or PropertyChanged.
        /// </summary>
        public override int Id
        {
            get;
            set;
        }

        #endregion

    }
}
