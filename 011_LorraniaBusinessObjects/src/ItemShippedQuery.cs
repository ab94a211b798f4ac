/*
 * Holds one row of shipped-item results, with part, invoice, job, quantity and date fields, and
 * reports every change to listeners. Each setter raises PropertyChanging, stores the value and
 * raises PropertyChanged with its name. It does this only when the new value differs from the
 * stored one. Id alone raises nothing.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using Lorrania.BusinessObjects.Enums;
namespace Lorrania.BusinessObjects
{
    public class ItemShippedQuery : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private int? _LineReferenceNumber;
        private String _PartNumber;
        private String _PartNumberExtend;
        private String _Revision;
        private int? _InvoiceNumber;
        private String _InvoiceStatusDescription;
        private int? _JobNumber;
        private decimal? _QuantityOrdered;
        private decimal? _QuantityShipped;
        private DateTime? _ShipDate;
        private DateTime? _PostedDate;
        /// <summary>
        /// Nullable != is lifted: null and a number differ while two nulls are equal, so clearing
        /// an already empty field is silent.
        /// </summary>
        public int? LineReferenceNumber { get { return _LineReferenceNumber; } set { if ((_LineReferenceNumber != value)) { this.SendPropertyChanging(); _LineReferenceNumber = value; this.SendPropertyChanged("LineReferenceNumber"); } } }
        /// <summary>
        /// Strings compare by text, so an equal string raises nothing, while null and an empty
        /// string count as different.
        /// </summary>
        public String PartNumber { get { return _PartNumber; } set { if ((_PartNumber != value)) { this.SendPropertyChanging(); _PartNumber = value; this.SendPropertyChanged("PartNumber"); } } }
        public String PartNumberExtend { get { return _PartNumberExtend; } set { if ((_PartNumberExtend != value)) { this.SendPropertyChanging(); _PartNumberExtend = value; this.SendPropertyChanged("PartNumberExtend"); } } }
        public String Revision { get { return _Revision; } set { if ((_Revision != value)) { this.SendPropertyChanging(); _Revision = value; this.SendPropertyChanged("Revision"); } } }
        public int? InvoiceNumber { get { return _InvoiceNumber; } set { if ((_InvoiceNumber != value)) { this.SendPropertyChanging(); _InvoiceNumber = value; this.SendPropertyChanged("InvoiceNumber"); } } }
        public String InvoiceStatusDescription { get { return _InvoiceStatusDescription; } set { if ((_InvoiceStatusDescription != value)) { this.SendPropertyChanging(); _InvoiceStatusDescription = value; this.SendPropertyChanged("InvoiceStatusDescription"); } } }
        public int? JobNumber { get { return _JobNumber; } set { if ((_JobNumber != value)) { this.SendPropertyChanging(); _JobNumber = value; this.SendPropertyChanged("JobNumber"); } } }
        public decimal? QuantityOrdered { get { return _QuantityOrdered; } set { if ((_QuantityOrdered != value)) { this.SendPropertyChanging(); _QuantityOrdered = value; this.SendPropertyChanged("QuantityOrdered"); } } }
        public decimal? QuantityShipped { get { return _QuantityShipped; } set { if ((_QuantityShipped != value)) { this.SendPropertyChanging(); _QuantityShipped = value; this.SendPropertyChanged("QuantityShipped"); } } }
        public DateTime? ShipDate { get { return _ShipDate; } set { if ((_ShipDate != value)) { this.SendPropertyChanging(); _ShipDate = value; this.SendPropertyChanged("ShipDate"); } } }
        public DateTime? PostedDate { get { return _PostedDate; } set { if ((_PostedDate != value)) { this.SendPropertyChanging(); _PostedDate = value; this.SendPropertyChanged("PostedDate"); } } }
        /// <summary>
        /// Both events stay null until a handler subscribes; the Send methods check for that before
        /// raising.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Passes a shared argument with an empty property name, so handlers cannot tell which
        /// property is about to change, though the old value is still readable at this point.
        /// </summary>
        protected virtual void SendPropertyChanging() 
        {
            if ((this.PropertyChanging != null)) 
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Shared by every instance since its empty name never changes; static setup finishes
        /// before any object is built.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        /// <summary>
        /// Creates fresh arguments on each call, carrying the name the setter passes.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName) 
        {
            if ((this.PropertyChanged != null)) 
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Plain auto-property: setting Id raises neither event.
        /// </summary>
        public override int Id { get; set; }
    }
}
