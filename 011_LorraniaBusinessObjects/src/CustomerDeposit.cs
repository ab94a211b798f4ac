/*
 * Maps one row of dbo.CustomerDeposit for LINQ to SQL and keeps its foreign-key columns and
 * related objects in step. Each column setter raises PropertyChanging before writing and
 * PropertyChanged with the property name after, and it does so only when the value really differs.
 * Association setters take the entity out of the old parent's collection, add it to the new one
 * and copy the parent's key into the matching FK field. Apart from the mapped CustomerDepositLines
 * set, the class keeps an in-memory working list of lines and a list of removed ones. Recalculate
 * sums the working list into DepositAmount.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CustomerDeposit")]
	public class CustomerDeposit : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object with an empty property name. Every SendPropertyChanging call
		/// passes it, so listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CustomerDepositPK;
		
		private System.Nullable<int> _CashBackAccountFK;
		
		private System.Nullable<int> _DepositToAccountFK;
		
		private System.Nullable<int> _CustomerDepositStatusFK;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<System.DateTime> _PostDate;
		
		private System.Nullable<decimal> _DepositAmount;
		
		private System.Nullable<decimal> _CashBackAmount;
		
		private string _CashBackMemo;
		
		private string _Memo;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<CustomerDepositLine> _CustomerDepositLines;
		
		private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;
		
		private EntityRef<CustomerDepositStatus> _CustomerDepositStatus;
		
		/// <summary>
		/// Holds the cash-back account and is paired with _CashBackAccountFK. Once this reference
		/// is loaded or assigned, the CashBackAccountFK setter refuses any change.
		/// </summary>
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;
		
		/// <summary>
		/// Holds the deposit-to account and is paired with _DepositToAccountFK. The deposit is
		/// registered in the account's CustomerDeposits1 collection rather than CustomerDeposits.
		/// </summary>
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount1;

        /// <summary>
        /// Working list of lines that the Add, Replace and Delete methods edit and that Recalculate
        /// sums. It is a separate collection from the mapped CustomerDepositLines set, and nothing
        /// here copies one into the other.
        /// </summary>
        private ObservableCollection<CustomerDepositLine> _customerDepositLineList =
            new ObservableCollection<CustomerDepositLine>();
        /// <summary>
        /// Lines removed through DeleteCustomerDepositLine are kept here for a caller to act on
        /// later. The list is replaced whenever CustomerDepositLineList is assigned.
        /// </summary>
        private ObservableCollection<CustomerDepositLine> _deletedCustomerDepositLineList =
            new ObservableCollection<CustomerDepositLine>();
		
		public CustomerDeposit()
		{
			// Because the set is given attach and detach callbacks, every add to it or removal
			// from it also sets or clears that line's CustomerDeposit back-reference.
			this._CustomerDepositLines = new EntitySet<CustomerDepositLine>(new Action<CustomerDepositLine>(this.attach_CustomerDepositLines), new Action<CustomerDepositLine>(this.detach_CustomerDepositLines));
			this._GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(this.attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(this.detach_GeneralLedgerDetails));
			this._CustomerDepositStatus = default(EntityRef<CustomerDepositStatus>);
			this._GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
			this._GeneralLedgerAccount1 = default(EntityRef<GeneralLedgerAccount>);
		}
		
		/// <summary>
		/// The database assigns this identity value on insert, and AutoSync.OnInsert reads it back
		/// into the entity. Before that it holds 0 unless set by hand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerDepositPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int CustomerDepositPK
		{
			get
			{
				return this._CustomerDepositPK;
			}
			set
			{
				if ((this._CustomerDepositPK != value))
				{
					this.SendPropertyChanging();
					this._CustomerDepositPK = value;
					this.SendPropertyChanged("CustomerDepositPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashBackAccountFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CashBackAccountFK
		{
			get
			{
				return this._CashBackAccountFK;
			}
			set
			{
				if ((this._CashBackAccountFK != value))
				{
					// Changing the raw key while the cash-back account object is already loaded or
					// assigned would leave key and object disagreeing, so LINQ to SQL's exception
					// is thrown instead. Change CashBackAccount in that case.
					if (this._GeneralLedgerAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CashBackAccountFK = value;
					this.SendPropertyChanged("CashBackAccountFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepositToAccountFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DepositToAccountFK
		{
			get
			{
				return this._DepositToAccountFK;
			}
			set
			{
				if ((this._DepositToAccountFK != value))
				{
					// Same guard as for the cash-back key. Once the deposit-to account object is
					// loaded or assigned, change it through DepositToAccount rather than through
					// this key.
					if (this._GeneralLedgerAccount1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DepositToAccountFK = value;
					this.SendPropertyChanged("DepositToAccountFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerDepositStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerDepositStatusFK
		{
			get
			{
				return this._CustomerDepositStatusFK;
			}
			set
			{
				if ((this._CustomerDepositStatusFK != value))
				{
					if (this._CustomerDepositStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerDepositStatusFK = value;
					this.SendPropertyChanged("CustomerDepositStatusFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PostDate
		{
			get
			{
				return this._PostDate;
			}
			set
			{
				if ((this._PostDate != value))
				{
					this.SendPropertyChanging();
					this._PostDate = value;
					this.SendPropertyChanged("PostDate");
				}
			}
		}
		
		/// <summary>
		/// Decimal(17,5) column, so stored values keep five decimal places. Recalculate overwrites
		/// this value with the sum of the line amounts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepositAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> DepositAmount
		{
			get
			{
				return this._DepositAmount;
			}
			set
			{
				if ((this._DepositAmount != value))
				{
					this.SendPropertyChanging();
					this._DepositAmount = value;
					this.SendPropertyChanged("DepositAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashBackAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> CashBackAmount
		{
			get
			{
				return this._CashBackAmount;
			}
			set
			{
				if ((this._CashBackAmount != value))
				{
					this.SendPropertyChanging();
					this._CashBackAmount = value;
					this.SendPropertyChanged("CashBackAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashBackMemo", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string CashBackMemo
		{
			get
			{
				return this._CashBackMemo;
			}
			set
			{
				if ((this._CashBackMemo != value))
				{
					this.SendPropertyChanging();
					this._CashBackMemo = value;
					this.SendPropertyChanged("CashBackMemo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Memo", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Memo
		{
			get
			{
				return this._Memo;
			}
			set
			{
				if ((this._Memo != value))
				{
					this.SendPropertyChanging();
					this._Memo = value;
					this.SendPropertyChanged("Memo");
				}
			}
		}
		
		/// <summary>
		/// Row version column. Every other column uses UpdateCheck.Never, so LINQ to SQL detects
		/// concurrent edits only by comparing this value on update and delete. AutoSync.Always
		/// refreshes it after each insert or update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerDeposit_CustomerDepositLine", Storage="_CustomerDepositLines", ThisKey="CustomerDepositPK", OtherKey="CustomerDepositFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerDeposit_GeneralLedgerDetail", Storage="_GeneralLedgerDetails", ThisKey="CustomerDepositPK", OtherKey="CustomerDepositFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerDepositStatus_CustomerDeposit", Storage="_CustomerDepositStatus", ThisKey="CustomerDepositStatusFK", OtherKey="CustomerDepositStatusPK", IsForeignKey=true)]
		public CustomerDepositStatus CustomerDepositStatus
		{
			get
			{
				return this._CustomerDepositStatus.Entity;
			}
			set
			{
				// Order matters. The old status first loses this deposit from its
				// CustomerDeposits, and then the new status gains it. The FK field is written
				// directly, bypassing its guarded setter, so it matches the new object or becomes
				// null when the status is cleared.
				CustomerDepositStatus previousValue = this._CustomerDepositStatus.Entity;
				// The second test forces the assignment even when old and new are both null but
				// the reference was never loaded, so the reference ends up marked as assigned.
				if (((previousValue != value) 
							|| (this._CustomerDepositStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CustomerDepositStatus.Entity = null;
						previousValue.CustomerDeposits.Remove(this);
					}
					this._CustomerDepositStatus.Entity = value;
					if ((value != null))
					{
						value.CustomerDeposits.Add(this);
						this._CustomerDepositStatusFK = value.CustomerDepositStatusPK;
					}
					else
					{
						this._CustomerDepositStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CustomerDepositStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_CustomerDeposit", Storage="_GeneralLedgerAccount", ThisKey="CashBackAccountFK", OtherKey="GeneralLedgerAccountPK", IsForeignKey=true)]
		public GeneralLedgerAccount GeneralLedgerAccount
		{
			get
			{
				return this._GeneralLedgerAccount.Entity;
			}
			set
			{
				// Same pattern as the status setter. This reference drives CashBackAccountFK and
				// the account's CustomerDeposits collection.
				GeneralLedgerAccount previousValue = this._GeneralLedgerAccount.Entity;
				if (((previousValue != value) 
							|| (this._GeneralLedgerAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._GeneralLedgerAccount.Entity = null;
						previousValue.CustomerDeposits.Remove(this);
					}
					this._GeneralLedgerAccount.Entity = value;
					if ((value != null))
					{
						value.CustomerDeposits.Add(this);
						this._CashBackAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						this._CashBackAccountFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("GeneralLedgerAccount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_CustomerDeposit1", Storage="_GeneralLedgerAccount1", ThisKey="DepositToAccountFK", OtherKey="GeneralLedgerAccountPK", IsForeignKey=true)]
		public GeneralLedgerAccount GeneralLedgerAccount1
		{
			get
			{
				return this._GeneralLedgerAccount1.Entity;
			}
			set
			{
				// Drives DepositToAccountFK and uses CustomerDeposits1. This keeps a deposit's
				// cash-back link and its deposit-to link in separate collections on the account,
				// even when both point to the same account.
				GeneralLedgerAccount previousValue = this._GeneralLedgerAccount1.Entity;
				if (((previousValue != value) 
							|| (this._GeneralLedgerAccount1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._GeneralLedgerAccount1.Entity = null;
						previousValue.CustomerDeposits1.Remove(this);
					}
					this._GeneralLedgerAccount1.Entity = value;
					if ((value != null))
					{
						value.CustomerDeposits1.Add(this);
						this._DepositToAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						this._DepositToAccountFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("GeneralLedgerAccount1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The EntitySet calls this when a line is added. Setting the line's CustomerDeposit keeps
		/// the line's side of the association pointing to this deposit.
		/// </summary>
		private void attach_CustomerDepositLines(CustomerDepositLine entity)
		{
			this.SendPropertyChanging();
			entity.CustomerDeposit = this;
		}
		
		private void detach_CustomerDepositLines(CustomerDepositLine entity)
		{
			this.SendPropertyChanging();
			entity.CustomerDeposit = null;
		}
		
		private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.CustomerDeposit = this;
		}
		
		private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.CustomerDeposit = null;
		}

        /// <summary>
        /// Maps the base-class Id onto the database key, so Id stays 0 until it is set or read back
        /// after insert.
        /// </summary>
        public override int Id
        {
            get { return CustomerDepositPK; }
            set { CustomerDepositPK = value; }
        }

		/// <summary>
		/// Alias for the cash-back link. Assigning it runs the GeneralLedgerAccount setter and so
		/// updates CashBackAccountFK.
		/// </summary>
		public GeneralLedgerAccount CashBackAccount
        {
            get { return GeneralLedgerAccount; }
            set { GeneralLedgerAccount = value; }
        }

		/// <summary>
		/// Alias for the deposit-to link. It goes through GeneralLedgerAccount1, and so through
		/// DepositToAccountFK.
		/// </summary>
		public GeneralLedgerAccount DepositToAccount
        {
            get { return GeneralLedgerAccount1; }
            set { GeneralLedgerAccount1 = value; }
        }

		/// <summary>
        /// Relational one-to-many
        /// </summary>
        public ObservableCollection<CustomerDepositLine> CustomerDepositLineList
        {
            get { return _customerDepositLineList; }
            set
            {
                // Assigning any list, even the current one, discards the deleted lines recorded so
                // far. Assigning null also nulls the deleted list, after which the Add, Replace,
                // Delete and Recalculate methods throw NullReferenceException.
                _customerDepositLineList = value;
                if (_customerDepositLineList != null)
                    _deletedCustomerDepositLineList = new ObservableCollection<CustomerDepositLine>();
                else
                    _deletedCustomerDepositLineList = null;               
            }
        }

        /// <summary>
        /// Deleted customer deposit lines
        /// </summary>
        public ObservableCollection<CustomerDepositLine> DeletedCustomerDepositLineList
        {
            get { return _deletedCustomerDepositLineList; }
        }

        /// <summary>
        /// Add a line to the customer deposit
        /// </summary>
        /// <param name="customerDepositLine">A customer deposit line</param>
        public void AddCustomerDepositLine(CustomerDepositLine customerDepositLine)
        {
            // Only the working list grows. The mapped CustomerDepositLines set is not touched, and
            // DepositAmount stays unchanged until Recalculate runs.
            CustomerDepositLineList.Add(customerDepositLine);
        }
        public void ReplaceCustomerDepositLine(CustomerDepositLine oldCustomerDepositLine,
            CustomerDepositLine newCustomerDepositLine)
        {
            // The new line takes the old line's position, so replacing the second of three lines
            // leaves the new one second. If the old line is not in the list, IndexOf returns -1
            // and RemoveAt throws ArgumentOutOfRangeException before anything has changed.
            int index = CustomerDepositLineList.IndexOf(oldCustomerDepositLine);
            CustomerDepositLineList.RemoveAt(index);
            // A replaced line whose Id is 0 is also dropped from the mapped set, while a line with
            // any other Id stays there. The replacement line is not added to the mapped set.
            if (oldCustomerDepositLine.Id == 0
                && CustomerDepositLines != null)
                CustomerDepositLines.Remove(oldCustomerDepositLine);
            CustomerDepositLineList.Insert(index, newCustomerDepositLine);
        }
        public void DeleteCustomerDepositLine(CustomerDepositLine customerDepositLine)
        {
            // The line is recorded as deleted before it leaves the working list. This happens even
            // if it was never in that list, because Remove then simply returns false.
            DeletedCustomerDepositLineList.Add(customerDepositLine);
            CustomerDepositLineList.Remove(customerDepositLine);
            // Only a line whose Id is 0 leaves the mapped set here. Any other line stays in
            // CustomerDepositLines and can still be reached through
            // DeletedCustomerDepositLineList.
            if (customerDepositLine.Id == 0
                && CustomerDepositLines != null)
                CustomerDepositLines.Remove(customerDepositLine);
        }
        public void Recalculate()
        {
            // Lines with a null Amount count as zero, and an empty list gives 0 rather than null.
            // For example, amounts of 100, null and 25.50 give 125.50.
            decimal sum = 0;
            for (int i = 0, count = CustomerDepositLineList.Count; i < count; i++)
            {
                if (CustomerDepositLineList[i].Amount != null)
                    sum += (decimal)CustomerDepositLineList[i].Amount;
            }
            // The total goes through the property setter, so change events fire only when it
            // actually differs from the stored amount.
            DepositAmount = sum;
        }

	}

}
