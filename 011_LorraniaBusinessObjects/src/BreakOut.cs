/*
 * Holds one price break-out row: order number, party flag, quantity, price, commodity price and
 * percentage, markup, sell price and MSRP. Every setter follows one pattern: it compares the new
 * value with the stored field and, only if they differ, raises PropertyChanging, writes the field,
 * then raises PropertyChanged with the property's name. A change-tracking listener, such as a LINQ
 * to SQL data context, can therefore record the old state before the write and react after it.
 * Nothing is computed here; the values relate only through whoever sets them.
 */
using System.ComponentModel;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.BusinessObjects
{
    public class BreakOut : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name serves every PropertyChanging call, so
        /// nothing is allocated per change, but listeners cannot tell from it which property is
        /// about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int _orderNumber;
        private bool _partyBreakOut;
        /// <summary>
        /// Nullable decimals: null means no value was set, which is distinct from zero.
        /// </summary>
        private decimal? _quantity;
        private decimal? _price;
        private decimal? _commodityPrice;
        private decimal? _commodityPercentage;
        private decimal? _markupPercentage;
        private decimal? _sellPrice;
        private decimal? _msrp;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A new row starts at OrderNumber 0, PartyBreakOut false and every decimal null, and
        /// raises no events.
        /// </summary>
        public BreakOut()
        {
        }

        public int OrderNumber
        {
            get { return _orderNumber; }
            set
            {
                if (_orderNumber != value)
                {
                    // Changing must come before the write so a listener still sees the old value;
                    // Changed follows once the new one is in place.
                    SendPropertyChanging();
                    _orderNumber = value;
                    SendPropertyChanged("OrderNumber");
                }
            }
        }

        public bool PartyBreakOut
        {
            get { return _partyBreakOut; }
            set
            {
                if (_partyBreakOut != value)
                {
                    SendPropertyChanging();
                    _partyBreakOut = value;
                    SendPropertyChanged("PartyBreakOut");
                }
            }
        }

        public decimal? Quantity
        {
            get { return _quantity; }
            set
            {
                // Lifted comparison: null to null counts as equal and raises nothing, while null
                // to 0 or 0 to null differs and raises both events.
                if (_quantity != value)
                {
                    SendPropertyChanging();
                    _quantity = value;
                    SendPropertyChanged("Quantity");
                }
            }
        }

        public decimal? Price
        {
            get { return _price; }
            set
            {
                if (_price != value)
                {
                    SendPropertyChanging();
                    _price = value;
                    SendPropertyChanged("Price");
                }
            }
        }

        public decimal? CommodityPrice
        {
            get { return _commodityPrice; }
            set
            {
                if (_commodityPrice != value)
                {
                    SendPropertyChanging();
                    _commodityPrice = value;
                    SendPropertyChanged("CommodityPrice");
                }
            }
        }

        public decimal? CommodityPercentage
        {
            get { return _commodityPercentage; }
            set
            {
                if (_commodityPercentage != value)
                {
                    SendPropertyChanging();
                    _commodityPercentage = value;
                    SendPropertyChanged("CommodityPercentage");
                }
            }
        }

        public decimal? MarkupPercentage
        {
            get { return _markupPercentage; }
            set
            {
                if (_markupPercentage != value)
                {
                    SendPropertyChanging();
                    _markupPercentage = value;
                    SendPropertyChanged("MarkupPercentage");
                }
            }
        }

        public decimal? SellPrice
        {
            get { return _sellPrice; }
            set
            {
                if (_sellPrice != value)
                {
                    SendPropertyChanging();
                    _sellPrice = value;
                    SendPropertyChanged("SellPrice");
                }
            }
        }

        public decimal? MSRP
        {
            get { return _msrp; }
            set
            {
                if (_msrp != value)
                {
                    SendPropertyChanging();
                    _msrp = value;
                    SendPropertyChanged("MSRP");
                }
            }
        }

        /// <summary>
        /// Raising only when a handler is attached avoids invoking a null delegate; virtual so a
        /// derived class can add to or replace the notification.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Each call builds fresh event args from the literal name passed by the setter, so
        /// renaming a property means updating that string too.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
