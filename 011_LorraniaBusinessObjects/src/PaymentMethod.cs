/*
 * Maps the dbo.PaymentMethod table for LINQ to SQL: a database-generated key, a code and
 * description, a rowversion stamp, and four one-to-many collections of rows whose PaymentMethodFK
 * points at this key. Each setter raises PropertyChanging before storing a value and
 * PropertyChanged after it, and only when the value differs, which lets the LINQ to SQL change
 * tracker record original values. Adding a row to any collection, or removing one, runs a matching
 * attach or detach callback that points the row's PaymentMethod at this object or clears it. Id
 * forwards to PaymentMethodPK, so base-class code reads and writes the same key.
 */
using System;
using System.Data;
using System.Data.SqlClient; 
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PaymentMethod")]
	public class PaymentMethod : BusinessEntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging, so
		/// no arguments are allocated per change; listeners learn that something is about to
		/// change, not what.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(string.Empty);
		
		private int _PaymentMethodPK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<BillPayment> _BillPayments;

		private EntitySet<CustomerDepositLine> _CustomerDepositLines;

		private EntitySet<CustomerPayment> _CustomerPayments;

		private EntitySet<Party> _Parties;

		public PaymentMethod()
		{
			// Each set gets attach and detach callbacks, so the child's back reference is kept in
			// step whenever rows enter or leave the set.
			this._BillPayments = new EntitySet<BillPayment>(new Action<BillPayment>(this.attach_BillPayments), new Action<BillPayment>(this.detach_BillPayments));
			this._CustomerDepositLines = new EntitySet<CustomerDepositLine>(new Action<CustomerDepositLine>(this.attach_CustomerDepositLines), new Action<CustomerDepositLine>(this.detach_CustomerDepositLines));
			this._CustomerPayments = new EntitySet<CustomerPayment>(new Action<CustomerPayment>(this.attach_CustomerPayments), new Action<CustomerPayment>(this.detach_CustomerPayments));
			this._Parties = new EntitySet<Party>(new Action<Party>(this.attach_Parties), new Action<Party>(this.detach_Parties));
		}
       
		/// <summary>
		/// Identity column: the database assigns the key and AutoSync.OnInsert copies it back after
		/// insert, so a new object holds 0 until changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentMethodPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PaymentMethodPK
		{
			get
			{
				return this._PaymentMethodPK;
			}
			set
			{
				// An equal value returns early, so reassigning it raises no events and does not
				// mark the object as changed.
				if ((this._PaymentMethodPK != value))
				{
					this.SendPropertyChanging();
					this._PaymentMethodPK = value;
					this.SendPropertyChanged("PaymentMethodPK");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never here and on Description leaves conflict detection to LastAccess alone.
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
		/// The server writes this rowversion on every insert and update, and AutoSync.Always
		/// reloads it after each save; because IsVersion is set, an update or delete fails with a
		/// change conflict when the stored stamp no longer matches the one that was read.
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


        [Association(Name = "PaymentMethod_BillPayment", Storage = "_BillPayments", ThisKey = "PaymentMethodPK", OtherKey = "PaymentMethodFK")]
		public EntitySet<BillPayment> BillPayments
		{
			get
			{
				return this._BillPayments;
			}
			set
			{
				// Assign replaces the set's contents, not the set object, so the attach and detach
				// callbacks still run for rows entering and leaving.
				this._BillPayments.Assign(value);
			}
		}

        [Association(Name = "PaymentMethod_CustomerDepositLine", Storage = "_CustomerDepositLines", ThisKey = "PaymentMethodPK", OtherKey = "PaymentMethodFK")]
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

        [Association(Name = "PaymentMethod_CustomerPayment", Storage = "_CustomerPayments", ThisKey = "PaymentMethodPK", OtherKey = "PaymentMethodFK")]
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

        [Association(Name = "PaymentMethod_Party", Storage = "_Parties", ThisKey = "PaymentMethodPK", OtherKey = "PaymentMethodFK")]
		public EntitySet<Party> Parties
		{
			get
			{
				return this._Parties;
			}
			set
			{
				this._Parties.Assign(value);
			}
		}

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Must run before a field changes, because the change tracker takes its snapshot of the
		/// original values at this point.
		/// </summary>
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a row is added to BillPayments: this object is reported as changing first,
		/// then the row is pointed here.
		/// </summary>
		private void attach_BillPayments(BillPayment entity)
		{
			this.SendPropertyChanging();
			entity.PaymentMethod = this;
		}
		
		/// <summary>
		/// Runs when a row leaves the set and clears its reference.
		/// </summary>
		private void detach_BillPayments(BillPayment entity)
		{
			this.SendPropertyChanging();
			entity.PaymentMethod = null;
		}

		private void attach_CustomerDepositLines(CustomerDepositLine entity)
		{
			this.SendPropertyChanging();
			entity.PaymentMethod = this;
		}

		private void detach_CustomerDepositLines(CustomerDepositLine entity)
		{
			this.SendPropertyChanging();
			entity.PaymentMethod = null;
		}

		private void attach_CustomerPayments(CustomerPayment entity)
		{
			this.SendPropertyChanging();
			entity.PaymentMethod = this;
		}

		private void detach_CustomerPayments(CustomerPayment entity)
		{
			this.SendPropertyChanging();
			entity.PaymentMethod = null;
		}

		private void attach_Parties(Party entity)
		{
			this.SendPropertyChanging();
			entity.PaymentMethod = this;
		}

		private void detach_Parties(Party entity)
		{
			this.SendPropertyChanging();
			entity.PaymentMethod = null;
		}


		private System.Nullable<int> _GeneralLedgerAccountTypeFK;
		private EntityRef<GeneralLedgerAccountType> _GeneralLedgerAccountType;

		[Column(Storage = "_GeneralLedgerAccountTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<int> GeneralLedgerAccountTypeFK
		{
			get { return this._GeneralLedgerAccountTypeFK; }
			set { if (this._GeneralLedgerAccountTypeFK != value) { if (this._GeneralLedgerAccountType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); this.SendPropertyChanging(); this._GeneralLedgerAccountTypeFK = value; this.SendPropertyChanged("GeneralLedgerAccountTypeFK"); } }
		}

		[Association(Name = "GeneralLedgerAccountType_PaymentMethod_GeneralLedgerAccountType", Storage = "_GeneralLedgerAccountType", ThisKey = "GeneralLedgerAccountTypeFK", OtherKey = "GeneralLedgerAccountTypePK", IsForeignKey = true)]
		public GeneralLedgerAccountType GeneralLedgerAccountType
		{
			get { return this._GeneralLedgerAccountType.Entity; }
			set
			{
				if (this._GeneralLedgerAccountType.Entity != value || this._GeneralLedgerAccountType.HasLoadedOrAssignedValue == false)
				{
					this.SendPropertyChanging();
					this._GeneralLedgerAccountType.Entity = value;
					this._GeneralLedgerAccountTypeFK = value != null ? value.GeneralLedgerAccountTypePK : default(System.Nullable<int>);
					this.SendPropertyChanged("GeneralLedgerAccountType");
				}
			}
		}

        /// <summary>
        /// Goes through the PaymentMethodPK setter, so writes made through Id raise the same events
        /// and are skipped when the value is equal.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.PaymentMethodPK;
            }
            set
            {
                this.PaymentMethodPK = value;
            }
        }
    }
}
