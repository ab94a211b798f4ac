/*
 * Each Column-mapped property's setter compares the new value with its backing field and does
 * nothing when they are equal. Otherwise it raises PropertyChanging, stores the value and then
 * raises PropertyChanged with its own name. Bound screens therefore see the old value during the
 * first event and the new one during the second. The unmapped auto-properties (price type, item,
 * the two foreign keys and the lot list) raise no events at all, so changes to them never reach
 * listeners.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Data;
using System.ComponentModel;
using Lorrania.BusinessObjects;


namespace Lorrania.Client.Util
{
    /// <summary>
    /// LINQ to SQL maps only the properties that carry a Column attribute. UpdateCheck.Never keeps
    /// every one of those columns out of the optimistic concurrency comparison when a row is
    /// updated.
    /// </summary>
    [Table(Name = "RFQToSalesOrder")]
    public class RFQToSalesOrder : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance serves every PropertyChanging event, so no allocation happens per
        /// change. Listeners learn from it only that this object is about to change, not which
        /// property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private bool _UseLine;
        private int _LineReferenceNumber;
        private DateTime? _DueDate;
        private decimal _Price;
        private decimal _Quantity;
        private decimal _Delivery;
        private decimal _ExtendedPrice;
        private decimal _Surcharge;

        /// <summary>
        /// These have no Column attribute, so LINQ to SQL ignores them, and assigning them notifies
        /// no one.
        /// </summary>
        public PriceType PriceType { get; set; }
        public Item Item { get; set; }
        public int RequestForQuoteLineFK { get; set; }
        public int RequestForQuoteLineQuantityFK { get; set; }
        public List<SalesOrderLineLot> SOLineLots { get; set; }

        [Column(DbType = "tinyint", UpdateCheck = UpdateCheck.Never)]
        public bool UseLine
        {
            get
            {
                return this._UseLine;
            }
            set
            {
                // The equality guard means assigning the current value raises no events. A binding
                // writing back an unchanged value therefore triggers nothing.
                if (this._UseLine != value)
                {
                    this.SendPropertyChanging();
                    this._UseLine = value;
                    this.SendPropertyChanged("UseLine");
                }
            }
        }

        [Column(DbType = "int", UpdateCheck = UpdateCheck.Never)]
        public int LineReferenceNumber
        {
            get
            {
                return this._LineReferenceNumber;
            }
            set
            {
                if (this._LineReferenceNumber != value)
                {
                    this.SendPropertyChanging();
                    this._LineReferenceNumber = value;
                    this.SendPropertyChanged("LineReferenceNumber");
                }
            }
        }

        [Column(DbType = "date", UpdateCheck = UpdateCheck.Never)]
        public DateTime? DueDate
        {
            get
            {
                return this._DueDate;
            }
            set
            {
                // The lifted != on DateTime? treats two nulls as equal and null versus a date as
                // different. So both setting a first date and clearing one raise events, while
                // null assigned over null does not.
                if (this._DueDate != value)
                {
                    this.SendPropertyChanging();
                    this._DueDate = value;
                    this.SendPropertyChanged("DueDate");
                }
            }
        }

        [Column(DbType = "money", UpdateCheck = UpdateCheck.Never)]
        public decimal Price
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
        /// The column keeps two decimal places, but the property holds whatever decimal it is
        /// given, so the in-memory value can carry more digits than the column stores.
        /// </summary>
        [Column(DbType = "decimal(18,2)", UpdateCheck = UpdateCheck.Never)]
        public decimal Quantity
        {
            get
            {
                return this._Quantity;
            }
            set
            {
                if (this._Quantity != value)
                {
                    this.SendPropertyChanging();
                    this._Quantity = value;
                    this.SendPropertyChanged("Quantity");
                }
            }
        }

        [Column(DbType = "decimal(18,2)", UpdateCheck = UpdateCheck.Never)]
        public decimal Delivery
        {
            get
            {
                return this._Delivery;
            }
            set
            {
                if (this._Delivery != value)
                {
                    this.SendPropertyChanging();
                    this._Delivery = value;
                    this.SendPropertyChanged("Delivery");
                }
            }
        }

        /// <summary>
        /// Nothing in this type computes this from Price, Quantity or Surcharge. It changes only
        /// when assigned directly.
        /// </summary>
        [Column(DbType = "money", UpdateCheck = UpdateCheck.Never)]
        public decimal ExtendedPrice
        {
            get
            {
                return this._ExtendedPrice;
            }
            set
            {
                if (this._ExtendedPrice != value)
                {
                    this.SendPropertyChanging();
                    this._ExtendedPrice = value;
                    this.SendPropertyChanged("ExtendedPrice");
                }
            }
        }

        [Column(DbType = "money", UpdateCheck = UpdateCheck.Never)]
        public decimal Surcharge
        {
            get
            {
                return this._Surcharge;
            }
            set
            {
                if (this._Surcharge != value)
                {
                    this.SendPropertyChanging();
                    this._Surcharge = value;
                    this.SendPropertyChanged("Surcharge");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips raising when no handler is attached. Being virtual, the method lets
        /// a subclass change how the event is raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A fresh args object carries the property name, so a binding refreshes only the matching
        /// property.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The override carries no Column attribute, so it is unmapped here and its setter raises
        /// no change events.
        /// </summary>
        public override int Id { get; set; }
    }
}
