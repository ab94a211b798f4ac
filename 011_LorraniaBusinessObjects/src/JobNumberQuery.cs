/*
 * Holds one row of job-number lookup results, with customer, item, sales-order and quantity
 * fields, and tells listeners about each change. Every public property follows one pattern. Its
 * setter compares the new value with the backing field. Only when they differ does it raise
 * PropertyChanging, store the value, then raise PropertyChanged with the property's name. Both
 * events go through the two protected Send methods, so a subclass can override them to change how
 * every property reports. Id is the one property outside the pattern.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using Lorrania.BusinessObjects.Enums;
namespace Lorrania.BusinessObjects
{
    public class JobNumberQuery : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Each nullable field starts null, meaning not filled in; _Selected starts false because a
        /// bool cannot be null.
        /// </summary>
        private int? _CustomerId;
        private int? _ItemId;
        private int? _JobNumber;
        private int? _RouterId;
        private int? _SalesOrderId;
        private int? _SalesOrderLineId;
        private int? _SalesOrderLineLotId;
        private decimal? _QuantityDemand;
        private decimal? _QuantityDue;
        private decimal? _QuantityOnHand;
        private decimal? _QuantityShipped;
        private decimal? _QuantityToFabricate;
        private decimal? _QuantityWIP;
        private DateTime? _DueDate;
        private WorkOrderAddTypeEnum? _WorkOrderAddType;
        private bool _Selected;
        private String _Customer;
        private String _ItemDescription;
        private String _ItemType;
        private String _PartNumber;
        private String _PurchaseOrderNumber;
        private String _Revision;
        private String _SalesOrderLineLotStatus;
        private String _WorkOrderNumber;
        /// <summary>
        /// The != test uses lifted nullable comparison: null against 5 counts as different, and
        /// null against null counts as equal. So assigning null to a property that is already null
        /// raises no events. Changing fires before the store and Changed fires after, so a handler
        /// on PropertyChanging still reads the old value.
        /// </summary>
        public int? CustomerId { get { return _CustomerId; } set { if ((_CustomerId != value)) { this.SendPropertyChanging(); _CustomerId = value; this.SendPropertyChanged("CustomerId"); } } }
        public int? ItemId { get { return _ItemId; } set { if ((_ItemId != value)) { this.SendPropertyChanging(); _ItemId = value; this.SendPropertyChanged("ItemId"); } } }
        public int? JobNumber { get { return _JobNumber; } set { if ((_JobNumber != value)) { this.SendPropertyChanging(); _JobNumber = value; this.SendPropertyChanged("JobNumber"); } } }
        public int? RouterId { get { return _RouterId; } set { if ((_RouterId != value)) { this.SendPropertyChanging(); _RouterId = value; this.SendPropertyChanged("RouterId"); } } }
        public int? SalesOrderId { get { return _SalesOrderId; } set { if ((_SalesOrderId != value)) { this.SendPropertyChanging(); _SalesOrderId = value; this.SendPropertyChanged("SalesOrderId"); } } }
        public int? SalesOrderLineId { get { return _SalesOrderLineId; } set { if ((_SalesOrderLineId != value)) { this.SendPropertyChanging(); _SalesOrderLineId = value; this.SendPropertyChanged("SalesOrderLineId"); } } }
        public int? SalesOrderLineLotId { get { return _SalesOrderLineLotId; } set { if ((_SalesOrderLineLotId != value)) { this.SendPropertyChanging(); _SalesOrderLineLotId = value; this.SendPropertyChanged("SalesOrderLineLotId"); } } }
        public decimal? QuantityDemand { get { return _QuantityDemand; } set { if ((_QuantityDemand != value)) { this.SendPropertyChanging(); _QuantityDemand = value; this.SendPropertyChanged("QuantityDemand"); } } }
        public decimal? QuantityDue { get { return _QuantityDue; } set { if ((_QuantityDue != value)) { this.SendPropertyChanging(); _QuantityDue = value; this.SendPropertyChanged("QuantityDue"); } } }
        public decimal? QuantityOnHand { get { return _QuantityOnHand; } set { if ((_QuantityOnHand != value)) { this.SendPropertyChanging(); _QuantityOnHand = value; this.SendPropertyChanged("QuantityOnHand"); } } }
        public decimal? QuantityShipped { get { return _QuantityShipped; } set { if ((_QuantityShipped != value)) { this.SendPropertyChanging(); _QuantityShipped = value; this.SendPropertyChanged("QuantityShipped"); } } }
        public decimal? QuantityToFabricate { get { return _QuantityToFabricate; } set { if ((_QuantityToFabricate != value)) { this.SendPropertyChanging(); _QuantityToFabricate = value; this.SendPropertyChanged("QuantityToFabricate"); } } }
        public decimal? QuantityWIP { get { return _QuantityWIP; } set { if ((_QuantityWIP != value)) { this.SendPropertyChanging(); _QuantityWIP = value; this.SendPropertyChanged("QuantityWIP"); } } }
        public DateTime? DueDate { get { return _DueDate; } set { if ((_DueDate != value)) { this.SendPropertyChanging(); _DueDate = value; this.SendPropertyChanged("DueDate"); } } }
        public WorkOrderAddTypeEnum? WorkOrderAddType { get { return _WorkOrderAddType; } set { if ((_WorkOrderAddType != value)) { this.SendPropertyChanging(); _WorkOrderAddType = value; this.SendPropertyChanged("WorkOrderAddType"); } } }
        /// <summary>
        /// Selected holds a plain bool, so it is never null; as with the others, setting it to its
        /// current value raises nothing.
        /// </summary>
        public bool Selected { get { return _Selected; } set { if ((_Selected != value)) { this.SendPropertyChanging(); _Selected = value; this.SendPropertyChanged("Selected"); } } }
        /// <summary>
        /// String != compares text by value, so assigning an equal but separate string raises
        /// nothing, while an empty string and null count as different.
        /// </summary>
        public String Customer { get { return _Customer; } set { if ((_Customer != value)) { this.SendPropertyChanging(); _Customer = value; this.SendPropertyChanged("Customer"); } } }
        public String ItemDescription { get { return _ItemDescription; } set { if ((_ItemDescription != value)) { this.SendPropertyChanging(); _ItemDescription = value; this.SendPropertyChanged("ItemDescription"); } } }
        public String ItemType { get { return _ItemType; } set { if ((_ItemType != value)) { this.SendPropertyChanging(); _ItemType = value; this.SendPropertyChanged("ItemType"); } } }
        public String PartNumber { get { return _PartNumber; } set { if ((_PartNumber != value)) { this.SendPropertyChanging(); _PartNumber = value; this.SendPropertyChanged("PartNumber"); } } }
        public String PurchaseOrderNumber { get { return _PurchaseOrderNumber; } set { if ((_PurchaseOrderNumber != value)) { this.SendPropertyChanging(); _PurchaseOrderNumber = value; this.SendPropertyChanged("PurchaseOrderNumber"); } } }
        public String Revision { get { return _Revision; } set { if ((_Revision != value)) { this.SendPropertyChanging(); _Revision = value; this.SendPropertyChanged("Revision"); } } }
        public String SalesOrderLineLotStatus { get { return _SalesOrderLineLotStatus; } set { if ((_SalesOrderLineLotStatus != value)) { this.SendPropertyChanging(); _SalesOrderLineLotStatus = value; this.SendPropertyChanged("SalesOrderLineLotStatus"); } } }
        public String WorkOrderNumber { get { return _WorkOrderNumber; } set { if ((_WorkOrderNumber != value)) { this.SendPropertyChanging(); _WorkOrderNumber = value; this.SendPropertyChanged("WorkOrderNumber"); } } }
        /// <summary>
        /// Both events stay null until a handler subscribes, which is why the Send methods test
        /// them before raising.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanging with a shared argument whose property name is empty, so handlers
        /// learn that some property is about to change but not which one.
        /// </summary>
        protected virtual void SendPropertyChanging() 
        {
            if ((this.PropertyChanging != null)) 
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// One instance serves every object and every property; it can be shared because the empty
        /// name it carries never changes. Static setup runs before any instance exists, so it is
        /// ready even though it is declared after its first use.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        /// <summary>
        /// Builds a new argument on each call, carrying the exact name the setter passes, so
        /// handlers that filter by name see the property that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName) 
        {
            if ((this.PropertyChanged != null)) 
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Id is a plain auto-property, so setting it raises neither event and bindings watching Id
        /// will not refresh.
        /// </summary>
        public override int Id { get; set; }
    }
}
