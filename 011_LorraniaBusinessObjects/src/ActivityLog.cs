/*
 * Maps one row of the dbo.ActivityLog table to an object that LINQ to SQL can track, insert and
 * update. Each column is a private field behind a property. When the new value equals the current
 * one, the setter does nothing; otherwise it raises PropertyChanging, writes the field, then
 * raises PropertyChanged with the property's name. Two of the nullable keys, the activity type and
 * the user, are paired with EntityRef associations that keep three things in step: the key field,
 * the referenced object and that object's ActivityLogs collection. The other keys are bare
 * numbers. The primary key and the row version are filled by the database, and Id exposes the
 * primary key to the base class.
 */
namespace Lorrania.BusinessObjects
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;


	/// <summary>
	/// Every column is mapped with UpdateCheck.Never, so no column's old value is compared when
	/// LINQ to SQL writes an update or delete; conflict detection rests on the LastAccess row
	/// version alone.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ActivityLog")]
	public class ActivityLog : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is reused for every PropertyChanging event, so raising it allocates
		/// nothing; its empty name tells listeners only that some property of this row is about to
		/// change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Passes straight through to ActivityLogPK in both directions, so setting Id raises the
        /// same change events as setting the key itself.
        /// </summary>
        public override int Id 
        {
            get { return ActivityLogPK; }
            set { this.ActivityLogPK = value; }
        }

		
		private int _ActivityLogPK;
		
		/// <summary>
		/// Works together with _ActivityLogType: the ActivityLogType setter writes this field
		/// directly, and the ActivityLogTypeFK setter refuses to change it once that association is
		/// loaded or assigned.
		/// </summary>
		private System.Nullable<int> _ActivityLogTypeFK;
		
		/// <summary>
		/// Paired with _User under the same rule as _ActivityLogTypeFK.
		/// </summary>
		private System.Nullable<int> _UserFK;
		
		/// <summary>
		/// From here through _BillPaymentCheckFK the links are plain keys with no association
		/// objects; null means the entry is not tied to that record, and nothing in this class
		/// stops several of them being set at once.
		/// </summary>
		private System.Nullable<int> _ItemFK;
		
		private System.Nullable<int> _InvoiceFK;
		
		private System.Nullable<int> _InvoiceLineFK;
		
		private System.Nullable<int> _ManifestFK;
		
		private System.Nullable<int> _ManifestLineFK;
		
		private System.Nullable<int> _PurchaseOrderRequestFK;
		
		private System.Nullable<int> _QuoteFK;
		
		private System.Nullable<int> _PurchaseOrderFK;
		
		private System.Nullable<int> _PurchaseOrderLineFK;
		
		private System.Nullable<int> _PurchaseOrderReceivingFK;
		
		private System.Nullable<int> _PurchaseOrderReceivingLineFK;
		
		private System.Nullable<int> _PurchaseRFQFK;
		
		private System.Nullable<int> _PurchaseRFQLineFK;
		
		private System.Nullable<int> _RequestForQuoteFK;
		
		private System.Nullable<int> _RouterFK;
		
		private System.Nullable<int> _SalesOrderFK;
		
		private System.Nullable<int> _SalesOrderLineFK;
		
		private System.Nullable<int> _WorkOrderFK;
		
		private System.Nullable<int> _WorkOrderNestFK;
		
		private System.Nullable<int> _WorkOrderProgramFK;
		
		private System.Nullable<int> _CustomerPaymentFK;
		
		private System.Nullable<int> _CustomerPaymentApplyFK;
		
		private System.Nullable<int> _CustomerDepositFK;
		
		private System.Nullable<int> _CustomerDepositLineFK;
		
		private System.Nullable<int> _GeneralJournalEntryFK;
		
		private System.Nullable<int> _GeneralJournalEntryLineFK;
		
		private System.Nullable<int> _BillPaymentFK;
		
		private System.Nullable<int> _BillPaymentApplyFK;
		
		private System.Nullable<int> _BillPaymentCheckFK;
		
		/// <summary>
		/// Nothing in this class fills the stamp, so a row saved without setting it stores null.
		/// </summary>
		private System.Nullable<System.DateTime> _DateStamp;
		
		/// <summary>
		/// Column limit is 50 characters; the setter does not check length, so the limit is applied
		/// only by the database when the row is written.
		/// </summary>
		private string _NumberRefernce;
		
		private string _OldVal;
		
		private string _NewVal;
		
		private string _Comment;
		
		/// <summary>
		/// Row version read back from the database; see LastAccess.
		/// </summary>
		private Binary _LastAccess;
		
		private EntityRef<ActivityLogType> _ActivityLogType;
		
		private EntityRef<User> _User;

		
		
		
		/// <summary>
		/// Both references start in their default, unassigned state, so HasLoadedOrAssignedValue is
		/// false. Until an association is loaded or assigned through its property, UserFK and
		/// ActivityLogTypeFK can still be set directly.
		/// </summary>
		public ActivityLog()
		{
			this._ActivityLogType = default(EntityRef<ActivityLogType>);
			this._User = default(EntityRef<User>);
		}

		/// <summary>
		/// The database assigns this identity value on insert, and AutoSync.OnInsert copies it back
		/// after the insert. A value set here before insert is not the one stored, and a new,
		/// unsaved object holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivityLogPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ActivityLogPK
		{
			get
			{
				return this._ActivityLogPK;
			}
			set
			{
				// This setter pattern repeats in every scalar property below. Equal values,
				// including null against null for nullable and string fields, return early with no
				// events. Otherwise PropertyChanging fires before the write so a tracking
				// DataContext can capture the original value, then PropertyChanged names the
				// property.
				if ((this._ActivityLogPK != value))
				{
					this.SendPropertyChanging();
					this._ActivityLogPK = value;
					this.SendPropertyChanged("ActivityLogPK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivityLogTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ActivityLogTypeFK
		{
			get
			{
				return this._ActivityLogTypeFK;
			}
			set
			{
				if ((this._ActivityLogTypeFK != value))
				{
					// Once the ActivityLogType association has been loaded or assigned, the key
					// may change only through that property, which keeps key and object in step. A
					// different number here then throws
					// ForeignKeyReferenceAlreadyHasValueException, while the same number is still
					// a no-op because the equality check runs first.
					if (this._ActivityLogType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ActivityLogTypeFK = value;
					this.SendPropertyChanged("ActivityLogTypeFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UserFK
		{
			get
			{
				return this._UserFK;
			}
			set
			{
				if ((this._UserFK != value))
				{
					// Same rule as ActivityLogTypeFK: after User is loaded or assigned, change the
					// user through User, not through this key.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserFK = value;
					this.SendPropertyChanged("UserFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemFK
		{
			get
			{
				return this._ItemFK;
			}
			set
			{
				// No association guards this key, so it can be changed at any time without an
				// exception; the same holds for every key below down to BillPaymentCheckFK.
				if ((this._ItemFK != value))
				{
					this.SendPropertyChanging();
					this._ItemFK = value;
					this.SendPropertyChanged("ItemFK");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._InvoiceFK = value;
					this.SendPropertyChanged("InvoiceFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> InvoiceLineFK
		{
			get
			{
				return this._InvoiceLineFK;
			}
			set
			{
				if ((this._InvoiceLineFK != value))
				{
					this.SendPropertyChanging();
					this._InvoiceLineFK = value;
					this.SendPropertyChanged("InvoiceLineFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManifestFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ManifestFK
		{
			get
			{
				return this._ManifestFK;
			}
			set
			{
				if ((this._ManifestFK != value))
				{
					this.SendPropertyChanging();
					this._ManifestFK = value;
					this.SendPropertyChanged("ManifestFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManifestLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ManifestLineFK
		{
			get
			{
				return this._ManifestLineFK;
			}
			set
			{
				if ((this._ManifestLineFK != value))
				{
					this.SendPropertyChanging();
					this._ManifestLineFK = value;
					this.SendPropertyChanged("ManifestLineFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderRequestFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderRequestFK
		{
			get
			{
				return this._PurchaseOrderRequestFK;
			}
			set
			{
				if ((this._PurchaseOrderRequestFK != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderRequestFK = value;
					this.SendPropertyChanged("PurchaseOrderRequestFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> QuoteFK
		{
			get
			{
				return this._QuoteFK;
			}
			set
			{
				if ((this._QuoteFK != value))
				{
					this.SendPropertyChanging();
					this._QuoteFK = value;
					this.SendPropertyChanged("QuoteFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderFK
		{
			get
			{
				return this._PurchaseOrderFK;
			}
			set
			{
				if ((this._PurchaseOrderFK != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderFK = value;
					this.SendPropertyChanged("PurchaseOrderFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderLineFK
		{
			get
			{
				return this._PurchaseOrderLineFK;
			}
			set
			{
				if ((this._PurchaseOrderLineFK != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderLineFK = value;
					this.SendPropertyChanged("PurchaseOrderLineFK");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._PurchaseOrderReceivingFK = value;
					this.SendPropertyChanged("PurchaseOrderReceivingFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderReceivingLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderReceivingLineFK
		{
			get
			{
				return this._PurchaseOrderReceivingLineFK;
			}
			set
			{
				if ((this._PurchaseOrderReceivingLineFK != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderReceivingLineFK = value;
					this.SendPropertyChanged("PurchaseOrderReceivingLineFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseRFQFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseRFQFK
		{
			get
			{
				return this._PurchaseRFQFK;
			}
			set
			{
				if ((this._PurchaseRFQFK != value))
				{
					this.SendPropertyChanging();
					this._PurchaseRFQFK = value;
					this.SendPropertyChanged("PurchaseRFQFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseRFQLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseRFQLineFK
		{
			get
			{
				return this._PurchaseRFQLineFK;
			}
			set
			{
				if ((this._PurchaseRFQLineFK != value))
				{
					this.SendPropertyChanging();
					this._PurchaseRFQLineFK = value;
					this.SendPropertyChanged("PurchaseRFQLineFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestForQuoteFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RequestForQuoteFK
		{
			get
			{
				return this._RequestForQuoteFK;
			}
			set
			{
				if ((this._RequestForQuoteFK != value))
				{
					this.SendPropertyChanging();
					this._RequestForQuoteFK = value;
					this.SendPropertyChanged("RequestForQuoteFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RouterFK
		{
			get
			{
				return this._RouterFK;
			}
			set
			{
				if ((this._RouterFK != value))
				{
					this.SendPropertyChanging();
					this._RouterFK = value;
					this.SendPropertyChanged("RouterFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderFK
		{
			get
			{
				return this._SalesOrderFK;
			}
			set
			{
				if ((this._SalesOrderFK != value))
				{
					this.SendPropertyChanging();
					this._SalesOrderFK = value;
					this.SendPropertyChanged("SalesOrderFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderLineFK
		{
			get
			{
				return this._SalesOrderLineFK;
			}
			set
			{
				if ((this._SalesOrderLineFK != value))
				{
					this.SendPropertyChanging();
					this._SalesOrderLineFK = value;
					this.SendPropertyChanged("SalesOrderLineFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderFK
		{
			get
			{
				return this._WorkOrderFK;
			}
			set
			{
				if ((this._WorkOrderFK != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderFK = value;
					this.SendPropertyChanged("WorkOrderFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNestFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderNestFK
		{
			get
			{
				return this._WorkOrderNestFK;
			}
			set
			{
				if ((this._WorkOrderNestFK != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderNestFK = value;
					this.SendPropertyChanged("WorkOrderNestFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderProgramFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderProgramFK
		{
			get
			{
				return this._WorkOrderProgramFK;
			}
			set
			{
				if ((this._WorkOrderProgramFK != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderProgramFK = value;
					this.SendPropertyChanged("WorkOrderProgramFK");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._CustomerPaymentFK = value;
					this.SendPropertyChanged("CustomerPaymentFK");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._CustomerPaymentApplyFK = value;
					this.SendPropertyChanged("CustomerPaymentApplyFK");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._CustomerDepositFK = value;
					this.SendPropertyChanged("CustomerDepositFK");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._CustomerDepositLineFK = value;
					this.SendPropertyChanged("CustomerDepositLineFK");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._GeneralJournalEntryFK = value;
					this.SendPropertyChanged("GeneralJournalEntryFK");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._GeneralJournalEntryLineFK = value;
					this.SendPropertyChanged("GeneralJournalEntryLineFK");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._BillPaymentFK = value;
					this.SendPropertyChanged("BillPaymentFK");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._BillPaymentApplyFK = value;
					this.SendPropertyChanged("BillPaymentApplyFK");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._BillPaymentCheckFK = value;
					this.SendPropertyChanged("BillPaymentCheckFK");
				}
			}
		}

		/// <summary>
		/// The column is SQL Server datetime, so the stored value has that type's precision and
		/// range rather than those of System.DateTime.
		/// </summary>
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberRefernce", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string NumberRefernce
		{
			get
			{
				return this._NumberRefernce;
			}
			set
			{
				if ((this._NumberRefernce != value))
				{
					this.SendPropertyChanging();
					this._NumberRefernce = value;
					this.SendPropertyChanged("NumberRefernce");
				}
			}
		}

		/// <summary>
		/// OldVal and NewVal hold before and after values as text of at most 200 characters in the
		/// column; neither setter checks length, so an over-long string is refused only by the
		/// database when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OldVal", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string OldVal
		{
			get
			{
				return this._OldVal;
			}
			set
			{
				if ((this._OldVal != value))
				{
					this.SendPropertyChanging();
					this._OldVal = value;
					this.SendPropertyChanged("OldVal");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewVal", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string NewVal
		{
			get
			{
				return this._NewVal;
			}
			set
			{
				if ((this._NewVal != value))
				{
					this.SendPropertyChanging();
					this._NewVal = value;
					this.SendPropertyChanged("NewVal");
				}
			}
		}

		/// <summary>
		/// Same 200-character column limit as OldVal and NewVal, also unchecked by the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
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
		/// As the rowversion column marked IsVersion, this value goes into the WHERE clause of each
		/// update and delete, so a row changed by another writer since it was read raises
		/// ChangeConflictException. AutoSync.Always reads the fresh value back after every insert
		/// and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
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
		/// Keeps the ActivityLogTypeFK key, the referenced ActivityLogType object and that object's
		/// ActivityLogs collection consistent whenever the type is reassigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ActivityLogType_ActivityLog", Storage="_ActivityLogType", ThisKey="ActivityLogTypeFK", OtherKey="ActivityLogTypePK", IsForeignKey=true)]
		public ActivityLogType ActivityLogType
		{
			get
			{
				return this._ActivityLogType.Entity;
			}
			set
			{
				ActivityLogType previousValue = this._ActivityLogType.Entity;
				// The setter proceeds when the object differs or when the reference has never been
				// loaded or assigned. Even a first assignment of null therefore marks the
				// reference as assigned and locks ActivityLogTypeFK against direct change.
				if (((previousValue != value) 
							|| (this._ActivityLogType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove so that a call back into this setter
						// from the old type's collection sees null against null on an assigned
						// reference and returns without doing anything.
						this._ActivityLogType.Entity = null;
						previousValue.ActivityLogs.Remove(this);
					}
					this._ActivityLogType.Entity = value;
					if ((value != null))
					{
						// Adding this entry to the new type's collection keeps both sides in step.
						// The key is then copied into the field, bypassing the ActivityLogTypeFK
						// setter, which would throw now that the reference is assigned, so no
						// separate key event is raised. For example, assigning a type whose
						// ActivityLogTypePK is 7 sets the key to 7, and assigning null clears it
						// to null.
						value.ActivityLogs.Add(this);
						this._ActivityLogTypeFK = value.ActivityLogTypePK;
					}
					else
					{
						this._ActivityLogTypeFK = default(Nullable<int>);
					}
					// The whole swap raises only one pair of events, named after the association
					// rather than the key.
					this.SendPropertyChanged("ActivityLogType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ActivityLog", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				// Works as the ActivityLogType setter does: it detaches this entry from the
				// previous user's ActivityLogs and attaches it to the new one. It then copies
				// UserPK straight into _UserFK, or null when the user is cleared. Assigning a user
				// whose UserPK is 12 leaves UserFK at 12.
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.ActivityLogs.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.ActivityLogs.Add(this);
						this._UserFK = value.UserPK;
					}
					else
					{
						this._UserFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty-named arguments before any mapped property or association
		/// is written.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before its write, so a handler or override that throws stops the
		/// setter with the field still holding its old value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// New arguments are built on each call from the name the setter passes. Every setter
		/// passes its own property name as a literal, so renaming a property means changing that
		/// literal too, or listeners will see the old name.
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
