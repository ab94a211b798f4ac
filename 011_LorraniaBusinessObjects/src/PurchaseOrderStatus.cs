/*
 * Maps rows of dbo.PurchaseOrderStatus to objects that LINQ to SQL can track and save: an identity
 * key, a code, a description and a rowversion stamp. Each column setter does nothing when the
 * value is unchanged. Otherwise it raises PropertyChanging, writes the field and then raises
 * PropertyChanged, so the change tracker hears of a change before the old value is overwritten.
 * The PurchaseOrders collection is created once in the constructor with attach and detach
 * callbacks. Adding an order to it or removing one points that order's PurchaseOrderStatus back at
 * this status or clears it.
 */
namespace Lorrania.BusinessObjects
{
	#region Using Directives

	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	#endregion

	/// <summary>
	/// The data entity mapped to table 'dbo.PurchaseOrderStatus'.
	/// </summary>
	[Table(Name = "dbo.PurchaseOrderStatus")]
	public class PurchaseOrderStatus: BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty name serves every PropertyChanging raise, since
		/// that event only says some value is about to change; sharing it avoids an allocation on
		/// every write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PurchaseOrderStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<PurchaseOrder> _PurchaseOrders;

		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		public override int Id
		{
			// Id reads and writes through PurchaseOrderStatusPK, so setting Id to a different
			// value also raises both change events.
			get
			{
				return this.PurchaseOrderStatusPK;
			}
			set
			{
				this.PurchaseOrderStatusPK = value;
			}
		}

		#region Contructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PurchaseOrderStatus"/> class.
		/// </summary>
		public PurchaseOrderStatus()
		{
			// The set is built once here and the field is never replaced; the two callbacks run
			// whenever an order is added to or removed from it, keeping the order's side of the
			// link in step.
			this._PurchaseOrders = new EntitySet<PurchaseOrder>(
				new Action<PurchaseOrder>(this.attach_PurchaseOrders),
				new Action<PurchaseOrder>(this.detach_PurchaseOrders));
		}

		#endregion

		#region Data Properties

		/// <summary>
		/// Gets or sets PurchaseOrderStatusPK.
		/// </summary>
		[Column(Storage="_PurchaseOrderStatusPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PurchaseOrderStatusPK
		{
			get
			{
				return this._PurchaseOrderStatusPK;
			}
			set
			{
				// An equal value returns early, so no events fire and the tracker records nothing;
				// the key itself is database generated and read back after insert
				// (AutoSync.OnInsert).
				if ((this._PurchaseOrderStatusPK != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderStatusPK = value;
					this.SendPropertyChanged("PurchaseOrderStatusPK");
				}
			}
		}

		/// <summary>
		/// Gets or sets Code.
		/// </summary>
		[Column(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}

		/// <summary>
		/// Gets or sets Description.
		/// </summary>
		[Column(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}

		/// <summary>
		/// Gets or sets LastAccess.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
		{
			// Rowversion stamp used as the version member; because every column is
			// UpdateCheck.Never, concurrent edits are detected by this value alone, and
			// AutoSync.Always refreshes it after each insert and update.
			get
			{
				return this._LastAccess;
			}
			set
			{
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}

        #endregion

		#region Foreign Keys

        /// <summary>
        /// Gets or sets the PurchaseOrders.
        /// </summary>
        [Association(Name="PurchaseOrderStatus_PurchaseOrder", Storage="_PurchaseOrders", ThisKey="PurchaseOrderStatusPK", OtherKey="PurchaseOrderStatusFK")]
        public EntitySet<PurchaseOrder> PurchaseOrders
        {
            get
            {
                return this._PurchaseOrders;
            }
            set
            {
                // Assign fills the existing set from the given orders instead of swapping the
                // field, so the callbacks registered in the constructor stay attached.
                this._PurchaseOrders.Assign(value);
            }
        }

		#endregion

		#region Property Change Notification

		/// <summary>
		/// Occurs when a property value is changing.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Occurs when a property value has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the PropertyChanging event.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="propertyName">The name of the changed property.</param>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		#region Association Helpers

		private void attach_PurchaseOrders(PurchaseOrder entity)
		{
			// The changing notice goes out first so the tracker sees this status as about to
			// change before the order's back-reference is set.
			this.SendPropertyChanging();
			entity.PurchaseOrderStatus = this;
		}

		private void detach_PurchaseOrders(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			// An order leaving the set has its link back to this status cleared, again after the
			// changing notice.
			entity.PurchaseOrderStatus = null;
		}

		#endregion

	}
}
