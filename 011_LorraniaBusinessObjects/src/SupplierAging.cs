/*
 * Maps one row of the dbo.SupplierAging table to an object that LINQ to SQL can track, load and
 * save. Every column setter raises PropertyChanging before it writes and PropertyChanged after,
 * and it does so only when the value really differs. The foreign-key and reference properties keep
 * each other in step: assigning a related Division, Party, PurchaseOrderReceiving or Term also
 * adds this row to that object's SupplierAgings and copies its key. The EntitySets of payment
 * applications call back into this class to set or clear their back-reference. A separate
 * in-memory list of BillPaymentApply items, with its own deleted list, records edits made on
 * screen before they are saved.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using CysaVio;
using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// The table mapping, together with the two notification interfaces, lets a DataContext
	/// snapshot original values on the changing event and detect dirty columns without comparing
	/// every field.
	/// </summary>
	[Table(Name="dbo.SupplierAging")]
	public class SupplierAging : BusinessEntityBase , INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Unmapped working list with no Column or Association attribute, so nothing placed only
		/// here is persisted through the mapping; it is separate from the BillPaymentApplies
		/// EntitySet.
		/// </summary>
		private ObservableCollection<BillPaymentApply> _billPaymentApplyList = new ObservableCollection<BillPaymentApply>();
		/// <summary>
		/// Collects items passed to DeleteBillPaymentApply; the BillPaymentApplyList setter
		/// replaces it with a fresh empty list, or sets it to null.
		/// </summary>
		private ObservableCollection<BillPaymentApply> _deletedBillPaymentApplyList = new ObservableCollection<BillPaymentApply>();

		/// <summary>
		/// A single shared instance with an empty property name is sent for every property, so
		/// PropertyChanging handlers can't tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SupplierAgingPK;
		
		private System.Nullable<int> _SupplierFK;
		
		private System.Nullable<int> _DivisionFK;
		
		private System.Nullable<int> _PurchaseOrderReceivingFK;
		
		private System.Nullable<int> _TermFK;
		
		private System.Nullable<bool> _Credit;
		
		private System.Nullable<bool> _Paid;
		
		private string _SupplierName;
		
		private string _PurchaseOrderNumber;
		
		private System.Nullable<System.DateTime> _DateStamp;
		
		private System.Nullable<System.DateTime> _DiscountDate;
		
		private System.Nullable<System.DateTime> _DueDate;
		
		private System.Nullable<decimal> _GrossAmount;
		
		private System.Nullable<decimal> _NetAmount;
		
		private System.Nullable<decimal> _DiscountAmount;
		
		private System.Nullable<decimal> _AppliedAmount;
		
		private System.Nullable<decimal> _PaidAmount;
		
		private string _Comment;
		
		private System.Data.Linq.Binary _LastAccess;

		/// <summary>
		/// Payment applications whose SupplierAgingFK points at this row; SupplierAging is the
		/// parent side of this association.
		/// </summary>
		private EntitySet<BillPaymentApply> _BillPaymentApplies;
		
		/// <summary>
		/// Credit applications linked through CreditSupplierAgingFK, which is a different key
		/// column from the one BillPaymentApplies uses.
		/// </summary>
		private EntitySet<BillPaymentApplyCredit> _BillPaymentApplyCredits;

		/// <summary>
		/// Left at default, so HasLoadedOrAssignedValue is false until the reference is loaded or
		/// assigned; the FK setters depend on that flag.
		/// </summary>
		private EntityRef<Division> _Division;
		
		private EntityRef<Party> _Party;
		
		private EntityRef<PurchaseOrderReceiving> _PurchaseOrderReceiving;
		
		private EntityRef<Term> _Term;

		public SupplierAging()
		{
			// Wiring the attach and detach handlers means any Add or Remove on these sets updates
			// the child's SupplierAging reference automatically.
			this._BillPaymentApplies = new EntitySet<BillPaymentApply>(new Action<BillPaymentApply>(this.attach_BillPaymentApplies), new Action<BillPaymentApply>(this.detach_BillPaymentApplies));
			this._BillPaymentApplyCredits = new EntitySet<BillPaymentApplyCredit>(new Action<BillPaymentApplyCredit>(this.attach_BillPaymentApplyCredits), new Action<BillPaymentApplyCredit>(this.detach_BillPaymentApplyCredits));
			this._Division = default(EntityRef<Division>);
			this._Party = default(EntityRef<Party>);
			this._PurchaseOrderReceiving = default(EntityRef<PurchaseOrderReceiving>);
			this._Term = default(EntityRef<Term>);
		}
		
		/// <summary>
		/// The database generates the key value, and AutoSync.OnInsert reads it back after insert;
		/// a new, unsaved row keeps the int default of 0 until then.
		/// </summary>
		[Column(Storage="_SupplierAgingPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SupplierAgingPK
		{
			get
			{
				return this._SupplierAgingPK;
			}
			set
			{
				if ((this._SupplierAgingPK != value))
				{
					this.SendPropertyChanging();
					this._SupplierAgingPK = value;
					this.SendPropertyChanged("SupplierAgingPK");
				}
			}
		}
		
		[Column(Storage="_SupplierFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SupplierFK
		{
			get
			{
				return this._SupplierFK;
			}
			set
			{
				// Comparing Nullable values with != is true only when exactly one side is null or
				// both values differ, so assigning null over null raises no events.
				if ((this._SupplierFK != value))
				{
					// Once the Party reference is loaded or assigned, the raw key can no longer be
					// changed; set Party or Supplier instead, or the FK and the entity could
					// disagree.
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SupplierFK = value;
					this.SendPropertyChanged("SupplierFK");
				}
			}
		}
		
		[Column(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DivisionFK
		{
			get
			{
				return this._DivisionFK;
			}
			set
			{
				if ((this._DivisionFK != value))
				{
					if (this._Division.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DivisionFK = value;
					this.SendPropertyChanged("DivisionFK");
				}
			}
		}
		
		[Column(Storage="_PurchaseOrderReceivingFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderReceivingFK
		{
			get
			{
				return this._PurchaseOrderReceivingFK;
			}
			set
			{
				if ((this._PurchaseOrderReceivingFK != value))
				{
					if (this._PurchaseOrderReceiving.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PurchaseOrderReceivingFK = value;
					this.SendPropertyChanged("PurchaseOrderReceivingFK");
				}
			}
		}
		
		[Column(Storage="_TermFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TermFK
		{
			get
			{
				return this._TermFK;
			}
			set
			{
				if ((this._TermFK != value))
				{
					if (this._Term.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TermFK = value;
					this.SendPropertyChanged("TermFK");
				}
			}
		}
		
		[Column(Storage="_Credit", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Credit
		{
			get
			{
				return this._Credit;
			}
			set
			{
				if ((this._Credit != value))
				{
					this.SendPropertyChanging();
					this._Credit = value;
					this.SendPropertyChanged("Credit");
				}
			}
		}
		
		[Column(Storage="_Paid", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Paid
		{
			get
			{
				return this._Paid;
			}
			set
			{
				if ((this._Paid != value))
				{
					this.SendPropertyChanging();
					this._Paid = value;
					this.SendPropertyChanged("Paid");
				}
			}
		}
		
		[Column(Storage="_SupplierName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string SupplierName
		{
			get
			{
				return this._SupplierName;
			}
			set
			{
				if ((this._SupplierName != value))
				{
					this.SendPropertyChanging();
					this._SupplierName = value;
					this.SendPropertyChanged("SupplierName");
				}
			}
		}
		
		[Column(Storage="_PurchaseOrderNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string PurchaseOrderNumber
		{
			get
			{
				return this._PurchaseOrderNumber;
			}
			set
			{
				if ((this._PurchaseOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderNumber = value;
					this.SendPropertyChanged("PurchaseOrderNumber");
				}
			}
		}
		
		[Column(Storage="_DateStamp", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateStamp
		{
			get
			{
				return this._DateStamp;
			}
			set
			{
				if ((this._DateStamp != value))
				{
					this.SendPropertyChanging();
					this._DateStamp = value;
					this.SendPropertyChanged("DateStamp");
				}
			}
		}
		
		[Column(Storage="_DiscountDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DiscountDate
		{
			get
			{
				return this._DiscountDate;
			}
			set
			{
				if ((this._DiscountDate != value))
				{
					this.SendPropertyChanging();
					this._DiscountDate = value;
					this.SendPropertyChanged("DiscountDate");
				}
			}
		}
		
		[Column(Storage="_DueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DueDate
		{
			get
			{
				return this._DueDate;
			}
			set
			{
				if ((this._DueDate != value))
				{
					this.SendPropertyChanging();
					this._DueDate = value;
					this.SendPropertyChanged("DueDate");
				}
			}
		}
		
		[Column(Storage="_GrossAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> GrossAmount
		{
			get
			{
				return this._GrossAmount;
			}
			set
			{
				if ((this._GrossAmount != value))
				{
					this.SendPropertyChanging();
					this._GrossAmount = value;
					this.SendPropertyChanged("GrossAmount");
				}
			}
		}
		
		[Column(Storage="_NetAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> NetAmount
		{
			get
			{
				return this._NetAmount;
			}
			set
			{
				if ((this._NetAmount != value))
				{
					this.SendPropertyChanging();
					this._NetAmount = value;
					this.SendPropertyChanged("NetAmount");
				}
			}
		}
		
		[Column(Storage="_DiscountAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> DiscountAmount
		{
			get
			{
				return this._DiscountAmount;
			}
			set
			{
				if ((this._DiscountAmount != value))
				{
					this.SendPropertyChanging();
					this._DiscountAmount = value;
					this.SendPropertyChanged("DiscountAmount");
				}
			}
		}
		
		[Column(Storage="_AppliedAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> AppliedAmount
		{
			get
			{
				return this._AppliedAmount;
			}
			set
			{
				if ((this._AppliedAmount != value))
				{
					this.SendPropertyChanging();
					this._AppliedAmount = value;
					this.SendPropertyChanged("AppliedAmount");
				}
			}
		}
		
		[Column(Storage="_PaidAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> PaidAmount
		{
			get
			{
				return this._PaidAmount;
			}
			set
			{
				if ((this._PaidAmount != value))
				{
					this.SendPropertyChanging();
					this._PaidAmount = value;
					this.SendPropertyChanged("PaidAmount");
				}
			}
		}
		
		[Column(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		/// <summary>
		/// This rowversion is the only concurrency token, since every other column has
		/// UpdateCheck.Never; an update whose stored LastAccess differs fails with a change
		/// conflict. AutoSync.Always refreshes it after each insert and update.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess
		{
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

		/// <summary>
		/// Setting this property calls Assign, which replaces the set's contents and runs detach
		/// and attach for the removed and added items; it does not swap in the caller's instance.
		/// </summary>
		[Association(Name="SupplierAging_BillPaymentApply", Storage="_BillPaymentApplies", ThisKey="SupplierAgingPK", OtherKey="SupplierAgingFK")]
		public EntitySet<BillPaymentApply> BillPaymentApplies
		{
			get
			{
				return this._BillPaymentApplies;
			}
			set
			{
				this._BillPaymentApplies.Assign(value);
			}
		}
		
		[Association(Name="SupplierAging_BillPaymentApplyCredit", Storage="_BillPaymentApplyCredits", ThisKey="SupplierAgingPK", OtherKey="CreditSupplierAgingFK")]
		public EntitySet<BillPaymentApplyCredit> BillPaymentApplyCredits
		{
			get
			{
				return this._BillPaymentApplyCredits;
			}
			set
			{
				this._BillPaymentApplyCredits.Assign(value);
			}
		}
		
		[Association(Name="Division_SupplierAging", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				// The second test lets the first assignment go through even when it equals the
				// current value, for example null. That marks the reference as assigned and aligns
				// DivisionFK.
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old link is cleared before the row is removed from the previous
						// division's collection, so anything that re-enters this setter during
						// that removal sees no previous value.
						this._Division.Entity = null;
						previousValue.SupplierAgings.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.SupplierAgings.Add(this);
						// The field is written directly, not through DivisionFK, because that
						// setter would throw now that _Division has an assigned value. Example:
						// assigning a Division whose DivisionPK is 7 sets DivisionFK to 7 without
						// going through the guard.
						this._DivisionFK = value.DivisionPK;
					}
					else
					{
						this._DivisionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Division");
				}
			}
		}
		
		[Association(Name="Party_SupplierAging", Storage="_Party", ThisKey="SupplierFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				Party previousValue = this._Party.Entity;
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party.Entity = null;
						previousValue.SupplierAgings.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.SupplierAgings.Add(this);
						// Party is stored in SupplierFK, so the supplier key and the Party
						// reference stay in step; assigning null sets SupplierFK to null.
						this._SupplierFK = value.PartyPK;
					}
					else
					{
						this._SupplierFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		[Association(Name="PurchaseOrderReceiving_SupplierAging", Storage="_PurchaseOrderReceiving", ThisKey="PurchaseOrderReceivingFK", OtherKey="PurchaseOrderReceivingPK", IsForeignKey=true)]
		public PurchaseOrderReceiving PurchaseOrderReceiving
		{
			get
			{
				return this._PurchaseOrderReceiving.Entity;
			}
			set
			{
				PurchaseOrderReceiving previousValue = this._PurchaseOrderReceiving.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrderReceiving.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PurchaseOrderReceiving.Entity = null;
						previousValue.SupplierAgings.Remove(this);
					}
					this._PurchaseOrderReceiving.Entity = value;
					if ((value != null))
					{
						value.SupplierAgings.Add(this);
						this._PurchaseOrderReceivingFK = value.PurchaseOrderReceivingPK;
					}
					else
					{
						this._PurchaseOrderReceivingFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrderReceiving");
				}
			}
		}
		
		[Association(Name="Term_SupplierAging", Storage="_Term", ThisKey="TermFK", OtherKey="TermPK", IsForeignKey=true)]
		public Term Term
		{
			get
			{
				return this._Term.Entity;
			}
			set
			{
				Term previousValue = this._Term.Entity;
				if (((previousValue != value) 
							|| (this._Term.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Term.Entity = null;
						previousValue.SupplierAgings.Remove(this);
					}
					this._Term.Entity = value;
					if ((value != null))
					{
						value.SupplierAgings.Add(this);
						this._TermFK = value.TermPK;
					}
					else
					{
						this._TermFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Term");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every field write, including from attach and detach, so the change tracker
		/// can record the original state first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is created for each call, and the name passed in matches the
		/// property's own name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when an item is added to BillPaymentApplies, whether through Add or Assign, and
		/// points the item back at this row.
		/// </summary>
		private void attach_BillPaymentApplies(BillPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.SupplierAging = this;
		}
		
		/// <summary>
		/// Runs when an item is removed from the set and nulls its back-reference.
		/// </summary>
		private void detach_BillPaymentApplies(BillPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.SupplierAging = null;
		}

		private void attach_BillPaymentApplyCredits(BillPaymentApplyCredit entity)
		{
			this.SendPropertyChanging();
			entity.SupplierAging = this;
		}
		
		private void detach_BillPaymentApplyCredits(BillPaymentApplyCredit entity)
		{
			this.SendPropertyChanging();
			entity.SupplierAging = null;
		}

        #region BusinessEntityBase Members

		/// <summary>
		/// Id is the base-class key and passes straight through to SupplierAgingPK, so setting Id
		/// raises the same notifications as setting the primary key.
		/// </summary>
		public override int Id
		{
			get
			{
				return this.SupplierAgingPK;
			}
			set
			{
				this.SupplierAgingPK = value;
			}
		}
        #endregion

		/// <summary>
		/// Alias for Party, with the same FK guard behaviour and collection syncing.
		/// </summary>
		public Party Supplier
		{
			get
			{
				return this.Party;
			}
			set
			{
				this.Party = value;
			}
		}

		public ObservableCollection<BillPaymentApply> BillPaymentApplyList
		{
			get
			{
				return _billPaymentApplyList;
			}
			// Replacing the working list always discards any deleted items recorded so far. If
			// value is null, the deleted list also becomes null, and a later
			// DeleteBillPaymentApply then throws NullReferenceException.
			set
			{
				_billPaymentApplyList = value;
				if (_billPaymentApplyList != null)
				{
					_deletedBillPaymentApplyList = new ObservableCollection<BillPaymentApply>();
				}
				else
				{
					_deletedBillPaymentApplyList = null;
				}
			}
		}

		public ObservableCollection<BillPaymentApply> DeletedBillPaymentApplyList
		{
			get
			{
				return _deletedBillPaymentApplyList;
			}
		}

		/// <summary>
		/// Adds to the working list only; the item does not join BillPaymentApplies here, so the
		/// EntitySet and the list can differ until they are reconciled elsewhere.
		/// </summary>
		public void AddBillPaymentApply(BillPaymentApply billPaymentApply)
		{
			BillPaymentApplyList.Add(billPaymentApply);
		}
		
		/// <summary>
		/// Keeps the new item at the old position. Example: list [A, B, C], replace B with D gives
		/// index 1, the removal leaves [A, C], and the insert gives [A, D, C]. If the old item is
		/// not in the list, IndexOf returns -1 and RemoveAt throws ArgumentOutOfRangeException
		/// before anything changes. The old item is not added to the deleted list, and the new item
		/// is not added to BillPaymentApplies.
		/// </summary>
		public void ReplaceBillPaymentApply(BillPaymentApply oldBillPaymentApply, BillPaymentApply newBillPaymentApply)
		{
			int index = BillPaymentApplyList.IndexOf(oldBillPaymentApply);
			BillPaymentApplyList.RemoveAt(index);
			// Only an old item whose Id is 0 is removed from the EntitySet, which fires
			// detach_BillPaymentApplies and clears its SupplierAging. Items with any other Id stay
			// in the set.
			if (oldBillPaymentApply.Id == 0 && BillPaymentApplies != null)
			{
				BillPaymentApplies.Remove(oldBillPaymentApply);
			}
			BillPaymentApplyList.Insert(index, newBillPaymentApply);
		}

		/// <summary>
		/// The item is added to the deleted list whether or not it was in the working list, and
		/// deleting the same item twice records it twice. A Remove on an absent item just returns
		/// false and does not throw.
		/// </summary>
		public void DeleteBillPaymentApply(BillPaymentApply billPaymentApply)
		{
			DeletedBillPaymentApplyList.Add(billPaymentApply);
			BillPaymentApplyList.Remove(billPaymentApply);
			// As in ReplaceBillPaymentApply, only items whose Id is 0 are taken out of
			// BillPaymentApplies. Items with any other Id are left in the EntitySet, and their
			// removal relies on whoever reads DeletedBillPaymentApplyList.
			if (billPaymentApply.Id == 0 && BillPaymentApplies != null)
			{
				BillPaymentApplies.Remove(billPaymentApply);
			}
		}
	}
}
