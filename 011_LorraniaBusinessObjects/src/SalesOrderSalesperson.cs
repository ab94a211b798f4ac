/*
 * Maps rows of dbo.SalesOrderSalesperson for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.SalesOrderSalesperson")]
	public partial class SalesOrderSalesperson : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Empty-named args reused for every PropertyChanging raised by this class, saving an
		/// allocation per setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _SalesOrderSalespersonPK;
		private int? _SalesPersonFK;
		private int? _SalesOrderFK;
		private decimal? _CommisionPercentage;
		private Binary _LastAccess;
		private EntityRef<Party> _Party;
		private EntityRef<SalesOrder> _SalesOrder;

		public SalesOrderSalesperson()
		{
			// Both references start neither loaded nor assigned, which lets the foreign key
			// setters below accept raw key values and lets the first assignment of Party or
			// SalesOrder pass its guard.
			_Party = default(EntityRef<Party>);
			_SalesOrder = default(EntityRef<SalesOrder>);
		}

		[Column(Storage = "_SalesOrderSalespersonPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int SalesOrderSalespersonPK
		{
			get { return _SalesOrderSalespersonPK; }
			set { if (_SalesOrderSalespersonPK != value) { SendPropertyChanging(); _SalesOrderSalespersonPK = value; SendPropertyChanged("SalesOrderSalespersonPK"); } }
		}

		[Column(Storage = "_SalesPersonFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesPersonFK
		{
			get { return _SalesPersonFK; }
			// The raw key may change only while Party is untouched; once Party has been loaded or
			// assigned, writing SalesPersonFK throws ForeignKeyReferenceAlreadyHasValueException,
			// so the link must then be changed through Party or Salesperson.
			set { if (_SalesPersonFK != value) { if (_Party.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesPersonFK = value; SendPropertyChanged("SalesPersonFK"); } }
		}

		[Column(Storage = "_SalesOrderFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalesOrderFK
		{
			get { return _SalesOrderFK; }
			// Same rule as SalesPersonFK: after SalesOrder has been loaded or assigned, only the
			// SalesOrder property may move this row to another order.
			set { if (_SalesOrderFK != value) { if (_SalesOrder.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalesOrderFK = value; SendPropertyChanged("SalesOrderFK"); } }
		}

		/// <summary>
		/// Decimal(17,5) keeps 17 digits with 5 after the point; null means no percentage, and the
		/// setter applies no range.
		/// </summary>
		[Column(Storage = "_CommisionPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? CommisionPercentage
		{
			get { return _CommisionPercentage; }
			set { if (_CommisionPercentage != value) { SendPropertyChanging(); _CommisionPercentage = value; SendPropertyChanged("CommisionPercentage"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Party_SalesOrderSalesperson", Storage = "_Party", ThisKey = "SalesPersonFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party
		{
			get { return _Party.Entity; }
			set
			{
				Party previousValue = _Party.Entity;
				// The second condition admits the first assignment even when the value equals the
				// current entity, for example null on a new instance, so the reference ends up
				// marked as assigned.
				if (previousValue != value || _Party.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before the old party's collection drops this
						// row, so if that collection's removal callback sets Party back to null,
						// the guard here finds nothing to change and returns.
						_Party.Entity = null;
						previousValue.SalesOrderSalespersons.Remove(this);
					}
					_Party.Entity = value;
					if (value != null)
					{
						// The reference already holds the new party when its collection gains this
						// row, so a callback that assigns Party again meets an equal value and
						// does nothing.
						value.SalesOrderSalespersons.Add(this);
						// Written to the field, not through SalesPersonFK, whose setter would
						// throw now that the reference is assigned; a party with PartyPK 7 leaves
						// the key at 7, and null leaves it null.
						_SalesPersonFK = value.PartyPK;
					}
					else
					{
						_SalesPersonFK = default(int?);
					}
					SendPropertyChanged("Party");
				}
			}
		}

		[Association(Name = "SalesOrder_SalesOrderSalesperson", Storage = "_SalesOrder", ThisKey = "SalesOrderFK", OtherKey = "SalesOrderPK", IsForeignKey = true)]
		public SalesOrder SalesOrder
		{
			get { return _SalesOrder.Entity; }
			set
			{
				SalesOrder previousValue = _SalesOrder.Entity;
				// Same steps as Party: the old order's SalesOrderSalespersons loses this row, the
				// new order's gains it, and SalesOrderFK follows SalesOrderPK or becomes null.
				if (previousValue != value || _SalesOrder.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_SalesOrder.Entity = null;
						previousValue.SalesOrderSalespersons.Remove(this);
					}
					_SalesOrder.Entity = value;
					if (value != null)
					{
						value.SalesOrderSalespersons.Add(this);
						_SalesOrderFK = value.SalesOrderPK;
					}
					else
					{
						_SalesOrderFK = default(int?);
					}
					SendPropertyChanged("SalesOrder");
				}
			}
		}

		public Party Salesperson
		{
			// Plain alias: reads and writes go through Party with all its bookkeeping, and the
			// change event carries the name Party, never Salesperson.
			get { return Party; }
			set { Party = value; }
		}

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
			// Id reads and writes the identity key, so the base class sees the same number the
			// database assigned.
			get { return SalesOrderSalespersonPK; }
			set { SalesOrderSalespersonPK = value; }
		}
	}
}
