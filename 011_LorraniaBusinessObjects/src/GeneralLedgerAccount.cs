/*
 * Maps one row of the general ledger account table to an object that LINQ to SQL can load, track
 * and save, and adds in-memory lists that a screen can edit before anything is written. Scalar
 * columns sit in private fields behind properties that raise PropertyChanging before a write and
 * PropertyChanged after it, and the DataContext listens to these to know which rows to update.
 * Child rows from many other tables are held in EntitySets whose attach and detach callbacks point
 * each child back at this account. The Division and account type links are EntityRefs whose
 * setters also keep the matching foreign-key fields and the parent's collection in step. Detail
 * lines are edited through GeneralLedgerDetailList and DeletedGeneralLedgerDetailList, which are
 * separate from the mapped GeneralLedgerDetails set, so a caller must carry those edits into the
 * set or the database itself.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// The class implements both notification interfaces, so a DataContext that tracks it can wait
	/// for the first PropertyChanging event before copying its original values, instead of keeping
	/// a copy of every loaded row to compare later.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GeneralLedgerAccount")]
	public class GeneralLedgerAccount : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event. An empty name means "this object is about to change" rather than naming a
		/// property, and sharing the instance saves an allocation on each setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds 0 for an account that has not been inserted yet. After an insert the database
		/// identity is read back into this field, because the column is marked AutoSync.OnInsert.
		/// </summary>
		private int _GeneralLedgerAccountPK;
		
		/// <summary>
		/// Kept in step with _Division. The Division setter writes this field directly, so it
		/// bypasses the check in the DivisionFK setter.
		/// </summary>
		private System.Nullable<int> _DivisionFK;
		
		/// <summary>
		/// Kept in step with _GeneralLedgerAccountType in the same way that _DivisionFK follows
		/// _Division.
		/// </summary>
		private System.Nullable<int> _GeneralLedgerAccountTypeFK;
		
		/// <summary>
		/// A plain nullable column with no EntityRef or EntitySet in this class. Nothing here ties
		/// it to GeneralLedgerSubAccountList, so changing one does not change the other.
		/// </summary>
		private System.Nullable<int> _SubAccountOfFK;
		
		private string _Code;
		
		private string _AccountNumber;
		
		private string _Description;
		
		/// <summary>
		/// Nullable, so the row can hold true, false or no value at all, and each caller decides
		/// how to read a missing value.
		/// </summary>
		private System.Nullable<bool> _Enabled;
		
		private System.Nullable<System.DateTime> _OpeningBalanceDate;
		
		/// <summary>
		/// The DateTime that goes with OpeningBalance. The two are separate columns, and the code
		/// here does not check them against each other.
		/// </summary>
		private System.Nullable<decimal> _OpeningBalance;
		
		/// <summary>
		/// Stored as a value that is set on the row. Nothing in this class adds up the detail lines
		/// or summary totals to produce it.
		/// </summary>
		private System.Nullable<decimal> _BalanceTotal;
		
		private string _Note;
		
		/// <summary>
		/// The database rowversion bytes, which LINQ to SQL compares on update and delete to detect
		/// concurrent edits.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<BillPayment> _BillPayments;
		
		/// <summary>
		/// This set and _BillPaymentApplies1 hold the same child type through two different foreign
		/// keys, DiscountAccountFK and ExpenseAccountFK, so one BillPaymentApply can appear in
		/// both.
		/// </summary>
		private EntitySet<BillPaymentApply> _BillPaymentApplies;
		
		private EntitySet<BillPaymentApply> _BillPaymentApplies1;
		
		private EntitySet<BillPaymentCheck> _BillPaymentChecks;
		
		/// <summary>
		/// _CustomerDeposits follows CashBackAccountFK and _CustomerDeposits1 follows
		/// DepositToAccountFK, and each has its own attach and detach pair.
		/// </summary>
		private EntitySet<CustomerDeposit> _CustomerDeposits;
		
		private EntitySet<CustomerDeposit> _CustomerDeposits1;
		
		private EntitySet<CustomerDepositLine> _CustomerDepositLines;
		
		private EntitySet<CustomerPayment> _CustomerPayments;
		
		private EntitySet<CustomerPaymentApply> _CustomerPaymentApplies;
		
		/// <summary>
		/// Each of the nineteen DivisionParameter sets, from _DivisionParameters to
		/// _DivisionParameters18, follows a different account foreign key on DivisionParameter. A
		/// set with suffix N updates the child's GeneralLedgerAccountN reference, and the
		/// unsuffixed set updates GeneralLedgerAccount.
		/// </summary>
		private EntitySet<DivisionParameter> _DivisionParameters;
		
		private EntitySet<DivisionParameter> _DivisionParameters1;
		
		private EntitySet<DivisionParameter> _DivisionParameters2;
		
		private EntitySet<DivisionParameter> _DivisionParameters3;
		
		private EntitySet<DivisionParameter> _DivisionParameters4;
		
		private EntitySet<DivisionParameter> _DivisionParameters5;
		
		private EntitySet<DivisionParameter> _DivisionParameters6;
		
		private EntitySet<DivisionParameter> _DivisionParameters7;
		
		private EntitySet<DivisionParameter> _DivisionParameters8;
		
		private EntitySet<DivisionParameter> _DivisionParameters9;
		
		private EntitySet<DivisionParameter> _DivisionParameters10;
		
		private EntitySet<DivisionParameter> _DivisionParameters11;
		
		private EntitySet<DivisionParameter> _DivisionParameters12;
		
		private EntitySet<DivisionParameter> _DivisionParameters13;
		
		private EntitySet<DivisionParameter> _DivisionParameters14;
		
		private EntitySet<DivisionParameter> _DivisionParameters15;
		
		private EntitySet<DivisionParameter> _DivisionParameters16;
		
		private EntitySet<DivisionParameter> _DivisionParameters17;
		
		private EntitySet<DivisionParameter> _DivisionParameters18;
		
		private EntitySet<GeneralJournalEntryLine> _GeneralJournalEntryLines;
		
		/// <summary>
		/// The mapped set of detail rows that SubmitChanges persists. It is separate from the
		/// editable GeneralLedgerDetailList below.
		/// </summary>
		private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;
		
		private EntitySet<GeneralLedgerSummaryTotal> _GeneralLedgerSummaryTotals;
		
		private EntitySet<InvoiceLine> _InvoiceLines;
		
		/// <summary>
		/// _Items follows GeneralLedgerAccountFK and _Items1 follows PurchaseGeneralLedgerAccountFK
		/// on Item.
		/// </summary>
		private EntitySet<Item> _Items;
		
		private EntitySet<Item> _Items1;
		
		private EntitySet<PurchaseOrderLine> _PurchaseOrderLines;
		
		private EntitySet<PurchaseOrderReceivingLine> _PurchaseOrderReceivingLines;
		
		private EntitySet<SalesOrderLine> _SalesOrderLines;
		
		private EntitySet<SalesTax> _SalesTaxes;
		
		/// <summary>
		/// The default EntityRef has nothing loaded or assigned. Until the Division setter runs or
		/// the reference is loaded, the DivisionFK setter may still change the key.
		/// </summary>
		private EntityRef<Division> _Division;
		
		private EntityRef<GeneralLedgerAccountType> _GeneralLedgerAccountType;

		/// <summary>
		/// Maps the base class's Id onto the identity key. Setting Id goes through
		/// GeneralLedgerAccountPK's setter and therefore raises both change events.
		/// </summary>
		public override int Id
        {
            get { return this.GeneralLedgerAccountPK; }
            set { this.GeneralLedgerAccountPK = value; }
        }

		/// <summary>
		/// Joins the two columns with " - " between them. For example, AccountNumber "1000" and
		/// Description "Cash" give "1000 - Cash". Because C# concatenation turns null into an empty
		/// string, a null AccountNumber with "Cash" gives " - Cash", and two nulls give " - ".
		/// </summary>
		public string AccountNumberAndDescription
        {
			get{return this.AccountNumber + " - " + this.Description;}
		}

        /// <summary>
        /// An in-memory working list for a screen to bind to. Adding to it or removing from it
        /// never touches the mapped GeneralLedgerDetails set or the database.
        /// </summary>
        private ObservableCollection<GeneralLedgerDetail> _generalLedgerDetailList = new ObservableCollection<GeneralLedgerDetail>();

        public ObservableCollection<GeneralLedgerDetail> GeneralLedgerDetailList
        {
            get { return _generalLedgerDetailList; }
            // Setting a new list also starts an empty deleted list, so deletions recorded against
            // the old list are dropped.
            set
            {
                _generalLedgerDetailList = value;
                // A null list also makes the deleted list null. After that,
                // DeleteGeneralLedgerDetail would fail on a null reference until a non-null list
                // is set again.
                if (_generalLedgerDetailList != null)
                    _deletedGeneralLedgerDetailList = new ObservableCollection<GeneralLedgerDetail>();
                else
                    _deletedGeneralLedgerDetailList = null;
            }
        }

        /// <summary>
        /// Collects the details that DeleteGeneralLedgerDetail removes from the working list, so a
        /// later save step can act on them.
        /// </summary>
        private ObservableCollection<GeneralLedgerDetail> _deletedGeneralLedgerDetailList = new ObservableCollection<GeneralLedgerDetail>();

        /// <summary>
        /// Read-only. It can be reset only through the GeneralLedgerDetailList setter, which
        /// replaces it with an empty list or null.
        /// </summary>
        public ObservableCollection<GeneralLedgerDetail> DeletedGeneralLedgerDetailList
        {
            get { return _deletedGeneralLedgerDetailList; }
        }

        /// <summary>
        /// Appends to the working list only. No duplicate check is made, so adding the same detail
        /// twice lists it twice.
        /// </summary>
        public void AddGeneralLedgerDetail(GeneralLedgerDetail generalLedgerDetail)
        {
            this.GeneralLedgerDetailList.Add(generalLedgerDetail);
        }

        /// <summary>
        /// Swaps one detail for another while keeping its position in the working list, so a bound
        /// grid keeps the row order.
        /// </summary>
        public void ReplaceGeneralLedgerDetail(GeneralLedgerDetail oldGeneralLedgerDetail, GeneralLedgerDetail newGeneralLedgerDetail)
        {
            // The old detail must be in the working list. If it is not, IndexOf returns -1 and
            // RemoveAt(-1) throws ArgumentOutOfRangeException before anything changes.
            int index = this.GeneralLedgerDetailList.IndexOf(oldGeneralLedgerDetail);

            this.GeneralLedgerDetailList.RemoveAt(index);
            // A detail whose Id is 0 is also taken out of the mapped set. That removal runs
            // detach_GeneralLedgerDetails, which sets the detail's account reference to null.
            // Details with any other Id stay in the mapped set.
            if (oldGeneralLedgerDetail.Id == 0 && this.GeneralLedgerDetails != null)
            {
                this.GeneralLedgerDetails.Remove(oldGeneralLedgerDetail);
            }

            // Inserting at the saved index puts the new detail where the old one was. For example,
            // replacing the item at index 2 of five leaves the new item at index 2 and the count
            // at five.
            this.GeneralLedgerDetailList.Insert(index, newGeneralLedgerDetail);
        }

        /// <summary>
        /// Needs a non-null working list and deleted list. The list setter makes both null
        /// together, and either null causes a NullReferenceException here.
        /// </summary>
        public void DeleteGeneralLedgerDetail(GeneralLedgerDetail generalLedgerDetail)
        {
            // The detail is added to the deleted list before it leaves the working list, whatever
            // its Id is, so a save step sees every removal.
            this.DeletedGeneralLedgerDetailList.Add(generalLedgerDetail);
            this.GeneralLedgerDetailList.Remove(generalLedgerDetail);

            // As in ReplaceGeneralLedgerDetail, only a detail with Id 0 is also removed from the
            // mapped set, which runs detach_GeneralLedgerDetails on it.
            if (generalLedgerDetail.Id == 0 && this.GeneralLedgerDetails != null)
            {
                this.GeneralLedgerDetails.Remove(generalLedgerDetail);
            }
        }

        /// <summary>
        /// A separate in-memory list of accounts, not mapped to any column. Only the code that
        /// fills it gives it meaning.
        /// </summary>
        private ObservableCollection<GeneralLedgerAccount> _glSubAccountsList = new ObservableCollection<GeneralLedgerAccount>();

        /// <summary>
        /// Unlike GeneralLedgerDetailList, replacing this list does not reset any companion list,
        /// and null is accepted as it is.
        /// </summary>
        public ObservableCollection<GeneralLedgerAccount> GeneralLedgerSubAccountList
        {
            get { return _glSubAccountsList; }
            set { _glSubAccountsList = value; }
        }

        /// <summary>
        /// Appends to the sub-account list only. It does not set SubAccountOfFK on the added
        /// account or check for duplicates.
        /// </summary>
        public void AddGeneralLedgerAccount(GeneralLedgerAccount generalLedgerAccount)
        {
            this.GeneralLedgerSubAccountList.Add(generalLedgerAccount);
        }

		/// <summary>
		/// Every EntitySet is created with an add callback and a remove callback. When a child
		/// enters or leaves a set, the child's matching reference is updated so both ends of the
		/// relationship agree.
		/// </summary>
		public GeneralLedgerAccount()
		{
			// Each set gets its own pair of callbacks because sets of the same child type, such as
			// BillPaymentApplies and BillPaymentApplies1, must update different references on the
			// child.
			this._BillPayments = new EntitySet<BillPayment>(new Action<BillPayment>(this.attach_BillPayments), new Action<BillPayment>(this.detach_BillPayments));
			this._BillPaymentApplies = new EntitySet<BillPaymentApply>(new Action<BillPaymentApply>(this.attach_BillPaymentApplies), new Action<BillPaymentApply>(this.detach_BillPaymentApplies));
			this._BillPaymentApplies1 = new EntitySet<BillPaymentApply>(new Action<BillPaymentApply>(this.attach_BillPaymentApplies1), new Action<BillPaymentApply>(this.detach_BillPaymentApplies1));
			this._BillPaymentChecks = new EntitySet<BillPaymentCheck>(new Action<BillPaymentCheck>(this.attach_BillPaymentChecks), new Action<BillPaymentCheck>(this.detach_BillPaymentChecks));
			this._CustomerDeposits = new EntitySet<CustomerDeposit>(new Action<CustomerDeposit>(this.attach_CustomerDeposits), new Action<CustomerDeposit>(this.detach_CustomerDeposits));
			this._CustomerDeposits1 = new EntitySet<CustomerDeposit>(new Action<CustomerDeposit>(this.attach_CustomerDeposits1), new Action<CustomerDeposit>(this.detach_CustomerDeposits1));
			this._CustomerDepositLines = new EntitySet<CustomerDepositLine>(new Action<CustomerDepositLine>(this.attach_CustomerDepositLines), new Action<CustomerDepositLine>(this.detach_CustomerDepositLines));
			this._CustomerPayments = new EntitySet<CustomerPayment>(new Action<CustomerPayment>(this.attach_CustomerPayments), new Action<CustomerPayment>(this.detach_CustomerPayments));
			this._CustomerPaymentApplies = new EntitySet<CustomerPaymentApply>(new Action<CustomerPaymentApply>(this.attach_CustomerPaymentApplies), new Action<CustomerPaymentApply>(this.detach_CustomerPaymentApplies));
			this._DivisionParameters = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters), new Action<DivisionParameter>(this.detach_DivisionParameters));
			this._DivisionParameters1 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters1), new Action<DivisionParameter>(this.detach_DivisionParameters1));
			this._DivisionParameters2 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters2), new Action<DivisionParameter>(this.detach_DivisionParameters2));
			this._DivisionParameters3 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters3), new Action<DivisionParameter>(this.detach_DivisionParameters3));
			this._DivisionParameters4 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters4), new Action<DivisionParameter>(this.detach_DivisionParameters4));
			this._DivisionParameters5 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters5), new Action<DivisionParameter>(this.detach_DivisionParameters5));
			this._DivisionParameters6 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters6), new Action<DivisionParameter>(this.detach_DivisionParameters6));
			this._DivisionParameters7 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters7), new Action<DivisionParameter>(this.detach_DivisionParameters7));
			this._DivisionParameters8 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters8), new Action<DivisionParameter>(this.detach_DivisionParameters8));
			this._DivisionParameters9 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters9), new Action<DivisionParameter>(this.detach_DivisionParameters9));
			this._DivisionParameters10 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters10), new Action<DivisionParameter>(this.detach_DivisionParameters10));
			this._DivisionParameters11 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters11), new Action<DivisionParameter>(this.detach_DivisionParameters11));
			this._DivisionParameters12 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters12), new Action<DivisionParameter>(this.detach_DivisionParameters12));
			this._DivisionParameters13 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters13), new Action<DivisionParameter>(this.detach_DivisionParameters13));
			this._DivisionParameters14 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters14), new Action<DivisionParameter>(this.detach_DivisionParameters14));
			this._DivisionParameters15 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters15), new Action<DivisionParameter>(this.detach_DivisionParameters15));
			this._DivisionParameters16 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters16), new Action<DivisionParameter>(this.detach_DivisionParameters16));
			this._DivisionParameters17 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters17), new Action<DivisionParameter>(this.detach_DivisionParameters17));
			this._DivisionParameters18 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters18), new Action<DivisionParameter>(this.detach_DivisionParameters18));
			this._GeneralJournalEntryLines = new EntitySet<GeneralJournalEntryLine>(new Action<GeneralJournalEntryLine>(this.attach_GeneralJournalEntryLines), new Action<GeneralJournalEntryLine>(this.detach_GeneralJournalEntryLines));
			this._GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(this.attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(this.detach_GeneralLedgerDetails));
			this._GeneralLedgerSummaryTotals = new EntitySet<GeneralLedgerSummaryTotal>(new Action<GeneralLedgerSummaryTotal>(this.attach_GeneralLedgerSummaryTotals), new Action<GeneralLedgerSummaryTotal>(this.detach_GeneralLedgerSummaryTotals));
			this._InvoiceLines = new EntitySet<InvoiceLine>(new Action<InvoiceLine>(this.attach_InvoiceLines), new Action<InvoiceLine>(this.detach_InvoiceLines));
			this._Items = new EntitySet<Item>(new Action<Item>(this.attach_Items), new Action<Item>(this.detach_Items));
			this._Items1 = new EntitySet<Item>(new Action<Item>(this.attach_Items1), new Action<Item>(this.detach_Items1));
			this._PurchaseOrderLines = new EntitySet<PurchaseOrderLine>(new Action<PurchaseOrderLine>(this.attach_PurchaseOrderLines), new Action<PurchaseOrderLine>(this.detach_PurchaseOrderLines));
			this._PurchaseOrderReceivingLines = new EntitySet<PurchaseOrderReceivingLine>(new Action<PurchaseOrderReceivingLine>(this.attach_PurchaseOrderReceivingLines), new Action<PurchaseOrderReceivingLine>(this.detach_PurchaseOrderReceivingLines));
			this._SalesOrderLines = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(this.attach_SalesOrderLines), new Action<SalesOrderLine>(this.detach_SalesOrderLines));
			this._SalesTaxes = new EntitySet<SalesTax>(new Action<SalesTax>(this.attach_SalesTaxes), new Action<SalesTax>(this.detach_SalesTaxes));
			// Both references start empty and unassigned, so the FK setters may change the key
			// columns until the references are loaded or set.
			this._Division = default(EntityRef<Division>);
			this._GeneralLedgerAccountType = default(EntityRef<GeneralLedgerAccountType>);
		}

		/// <summary>
		/// Reads and writes go through the storage field named in the attribute, so values loaded
		/// from the database and identities read back after insert bypass this setter and raise no
		/// events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralLedgerAccountPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int GeneralLedgerAccountPK
		{
			get
			{
				return this._GeneralLedgerAccountPK;
			}
			set
			{
				// Writing the same value raises no events, so the change tracker does not mark the
				// row as modified when nothing changed. The same check is used in every scalar
				// setter below.
				if ((this._GeneralLedgerAccountPK != value))
				{
					this.SendPropertyChanging();
					this._GeneralLedgerAccountPK = value;
					this.SendPropertyChanged("GeneralLedgerAccountPK");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never on this and the other columns leaves conflict detection to the
		/// LastAccess version column alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DivisionFK
		{
			get
			{
				return this._DivisionFK;
			}
			set
			{
				// Nullable comparison here treats null and a value as different. Changing from
				// null to 5 goes on, and null to null stops.
				if ((this._DivisionFK != value))
				{
					// Once the Division reference has been loaded or assigned, that reference
					// decides the key. Changing the key on its own would let the two disagree, so
					// the setter throws instead. To move the account to another division at that
					// point, assign the Division property.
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
		
		/// <summary>
		/// Follows the same rule as DivisionFK, guarded by the GeneralLedgerAccountType reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralLedgerAccountTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> GeneralLedgerAccountTypeFK
		{
			get
			{
				return this._GeneralLedgerAccountTypeFK;
			}
			set
			{
				if ((this._GeneralLedgerAccountTypeFK != value))
				{
					// The key cannot be changed while the account type reference is loaded or
					// assigned. Assign GeneralLedgerAccountType instead, which also updates this
					// key.
					if (this._GeneralLedgerAccountType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}

					this.SendPropertyChanging();
					this._GeneralLedgerAccountTypeFK = value;
					this.SendPropertyChanged("GeneralLedgerAccountTypeFK");
				}
			}
		}
		
		/// <summary>
		/// Has no reference guard because no EntityRef in this class uses this key, so any value is
		/// accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubAccountOfFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SubAccountOfFK
		{
			get
			{
				return this._SubAccountOfFK;
			}
			set
			{
				if ((this._SubAccountOfFK != value))
				{
					this.SendPropertyChanging();
					this._SubAccountOfFK = value;
					this.SendPropertyChanged("SubAccountOfFK");
				}
			}
		}
		
		/// <summary>
		/// Length limits in the DbType attributes, such as 20 here, 50 for AccountNumber and 100
		/// for Description, are not checked in this class, so longer values first fail when the
		/// database is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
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
		/// AccountNumber and Description are the two parts joined by AccountNumberAndDescription,
		/// but changing either raises no change event for that combined property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string AccountNumber
		{
			get
			{
				return this._AccountNumber;
			}
			set
			{
				if ((this._AccountNumber != value))
				{
					this.SendPropertyChanging();
					this._AccountNumber = value;
					this.SendPropertyChanged("AccountNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
		/// A nullable bool compares by value here. Changing from null to false counts as a change
		/// and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Enabled", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Enabled
		{
			get
			{
				return this._Enabled;
			}
			set
			{
				if ((this._Enabled != value))
				{
					this.SendPropertyChanging();
					this._Enabled = value;
					this.SendPropertyChanged("Enabled");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpeningBalanceDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> OpeningBalanceDate
		{
			get
			{
				return this._OpeningBalanceDate;
			}
			set
			{
				if ((this._OpeningBalanceDate != value))
				{
					this.SendPropertyChanging();
					this._OpeningBalanceDate = value;
					this.SendPropertyChanged("OpeningBalanceDate");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,5) allows 13 digits before the point and 5 after it. A value such as
		/// 1234.567891 has more decimal places than the column holds when it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpeningBalance", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> OpeningBalance
		{
			get
			{
				return this._OpeningBalance;
			}
			set
			{
				if ((this._OpeningBalance != value))
				{
					this.SendPropertyChanging();
					this._OpeningBalance = value;
					this.SendPropertyChanged("OpeningBalance");
				}
			}
		}
		
		/// <summary>
		/// Uses the same precision and scale as OpeningBalance.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BalanceTotal", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> BalanceTotal
		{
			get
			{
				return this._BalanceTotal;
			}
			set
			{
				if ((this._BalanceTotal != value))
				{
					this.SendPropertyChanging();
					this._BalanceTotal = value;
					this.SendPropertyChanged("BalanceTotal");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) has no practical length limit, so Note is the one string column here with
		/// no tight width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes LINQ to SQL include this value in the WHERE clause of updates and
		/// deletes. If another writer has changed the row, no row matches and SubmitChanges reports
		/// a change conflict. AutoSync.Always reads the new value back after each insert and
		/// update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
		/// Each EntitySet association links this account's key to a foreign-key column on the
		/// child. Here that column is PayFromAccountFK on BillPayment.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_BillPayment", Storage="_BillPayments", ThisKey="GeneralLedgerAccountPK", OtherKey="PayFromAccountFK")]
		public EntitySet<BillPayment> BillPayments
		{
			get
			{
				return this._BillPayments;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence. Children that leave
				// run the detach callback and children that arrive run the attach callback, so
				// their references follow the change.
				this._BillPayments.Assign(value);
			}
		}
		
		/// <summary>
		/// Matches on DiscountAccountFK, while BillPaymentApplies1 below matches on
		/// ExpenseAccountFK, so the two sets can be told apart only by their numeric suffix.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_BillPaymentApply", Storage="_BillPaymentApplies", ThisKey="GeneralLedgerAccountPK", OtherKey="DiscountAccountFK")]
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
		
		/// <summary>
		/// The attach callback for this set sets the child's GeneralLedgerAccount1 reference, not
		/// GeneralLedgerAccount.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_BillPaymentApply1", Storage="_BillPaymentApplies1", ThisKey="GeneralLedgerAccountPK", OtherKey="ExpenseAccountFK")]
		public EntitySet<BillPaymentApply> BillPaymentApplies1
		{
			get
			{
				return this._BillPaymentApplies1;
			}
			set
			{
				this._BillPaymentApplies1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_BillPaymentCheck", Storage="_BillPaymentChecks", ThisKey="GeneralLedgerAccountPK", OtherKey="PayFromAccountFK")]
		public EntitySet<BillPaymentCheck> BillPaymentChecks
		{
			get
			{
				return this._BillPaymentChecks;
			}
			set
			{
				this._BillPaymentChecks.Assign(value);
			}
		}
		
		/// <summary>
		/// CustomerDeposits matches on CashBackAccountFK and CustomerDeposits1 below matches on
		/// DepositToAccountFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_CustomerDeposit", Storage="_CustomerDeposits", ThisKey="GeneralLedgerAccountPK", OtherKey="CashBackAccountFK")]
		public EntitySet<CustomerDeposit> CustomerDeposits
		{
			get
			{
				return this._CustomerDeposits;
			}
			set
			{
				this._CustomerDeposits.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_CustomerDeposit1", Storage="_CustomerDeposits1", ThisKey="GeneralLedgerAccountPK", OtherKey="DepositToAccountFK")]
		public EntitySet<CustomerDeposit> CustomerDeposits1
		{
			get
			{
				return this._CustomerDeposits1;
			}
			set
			{
				this._CustomerDeposits1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_CustomerDepositLine", Storage="_CustomerDepositLines", ThisKey="GeneralLedgerAccountPK", OtherKey="FromAccountFK")]
		public EntitySet<CustomerDepositLine> CustomerDepositLines
		{
			get
			{
				return this._CustomerDepositLines;
			}
			set
			{
				this._CustomerDepositLines.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_CustomerPayment", Storage="_CustomerPayments", ThisKey="GeneralLedgerAccountPK", OtherKey="DepositToAccountFK")]
		public EntitySet<CustomerPayment> CustomerPayments
		{
			get
			{
				return this._CustomerPayments;
			}
			set
			{
				this._CustomerPayments.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_CustomerPaymentApply", Storage="_CustomerPaymentApplies", ThisKey="GeneralLedgerAccountPK", OtherKey="DiscountAccountFK")]
		public EntitySet<CustomerPaymentApply> CustomerPaymentApplies
		{
			get
			{
				return this._CustomerPaymentApplies;
			}
			set
			{
				this._CustomerPaymentApplies.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the first of nineteen DivisionParameter sets. Each one matches a different
		/// account column on DivisionParameter, here AccountsPayableAccountFK, and a single
		/// DivisionParameter row can belong to several of them at once.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter", Storage="_DivisionParameters", ThisKey="GeneralLedgerAccountPK", OtherKey="AccountsPayableAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters
		{
			get
			{
				return this._DivisionParameters;
			}
			set
			{
				this._DivisionParameters.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter1", Storage="_DivisionParameters1", ThisKey="GeneralLedgerAccountPK", OtherKey="AccountsReceivableTradeAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters1
		{
			get
			{
				return this._DivisionParameters1;
			}
			set
			{
				this._DivisionParameters1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter2", Storage="_DivisionParameters2", ThisKey="GeneralLedgerAccountPK", OtherKey="CashAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters2
		{
			get
			{
				return this._DivisionParameters2;
			}
			set
			{
				this._DivisionParameters2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter3", Storage="_DivisionParameters3", ThisKey="GeneralLedgerAccountPK", OtherKey="CommissionAccruedAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters3
		{
			get
			{
				return this._DivisionParameters3;
			}
			set
			{
				this._DivisionParameters3.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter4", Storage="_DivisionParameters4", ThisKey="GeneralLedgerAccountPK", OtherKey="CommissionExpenseAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters4
		{
			get
			{
				return this._DivisionParameters4;
			}
			set
			{
				this._DivisionParameters4.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter5", Storage="_DivisionParameters5", ThisKey="GeneralLedgerAccountPK", OtherKey="FreightAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters5
		{
			get
			{
				return this._DivisionParameters5;
			}
			set
			{
				this._DivisionParameters5.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter6", Storage="_DivisionParameters6", ThisKey="GeneralLedgerAccountPK", OtherKey="HardwareAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters6
		{
			get
			{
				return this._DivisionParameters6;
			}
			set
			{
				this._DivisionParameters6.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter7", Storage="_DivisionParameters7", ThisKey="GeneralLedgerAccountPK", OtherKey="MaterialAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters7
		{
			get
			{
				return this._DivisionParameters7;
			}
			set
			{
				this._DivisionParameters7.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter8", Storage="_DivisionParameters8", ThisKey="GeneralLedgerAccountPK", OtherKey="OutsideProcessingAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters8
		{
			get
			{
				return this._DivisionParameters8;
			}
			set
			{
				this._DivisionParameters8.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter9", Storage="_DivisionParameters9", ThisKey="GeneralLedgerAccountPK", OtherKey="PurchaseGeneralLedgerAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters9
		{
			get
			{
				return this._DivisionParameters9;
			}
			set
			{
				this._DivisionParameters9.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter10", Storage="_DivisionParameters10", ThisKey="GeneralLedgerAccountPK", OtherKey="RevenueGeneralLedgerAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters10
		{
			get
			{
				return this._DivisionParameters10;
			}
			set
			{
				this._DivisionParameters10.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter11", Storage="_DivisionParameters11", ThisKey="GeneralLedgerAccountPK", OtherKey="SalesTax1AccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters11
		{
			get
			{
				return this._DivisionParameters11;
			}
			set
			{
				this._DivisionParameters11.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter12", Storage="_DivisionParameters12", ThisKey="GeneralLedgerAccountPK", OtherKey="SalesTax2AccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters12
		{
			get
			{
				return this._DivisionParameters12;
			}
			set
			{
				this._DivisionParameters12.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter13", Storage="_DivisionParameters13", ThisKey="GeneralLedgerAccountPK", OtherKey="SalesTax3AccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters13
		{
			get
			{
				return this._DivisionParameters13;
			}
			set
			{
				this._DivisionParameters13.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter14", Storage="_DivisionParameters14", ThisKey="GeneralLedgerAccountPK", OtherKey="SalesTax4AccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters14
		{
			get
			{
				return this._DivisionParameters14;
			}
			set
			{
				this._DivisionParameters14.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter15", Storage="_DivisionParameters15", ThisKey="GeneralLedgerAccountPK", OtherKey="StandardAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters15
		{
			get
			{
				return this._DivisionParameters15;
			}
			set
			{
				this._DivisionParameters15.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter16", Storage="_DivisionParameters16", ThisKey="GeneralLedgerAccountPK", OtherKey="UndepositedFundsAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters16
		{
			get
			{
				return this._DivisionParameters16;
			}
			set
			{
				this._DivisionParameters16.Assign(value);
			}
		}
		
		/// <summary>
		/// CustomerDeposits1, CustomerPayments and this set all match a column named
		/// DepositToAccountFK, but each column is on its own child table.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter17", Storage="_DivisionParameters17", ThisKey="GeneralLedgerAccountPK", OtherKey="DepositToAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters17
		{
			get
			{
				return this._DivisionParameters17;
			}
			set
			{
				this._DivisionParameters17.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_DivisionParameter18", Storage="_DivisionParameters18", ThisKey="GeneralLedgerAccountPK", OtherKey="RetainedEarningsAccountFK")]
		public EntitySet<DivisionParameter> DivisionParameters18
		{
			get
			{
				return this._DivisionParameters18;
			}
			set
			{
				this._DivisionParameters18.Assign(value);
			}
		}
		
		/// <summary>
		/// Journal entry lines reference the account through AccountFK rather than a column named
		/// after the account.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_GeneralJournalEntryLine", Storage="_GeneralJournalEntryLines", ThisKey="GeneralLedgerAccountPK", OtherKey="AccountFK")]
		public EntitySet<GeneralJournalEntryLine> GeneralJournalEntryLines
		{
			get
			{
				return this._GeneralJournalEntryLines;
			}
			set
			{
				this._GeneralJournalEntryLines.Assign(value);
			}
		}
		
		/// <summary>
		/// The only mapped set that the detail-editing methods above touch, and then only to remove
		/// details with Id 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_GeneralLedgerDetail", Storage="_GeneralLedgerDetails", ThisKey="GeneralLedgerAccountPK", OtherKey="GeneralLedgerAccountFK")]
		public EntitySet<GeneralLedgerDetail> GeneralLedgerDetails
		{
			get
			{
				return this._GeneralLedgerDetails;
			}
			set
			{
				this._GeneralLedgerDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_GeneralLedgerSummaryTotal", Storage="_GeneralLedgerSummaryTotals", ThisKey="GeneralLedgerAccountPK", OtherKey="GeneralLedgerAccountFK")]
		public EntitySet<GeneralLedgerSummaryTotal> GeneralLedgerSummaryTotals
		{
			get
			{
				return this._GeneralLedgerSummaryTotals;
			}
			set
			{
				this._GeneralLedgerSummaryTotals.Assign(value);
			}
		}
		
		/// <summary>
		/// InvoiceLines and SalesOrderLines match on a column named GeneralLedgerFK, unlike most
		/// other children, which use GeneralLedgerAccountFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_InvoiceLine", Storage="_InvoiceLines", ThisKey="GeneralLedgerAccountPK", OtherKey="GeneralLedgerFK")]
		public EntitySet<InvoiceLine> InvoiceLines
		{
			get
			{
				return this._InvoiceLines;
			}
			set
			{
				this._InvoiceLines.Assign(value);
			}
		}
		
		/// <summary>
		/// Items matches on GeneralLedgerAccountFK and Items1 below matches on
		/// PurchaseGeneralLedgerAccountFK, so one item can appear in both sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_Item", Storage="_Items", ThisKey="GeneralLedgerAccountPK", OtherKey="GeneralLedgerAccountFK")]
		public EntitySet<Item> Items
		{
			get
			{
				return this._Items;
			}
			set
			{
				this._Items.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_Item1", Storage="_Items1", ThisKey="GeneralLedgerAccountPK", OtherKey="PurchaseGeneralLedgerAccountFK")]
		public EntitySet<Item> Items1
		{
			get
			{
				return this._Items1;
			}
			set
			{
				this._Items1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_PurchaseOrderLine", Storage="_PurchaseOrderLines", ThisKey="GeneralLedgerAccountPK", OtherKey="GeneralLedgerAccountFK")]
		public EntitySet<PurchaseOrderLine> PurchaseOrderLines
		{
			get
			{
				return this._PurchaseOrderLines;
			}
			set
			{
				this._PurchaseOrderLines.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_PurchaseOrderReceivingLine", Storage="_PurchaseOrderReceivingLines", ThisKey="GeneralLedgerAccountPK", OtherKey="GeneralLedgerAccountFK")]
		public EntitySet<PurchaseOrderReceivingLine> PurchaseOrderReceivingLines
		{
			get
			{
				return this._PurchaseOrderReceivingLines;
			}
			set
			{
				this._PurchaseOrderReceivingLines.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_SalesOrderLine", Storage="_SalesOrderLines", ThisKey="GeneralLedgerAccountPK", OtherKey="GeneralLedgerFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines
		{
			get
			{
				return this._SalesOrderLines;
			}
			set
			{
				this._SalesOrderLines.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_SalesTax", Storage="_SalesTaxes", ThisKey="GeneralLedgerAccountPK", OtherKey="GeneralLedgerAccountFK")]
		public EntitySet<SalesTax> SalesTaxes
		{
			get
			{
				return this._SalesTaxes;
			}
			set
			{
				this._SalesTaxes.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the owning side of the relationship. Setting it updates DivisionFK and the
		/// divisions' GeneralLedgerAccounts collections, so a caller changes the division by
		/// assigning this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_GeneralLedgerAccount", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				// The current entity is saved first so the account can be removed from that
				// division's collection after the reference is cleared.
				Division previousValue = this._Division.Entity;
				// The second condition lets the first assignment go through even when it matches
				// the current value, such as null, so the reference is marked assigned. After
				// that, the DivisionFK setter refuses changes.
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the account leaves the old collection.
						// If that removal leads back into this setter with null, the comparison
						// finds no change and the nested call ends without doing the work twice.
						this._Division.Entity = null;
						previousValue.GeneralLedgerAccounts.Remove(this);
					}
					// The new entity is stored before it is added to the new collection, so any
					// callback from that collection sees this account already pointing at the new
					// division.
					this._Division.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerAccounts.Add(this);
						// The key is copied straight into the field, which skips the DivisionFK
						// setter and its exception. For example, assigning a division with
						// DivisionPK 7 leaves DivisionFK at 7.
						this._DivisionFK = value.DivisionPK;
					}
					else
					{
						// Assigning null clears the key to a null int as well, so the account is
						// saved with no division.
						this._DivisionFK = default(Nullable<int>);
					}
					// Only a Division change event is raised. No DivisionFK event is raised, even
					// though the key changed.
					this.SendPropertyChanged("Division");
				}
			}
		}
		
		/// <summary>
		/// Works like the Division setter, but for the account type reference, its key and the
		/// type's GeneralLedgerAccounts collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccountType_GeneralLedgerAccount", Storage="_GeneralLedgerAccountType", ThisKey="GeneralLedgerAccountTypeFK", OtherKey="GeneralLedgerAccountTypePK", IsForeignKey=true)]
		public GeneralLedgerAccountType GeneralLedgerAccountType
		{
			get
			{
				return this._GeneralLedgerAccountType.Entity;
			}
			set
			{
				GeneralLedgerAccountType previousValue = this._GeneralLedgerAccountType.Entity;
				// As with Division, the first assignment goes through even without a change, so
				// the reference is marked assigned and the key setter is locked.
				if (((previousValue != value) 
							|| (this._GeneralLedgerAccountType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the account is removed from the old type's collection, so
						// a nested call back into this setter with null finds nothing to change.
						this._GeneralLedgerAccountType.Entity = null;
						previousValue.GeneralLedgerAccounts.Remove(this);
					}
					this._GeneralLedgerAccountType.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerAccounts.Add(this);
						// Copied into the field directly, so the guarded key setter is never
						// reached from here.
						this._GeneralLedgerAccountTypeFK = value.GeneralLedgerAccountTypePK;
					}
					else
					{
						this._GeneralLedgerAccountTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("GeneralLedgerAccountType");
				}
			}
		}
		
		/// <summary>
		/// LINQ to SQL and any UI binding subscribe here. Nothing in this class raises it with a
		/// property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each real change, naming the property that changed, so bindings refresh
		/// only that value.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Must be called before the field is written, so a subscribed change tracker can copy the
		/// original values while they are still unchanged.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is built on every call because each event carries its own property
		/// name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a BillPayment is added to BillPayments. This account announces a change and
		/// then points the payment's reference at itself. Every attach callback below follows the
		/// same pattern.
		/// </summary>
		private void attach_BillPayments(BillPayment entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		/// <summary>
		/// Runs when a BillPayment leaves the set, including through Assign, and clears its
		/// reference. Whether that later deletes or orphans the row is left to the child's mapping.
		/// </summary>
		private void detach_BillPayments(BillPayment entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		private void attach_BillPaymentApplies(BillPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_BillPaymentApplies(BillPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		/// <summary>
		/// The suffix 1 callbacks write the child's GeneralLedgerAccount1 reference. This is what
		/// keeps the two BillPaymentApply sets from overwriting each other's link.
		/// </summary>
		private void attach_BillPaymentApplies1(BillPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount1 = this;
		}
		
		private void detach_BillPaymentApplies1(BillPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount1 = null;
		}
		
		private void attach_BillPaymentChecks(BillPaymentCheck entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_BillPaymentChecks(BillPaymentCheck entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		private void attach_CustomerDeposits(CustomerDeposit entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_CustomerDeposits(CustomerDeposit entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		/// <summary>
		/// Sets the reference that goes with DepositToAccountFK. The unsuffixed callbacks above set
		/// the one that goes with CashBackAccountFK.
		/// </summary>
		private void attach_CustomerDeposits1(CustomerDeposit entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount1 = this;
		}
		
		private void detach_CustomerDeposits1(CustomerDeposit entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount1 = null;
		}
		
		private void attach_CustomerDepositLines(CustomerDepositLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_CustomerDepositLines(CustomerDepositLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		private void attach_CustomerPayments(CustomerPayment entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_CustomerPayments(CustomerPayment entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		private void attach_CustomerPaymentApplies(CustomerPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_CustomerPaymentApplies(CustomerPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		/// <summary>
		/// Each DivisionParameter callback with suffix N writes the child's GeneralLedgerAccountN
		/// reference. Renumbering the sets or the child's references without changing both would
		/// link rows through the wrong column.
		/// </summary>
		private void attach_DivisionParameters(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_DivisionParameters(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		private void attach_DivisionParameters1(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount1 = this;
		}
		
		private void detach_DivisionParameters1(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount1 = null;
		}
		
		private void attach_DivisionParameters2(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount2 = this;
		}
		
		private void detach_DivisionParameters2(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount2 = null;
		}
		
		private void attach_DivisionParameters3(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount3 = this;
		}
		
		private void detach_DivisionParameters3(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount3 = null;
		}
		
		private void attach_DivisionParameters4(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount4 = this;
		}
		
		private void detach_DivisionParameters4(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount4 = null;
		}
		
		private void attach_DivisionParameters5(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount5 = this;
		}
		
		private void detach_DivisionParameters5(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount5 = null;
		}
		
		private void attach_DivisionParameters6(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount6 = this;
		}
		
		private void detach_DivisionParameters6(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount6 = null;
		}
		
		private void attach_DivisionParameters7(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount7 = this;
		}
		
		private void detach_DivisionParameters7(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount7 = null;
		}
		
		private void attach_DivisionParameters8(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount8 = this;
		}
		
		private void detach_DivisionParameters8(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount8 = null;
		}
		
		private void attach_DivisionParameters9(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount9 = this;
		}
		
		private void detach_DivisionParameters9(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount9 = null;
		}
		
		private void attach_DivisionParameters10(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount10 = this;
		}
		
		private void detach_DivisionParameters10(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount10 = null;
		}
		
		private void attach_DivisionParameters11(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount11 = this;
		}
		
		private void detach_DivisionParameters11(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount11 = null;
		}
		
		private void attach_DivisionParameters12(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount12 = this;
		}
		
		private void detach_DivisionParameters12(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount12 = null;
		}
		
		private void attach_DivisionParameters13(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount13 = this;
		}
		
		private void detach_DivisionParameters13(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount13 = null;
		}
		
		private void attach_DivisionParameters14(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount14 = this;
		}
		
		private void detach_DivisionParameters14(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount14 = null;
		}
		
		private void attach_DivisionParameters15(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount15 = this;
		}
		
		private void detach_DivisionParameters15(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount15 = null;
		}
		
		private void attach_DivisionParameters16(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount16 = this;
		}
		
		private void detach_DivisionParameters16(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount16 = null;
		}
		
		/// <summary>
		/// Sets GeneralLedgerAccount17, the reference that goes with DivisionParameter's
		/// DepositToAccountFK.
		/// </summary>
		private void attach_DivisionParameters17(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount17 = this;
		}
		
		private void detach_DivisionParameters17(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount17 = null;
		}
		
		/// <summary>
		/// The last of the DivisionParameter pairs, writing the reference that goes with
		/// RetainedEarningsAccountFK.
		/// </summary>
		private void attach_DivisionParameters18(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount18 = this;
		}
		
		private void detach_DivisionParameters18(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount18 = null;
		}
		
		private void attach_GeneralJournalEntryLines(GeneralJournalEntryLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_GeneralJournalEntryLines(GeneralJournalEntryLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		/// <summary>
		/// Also runs when ReplaceGeneralLedgerDetail or DeleteGeneralLedgerDetail removes a detail
		/// with Id 0 from the mapped set, leaving that detail with no account.
		/// </summary>
		private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		private void attach_GeneralLedgerSummaryTotals(GeneralLedgerSummaryTotal entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_GeneralLedgerSummaryTotals(GeneralLedgerSummaryTotal entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		private void attach_InvoiceLines(InvoiceLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_InvoiceLines(InvoiceLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		private void attach_Items(Item entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_Items(Item entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		/// <summary>
		/// Writes the reference that goes with PurchaseGeneralLedgerAccountFK, leaving the one for
		/// GeneralLedgerAccountFK alone.
		/// </summary>
		private void attach_Items1(Item entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount1 = this;
		}
		
		private void detach_Items1(Item entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount1 = null;
		}
		
		private void attach_PurchaseOrderLines(PurchaseOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_PurchaseOrderLines(PurchaseOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		private void attach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		private void attach_SalesOrderLines(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_SalesOrderLines(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
		
		/// <summary>
		/// Like every attach callback, it raises PropertyChanging on the account before the child's
		/// reference changes, so the account is noted as changing even though none of its columns
		/// change.
		/// </summary>
		private void attach_SalesTaxes(SalesTax entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = this;
		}
		
		private void detach_SalesTaxes(SalesTax entity)
		{
			this.SendPropertyChanging();
			entity.GeneralLedgerAccount = null;
		}
	}
}
