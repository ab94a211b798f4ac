/*
 * Holds an order number and two nullable decimal quantities, and tells listeners about every
 * change through the standard change-notification events. Each setter compares the new value with
 * its backing field. Only when they differ does it raise PropertyChanging, store the value, and
 * then raise PropertyChanged with the property's name, in that order.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
	/// 工单
	/// </summary>
	public class ConcurrentMachines : INotifyPropertyChanging, INotifyPropertyChanged
	{		
		//对象更改前
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		public event PropertyChangingEventHandler PropertyChanging;
		//对象更改后
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			if(PropertyChanging != null) {
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if(PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region 属性
		public int OrderNumber
		{
			get { return this._orderNumber; }
			set
			{
				if (this._orderNumber != value)
				{
					this.SendPropertyChanging();
					this._orderNumber = value;
					this.SendPropertyChanged("OrderNumber");
				}
			}
		}
		public System.Nullable<decimal> FabricationQuantity
		{
			get { return this._fabricationQuantity; }
			set
			{
				// This is a lifted comparison: null against 5 counts as a change, but null against
				// null does not, so clearing an already empty value raises no events.
				if (this._fabricationQuantity != value)
				{
					this.SendPropertyChanging();
					this._fabricationQuantity = value;
					this.SendPropertyChanged("FabricationQuantity");
				}
			}
		}
		public System.Nullable<decimal> ConcurrentSetups
		{
			get { return this._concurrentSetups; }
			set
			{
				if (this._concurrentSetups != value)
				{
					this.SendPropertyChanging();
					this._concurrentSetups = value;
					this.SendPropertyChanged("ConcurrentSetups");
				}
			}
		}
		#endregion

		#region 属性字段

        private int _orderNumber;
        private System.Nullable<decimal> _fabricationQuantity;
        private System.Nullable<decimal> _concurrentSetups;

		#endregion
	}
}
