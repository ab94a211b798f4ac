/*
 * Holds one search row for work orders awaiting quality control: a work order number, a status,
 * and optional sales order line and purchase receiving line numbers. Every setter takes the same
 * path. It compares the new value with the stored one, and only when they differ does it raise
 * PropertyChanging, store the value, then raise PropertyChanged with the property's name. With no
 * subscribers, the setters just store the value. The four link numbers are nullable, so an unset
 * link stays null rather than zero.
 */
namespace Lorrania.BusinessObjects {
    using System.Data.Linq.Mapping;
    using System.Data.Linq;
    using System;
    using System.ComponentModel;


	/// <summary>
	///     This class represents the entity
	/// </summary>
	public class AddQCSearch : INotifyPropertyChanging, INotifyPropertyChanged {
	
		/// <summary>
		///     There are no comments for WorkOrderNumber in the schema.
		/// </summary>
		
		private string _WorkOrderNumber;
		
		/// <summary>
		///     There are no comments for Status in the schema.
		/// </summary>
		
		private string _Status;
		
		/// <summary>
		///     There are no comments for SalesOrderNumber in the schema.
		/// </summary>
		
		private System.Nullable<int> _SalesOrderNumber;
		
		/// <summary>
		///     There are no comments for SalesOrderLineNumber in the schema.
		/// </summary>
		
		private System.Nullable<int> _SalesOrderLineNumber;
		
		/// <summary>
		///     There are no comments for PurchaseOrderReceivingNumber in the schema.
		/// </summary>
		
		private System.Nullable<int> _PurchaseOrderReceivingNumber;
		
		/// <summary>
		///     There are no comments for PurchaseOrderReceivingLineNumber in the schema.
		/// </summary>
		
		private System.Nullable<int> _PurchaseOrderReceivingLineNumber;
    
    	  /// <summary>
    	  /// Every instance and every property share this object, so PropertyChanging is always
    	  /// raised with an empty property name, and a listener cannot tell from it which property
    	  /// is about to change.
    	  /// </summary>
    	  private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		public AddQCSearch() {
		}

		/// <summary />
		public event PropertyChangingEventHandler PropertyChanging;
		
        /// <summary />
        public event PropertyChangedEventHandler PropertyChanged;
        
		

        /// <summary />
		protected virtual void SendPropertyChanging() {
            // With no subscribers the event field is null, so this check lets the setters run
            // without listeners.
            if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
        }
        }
		
        /// <summary />
        protected virtual void SendPropertyChanged(String propertyName) {
            if ((this.PropertyChanged != null)) {
                // Each call gets a new argument object carrying the property name, unlike the
                // shared one used for PropertyChanging.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
        }
		
		/// <summary />
		public string WorkOrderNumber {
			get {
				return this._WorkOrderNumber;
			}
			set {
				// String != compares contents, so assigning an equal string from another source
				// raises no events.
				if ((this._WorkOrderNumber != value)) {
					// Changing runs before the field is written and Changed runs after, so
					// listeners see the old value first and the new one second.
					this.SendPropertyChanging();
					this._WorkOrderNumber = value;
					this.SendPropertyChanged("WorkOrderNumber");
				}
			}
		}

		public string Status {
			get {
				return this._Status;
			}
			set {
				if ((this._Status != value)) {
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}

		public int? SalesOrderNumber {
			get {
				return this._SalesOrderNumber;
			}
			set {
				// The lifted != treats two nulls as equal and null versus 3 as different, so
				// clearing a link that is already empty raises nothing.
				if ((this._SalesOrderNumber != value)) {
					this.SendPropertyChanging();
					this._SalesOrderNumber = value;
					this.SendPropertyChanged("SalesOrderNumber");
				}
			}
		}
		
		public int? SalesOrderLineNumber {
			get {
				return this._SalesOrderLineNumber;
			}
			set {
				if ((this._SalesOrderLineNumber != value)) {
					this.SendPropertyChanging();
					this._SalesOrderLineNumber = value;
					this.SendPropertyChanged("SalesOrderLineNumber");
				}
			}
		}
		
		public int? PurchaseOrderReceivingNumber {
			get {
				return this._PurchaseOrderReceivingNumber;
			}
			set {
				if ((this._PurchaseOrderReceivingNumber != value)) {
					this.SendPropertyChanging();
					this._PurchaseOrderReceivingNumber = value;
					this.SendPropertyChanged("PurchaseOrderReceivingNumber");
				}
			}
		}
		
		public int? PurchaseOrderReceivingLineNumber {
			get {
				return this._PurchaseOrderReceivingLineNumber;
			}
			set {
				if ((this._PurchaseOrderReceivingLineNumber != value)) {
					this.SendPropertyChanging();
					this._PurchaseOrderReceivingLineNumber = value;
					this.SendPropertyChanged("PurchaseOrderReceivingLineNumber");
				}
			}
		}
	}
}
#pragma warning restore 1591
