/*
 * Maps one row of the dbo.GeneralLedgerDetail table for LINQ to SQL and derives display text from
 * the source records the row is linked to. Each link is held twice: once as a nullable key column
 * and once as an EntityRef to the loaded parent. The paired setters keep the two in step. Once a
 * reference has been loaded or assigned, its raw key can no longer be changed. Assigning a
 * reference moves the row between parents' GeneralLedgerDetails collections and copies the
 * parent's primary key. Every setter raises PropertyChanging before its write and PropertyChanged
 * after it, and the read-only TransactionNumber, Account, Party and Memo properties walk the
 * references in fixed precedence orders so that several links on one row resolve to a single
 * value.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Only members carrying ColumnAttribute or AssociationAttribute are mapped. TransactionType
	/// and the derived display properties have neither, so they are never loaded from or written to
	/// the table.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GeneralLedgerDetail")]
	public class GeneralLedgerDetail : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging
		/// notification. Listeners learn only that some property of this row is about to change,
		/// not which one; the property name arrives later through PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity value assigned by the database. It stays 0 on a row built in memory until an
		/// insert is submitted and read back.
		/// </summary>
		private int _GeneralLedgerDetailPK;
		
		/// <summary>
		/// Nullable key columns, one per kind of source record; null means the row has no link of
		/// that kind. Nothing here limits a row to a single link, which is why the display
		/// properties below apply precedence orders.
		/// </summary>
		private System.Nullable<int> _GeneralLedgerAccountFK;
		
		private System.Nullable<int> _InvoiceFK;
		
		private System.Nullable<int> _PurchaseOrderReceivingFK;
		
		private System.Nullable<int> _CustomerPaymentFK;
		
		private System.Nullable<int> _CustomerPaymentTypeFK;
		
		private System.Nullable<int> _CustomerPaymentApplyFK;
		
		private System.Nullable<int> _CustomerDepositFK;
		
		private System.Nullable<int> _CustomerDepositLineFK;
		
		private System.Nullable<int> _GeneralJournalEntryFK;
		
		private System.Nullable<int> _GeneralJournalEntryLineFK;
		
		private System.Nullable<int> _BillPaymentFK;
		
		private System.Nullable<int> _BillPaymentApplyFK;
		
		private System.Nullable<int> _BillPaymentCheckFK;
		
		/// <summary>
		/// Stored and announced like any other column; no member of this class reads either date.
		/// </summary>
		private System.Nullable<System.DateTime> _DateStamp;
		
		private System.Nullable<System.DateTime> _DueDate;
		
		/// <summary>
		/// Held separately from GeneralLedgerAccount.AccountNumber. The Account property builds its
		/// text from the linked account, not from this column.
		/// </summary>
		private string _AccountNumber;
		
		/// <summary>
		/// The Decimal(17,5) column holds at most 12 integer digits and 5 decimal places.
		/// </summary>
		private System.Nullable<decimal> _Amount;
		
		/// <summary>
		/// Row version filled in by the database. Every other column is marked UpdateCheck.Never,
		/// so this is the only value LINQ to SQL compares when it detects a concurrent edit.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Parent references, each paired with one key field above through the ThisKey of its
		/// AssociationAttribute. An untouched EntityRef reports HasLoadedOrAssignedValue as false,
		/// and the key setters need that state before they accept a new key.
		/// </summary>
		private EntityRef<BillPayment> _BillPayment;
		
		private EntityRef<BillPaymentApply> _BillPaymentApply;
		
		private EntityRef<BillPaymentCheck> _BillPaymentCheck;
		
		private EntityRef<CustomerDeposit> _CustomerDeposit;
		
		private EntityRef<CustomerDepositLine> _CustomerDepositLine;
		
		private EntityRef<CustomerPayment> _CustomerPayment;
		
		private EntityRef<CustomerPaymentApply> _CustomerPaymentApply;
		
		private EntityRef<CustomerPaymentType> _CustomerPaymentType;
		
		private EntityRef<GeneralJournalEntry> _GeneralJournalEntry;
		
		private EntityRef<GeneralJournalEntryLine> _GeneralJournalEntryLine;
		
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;
		
		private EntityRef<Invoice> _Invoice;
		
		private EntityRef<PurchaseOrderReceiving> _PurchaseOrderReceiving;

        /// <summary>
        /// A DataContext tracking this row listens to PropertyChanging so it can copy the original
        /// values before the first edit. PropertyChanged serves data-bound views.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every reference starts empty, with nothing loaded or assigned. Until a reference is
		/// assigned or loaded, its matching key property can be set directly.
		/// </summary>
		public GeneralLedgerDetail()
		{
			this._BillPayment = default(EntityRef<BillPayment>);
			this._BillPaymentApply = default(EntityRef<BillPaymentApply>);
			this._BillPaymentCheck = default(EntityRef<BillPaymentCheck>);
			this._CustomerDeposit = default(EntityRef<CustomerDeposit>);
			this._CustomerDepositLine = default(EntityRef<CustomerDepositLine>);
			this._CustomerPayment = default(EntityRef<CustomerPayment>);
			this._CustomerPaymentApply = default(EntityRef<CustomerPaymentApply>);
			this._CustomerPaymentType = default(EntityRef<CustomerPaymentType>);
			this._GeneralJournalEntry = default(EntityRef<GeneralJournalEntry>);
			this._GeneralJournalEntryLine = default(EntityRef<GeneralJournalEntryLine>);
			this._GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
			this._Invoice = default(EntityRef<Invoice>);
			this._PurchaseOrderReceiving = default(EntityRef<PurchaseOrderReceiving>);
		}
		
		/// <summary>
		/// AutoSync.OnInsert reads the identity back after SubmitChanges inserts the row. Id reads
		/// and writes through this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralLedgerDetailPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int GeneralLedgerDetailPK
		{
			get
			{
				return this._GeneralLedgerDetailPK;
			}
			set
			{
				// The equality test keeps an assignment of the current value from raising events
				// or marking the row as changed.
				if ((this._GeneralLedgerDetailPK != value))
				{
					this.SendPropertyChanging();
					this._GeneralLedgerDetailPK = value;
					this.SendPropertyChanged("GeneralLedgerDetailPK");
				}
			}
		}
		
		/// <summary>
		/// Feeds the Account display text once the matching reference is loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralLedgerAccountFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> GeneralLedgerAccountFK
		{
			get
			{
				return this._GeneralLedgerAccountFK;
			}
			set
			{
				if ((this._GeneralLedgerAccountFK != value))
				{
					// Once the GeneralLedgerAccount reference is loaded or assigned, the key must
					// be changed through that reference, so this setter throws instead of letting
					// key and entity disagree. For example, assigning an account whose key is 12
					// and then setting this property to 13 throws, while setting it to 12 again
					// passes the equality test and does nothing.
					if (this._GeneralLedgerAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Changing is raised before the write so a tracker still sees the old key;
					// Changed follows with the property name.
					this.SendPropertyChanging();
					this._GeneralLedgerAccountFK = value;
					this.SendPropertyChanged("GeneralLedgerAccountFK");
				}
			}
		}
		
		/// <summary>
		/// The invoice link is consulted by TransactionNumber, Party and Memo, and it overrides
		/// every other source in Memo.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> InvoiceFK
		{
			get
			{
				return this._InvoiceFK;
			}
			set
			{
				if ((this._InvoiceFK != value))
				{
					// Same guard as the account key: after the Invoice reference is touched, only
					// that reference can change the key.
					if (this._Invoice.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InvoiceFK = value;
					this.SendPropertyChanged("InvoiceFK");
				}
			}
		}
		
		/// <summary>
		/// A receiving link supplies the purchase order number, the supplier and the memo when no
		/// higher-ranked source is linked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderReceivingFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// A payment link supplies the transaction number, customer and memo when no higher-ranked
		/// source is linked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerPaymentFK
		{
			get
			{
				return this._CustomerPaymentFK;
			}
			set
			{
				if ((this._CustomerPaymentFK != value))
				{
					if (this._CustomerPayment.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerPaymentFK = value;
					this.SendPropertyChanged("CustomerPaymentFK");
				}
			}
		}
		
		/// <summary>
		/// No derived property in this class reads the payment type link.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerPaymentTypeFK
		{
			get
			{
				return this._CustomerPaymentTypeFK;
			}
			set
			{
				if ((this._CustomerPaymentTypeFK != value))
				{
					if (this._CustomerPaymentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerPaymentTypeFK = value;
					this.SendPropertyChanged("CustomerPaymentTypeFK");
				}
			}
		}
		
		/// <summary>
		/// No derived property in this class reads this link either.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentApplyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerPaymentApplyFK
		{
			get
			{
				return this._CustomerPaymentApplyFK;
			}
			set
			{
				if ((this._CustomerPaymentApplyFK != value))
				{
					if (this._CustomerPaymentApply.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerPaymentApplyFK = value;
					this.SendPropertyChanged("CustomerPaymentApplyFK");
				}
			}
		}
		
		/// <summary>
		/// A deposit link gives the transaction number and memo. Its memo branch returns at once,
		/// so an invoice cannot override it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerDepositFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerDepositFK
		{
			get
			{
				return this._CustomerDepositFK;
			}
			set
			{
				if ((this._CustomerDepositFK != value))
				{
					if (this._CustomerDeposit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerDepositFK = value;
					this.SendPropertyChanged("CustomerDepositFK");
				}
			}
		}
		
		/// <summary>
		/// Read only by Party, which takes the customer from the deposit line rather than from the
		/// deposit header.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerDepositLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerDepositLineFK
		{
			get
			{
				return this._CustomerDepositLineFK;
			}
			set
			{
				if ((this._CustomerDepositLineFK != value))
				{
					if (this._CustomerDepositLine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerDepositLineFK = value;
					this.SendPropertyChanged("CustomerDepositLineFK");
				}
			}
		}
		
		/// <summary>
		/// A journal entry link outranks every other source in TransactionNumber.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralJournalEntryFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> GeneralJournalEntryFK
		{
			get
			{
				return this._GeneralJournalEntryFK;
			}
			set
			{
				if ((this._GeneralJournalEntryFK != value))
				{
					if (this._GeneralJournalEntry.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._GeneralJournalEntryFK = value;
					this.SendPropertyChanged("GeneralJournalEntryFK");
				}
			}
		}
		
		/// <summary>
		/// A journal entry line link heads the Memo chain, although a linked invoice still replaces
		/// its memo.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralJournalEntryLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> GeneralJournalEntryLineFK
		{
			get
			{
				return this._GeneralJournalEntryLineFK;
			}
			set
			{
				if ((this._GeneralJournalEntryLineFK != value))
				{
					if (this._GeneralJournalEntryLine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._GeneralJournalEntryLineFK = value;
					this.SendPropertyChanged("GeneralJournalEntryLineFK");
				}
			}
		}
		
		/// <summary>
		/// Read only by Memo, which takes the bill payment's reference number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillPaymentFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BillPaymentFK
		{
			get
			{
				return this._BillPaymentFK;
			}
			set
			{
				if ((this._BillPaymentFK != value))
				{
					if (this._BillPayment.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BillPaymentFK = value;
					this.SendPropertyChanged("BillPaymentFK");
				}
			}
		}
		
		/// <summary>
		/// Consulted by TransactionNumber and by Party, the last source Party checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillPaymentApplyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BillPaymentApplyFK
		{
			get
			{
				return this._BillPaymentApplyFK;
			}
			set
			{
				if ((this._BillPaymentApplyFK != value))
				{
					if (this._BillPaymentApply.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BillPaymentApplyFK = value;
					this.SendPropertyChanged("BillPaymentApplyFK");
				}
			}
		}
		
		/// <summary>
		/// TransactionNumber reaches the check through BillPaymentApply.BillPaymentCheck, not
		/// through this link.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillPaymentCheckFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BillPaymentCheckFK
		{
			get
			{
				return this._BillPaymentCheckFK;
			}
			set
			{
				if ((this._BillPaymentCheckFK != value))
				{
					if (this._BillPaymentCheck.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BillPaymentCheckFK = value;
					this.SendPropertyChanged("BillPaymentCheckFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateStamp", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// NVarChar(50) limits the stored text to 50 characters.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Amount
		{
			get
			{
				return this._Amount;
			}
			set
			{
				if ((this._Amount != value))
				{
					this.SendPropertyChanging();
					this._Amount = value;
					this.SendPropertyChanged("Amount");
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always reloads the version after every insert and update, so the next
		/// SubmitChanges compares against the current value. A version changed in the database
		/// since loading makes the update fail with a change conflict.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BillPayment_GeneralLedgerDetail", Storage="_BillPayment", ThisKey="BillPaymentFK", OtherKey="BillPaymentPK", IsForeignKey=true)]
		public BillPayment BillPayment
		{
			get
			{
				return this._BillPayment.Entity;
			}
			set
			{
				BillPayment previousValue = this._BillPayment.Entity;
				// The setter runs when the reference differs or has never been loaded or assigned.
				// Because of the second test, assigning null to a fresh row still runs: it marks
				// the reference assigned and clears BillPaymentFK.
				if (((previousValue != value) 
							|| (this._BillPayment.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Detach from the old parent by clearing the reference first, then dropping
					// this row from that parent's GeneralLedgerDetails collection.
					if ((previousValue != null))
					{
						this._BillPayment.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._BillPayment.Entity = value;
					if ((value != null))
					{
						// The key is written to the field rather than through BillPaymentFK, whose
						// setter would throw now that the reference holds a value. It copies
						// whatever BillPaymentPK holds at this moment.
						value.GeneralLedgerDetails.Add(this);
						this._BillPaymentFK = value.BillPaymentPK;
					}
					else
					{
						// Clearing the reference also clears the key, so a save stores no bill
						// payment link.
						this._BillPaymentFK = default(Nullable<int>);
					}
					// Only the association name is announced; BillPaymentFK changes without a
					// notification of its own.
					this.SendPropertyChanged("BillPayment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BillPaymentApply_GeneralLedgerDetail", Storage="_BillPaymentApply", ThisKey="BillPaymentApplyFK", OtherKey="BillPaymentApplyPK", IsForeignKey=true)]
		public BillPaymentApply BillPaymentApply
		{
			get
			{
				return this._BillPaymentApply.Entity;
			}
			set
			{
				BillPaymentApply previousValue = this._BillPaymentApply.Entity;
				// Same detach, attach and key-copy sequence as BillPayment, applied to the
				// BillPaymentApply link.
				if (((previousValue != value) 
							|| (this._BillPaymentApply.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._BillPaymentApply.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._BillPaymentApply.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
						this._BillPaymentApplyFK = value.BillPaymentApplyPK;
					}
					else
					{
						this._BillPaymentApplyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("BillPaymentApply");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BillPaymentCheck_GeneralLedgerDetail", Storage="_BillPaymentCheck", ThisKey="BillPaymentCheckFK", OtherKey="BillPaymentCheckPK", IsForeignKey=true)]
		public BillPaymentCheck BillPaymentCheck
		{
			get
			{
				return this._BillPaymentCheck.Entity;
			}
			set
			{
				BillPaymentCheck previousValue = this._BillPaymentCheck.Entity;
				// Assigning a check here does not change what TransactionNumber shows; that value
				// comes through the apply row.
				if (((previousValue != value) 
							|| (this._BillPaymentCheck.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._BillPaymentCheck.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._BillPaymentCheck.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
						this._BillPaymentCheckFK = value.BillPaymentCheckPK;
					}
					else
					{
						this._BillPaymentCheckFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("BillPaymentCheck");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerDeposit_GeneralLedgerDetail", Storage="_CustomerDeposit", ThisKey="CustomerDepositFK", OtherKey="CustomerDepositPK", IsForeignKey=true)]
		public CustomerDeposit CustomerDeposit
		{
			get
			{
				return this._CustomerDeposit.Entity;
			}
			set
			{
				CustomerDeposit previousValue = this._CustomerDeposit.Entity;
				// Same sequence for the deposit header. Moving the row adds it to the new
				// deposit's GeneralLedgerDetails and removes it from the old one.
				if (((previousValue != value) 
							|| (this._CustomerDeposit.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CustomerDeposit.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._CustomerDeposit.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
						this._CustomerDepositFK = value.CustomerDepositPK;
					}
					else
					{
						this._CustomerDepositFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CustomerDeposit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerDepositLine_GeneralLedgerDetail", Storage="_CustomerDepositLine", ThisKey="CustomerDepositLineFK", OtherKey="CustomerDepositLinePK", IsForeignKey=true)]
		public CustomerDepositLine CustomerDepositLine
		{
			get
			{
				return this._CustomerDepositLine.Entity;
			}
			set
			{
				CustomerDepositLine previousValue = this._CustomerDepositLine.Entity;
				// Same sequence for the deposit line, the only link Party uses for deposits.
				if (((previousValue != value) 
							|| (this._CustomerDepositLine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CustomerDepositLine.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._CustomerDepositLine.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
						this._CustomerDepositLineFK = value.CustomerDepositLinePK;
					}
					else
					{
						this._CustomerDepositLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CustomerDepositLine");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPayment_GeneralLedgerDetail", Storage="_CustomerPayment", ThisKey="CustomerPaymentFK", OtherKey="CustomerPaymentPK", IsForeignKey=true)]
		public CustomerPayment CustomerPayment
		{
			get
			{
				return this._CustomerPayment.Entity;
			}
			set
			{
				CustomerPayment previousValue = this._CustomerPayment.Entity;
				// Same sequence for the customer payment, copying CustomerPaymentPK into the key
				// field.
				if (((previousValue != value) 
							|| (this._CustomerPayment.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CustomerPayment.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._CustomerPayment.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
						this._CustomerPaymentFK = value.CustomerPaymentPK;
					}
					else
					{
						this._CustomerPaymentFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CustomerPayment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPaymentApply_GeneralLedgerDetail", Storage="_CustomerPaymentApply", ThisKey="CustomerPaymentApplyFK", OtherKey="CustomerPaymentApplyPK", IsForeignKey=true)]
		public CustomerPaymentApply CustomerPaymentApply
		{
			get
			{
				return this._CustomerPaymentApply.Entity;
			}
			set
			{
				CustomerPaymentApply previousValue = this._CustomerPaymentApply.Entity;
				// Same sequence for the payment application link.
				if (((previousValue != value) 
							|| (this._CustomerPaymentApply.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CustomerPaymentApply.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._CustomerPaymentApply.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
						this._CustomerPaymentApplyFK = value.CustomerPaymentApplyPK;
					}
					else
					{
						this._CustomerPaymentApplyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CustomerPaymentApply");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPaymentType_GeneralLedgerDetail", Storage="_CustomerPaymentType", ThisKey="CustomerPaymentTypeFK", OtherKey="CustomerPaymentTypePK", IsForeignKey=true)]
		public CustomerPaymentType CustomerPaymentType
		{
			get
			{
				return this._CustomerPaymentType.Entity;
			}
			set
			{
				CustomerPaymentType previousValue = this._CustomerPaymentType.Entity;
				// Same sequence for the payment type link.
				if (((previousValue != value) 
							|| (this._CustomerPaymentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CustomerPaymentType.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._CustomerPaymentType.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
						this._CustomerPaymentTypeFK = value.CustomerPaymentTypePK;
					}
					else
					{
						this._CustomerPaymentTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CustomerPaymentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralJournalEntry_GeneralLedgerDetail", Storage="_GeneralJournalEntry", ThisKey="GeneralJournalEntryFK", OtherKey="GeneralJournalEntryPK", IsForeignKey=true)]
		public GeneralJournalEntry GeneralJournalEntry
		{
			get
			{
				return this._GeneralJournalEntry.Entity;
			}
			set
			{
				GeneralJournalEntry previousValue = this._GeneralJournalEntry.Entity;
				// Same sequence for the journal entry header.
				if (((previousValue != value) 
							|| (this._GeneralJournalEntry.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._GeneralJournalEntry.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._GeneralJournalEntry.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
						this._GeneralJournalEntryFK = value.GeneralJournalEntryPK;
					}
					else
					{
						this._GeneralJournalEntryFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("GeneralJournalEntry");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralJournalEntryLine_GeneralLedgerDetail", Storage="_GeneralJournalEntryLine", ThisKey="GeneralJournalEntryLineFK", OtherKey="GeneralJournalEntryLinePK", IsForeignKey=true)]
		public GeneralJournalEntryLine GeneralJournalEntryLine
		{
			get
			{
				return this._GeneralJournalEntryLine.Entity;
			}
			set
			{
				GeneralJournalEntryLine previousValue = this._GeneralJournalEntryLine.Entity;
				// Same sequence for the journal entry line.
				if (((previousValue != value) 
							|| (this._GeneralJournalEntryLine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._GeneralJournalEntryLine.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._GeneralJournalEntryLine.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
						this._GeneralJournalEntryLineFK = value.GeneralJournalEntryLinePK;
					}
					else
					{
						this._GeneralJournalEntryLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("GeneralJournalEntryLine");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_GeneralLedgerDetail", Storage="_GeneralLedgerAccount", ThisKey="GeneralLedgerAccountFK", OtherKey="GeneralLedgerAccountPK", IsForeignKey=true)]
		public GeneralLedgerAccount GeneralLedgerAccount
		{
			get
			{
				return this._GeneralLedgerAccount.Entity;
			}
			set
			{
				GeneralLedgerAccount previousValue = this._GeneralLedgerAccount.Entity;
				// Moving a row from account A to account B removes it from A.GeneralLedgerDetails,
				// adds it to B's collection and sets GeneralLedgerAccountFK to B's key. Account
				// then shows B's number and description.
				if (((previousValue != value) 
							|| (this._GeneralLedgerAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._GeneralLedgerAccount.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._GeneralLedgerAccount.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
						this._GeneralLedgerAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						this._GeneralLedgerAccountFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("GeneralLedgerAccount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Invoice_GeneralLedgerDetail", Storage="_Invoice", ThisKey="InvoiceFK", OtherKey="InvoicePK", IsForeignKey=true)]
		public Invoice Invoice
		{
			get
			{
				return this._Invoice.Entity;
			}
			set
			{
				Invoice previousValue = this._Invoice.Entity;
				// Same sequence for the invoice, copying InvoicePK into the key field.
				if (((previousValue != value) 
							|| (this._Invoice.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Invoice.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._Invoice.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
						this._InvoiceFK = value.InvoicePK;
					}
					else
					{
						this._InvoiceFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Invoice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderReceiving_GeneralLedgerDetail", Storage="_PurchaseOrderReceiving", ThisKey="PurchaseOrderReceivingFK", OtherKey="PurchaseOrderReceivingPK", IsForeignKey=true)]
		public PurchaseOrderReceiving PurchaseOrderReceiving
		{
			get
			{
				return this._PurchaseOrderReceiving.Entity;
			}
			set
			{
				PurchaseOrderReceiving previousValue = this._PurchaseOrderReceiving.Entity;
				// Same sequence for the goods receipt, copying PurchaseOrderReceivingPK into the
				// key field.
				if (((previousValue != value) 
							|| (this._PurchaseOrderReceiving.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PurchaseOrderReceiving.Entity = null;
						previousValue.GeneralLedgerDetails.Remove(this);
					}
					this._PurchaseOrderReceiving.Entity = value;
					if ((value != null))
					{
						value.GeneralLedgerDetails.Add(this);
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

        /// <summary>
        /// Exposes the primary key under the base class's Id. Setting Id goes through
        /// GeneralLedgerDetailPK, so it raises the same notifications.
        /// </summary>
        public override int Id
        {
            get
            {
                return GeneralLedgerDetailPK;
            }
            set
            {
                GeneralLedgerDetailPK = value;
            }

        }

        /// <summary>
        /// An unmapped, in-memory value that nothing in this class sets or reads. It is null on
        /// every row read from the database until a caller assigns it.
        /// </summary>
        public string TransactionType { get; set; }

        /// <summary>
        /// Picks one source in a fixed order: the journal entry number, then the bill payment check
        /// number, then the deposit Id, payment Id or receiving's purchase order number, and
        /// finally the invoice number. It returns null when none applies.
        /// </summary>
        public string TransactionNumber
        {
            get
            {
                // Each reference read here can load its parent from the database when the row is
                // attached to a DataContext with deferred loading, so a single call may issue
                // several queries.
                if (this.GeneralJournalEntry!= null)
                    return this.GeneralJournalEntry.GeneralJournalEntryNumber.ToString();

                // A BillPaymentApply link shuts out the deposit, payment and receiving checks even
                // when it yields nothing: with no check, or a check without a number, control
                // falls through to the invoice. For example, an apply row whose check has no
                // number plus an invoice numbered 1042 gives "1042"; without the invoice it gives
                // null.
                if (this.BillPaymentApply != null)
                {
                    if (this.BillPaymentApply.BillPaymentCheck != null && this.BillPaymentApply.BillPaymentCheck.CheckNumber.HasValue)
                        return this.BillPaymentApply.BillPaymentCheck.CheckNumber.ToString();
                }
                else
                {
                    // Deposits and payments show their Id rather than a document number.
                    if (this.CustomerDeposit != null)
                        return this.CustomerDeposit.Id.ToString();

                    if (this.CustomerPayment != null)
                        return this.CustomerPayment.Id.ToString();

                    if (this.PurchaseOrderReceiving != null)
                        return this.PurchaseOrderReceiving.PurchaseOrderNumber.ToString();
                }

                // Reached only when no earlier source returned, so an invoice number shows only
                // when no journal entry, numbered check, deposit, payment or receiving is linked.
                if (this.Invoice != null)
                    return this.Invoice.InvoiceNumber.ToString();

                return null;

            }
        }


        /// <summary>
        /// Formats the linked account as number, separator, then description. For example, "4000"
        /// and "Sales" give "4000 - Sales"; a null number gives "Sales"; a null description gives
        /// "4000 - "; no linked account gives an empty string, never null.
        /// </summary>
        public string Account
        {
            get
            {
                string account = string.Empty;
                GeneralLedgerAccount generalLedgerAccount = this.GeneralLedgerAccount;
                if (generalLedgerAccount != null)
                {
                    if(generalLedgerAccount.AccountNumber != null )
                        account += generalLedgerAccount.AccountNumber;

                    // Testing the built string rather than the number means a null or empty
                    // account number adds no separator.
                    if (account.Length > 0)
                        account += " - ";

                    if (generalLedgerAccount.Description != null )
                        account += generalLedgerAccount.Description;
                }
                return account;
            }
        }

        /// <summary>
        /// The first linked source wins: the invoice's customer, the receiving's supplier, the
        /// payment's customer, the deposit line's customer, then the Customer on BillPaymentApply.
        /// A row linked only to a journal entry, deposit header or bill payment yields null.
        /// </summary>
        public Party Party
        {
            get
            {
                Party party = null;
                if (this.Invoice != null)
                    party = this.Invoice.Customer;
                else if (this.PurchaseOrderReceiving != null)
                    party = this.PurchaseOrderReceiving.Supplier;
                else if (this.CustomerPayment != null)
                    party = this.CustomerPayment.Customer;
                else if (this.CustomerDepositLine != null)
                    party = this.CustomerDepositLine.Customer;
                else if (this.BillPaymentApply != null)
                    party = this.BillPaymentApply.Customer;


                return party;
            }
        }


        public string Memo
        {
            get
            {
                // Empty when nothing in the chain or the invoice is linked. A linked source whose
                // field is null makes the result null instead.
                string memo = string.Empty;

                // Only the first linked source in this chain is used: journal line memo, bill
                // payment reference, deposit memo, payment reference, then the receiving's invoice
                // number.
                if (this.GeneralJournalEntryLine != null)
                    memo = this.GeneralJournalEntryLine.Memo;
                else if (this.BillPayment != null)
                    memo = this.BillPayment.ReferenceNumber;
                else if (this.CustomerDeposit != null)
                    return this.CustomerDeposit.Memo;
                else if (this.CustomerPayment != null)
                    memo = this.CustomerPayment.ReferenceNumber;
                else if (this.PurchaseOrderReceiving != null)
                    memo = this.PurchaseOrderReceiving.InvoiceNumber;

                // A linked invoice replaces whatever the chain produced, even with a null
                // PurchaseOrderNumber. For example, a journal line memo "Accrual" plus an invoice
                // whose PurchaseOrderNumber is "PO-7" gives "PO-7".
                if (this.Invoice != null)
                    memo = this.Invoice.PurchaseOrderNumber;

                return memo;
            }
        }




		
		/// <summary>
		/// Raised before every field write, always with the shared empty-name arguments. An
		/// override that skips this body stops the DataContext from seeing edits.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments carrying the property name so bound views can refresh just that
		/// property. Association setters pass the association's name, not the key's.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
