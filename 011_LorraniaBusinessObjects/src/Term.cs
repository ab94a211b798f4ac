/*
 * Maps one payment-terms row to LINQ to SQL and turns its settings into dates. CalculateDueDate
 * and CalculateDiscountDate each read a linked term type, through DueType or DiscountType.
 * Depending on that type's code, they add days, add months, or jump to the first of the next month
 * and then add both. Column setters raise PropertyChanging before and PropertyChanged after each
 * edit so the data context can track it. Two key-and-object pairs keep the type keys and the
 * linked TermType objects in step. Eight child collections keep each child's Term reference
 * aligned through attach and detach callbacks wired in the constructor.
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
	/// Each Term row is one entity. Every column except the rowversion uses UpdateCheck.Never, so
	/// optimistic concurrency on update rests only on LastAccess.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Term")]
	public class Term : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// raise, so listeners learn that something is about to change but never which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _TermPK;
		
		private System.Nullable<int> _DiscountTypeFK;
		
		private System.Nullable<int> _DueTypeFK;
		
		private string _Code;
		
		private string _Description;
		
		private string _ExternalReferenceNumber;
		
		private System.Nullable<int> _DueDays;

		private System.Nullable<int> _DueMonths;

		private System.Nullable<int> _DiscountDays;

		private System.Nullable<int> _DiscountMonths;

		private System.Nullable<decimal> _DiscountPercentage;

		/// <summary>
		/// Holds the rowversion value that the database rewrites on each insert and update.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Each child set holds the records whose TermFK points at this term's TermPK; all eight
		/// are created in the constructor with their attach and detach callbacks.
		/// </summary>
		private EntitySet<CustomerAging> _CustomerAgings;

		private EntitySet<Invoice> _Invoices;

		private EntitySet<Party> _Parties;

		private EntitySet<PurchaseOrder> _PurchaseOrders;

		private EntitySet<PurchaseOrderReceiving> _PurchaseOrderReceivings;

		private EntitySet<RequestForQuote> _RequestForQuotes;

		private EntitySet<SalesOrder> _SalesOrders;

		private EntitySet<SupplierAging> _SupplierAgings;
		
		/// <summary>
		/// Holds the type reached through DiscountTypeFK; DiscountType reads and writes it through
		/// the TermType property.
		/// </summary>
		private EntityRef<TermType> _TermType;

		/// <summary>
		/// Holds the type reached through DueTypeFK; DueType reads and writes it through the
		/// TermType1 property.
		/// </summary>
		private EntityRef<TermType> _TermType1;
		
    /// <summary>
    /// Routes the base class identifier to the identity key, so setting Id goes through TermPK's
    /// change notification.
    /// </summary>
    public override int Id
    {
        get
        {
            return TermPK;
        }
        set
        {
            TermPK = value;
        }
    }

    /// <summary>
    /// The mapping is crossed by name: the due type lives in TermType1 (keyed by DueTypeFK), not in
    /// TermType.
    /// </summary>
    public TermType DueType
    {
        get
        {
            return TermType1;
        }
        set
        {
            TermType1 = value;
        }
    }

    /// <summary>
    /// The discount type lives in TermType (keyed by DiscountTypeFK), so assigning it also rewrites
    /// DiscountTypeFK and this term's place in the type's Terms set.
    /// </summary>
    public TermType DiscountType
    {
        get
        {
            return TermType;
        }
        set
        {
            TermType = value;
        }
    }
    
    /// <summary>
    /// Returns the start unchanged when no due type is linked or its code matches none of the three
    /// branches. The branches use separate ifs, but a code can equal only one value, so at most one
    /// runs. AddDays and AddMonths throw ArgumentOutOfRangeException if the result falls outside
    /// the DateTime range.
    /// </summary>
    public DateTime CalculateDueDate(DateTime startDateTime)
    {
        DateTime resultsDueDate = startDateTime;
        TermType dueType = DueType;
        if (dueType != null)
        {
            // A null DueDays counts as zero, so the due date equals the start. The time of day is
            // kept.
            if (dueType.Code == "001") // (Terms) DAYS 
            {
                int dueDays = 0;
                if (DueDays.HasValue)
                {
                    dueDays = DueDays.Value;
                }
                resultsDueDate = resultsDueDate.AddDays(dueDays);
            }
            // AddMonths keeps the day of month but clamps it to the target month's length. For
            // example, a start on day 31 plus one month into a 30-day month lands on day 30.
            if (dueType.Code == "002") // (Terms) MONTHS 
            {
                int dueMonths = 0;
                if (DueMonths.HasValue)
                {
                    dueMonths = DueMonths.Value;
                }
                resultsDueDate = resultsDueDate.AddMonths(dueMonths);
            }
            // The period branch drops the time of day because it rebuilds the date from year and
            // month alone.
            if (dueType.Code == "003") // (Terms) PERIOD 
            {
                int dueDays = 0;
                // One is subtracted because counting starts on the first of next month. DueDays 10
                // lands on day 10 of that month, and DueDays 1 lands on the 1st. A null DueDays
                // also lands on the 1st, but DueDays 0 gives -1 and lands on the last day of the
                // start month.
                if (DueDays.HasValue)
                {
                    dueDays = DueDays.Value - 1;
                }
                int dueMonths = 0;
                if (DueMonths.HasValue)
                {
                    dueMonths = DueMonths.Value;
                }
                // Go to next month, set day to the 1st day of the month
                // then add due days and due months
                resultsDueDate = new DateTime(resultsDueDate.Year, resultsDueDate.Month, 1).AddMonths(1);
                // Days are added before months, so the month step can clamp. For example, from the
                // 1st of a 31-day month, DueDays 31 adds 30 days to reach day 31; DueMonths 1 then
                // moves into a 30-day month and clamps to day 30.
                resultsDueDate = resultsDueDate.AddDays(dueDays);
                resultsDueDate = resultsDueDate.AddMonths(dueMonths);
            }
        }
        // A start on day 15 with the period type, DueDays 10 and DueMonths 1 gives the 1st of next
        // month, plus 9 days, plus one month: day 10 two months after the start.
        return resultsDueDate;
    }

    /// <summary>
    /// Mirrors CalculateDueDate step for step but reads DiscountType with DiscountDays and
    /// DiscountMonths. Any change to the due rules must be made here too, or the two dates drift
    /// apart.
    /// </summary>
    public DateTime CalculateDiscountDate(DateTime startDateTime)
    {
        DateTime resultsDiscountDate = startDateTime;
        TermType discountType = DiscountType;
        if (discountType != null)
        {
            if (discountType.Code == "001") // (Terms) DAYS 
            {
                int discountDays = 0;
                if (DiscountDays.HasValue)
                {
                    discountDays = DiscountDays.Value;
                }
                resultsDiscountDate = resultsDiscountDate.AddDays(discountDays);
            }
            // As with due months, the day of month is clamped when the target month is shorter.
            if (discountType.Code == "002") // (Terms) MONTHS 
            {
                int discountMonths = 0;
                if (DiscountMonths.HasValue)
                {
                    discountMonths = DiscountMonths.Value;
                }
                resultsDiscountDate = resultsDiscountDate.AddMonths(discountMonths);
            }
            if (discountType.Code == "003") // (Terms) PERIOD 
            {
                int discountDays = 0;
                // As for due days, one is subtracted because counting starts on the first of next
                // month. A null value lands on that 1st, and a value of 0 lands on the last day of
                // the start month.
                if (DiscountDays.HasValue)
                {
                    discountDays = DiscountDays.Value - 1;
                }
                int discountMonths = 0;
                if (DiscountMonths.HasValue)
                {
                    discountMonths = DiscountMonths.Value;
                }
                // Go to next month, set day to the 1st day of the month
                // then add discount days and discount months
                resultsDiscountDate = new DateTime(resultsDiscountDate.Year, resultsDiscountDate.Month, 1).AddMonths(1);
                // Days are added before months here too, so the same end-of-month clamping
                // applies.
                resultsDiscountDate = resultsDiscountDate.AddDays(discountDays);
                resultsDiscountDate = resultsDiscountDate.AddMonths(discountMonths);
            }
        }
        // DiscountPercentage plays no part here; this method yields only the date up to which the
        // discount applies.
        return resultsDiscountDate;
    }
        
    public Term()
		{			
			// Each collection gets callbacks that run when an item is added or removed, so the
			// child's Term back-reference follows the collection.
			this._CustomerAgings = new EntitySet<CustomerAging>(new Action<CustomerAging>(this.attach_CustomerAgings), new Action<CustomerAging>(this.detach_CustomerAgings));
            this._Invoices = new EntitySet<Invoice>(new Action<Invoice>(this.attach_Invoices), new Action<Invoice>(this.detach_Invoices));
            this._Parties = new EntitySet<Party>(new Action<Party>(this.attach_Parties), new Action<Party>(this.detach_Parties));
            this._PurchaseOrders = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(this.attach_PurchaseOrders), new Action<PurchaseOrder>(this.detach_PurchaseOrders));
            this._PurchaseOrderReceivings = new EntitySet<PurchaseOrderReceiving>(new Action<PurchaseOrderReceiving>(this.attach_PurchaseOrderReceivings), new Action<PurchaseOrderReceiving>(this.detach_PurchaseOrderReceivings));
            this._RequestForQuotes = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(this.attach_RequestForQuotes), new Action<RequestForQuote>(this.detach_RequestForQuotes));
            this._SalesOrders = new EntitySet<SalesOrder>(new Action<SalesOrder>(this.attach_SalesOrders), new Action<SalesOrder>(this.detach_SalesOrders));
            this._SupplierAgings = new EntitySet<SupplierAging>(new Action<SupplierAging>(this.attach_SupplierAgings), new Action<SupplierAging>(this.detach_SupplierAgings));
            // Both references start empty and unloaded, which lets the first assignment through
            // TermType or TermType1 run even when the value is null.
            this._TermType = default(EntityRef<TermType>);
            this._TermType1 = default(EntityRef<TermType>);
		}
		
		/// <summary>
		/// The database assigns the identity on insert, and AutoSync.OnInsert copies it back into
		/// this field after SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TermPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int TermPK
		{
			get
			{
				return this._TermPK;
			}
			set
			{
				if ((this._TermPK != value))
				{
					// Changing must be raised before the field is written so the change tracker
					// can record the old state first.
					this.SendPropertyChanging();
					this._TermPK = value;
					this.SendPropertyChanged("TermPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DiscountTypeFK
		{
			get
			{
				return this._DiscountTypeFK;
			}
			set
			{
				if ((this._DiscountTypeFK != value))
				{
					// Once the linked type is loaded or assigned, the key cannot be set directly;
					// change DiscountType or TermType instead, and that setter writes the key
					// itself.
					if (this._TermType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DiscountTypeFK = value;
					this.SendPropertyChanged("DiscountTypeFK");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DueTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> DueTypeFK
        {
            get
            {
                return this._DueTypeFK;
            }
            set
            {
                if ((this._DueTypeFK != value))
                {
                    // The same guard applies here: after the due type is loaded or assigned,
                    // change DueType or TermType1, not this key.
                    if (this._TermType1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DueTypeFK = value;
                    this.SendPropertyChanged("DueTypeFK");
                }
            }
        }

        /// <summary>
        /// Values longer than the column size are not checked here and would fail only when written
        /// to the database.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalReferenceNumber", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string ExternalReferenceNumber
		{
			get
			{
				return this._ExternalReferenceNumber;
			}
			set
			{
				if ((this._ExternalReferenceNumber != value))
				{
					this.SendPropertyChanging();
					this._ExternalReferenceNumber = value;
					this.SendPropertyChanged("ExternalReferenceNumber");
				}
			}
		}

        /// <summary>
        /// Read by CalculateDueDate in the days and period branches; a null value counts as zero.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DueDays", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> DueDays
        {
            get
            {
                return this._DueDays;
            }
            set
            {
                if ((this._DueDays != value))
                {
                    this.SendPropertyChanging();
                    this._DueDays = value;
                    this.SendPropertyChanged("DueDays");
                }
            }
        }

        /// <summary>
        /// Read by CalculateDueDate in the months and period branches; a null value counts as zero.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DueMonths", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> DueMonths
        {
            get
            {
                return this._DueMonths;
            }
            set
            {
                if ((this._DueMonths != value))
                {
                    this.SendPropertyChanging();
                    this._DueMonths = value;
                    this.SendPropertyChanged("DueMonths");
                }
            }
        }

        /// <summary>
        /// Read by CalculateDiscountDate in the days and period branches; a null value counts as
        /// zero.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DiscountDays", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> DiscountDays
        {
            get
            {
                return this._DiscountDays;
            }
            set
            {
                if ((this._DiscountDays != value))
                {
                    this.SendPropertyChanging();
                    this._DiscountDays = value;
                    this.SendPropertyChanged("DiscountDays");
                }
            }
        }

        /// <summary>
        /// Read by CalculateDiscountDate in the months and period branches; a null value counts as
        /// zero.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DiscountMonths", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> DiscountMonths
        {
            get
            {
                return this._DiscountMonths;
            }
            set
            {
                if ((this._DiscountMonths != value))
                {
                    this.SendPropertyChanging();
                    this._DiscountMonths = value;
                    this.SendPropertyChanged("DiscountMonths");
                }
            }
        }

        /// <summary>
        /// Stored to five decimal places; nothing in this class reads it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DiscountPercentage", DbType = "Decimal(18,5)", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<decimal> DiscountPercentage
        {
            get
            {
                return this._DiscountPercentage;
            }
            set
            {
                if ((this._DiscountPercentage != value))
                {
                    this.SendPropertyChanging();
                    this._DiscountPercentage = value;
                    this.SendPropertyChanged("DiscountPercentage");
                }
            }
        }

        /// <summary>
        /// IsVersion makes this rowversion the concurrency token for updates and deletes.
        /// AutoSync.Always reloads it after every insert and update.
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

        #region Associations
        /// <summary>
        /// Assign replaces the set's contents, so the attach and detach callbacks run for each item
        /// added or removed.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Term_CustomerAging", Storage="_CustomerAgings", ThisKey="TermPK", OtherKey="TermFK")]
		public EntitySet<CustomerAging> CustomerAgings
		{
			get
			{
				return this._CustomerAgings;
			}
			set
			{
				this._CustomerAgings.Assign(value);
			}
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Term_Invoice", Storage = "_Invoices", ThisKey = "TermPK", OtherKey = "TermFK")]
        public EntitySet<Invoice> Invoices
        {
            get
            {
                return this._Invoices;
            }
            set
            {
                this._Invoices.Assign(value);
            }
        }

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Term_Party", Storage="_Parties", ThisKey="TermPK", OtherKey="TermFK")]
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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Term_PurchaseOrder", Storage = "_PurchaseOrders", ThisKey = "TermPK", OtherKey = "TermFK")]
        public EntitySet<PurchaseOrder> PurchaseOrders
        {
            get
            {
                return this._PurchaseOrders;
            }
            set
            {
                this._PurchaseOrders.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Term_PurchaseOrderReceiving", Storage = "_PurchaseOrderReceivings", ThisKey = "TermPK", OtherKey = "TermFK")]
        public EntitySet<PurchaseOrderReceiving> PurchaseOrderReceivings
        {
            get
            {
                return this._PurchaseOrderReceivings;
            }
            set
            {
                this._PurchaseOrderReceivings.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Term_RequestForQuote", Storage = "_RequestForQuotes", ThisKey = "TermPK", OtherKey = "TermFK")]
        public EntitySet<RequestForQuote> RequestForQuotes
        {
            get
            {
                return this._RequestForQuotes;
            }
            set
            {
                this._RequestForQuotes.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Term_SalesOrder", Storage = "_SalesOrders", ThisKey = "TermPK", OtherKey = "TermFK")]
        public EntitySet<SalesOrder> SalesOrders
        {
            get
            {
                return this._SalesOrders;
            }
            set
            {
                this._SalesOrders.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Term_SupplierAging", Storage = "_SupplierAgings", ThisKey = "TermPK", OtherKey = "TermFK")]
        public EntitySet<SupplierAging> SupplierAgings
        {
            get
            {
                return this._SupplierAgings;
            }
            set
            {
                this._SupplierAgings.Assign(value);
            }
        }

        /// <summary>
        /// Setting this keeps three things in step: the reference, the DiscountTypeFK key, and
        /// membership in the chosen type's Terms set.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TermType_Term", Storage="_TermType", ThisKey="DiscountTypeFK", OtherKey="TermTypePK", IsForeignKey=true)]
		public TermType TermType
		{
			get
			{
				return this._TermType.Entity;
			}
			set
			{
				TermType previousValue = this._TermType.Entity;
				// The second test lets a first assignment of null still mark the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._TermType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old type's set, so a call
						// back into this setter during Remove finds nothing left to change.
						this._TermType.Entity = null;
						previousValue.Terms.Remove(this);
					}
					// The new value is stored before joining its set, so a call back during Add
					// sees the same value and does nothing.
					this._TermType.Entity = value;
					if ((value != null))
					{
						value.Terms.Add(this);
						// The field is written directly so the guard in the DiscountTypeFK setter
						// does not throw.
						this._DiscountTypeFK = value.TermTypePK;
					}
					else
					{
						this._DiscountTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("TermType");
				}
			}
        }
        
        /// <summary>
        /// Same pattern as TermType, but it drives DueTypeFK and the type's Terms1 set, and it
        /// backs DueType.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "TermType_Term1", Storage = "_TermType1", ThisKey = "DueTypeFK", OtherKey = "TermTypePK", IsForeignKey = true)]
        public TermType TermType1
        {
            get
            {
                return this._TermType1.Entity;
            }
            set
            {
                TermType previousValue = this._TermType1.Entity;
                if (((previousValue != value)
                            || (this._TermType1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TermType1.Entity = null;
                        previousValue.Terms1.Remove(this);
                    }
                    this._TermType1.Entity = value;
                    if ((value != null))
                    {
                        value.Terms1.Add(this);
                        // The field is written directly, skipping the DueTypeFK guard that would
                        // otherwise throw.
                        this._DueTypeFK = value.TermTypePK;
                    }
                    else
                    {
                        this._DueTypeFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TermType1");
                }
            }
        }
		#endregion
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised with the shared empty-name arguments; it does nothing when there are no
		/// listeners.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A fresh argument object is built per call so the property name reaches listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
				
		/// <summary>
		/// Runs when a record is added to CustomerAgings. It first marks this term as changing,
		/// then points the record back here.
		/// </summary>
		private void attach_CustomerAgings(CustomerAging entity)
		{
			this.SendPropertyChanging();
			entity.Term = this;
        }

		/// <summary>
		/// Runs on removal and clears the record's Term, which leaves it without a term rather than
		/// deleting it.
		/// </summary>
		private void detach_CustomerAgings(CustomerAging entity)
		{
			this.SendPropertyChanging();
			entity.Term = null;
        }

        /// <summary>
        /// Each remaining pair follows the same pattern for its own child set: attach points the
        /// child at this term, and detach sets it to null.
        /// </summary>
        private void attach_Invoices(Invoice entity)
        {
            this.SendPropertyChanging();
            entity.Term = this;
        }

        private void detach_Invoices(Invoice entity)
        {
            this.SendPropertyChanging();
            entity.Term = null;
        }

		private void attach_Parties(Party entity)
		{
			this.SendPropertyChanging();
			entity.Term = this;
        }

		private void detach_Parties(Party entity)
		{
			this.SendPropertyChanging();
			entity.Term = null;
        }

        private void attach_PurchaseOrders(PurchaseOrder entity)
        {
            this.SendPropertyChanging();
            entity.Term = this;
        }

        private void detach_PurchaseOrders(PurchaseOrder entity)
        {
            this.SendPropertyChanging();
            entity.Term = null;
        }

        private void attach_PurchaseOrderReceivings(PurchaseOrderReceiving entity)
        {
            this.SendPropertyChanging();
            entity.Term = this;
        }

        private void detach_PurchaseOrderReceivings(PurchaseOrderReceiving entity)
        {
            this.SendPropertyChanging();
            entity.Term = null;
        }

        private void attach_RequestForQuotes(RequestForQuote entity)
        {
            this.SendPropertyChanging();
            entity.Term = this;
        }

        private void detach_RequestForQuotes(RequestForQuote entity)
        {
            this.SendPropertyChanging();
            entity.Term = null;
        }

        private void attach_SalesOrders(SalesOrder entity)
        {
            this.SendPropertyChanging();
            entity.Term = this;
        }

        private void detach_SalesOrders(SalesOrder entity)
        {
            this.SendPropertyChanging();
            entity.Term = null;
        }

        /// <summary>
        /// Marks this term as changing before the child's reference moves, so tracking sees the
        /// change on both sides.
        /// </summary>
        private void attach_SupplierAgings(SupplierAging entity)
        {
            this.SendPropertyChanging();
            entity.Term = this;
        }

        /// <summary>
        /// As with the other detach callbacks, the removed record remains but has no term after
        /// this runs.
        /// </summary>
        private void detach_SupplierAgings(SupplierAging entity)
        {
            this.SendPropertyChanging();
            entity.Term = null;
        }
    }
}
#pragma warning restore 1591
