/*
 * Maps one row of the dbo.Project table to an object that LINQ to SQL can load, track and save,
 * and derives money totals and ratios from its stored figures. Every column setter follows one
 * pattern: return if unchanged, raise PropertyChanging, write the field, then raise
 * PropertyChanged; the ten money setters also re-announce every calculated property. Each
 * foreign-key integer and its EntityRef navigation property are two views of one link. The
 * navigation setters keep both in step and update the parent's collection, while the key setters
 * refuse changes once a navigation value is present. Child collections use attach and detach
 * callbacks, so adding or removing a child rewrites that child's Project reference. Concurrency
 * checks rely only on the rowversion column, because every other column opts out.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// Both change interfaces are needed. LINQ to SQL listens to PropertyChanging to copy original
	/// values before the first edit, and bindings listen to PropertyChanged to refresh. Only
	/// members carrying Column or Association attributes are persisted, so the calculated
	/// properties at the end of the class never reach the database.
	/// </summary>
	[Table(Name="dbo.Project")]
	public class Project : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event. Listeners therefore learn only that some value of this project is about to
		/// change, not which one, and no new object is allocated per setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity key assigned by the database. On a new object it stays 0 until the insert is
		/// submitted and the generated value is read back.
		/// </summary>
		private int _ProjectPK;
		
		/// <summary>
		/// Nullable foreign-key fields, where null means no related row. Each mirrors an EntityRef
		/// field further down, and the navigation setters overwrite these fields directly whenever
		/// a related object is assigned.
		/// </summary>
		private System.Nullable<int> _DivisionFK;
		
		private System.Nullable<int> _MaterialSourceFK;
		
		/// <summary>
		/// Holds the key of the user reached through User1 and MaterialsVerifiedBy.
		/// </summary>
		private System.Nullable<int> _MaterialsVerifiedByFK;
		
		/// <summary>
		/// Key behind ItemClass and ProjectItemClass; the field name differs from the association
		/// name, so search by field when tracing the link.
		/// </summary>
		private System.Nullable<int> _ProjectItemClassFK;
		
		/// <summary>
		/// Key behind User and its alias CreatedBy.
		/// </summary>
		private System.Nullable<int> _CreatedByFK;
		
		/// <summary>
		/// Key behind User2 and its alias Estimator.
		/// </summary>
		private System.Nullable<int> _EstimatorFK;
		
		private System.Nullable<int> _ProjectStatusFK;
		
		private System.Nullable<int> _PartyFK;
		
		private System.Nullable<int> _DepartmentFK;
		
		private System.Nullable<int> _StateFK;
		
		/// <summary>
		/// The text columns below are nullable strings whose maximum lengths are set in each Column
		/// attribute, for example 50 characters for the project ID and name.
		/// </summary>
		private string _ProjectID;
		
		private string _ProjectName;
		
		private string _ProjectDescription;
		
		private string _ProjectBidItems;
		
		private System.Nullable<System.DateTime> _ProjectBidOpeningDate;
		
		private string _BondingCompany;
		
		private string _BondingNumber;
		
		private string _BondingAddress1;
		
		private string _BondingAddress2;
		
		private string _BondingCity;
		
		private string _BondingState;
		
		private string _BondingZip;
		
		private string _PrimaryContractorName;
		
		private string _PrimaryContractorPhone;
		
		private string _PrimaryContractorContact;
		
		private string _PrimaryContractorAddress1;
		
		private string _PrimaryContractorAddress2;
		
		private string _PrimaryContractorCity;
		
		private string _PrimaryContractorState;
		
		private string _PrimaryContractorZip;
		
		private string _ProjectOwnerAgency;
		
		private string _ProjectOwnerContact;
		
		private string _ProjectOwnerPhone;
		
		private string _ProjectOwnerAddress1;
		
		private string _ProjectOwnerAddress2;
		
		private string _ProjectOwnerCity;
		
		private string _ProjectOwnerState;
		
		private string _ProjectOwnerZip;
		
		/// <summary>
		/// Nullable flags have three states: true, false, and null for a value never set.
		/// </summary>
		private System.Nullable<bool> _MaterialsImpactRequired;
		
		private System.Nullable<bool> _MaterialsFullPlanSpecs;
		
		/// <summary>
		/// Nullable dates, where null means no date has been recorded.
		/// </summary>
		private System.Nullable<System.DateTime> _MaterialsDateRequest;
		
		private System.Nullable<System.DateTime> _MaterialDateReceived;
		
		private System.Nullable<System.DateTime> _PreLienDate;
		
		private System.Nullable<System.DateTime> _PreLienFiledDate;
		
		private System.Nullable<System.DateTime> _ProjectLien90DayLetter;
		
		private System.Nullable<System.DateTime> _ProjectLien90DayLetterFiled;
		
		private string _PreLienNotes;
		
		private string _Notes;
		
		/// <summary>
		/// Money figures come in actual and estimate pairs stored as Decimal(18,5). Every
		/// calculated total and ratio near the end of the class reads only these ten fields, and
		/// their setters are the only ones that raise the calculated-property notifications.
		/// </summary>
		private System.Nullable<decimal> _ProjectPriceActual;
		
		private System.Nullable<decimal> _ProjectPriceEstimate;
		
		private System.Nullable<decimal> _ProjectReimbursableCostsActual;
		
		private System.Nullable<decimal> _ProjectReimbursableCostsEstimate;
		
		private System.Nullable<decimal> _LaborCostActual;
		
		private System.Nullable<decimal> _LaborCostEstimate;
		
		private System.Nullable<decimal> _OtherNonLaborCostActual;
		
		private System.Nullable<decimal> _OtherNonLaborCostEstimate;
		
		private System.Nullable<decimal> _OtherReimbursableCostActual;
		
		private System.Nullable<decimal> _OtherReimbursableCostEstimate;
		
		/// <summary>
		/// Lender details are stored as text columns on this row rather than as a linked row, the
		/// same as the bonding, contractor and owner groups above.
		/// </summary>
		private string _LenderName;
		
		private string _LenderContact;
		
		private string _LenderPhone;
		
		private string _LenderAddress1;
		
		private string _LenderAddress2;
		
		private string _LenderCity;
		
		private string _LenderState;
		
		private string _LenderZip;
		
		private System.Nullable<bool> _CopyToLender;
		
		private System.Nullable<bool> _PreLienNotRequired;

		private string _PreLientNotRequiredReason;

        private System.Nullable<System.DateTime> _BidSentDate;

        private System.Nullable<System.DateTime> _BidCreatedDate;

		/// <summary>
		/// Row version that the database generates on every insert and update. It is the only value
		/// used to detect that another session changed the row since it was read.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Child rows whose ProjectFK points at this project. The constructor creates these sets,
		/// so they are never null, and LINQ to SQL fills them from the database.
		/// </summary>
		private EntitySet<Document> _Documents;
		
		private EntitySet<PickListGroup> _PickListGroups;
		
		private EntitySet<RequestForQuote> _RequestForQuotes;
		
		private EntitySet<SalesOrder> _SalesOrders;
		
		/// <summary>
		/// Single-valued references to parent rows. Three separate references point at User, each
		/// tied to a different key field: _User to CreatedByFK, _User1 to MaterialsVerifiedByFK and
		/// _User2 to EstimatorFK.
		/// </summary>
		private EntityRef<Department> _Department;
		
		private EntityRef<Division> _Division;
		
		private EntityRef<ItemClass> _ItemClass;
		
		private EntityRef<MaterialSource> _MaterialSource;
		
		private EntityRef<Party> _Party;
		
		private EntityRef<ProjectStatus> _ProjectStatus;
		
		private EntityRef<State> _State;
		
		private EntityRef<User> _User;
		
		private EntityRef<User> _User1;
		
		private EntityRef<User> _User2;
		
		public Project()
		{
			// Each child set gets an attach callback and a detach callback. Adding a document to
			// Documents runs attach_Documents, which points the document back at this project, and
			// removing it runs detach_Documents, which clears that pointer.
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			this._PickListGroups = new EntitySet<PickListGroup>(new Action<PickListGroup>(this.attach_PickListGroups), new Action<PickListGroup>(this.detach_PickListGroups));
			this._RequestForQuotes = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(this.attach_RequestForQuotes), new Action<RequestForQuote>(this.detach_RequestForQuotes));
			this._SalesOrders = new EntitySet<SalesOrder>(new Action<SalesOrder>(this.attach_SalesOrders), new Action<SalesOrder>(this.detach_SalesOrders));
			// Default EntityRef values have nothing loaded or assigned, so
			// HasLoadedOrAssignedValue is false. The key setters accept new values until the
			// matching navigation value is loaded or assigned.
			this._Department = default(EntityRef<Department>);
			this._Division = default(EntityRef<Division>);
			this._ItemClass = default(EntityRef<ItemClass>);
			this._MaterialSource = default(EntityRef<MaterialSource>);
			this._Party = default(EntityRef<Party>);
			this._ProjectStatus = default(EntityRef<ProjectStatus>);
			this._State = default(EntityRef<State>);
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
			this._User2 = default(EntityRef<User>);
		}
		
		/// <summary>
		/// AutoSync.OnInsert makes LINQ to SQL copy the generated identity into this property after
		/// the insert. UpdateCheck.Never keeps the key out of the concurrency comparison.
		/// </summary>
		[Column(Storage="_ProjectPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ProjectPK
		{
			get
			{
				return this._ProjectPK;
			}
			set
			{
				// Assigning the same value returns without events, so the tracker does not mark
				// the row dirty and bindings do not refresh needlessly.
				if ((this._ProjectPK != value))
				{
					// PropertyChanging must come before the field write so the tracker can still
					// capture the original value. PropertyChanged follows once the new value is in
					// place.
					this.SendPropertyChanging();
					this._ProjectPK = value;
					this.SendPropertyChanged("ProjectPK");
				}
			}
		}
		
		/// <summary>
		/// The raw key can be changed only while no Division object has been loaded or assigned.
		/// After that, assign the Division property instead, which updates this key itself.
		/// </summary>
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
					// Stops the key and the loaded Division from disagreeing. For example, if
					// Division holds a row whose DivisionPK is 3, setting DivisionFK to 4 throws
					// instead of leaving two conflicting values.
					if (this._Division.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					// The write goes straight to the field, and the Division reference is left
					// unchanged.
					this._DivisionFK = value;
					this.SendPropertyChanged("DivisionFK");
				}
			}
		}
		
		/// <summary>
		/// Same guard as DivisionFK, checked against the MaterialSource reference.
		/// </summary>
		[Column(Storage="_MaterialSourceFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MaterialSourceFK
		{
			get
			{
				return this._MaterialSourceFK;
			}
			set
			{
				if ((this._MaterialSourceFK != value))
				{
					if (this._MaterialSource.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MaterialSourceFK = value;
					this.SendPropertyChanged("MaterialSourceFK");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _User1 because User1 is the association that uses this key, not the reference
		/// named User.
		/// </summary>
		[Column(Storage="_MaterialsVerifiedByFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MaterialsVerifiedByFK
		{
			get
			{
				return this._MaterialsVerifiedByFK;
			}
			set
			{
				if ((this._MaterialsVerifiedByFK != value))
				{
					if (this._User1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MaterialsVerifiedByFK = value;
					this.SendPropertyChanged("MaterialsVerifiedByFK");
				}
			}
		}
		
		/// <summary>
		/// The guard checks _ItemClass, the reference whose association names this field as
		/// ThisKey.
		/// </summary>
		[Column(Storage="_ProjectItemClassFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ProjectItemClassFK
		{
			get
			{
				return this._ProjectItemClassFK;
			}
			set
			{
				if ((this._ProjectItemClassFK != value))
				{
					if (this._ItemClass.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProjectItemClassFK = value;
					this.SendPropertyChanged("ProjectItemClassFK");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _User, whose association uses CreatedByFK.
		/// </summary>
		[Column(Storage="_CreatedByFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CreatedByFK
		{
			get
			{
				return this._CreatedByFK;
			}
			set
			{
				if ((this._CreatedByFK != value))
				{
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CreatedByFK = value;
					this.SendPropertyChanged("CreatedByFK");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _User2, whose association uses EstimatorFK.
		/// </summary>
		[Column(Storage="_EstimatorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EstimatorFK
		{
			get
			{
				return this._EstimatorFK;
			}
			set
			{
				if ((this._EstimatorFK != value))
				{
					if (this._User2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EstimatorFK = value;
					this.SendPropertyChanged("EstimatorFK");
				}
			}
		}
		
		/// <summary>
		/// Same guard pattern, checked against the ProjectStatus reference.
		/// </summary>
		[Column(Storage="_ProjectStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ProjectStatusFK
		{
			get
			{
				return this._ProjectStatusFK;
			}
			set
			{
				if ((this._ProjectStatusFK != value))
				{
					if (this._ProjectStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProjectStatusFK = value;
					this.SendPropertyChanged("ProjectStatusFK");
				}
			}
		}
		
		/// <summary>
		/// Same guard pattern, checked against the Party reference.
		/// </summary>
		[Column(Storage="_PartyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PartyFK
		{
			get
			{
				return this._PartyFK;
			}
			set
			{
				if ((this._PartyFK != value))
				{
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PartyFK = value;
					this.SendPropertyChanged("PartyFK");
				}
			}
		}
		
		[Column(Storage="_DepartmentFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DepartmentFK
		{
			get
			{
				return this._DepartmentFK;
			}
			set
			{
				if ((this._DepartmentFK != value))
				{
					if (this._Department.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DepartmentFK = value;
					this.SendPropertyChanged("DepartmentFK");
				}
			}
		}
		
		[Column(Storage="_StateFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> StateFK
		{
			get
			{
				return this._StateFK;
			}
			set
			{
				if ((this._StateFK != value))
				{
					if (this._State.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StateFK = value;
					this.SendPropertyChanged("StateFK");
				}
			}
		}
		
		/// <summary>
		/// Strings are compared with the string inequality operator, which compares contents.
		/// Assigning an equal but separate string raises no events, while null and an empty string
		/// count as different values.
		/// </summary>
		[Column(Storage="_ProjectID", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectID
		{
			get
			{
				return this._ProjectID;
			}
			set
			{
				if ((this._ProjectID != value))
				{
					this.SendPropertyChanging();
					this._ProjectID = value;
					this.SendPropertyChanged("ProjectID");
				}
			}
		}
		
		[Column(Storage="_ProjectName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectName
		{
			get
			{
				return this._ProjectName;
			}
			set
			{
				if ((this._ProjectName != value))
				{
					this.SendPropertyChanging();
					this._ProjectName = value;
					this.SendPropertyChanged("ProjectName");
				}
			}
		}
		
		[Column(Storage="_ProjectDescription", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectDescription
		{
			get
			{
				return this._ProjectDescription;
			}
			set
			{
				if ((this._ProjectDescription != value))
				{
					this.SendPropertyChanging();
					this._ProjectDescription = value;
					this.SendPropertyChanged("ProjectDescription");
				}
			}
		}
		
		[Column(Storage="_ProjectBidItems", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectBidItems
		{
			get
			{
				return this._ProjectBidItems;
			}
			set
			{
				if ((this._ProjectBidItems != value))
				{
					this.SendPropertyChanging();
					this._ProjectBidItems = value;
					this.SendPropertyChanged("ProjectBidItems");
				}
			}
		}
		
		/// <summary>
		/// A nullable DateTime comparison treats null and any date as unequal. Clearing a set date,
		/// or setting a cleared one, raises the change events, but assigning an equal date does
		/// not.
		/// </summary>
		[Column(Storage="_ProjectBidOpeningDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ProjectBidOpeningDate
		{
			get
			{
				return this._ProjectBidOpeningDate;
			}
			set
			{
				if ((this._ProjectBidOpeningDate != value))
				{
					this.SendPropertyChanging();
					this._ProjectBidOpeningDate = value;
					this.SendPropertyChanged("ProjectBidOpeningDate");
				}
			}
		}
		
		/// <summary>
		/// This column holds at most 20 characters, which is narrower than the other name columns.
		/// </summary>
		[Column(Storage="_BondingCompany", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string BondingCompany
		{
			get
			{
				return this._BondingCompany;
			}
			set
			{
				if ((this._BondingCompany != value))
				{
					this.SendPropertyChanging();
					this._BondingCompany = value;
					this.SendPropertyChanged("BondingCompany");
				}
			}
		}
		
		[Column(Storage="_BondingNumber", DbType="NVarChar(25)", UpdateCheck=UpdateCheck.Never)]
		public string BondingNumber
		{
			get
			{
				return this._BondingNumber;
			}
			set
			{
				if ((this._BondingNumber != value))
				{
					this.SendPropertyChanging();
					this._BondingNumber = value;
					this.SendPropertyChanged("BondingNumber");
				}
			}
		}
		
		[Column(Storage="_BondingAddress1", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string BondingAddress1
		{
			get
			{
				return this._BondingAddress1;
			}
			set
			{
				if ((this._BondingAddress1 != value))
				{
					this.SendPropertyChanging();
					this._BondingAddress1 = value;
					this.SendPropertyChanged("BondingAddress1");
				}
			}
		}
		
		[Column(Storage="_BondingAddress2", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string BondingAddress2
		{
			get
			{
				return this._BondingAddress2;
			}
			set
			{
				if ((this._BondingAddress2 != value))
				{
					this.SendPropertyChanging();
					this._BondingAddress2 = value;
					this.SendPropertyChanged("BondingAddress2");
				}
			}
		}
		
		[Column(Storage="_BondingCity", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string BondingCity
		{
			get
			{
				return this._BondingCity;
			}
			set
			{
				if ((this._BondingCity != value))
				{
					this.SendPropertyChanging();
					this._BondingCity = value;
					this.SendPropertyChanged("BondingCity");
				}
			}
		}
		
		[Column(Storage="_BondingState", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string BondingState
		{
			get
			{
				return this._BondingState;
			}
			set
			{
				if ((this._BondingState != value))
				{
					this.SendPropertyChanging();
					this._BondingState = value;
					this.SendPropertyChanged("BondingState");
				}
			}
		}
		
		[Column(Storage="_BondingZip", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string BondingZip
		{
			get
			{
				return this._BondingZip;
			}
			set
			{
				if ((this._BondingZip != value))
				{
					this.SendPropertyChanging();
					this._BondingZip = value;
					this.SendPropertyChanged("BondingZip");
				}
			}
		}
		
		[Column(Storage="_PrimaryContractorName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string PrimaryContractorName
		{
			get
			{
				return this._PrimaryContractorName;
			}
			set
			{
				if ((this._PrimaryContractorName != value))
				{
					this.SendPropertyChanging();
					this._PrimaryContractorName = value;
					this.SendPropertyChanged("PrimaryContractorName");
				}
			}
		}
		
		[Column(Storage="_PrimaryContractorPhone", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string PrimaryContractorPhone
		{
			get
			{
				return this._PrimaryContractorPhone;
			}
			set
			{
				if ((this._PrimaryContractorPhone != value))
				{
					this.SendPropertyChanging();
					this._PrimaryContractorPhone = value;
					this.SendPropertyChanged("PrimaryContractorPhone");
				}
			}
		}
		
		[Column(Storage="_PrimaryContractorContact", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string PrimaryContractorContact
		{
			get
			{
				return this._PrimaryContractorContact;
			}
			set
			{
				if ((this._PrimaryContractorContact != value))
				{
					this.SendPropertyChanging();
					this._PrimaryContractorContact = value;
					this.SendPropertyChanged("PrimaryContractorContact");
				}
			}
		}
		
		[Column(Storage="_PrimaryContractorAddress1", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PrimaryContractorAddress1
		{
			get
			{
				return this._PrimaryContractorAddress1;
			}
			set
			{
				if ((this._PrimaryContractorAddress1 != value))
				{
					this.SendPropertyChanging();
					this._PrimaryContractorAddress1 = value;
					this.SendPropertyChanged("PrimaryContractorAddress1");
				}
			}
		}
		
		[Column(Storage="_PrimaryContractorAddress2", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PrimaryContractorAddress2
		{
			get
			{
				return this._PrimaryContractorAddress2;
			}
			set
			{
				if ((this._PrimaryContractorAddress2 != value))
				{
					this.SendPropertyChanging();
					this._PrimaryContractorAddress2 = value;
					this.SendPropertyChanged("PrimaryContractorAddress2");
				}
			}
		}
		
		[Column(Storage="_PrimaryContractorCity", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PrimaryContractorCity
		{
			get
			{
				return this._PrimaryContractorCity;
			}
			set
			{
				if ((this._PrimaryContractorCity != value))
				{
					this.SendPropertyChanging();
					this._PrimaryContractorCity = value;
					this.SendPropertyChanged("PrimaryContractorCity");
				}
			}
		}
		
		[Column(Storage="_PrimaryContractorState", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string PrimaryContractorState
		{
			get
			{
				return this._PrimaryContractorState;
			}
			set
			{
				if ((this._PrimaryContractorState != value))
				{
					this.SendPropertyChanging();
					this._PrimaryContractorState = value;
					this.SendPropertyChanged("PrimaryContractorState");
				}
			}
		}
		
		[Column(Storage="_PrimaryContractorZip", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string PrimaryContractorZip
		{
			get
			{
				return this._PrimaryContractorZip;
			}
			set
			{
				if ((this._PrimaryContractorZip != value))
				{
					this.SendPropertyChanging();
					this._PrimaryContractorZip = value;
					this.SendPropertyChanged("PrimaryContractorZip");
				}
			}
		}
		
		[Column(Storage="_ProjectOwnerAgency", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectOwnerAgency
		{
			get
			{
				return this._ProjectOwnerAgency;
			}
			set
			{
				if ((this._ProjectOwnerAgency != value))
				{
					this.SendPropertyChanging();
					this._ProjectOwnerAgency = value;
					this.SendPropertyChanged("ProjectOwnerAgency");
				}
			}
		}
		
		[Column(Storage="_ProjectOwnerContact", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectOwnerContact
		{
			get
			{
				return this._ProjectOwnerContact;
			}
			set
			{
				if ((this._ProjectOwnerContact != value))
				{
					this.SendPropertyChanging();
					this._ProjectOwnerContact = value;
					this.SendPropertyChanged("ProjectOwnerContact");
				}
			}
		}
		
		[Column(Storage="_ProjectOwnerPhone", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectOwnerPhone
		{
			get
			{
				return this._ProjectOwnerPhone;
			}
			set
			{
				if ((this._ProjectOwnerPhone != value))
				{
					this.SendPropertyChanging();
					this._ProjectOwnerPhone = value;
					this.SendPropertyChanged("ProjectOwnerPhone");
				}
			}
		}
		
		[Column(Storage="_ProjectOwnerAddress1", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectOwnerAddress1
		{
			get
			{
				return this._ProjectOwnerAddress1;
			}
			set
			{
				if ((this._ProjectOwnerAddress1 != value))
				{
					this.SendPropertyChanging();
					this._ProjectOwnerAddress1 = value;
					this.SendPropertyChanged("ProjectOwnerAddress1");
				}
			}
		}
		
		[Column(Storage="_ProjectOwnerAddress2", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectOwnerAddress2
		{
			get
			{
				return this._ProjectOwnerAddress2;
			}
			set
			{
				if ((this._ProjectOwnerAddress2 != value))
				{
					this.SendPropertyChanging();
					this._ProjectOwnerAddress2 = value;
					this.SendPropertyChanged("ProjectOwnerAddress2");
				}
			}
		}
		
		[Column(Storage="_ProjectOwnerCity", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectOwnerCity
		{
			get
			{
				return this._ProjectOwnerCity;
			}
			set
			{
				if ((this._ProjectOwnerCity != value))
				{
					this.SendPropertyChanging();
					this._ProjectOwnerCity = value;
					this.SendPropertyChanged("ProjectOwnerCity");
				}
			}
		}
		
		[Column(Storage="_ProjectOwnerState", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectOwnerState
		{
			get
			{
				return this._ProjectOwnerState;
			}
			set
			{
				if ((this._ProjectOwnerState != value))
				{
					this.SendPropertyChanging();
					this._ProjectOwnerState = value;
					this.SendPropertyChanged("ProjectOwnerState");
				}
			}
		}
		
		[Column(Storage="_ProjectOwnerZip", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string ProjectOwnerZip
		{
			get
			{
				return this._ProjectOwnerZip;
			}
			set
			{
				if ((this._ProjectOwnerZip != value))
				{
					this.SendPropertyChanging();
					this._ProjectOwnerZip = value;
					this.SendPropertyChanged("ProjectOwnerZip");
				}
			}
		}
		
		/// <summary>
		/// For nullable bools, null and false are unequal, so changing null to false counts as a
		/// change and marks the row modified.
		/// </summary>
		[Column(Storage="_MaterialsImpactRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> MaterialsImpactRequired
		{
			get
			{
				return this._MaterialsImpactRequired;
			}
			set
			{
				if ((this._MaterialsImpactRequired != value))
				{
					this.SendPropertyChanging();
					this._MaterialsImpactRequired = value;
					this.SendPropertyChanged("MaterialsImpactRequired");
				}
			}
		}
		
		[Column(Storage="_MaterialsFullPlanSpecs", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> MaterialsFullPlanSpecs
		{
			get
			{
				return this._MaterialsFullPlanSpecs;
			}
			set
			{
				if ((this._MaterialsFullPlanSpecs != value))
				{
					this.SendPropertyChanging();
					this._MaterialsFullPlanSpecs = value;
					this.SendPropertyChanged("MaterialsFullPlanSpecs");
				}
			}
		}
		
		[Column(Storage="_MaterialsDateRequest", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> MaterialsDateRequest
		{
			get
			{
				return this._MaterialsDateRequest;
			}
			set
			{
				if ((this._MaterialsDateRequest != value))
				{
					this.SendPropertyChanging();
					this._MaterialsDateRequest = value;
					this.SendPropertyChanged("MaterialsDateRequest");
				}
			}
		}
		
		[Column(Storage="_MaterialDateReceived", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> MaterialDateReceived
		{
			get
			{
				return this._MaterialDateReceived;
			}
			set
			{
				if ((this._MaterialDateReceived != value))
				{
					this.SendPropertyChanging();
					this._MaterialDateReceived = value;
					this.SendPropertyChanged("MaterialDateReceived");
				}
			}
		}
		
		/// <summary>
		/// Stored as SQL DateTime. The property accepts any DateTime, but a value earlier than that
		/// SQL type's minimum fails when the row is saved.
		/// </summary>
		[Column(Storage="_PreLienDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PreLienDate
		{
			get
			{
				return this._PreLienDate;
			}
			set
			{
				if ((this._PreLienDate != value))
				{
					this.SendPropertyChanging();
					this._PreLienDate = value;
					this.SendPropertyChanged("PreLienDate");
				}
			}
		}
		
		[Column(Storage="_PreLienFiledDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PreLienFiledDate
		{
			get
			{
				return this._PreLienFiledDate;
			}
			set
			{
				if ((this._PreLienFiledDate != value))
				{
					this.SendPropertyChanging();
					this._PreLienFiledDate = value;
					this.SendPropertyChanged("PreLienFiledDate");
				}
			}
		}
		
		[Column(Storage="_ProjectLien90DayLetter", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ProjectLien90DayLetter
		{
			get
			{
				return this._ProjectLien90DayLetter;
			}
			set
			{
				if ((this._ProjectLien90DayLetter != value))
				{
					this.SendPropertyChanging();
					this._ProjectLien90DayLetter = value;
					this.SendPropertyChanged("ProjectLien90DayLetter");
				}
			}
		}
		
		[Column(Storage="_ProjectLien90DayLetterFiled", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ProjectLien90DayLetterFiled
		{
			get
			{
				return this._ProjectLien90DayLetterFiled;
			}
			set
			{
				if ((this._ProjectLien90DayLetterFiled != value))
				{
					this.SendPropertyChanging();
					this._ProjectLien90DayLetterFiled = value;
					this.SendPropertyChanged("ProjectLien90DayLetterFiled");
				}
			}
		}
		
		[Column(Storage="_PreLienNotes", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string PreLienNotes
		{
			get
			{
				return this._PreLienNotes;
			}
			set
			{
				if ((this._PreLienNotes != value))
				{
					this.SendPropertyChanging();
					this._PreLienNotes = value;
					this.SendPropertyChanged("PreLienNotes");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) has no fixed length limit, unlike PreLienNotes above, which is limited to
		/// 250 characters.
		/// </summary>
		[Column(Storage="_Notes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				if ((this._Notes != value))
				{
					this.SendPropertyChanging();
					this._Notes = value;
					this.SendPropertyChanged("Notes");
				}
			}
		}
		
		/// <summary>
		/// The ten money setters add one step after PropertyChanged: a hook that re-announces every
		/// calculated total and ratio. Those values are read from these fields and raise no change
		/// events of their own.
		/// </summary>
		[Column(Storage="_ProjectPriceActual", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ProjectPriceActual
		{
			get
			{
				return this._ProjectPriceActual;
			}
			set
			{
				if ((this._ProjectPriceActual != value))
				{
					this.SendPropertyChanging();
					this._ProjectPriceActual = value;
					this.SendPropertyChanged("ProjectPriceActual");
					// Runs only when the value actually changed, and only after the new value is
					// stored, so listeners reading the calculated properties see the updated
					// figure.
					this.OnProjectPriceActualChanged();
				}
			}
		}
		
		/// <summary>
		/// The divisor for ProjectPriceUsedPercent and one term of ProjectTotalProceedsEstimated.
		/// </summary>
		[Column(Storage="_ProjectPriceEstimate", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ProjectPriceEstimate
		{
			get
			{
				return this._ProjectPriceEstimate;
			}
			set
			{
				if ((this._ProjectPriceEstimate != value))
				{
					this.SendPropertyChanging();
					this._ProjectPriceEstimate = value;
					this.SendPropertyChanged("ProjectPriceEstimate");
					this.OnProjectPriceEstimateChanged();
				}
			}
		}
		
		/// <summary>
		/// Added to the actual price to give ProjectTotalProceedsActual.
		/// </summary>
		[Column(Storage="_ProjectReimbursableCostsActual", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ProjectReimbursableCostsActual
		{
			get
			{
				return this._ProjectReimbursableCostsActual;
			}
			set
			{
				if ((this._ProjectReimbursableCostsActual != value))
				{
					this.SendPropertyChanging();
					this._ProjectReimbursableCostsActual = value;
					this.SendPropertyChanged("ProjectReimbursableCostsActual");
					this.OnProjectReimbursableCostsActualChanged();
				}
			}
		}
		
		[Column(Storage="_ProjectReimbursableCostsEstimate", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ProjectReimbursableCostsEstimate
		{
			get
			{
				return this._ProjectReimbursableCostsEstimate;
			}
			set
			{
				if ((this._ProjectReimbursableCostsEstimate != value))
				{
					this.SendPropertyChanging();
					this._ProjectReimbursableCostsEstimate = value;
					this.SendPropertyChanged("ProjectReimbursableCostsEstimate");
					this.OnProjectReimbursableCostsEstimateChanged();
				}
			}
		}
		
		/// <summary>
		/// Labor cost is part of both TotalProjectCostsActual and NetProjectCostsActual.
		/// </summary>
		[Column(Storage="_LaborCostActual", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> LaborCostActual
		{
			get
			{
				return this._LaborCostActual;
			}
			set
			{
				if ((this._LaborCostActual != value))
				{
					this.SendPropertyChanging();
					this._LaborCostActual = value;
					this.SendPropertyChanged("LaborCostActual");
					this.OnLaborCostActualChanged();
				}
			}
		}
		
		[Column(Storage="_LaborCostEstimate", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> LaborCostEstimate
		{
			get
			{
				return this._LaborCostEstimate;
			}
			set
			{
				if ((this._LaborCostEstimate != value))
				{
					this.SendPropertyChanging();
					this._LaborCostEstimate = value;
					this.SendPropertyChanged("LaborCostEstimate");
					this.OnLaborCostEstimateChanged();
				}
			}
		}
		
		/// <summary>
		/// Other non-labor cost is part of both TotalOtherCostsActual and NetProjectCostsActual.
		/// </summary>
		[Column(Storage="_OtherNonLaborCostActual", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> OtherNonLaborCostActual
		{
			get
			{
				return this._OtherNonLaborCostActual;
			}
			set
			{
				if ((this._OtherNonLaborCostActual != value))
				{
					this.SendPropertyChanging();
					this._OtherNonLaborCostActual = value;
					this.SendPropertyChanged("OtherNonLaborCostActual");
					this.OnOtherNonLaborCostActualChanged();
				}
			}
		}
		
		[Column(Storage="_OtherNonLaborCostEstimate", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> OtherNonLaborCostEstimate
		{
			get
			{
				return this._OtherNonLaborCostEstimate;
			}
			set
			{
				if ((this._OtherNonLaborCostEstimate != value))
				{
					this.SendPropertyChanging();
					this._OtherNonLaborCostEstimate = value;
					this.SendPropertyChanged("OtherNonLaborCostEstimate");
					this.OnOtherNonLaborCostEstimateChanged();
				}
			}
		}
		
		/// <summary>
		/// Other reimbursable cost is part of TotalOtherCostsActual but is left out of
		/// NetProjectCostsActual.
		/// </summary>
		[Column(Storage="_OtherReimbursableCostActual", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> OtherReimbursableCostActual
		{
			get
			{
				return this._OtherReimbursableCostActual;
			}
			set
			{
				if ((this._OtherReimbursableCostActual != value))
				{
					this.SendPropertyChanging();
					this._OtherReimbursableCostActual = value;
					this.SendPropertyChanged("OtherReimbursableCostActual");
					this.OnOtherReimbursableCostActualChanged();
				}
			}
		}
		
		[Column(Storage="_OtherReimbursableCostEstimate", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> OtherReimbursableCostEstimate
		{
			get
			{
				return this._OtherReimbursableCostEstimate;
			}
			set
			{
				if ((this._OtherReimbursableCostEstimate != value))
				{
					this.SendPropertyChanging();
					this._OtherReimbursableCostEstimate = value;
					this.SendPropertyChanged("OtherReimbursableCostEstimate");
					this.OnOtherReimbursableCostEstimateChanged();
				}
			}
		}
		
		[Column(Storage="_LenderName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string LenderName
		{
			get
			{
				return this._LenderName;
			}
			set
			{
				if ((this._LenderName != value))
				{
					this.SendPropertyChanging();
					this._LenderName = value;
					this.SendPropertyChanged("LenderName");
				}
			}
		}
		
		[Column(Storage="_LenderContact", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string LenderContact
		{
			get
			{
				return this._LenderContact;
			}
			set
			{
				if ((this._LenderContact != value))
				{
					this.SendPropertyChanging();
					this._LenderContact = value;
					this.SendPropertyChanged("LenderContact");
				}
			}
		}
		
		[Column(Storage="_LenderPhone", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string LenderPhone
		{
			get
			{
				return this._LenderPhone;
			}
			set
			{
				if ((this._LenderPhone != value))
				{
					this.SendPropertyChanging();
					this._LenderPhone = value;
					this.SendPropertyChanged("LenderPhone");
				}
			}
		}
		
		[Column(Storage="_LenderAddress1", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string LenderAddress1
		{
			get
			{
				return this._LenderAddress1;
			}
			set
			{
				if ((this._LenderAddress1 != value))
				{
					this.SendPropertyChanging();
					this._LenderAddress1 = value;
					this.SendPropertyChanged("LenderAddress1");
				}
			}
		}
		
		[Column(Storage="_LenderAddress2", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string LenderAddress2
		{
			get
			{
				return this._LenderAddress2;
			}
			set
			{
				if ((this._LenderAddress2 != value))
				{
					this.SendPropertyChanging();
					this._LenderAddress2 = value;
					this.SendPropertyChanged("LenderAddress2");
				}
			}
		}
		
		[Column(Storage="_LenderCity", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string LenderCity
		{
			get
			{
				return this._LenderCity;
			}
			set
			{
				if ((this._LenderCity != value))
				{
					this.SendPropertyChanging();
					this._LenderCity = value;
					this.SendPropertyChanged("LenderCity");
				}
			}
		}
		
		[Column(Storage="_LenderState", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string LenderState
		{
			get
			{
				return this._LenderState;
			}
			set
			{
				if ((this._LenderState != value))
				{
					this.SendPropertyChanging();
					this._LenderState = value;
					this.SendPropertyChanged("LenderState");
				}
			}
		}
		
		[Column(Storage="_LenderZip", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string LenderZip
		{
			get
			{
				return this._LenderZip;
			}
			set
			{
				if ((this._LenderZip != value))
				{
					this.SendPropertyChanging();
					this._LenderZip = value;
					this.SendPropertyChanged("LenderZip");
				}
			}
		}
		
		[Column(Storage="_CopyToLender", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> CopyToLender
		{
			get
			{
				return this._CopyToLender;
			}
			set
			{
				if ((this._CopyToLender != value))
				{
					this.SendPropertyChanging();
					this._CopyToLender = value;
					this.SendPropertyChanged("CopyToLender");
				}
			}
		}
		
		[Column(Storage="_PreLienNotRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> PreLienNotRequired
		{
			get
			{
				return this._PreLienNotRequired;
			}
			set
			{
				if ((this._PreLienNotRequired != value))
				{
					this.SendPropertyChanging();
					this._PreLienNotRequired = value;
					this.SendPropertyChanged("PreLienNotRequired");
				}
			}
		}
		
		/// <summary>
		/// The field, the property and the notification string all use the spelling
		/// PreLientNotRequiredReason. A binding must use that exact name to receive updates.
		/// </summary>
		[Column(Storage="_PreLientNotRequiredReason", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PreLientNotRequiredReason
		{
			get
			{
				return this._PreLientNotRequiredReason;
			}
			set
			{
				if ((this._PreLientNotRequiredReason != value))
				{
					this.SendPropertyChanging();
					this._PreLientNotRequiredReason = value;
					this.SendPropertyChanged("PreLientNotRequiredReason");
				}
			}
		}
		
		[Column(Storage="_BidSentDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> BidSentDate
		{
			get
			{
				return this._BidSentDate;
			}
			set
			{
				if ((this._BidSentDate != value))
				{
					this.SendPropertyChanging();
					this._BidSentDate = value;
					this.SendPropertyChanged("BidSentDate");
				}
			}
		}
		
		[Column(Storage="_BidCreatedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> BidCreatedDate
		{
			get
			{
				return this._BidCreatedDate;
			}
			set
			{
				if ((this._BidCreatedDate != value))
				{
					this.SendPropertyChanging();
					this._BidCreatedDate = value;
					this.SendPropertyChanged("BidCreatedDate");
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always reloads the new row version after every insert and update, so the next
		/// save compares against the current stamp. IsVersion makes this the only column in the
		/// update's concurrency check, because all other columns use UpdateCheck.Never. If the
		/// stamp no longer matches, SubmitChanges reports a conflict instead of overwriting the
		/// row.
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
		/// One-to-many link to the rows in the document table whose ProjectFK equals this
		/// ProjectPK.
		/// </summary>
		[Association(Name="Project_Document", Storage="_Documents", ThisKey="ProjectPK", OtherKey="ProjectFK")]
		public EntitySet<Document> Documents
		{
			get
			{
				return this._Documents;
			}
			set
			{
				// Assign replaces the contents of the set, not the set object, so the callbacks
				// wired in the constructor stay in place.
				this._Documents.Assign(value);
			}
		}
		
		[Association(Name="Project_PickListGroup", Storage="_PickListGroups", ThisKey="ProjectPK", OtherKey="ProjectFK")]
		public EntitySet<PickListGroup> PickListGroups
		{
			get
			{
				return this._PickListGroups;
			}
			set
			{
				this._PickListGroups.Assign(value);
			}
		}
		
		[Association(Name="Project_RequestForQuote", Storage="_RequestForQuotes", ThisKey="ProjectPK", OtherKey="ProjectFK")]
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
		
		[Association(Name="Project_SalesOrder", Storage="_SalesOrders", ThisKey="ProjectPK", OtherKey="ProjectFK")]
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
		
		/// <summary>
		/// Setting Department keeps three things consistent: the reference itself, the parent's
		/// Projects collection and DepartmentFK.
		/// </summary>
		[Association(Name="Department_Project", Storage="_Department", ThisKey="DepartmentFK", OtherKey="DepartmentPK", IsForeignKey=true)]
		public Department Department
		{
			get
			{
				return this._Department.Entity;
			}
			set
			{
				Department previousValue = this._Department.Entity;
				// The second condition lets the first assignment through even when the value looks
				// unchanged, for example null over a never-loaded reference, so the reference
				// becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._Department.HasLoadedOrAssignedValue == false)))
				{
					// PropertyChanging goes out before either side is touched, so the tracker
					// records the original key.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this project is removed from the old
						// parent. If that removal calls back into this setter with null, the
						// setter finds nothing to change and returns.
						this._Department.Entity = null;
						previousValue.Projects.Remove(this);
					}
					this._Department.Entity = value;
					if ((value != null))
					{
						// The new parent's key is copied into the field directly, not through
						// DepartmentFK, because that property's guard would throw now that a value
						// is assigned.
						value.Projects.Add(this);
						this._DepartmentFK = value.DepartmentPK;
					}
					else
					{
						// Assigning null also clears the key, so the row is saved with no
						// department.
						this._DepartmentFK = default(Nullable<int>);
					}
					// The event names only the navigation property. No separate event is raised
					// for DepartmentFK, even though its value may have changed.
					this.SendPropertyChanged("Department");
				}
			}
		}
		
		/// <summary>
		/// Same sequence as Department, keeping DivisionFK in step with the Division reference and
		/// the division's Projects collection.
		/// </summary>
		[Association(Name="Division_Project", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Division.Entity = null;
						previousValue.Projects.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.Projects.Add(this);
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
		
		/// <summary>
		/// Keeps ProjectItemClassFK in step with this reference; no field is named after ItemClass
		/// itself.
		/// </summary>
		[Association(Name="ItemClass_Project", Storage="_ItemClass", ThisKey="ProjectItemClassFK", OtherKey="ItemClassPK", IsForeignKey=true)]
		public ItemClass ItemClass
		{
			get
			{
				return this._ItemClass.Entity;
			}
			set
			{
				ItemClass previousValue = this._ItemClass.Entity;
				if (((previousValue != value) 
							|| (this._ItemClass.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ItemClass.Entity = null;
						previousValue.Projects.Remove(this);
					}
					this._ItemClass.Entity = value;
					if ((value != null))
					{
						value.Projects.Add(this);
						this._ProjectItemClassFK = value.ItemClassPK;
					}
					else
					{
						this._ProjectItemClassFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ItemClass");
				}
			}
		}
		
		/// <summary>
		/// Same sequence, writing MaterialSourceFK.
		/// </summary>
		[Association(Name="MaterialSource_Project", Storage="_MaterialSource", ThisKey="MaterialSourceFK", OtherKey="MaterialSourcePK", IsForeignKey=true)]
		public MaterialSource MaterialSource
		{
			get
			{
				return this._MaterialSource.Entity;
			}
			set
			{
				MaterialSource previousValue = this._MaterialSource.Entity;
				if (((previousValue != value) 
							|| (this._MaterialSource.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MaterialSource.Entity = null;
						previousValue.Projects.Remove(this);
					}
					this._MaterialSource.Entity = value;
					if ((value != null))
					{
						value.Projects.Add(this);
						this._MaterialSourceFK = value.MaterialSourcePK;
					}
					else
					{
						this._MaterialSourceFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MaterialSource");
				}
			}
		}
		
		[Association(Name="Party_Project", Storage="_Party", ThisKey="PartyFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.Projects.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.Projects.Add(this);
						this._PartyFK = value.PartyPK;
					}
					else
					{
						this._PartyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		[Association(Name="ProjectStatus_Project", Storage="_ProjectStatus", ThisKey="ProjectStatusFK", OtherKey="ProjectStatusPK", IsForeignKey=true)]
		public ProjectStatus ProjectStatus
		{
			get
			{
				return this._ProjectStatus.Entity;
			}
			set
			{
				ProjectStatus previousValue = this._ProjectStatus.Entity;
				if (((previousValue != value) 
							|| (this._ProjectStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProjectStatus.Entity = null;
						previousValue.Projects.Remove(this);
					}
					this._ProjectStatus.Entity = value;
					if ((value != null))
					{
						value.Projects.Add(this);
						this._ProjectStatusFK = value.ProjectStatusPK;
					}
					else
					{
						this._ProjectStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ProjectStatus");
				}
			}
		}
		
		/// <summary>
		/// Same sequence, writing StateFK.
		/// </summary>
		[Association(Name="State_Project", Storage="_State", ThisKey="StateFK", OtherKey="StatePK", IsForeignKey=true)]
		public State State
		{
			get
			{
				return this._State.Entity;
			}
			set
			{
				State previousValue = this._State.Entity;
				if (((previousValue != value) 
							|| (this._State.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._State.Entity = null;
						previousValue.Projects.Remove(this);
					}
					this._State.Entity = value;
					if ((value != null))
					{
						value.Projects.Add(this);
						this._StateFK = value.StatePK;
					}
					else
					{
						this._StateFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("State");
				}
			}
		}
		
		/// <summary>
		/// The CreatedByFK link; on the parent side it uses the user's Projects collection.
		/// </summary>
		[Association(Name="User_Project", Storage="_User", ThisKey="CreatedByFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.Projects.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.Projects.Add(this);
						this._CreatedByFK = value.UserPK;
					}
					else
					{
						this._CreatedByFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// The MaterialsVerifiedByFK link. Because a user holds three collections of projects, this
		/// link uses Projects1, and using another collection would leave the parent side out of
		/// step.
		/// </summary>
		[Association(Name="User_Project1", Storage="_User1", ThisKey="MaterialsVerifiedByFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User1
		{
			get
			{
				return this._User1.Entity;
			}
			set
			{
				User previousValue = this._User1.Entity;
				if (((previousValue != value) 
							|| (this._User1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User1.Entity = null;
						previousValue.Projects1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.Projects1.Add(this);
						this._MaterialsVerifiedByFK = value.UserPK;
					}
					else
					{
						this._MaterialsVerifiedByFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}
		
		/// <summary>
		/// The EstimatorFK link, paired with the user's Projects2 collection.
		/// </summary>
		[Association(Name="User_Project2", Storage="_User2", ThisKey="EstimatorFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User2
		{
			get
			{
				return this._User2.Entity;
			}
			set
			{
				User previousValue = this._User2.Entity;
				if (((previousValue != value) 
							|| (this._User2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User2.Entity = null;
						previousValue.Projects2.Remove(this);
					}
					this._User2.Entity = value;
					if ((value != null))
					{
						value.Projects2.Add(this);
						this._EstimatorFK = value.UserPK;
					}
					else
					{
						this._EstimatorFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User2");
				}
			}
		}
		
		/// <summary>
		/// Events raised by every setter; the change tracker and any bindings subscribe to them.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can override it. It does nothing when no listener is attached, as
		/// with an entity that is neither attached to a DataContext nor bound.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new event args on each call because, unlike the changing event, each
		/// notification carries a property name, which may be a column or one of the calculated
		/// properties.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the Documents set when a document is added. Raising PropertyChanging first
		/// lets the tracker snapshot this project before the relationship changes, and the document
		/// is then pointed at this project so both sides agree.
		/// </summary>
		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}
		
		/// <summary>
		/// Called when a document is removed from the set; it clears the document's Project
		/// reference.
		/// </summary>
		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}
		
		/// <summary>
		/// The same pair of callbacks, for pick list groups; the request-for-quote and sales-order
		/// pairs below follow the same steps.
		/// </summary>
		private void attach_PickListGroups(PickListGroup entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}
		
		private void detach_PickListGroups(PickListGroup entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}
		
		private void attach_RequestForQuotes(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}
		
		private void detach_RequestForQuotes(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}
		
		private void attach_SalesOrders(SalesOrder entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}
		
		private void detach_SalesOrders(SalesOrder entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
        }

        /// <summary>
        /// Exposes the identity key through the base type's Id, so code written against
        /// BusinessEntityBase reads and writes ProjectPK. Setting Id goes through the ProjectPK
        /// setter and raises its events.
        /// </summary>
        public override int Id
        {
            get { return this.ProjectPK; }
            set { this.ProjectPK = value; }
        }

        /// <summary>
        /// Alias for User, the association on CreatedByFK; setting it runs the full User setter.
        /// </summary>
        public User CreatedBy
        {
            get { return this.User; }
            set { this.User = value; }
        }
        /// <summary>
        /// Alias for User1, which the mapping ties to MaterialsVerifiedByFK.
        /// </summary>
        public User MaterialsVerifiedBy
        {
            get { return this.User1; }
            set { this.User1 = value; }
        }

        /// <summary>
        /// Alias for User2, which the mapping ties to EstimatorFK.
        /// </summary>
        public User Estimator
        {
            get { return this.User2; }
            set { this.User2 = value; }
        }
        /// <summary>
        /// Alias for ItemClass, which the mapping ties to ProjectItemClassFK.
        /// </summary>
        public ItemClass ProjectItemClass
        {
            get { return this.ItemClass; }
            set { this.ItemClass = value; }
        }

        /// <summary>
        /// on actual value changed, notify of calculated property change
        /// </summary>
        private void OnProjectPriceActualChanged()
        {
            // All ten hooks call the same notifier, so a change to any money field refreshes every
            // calculated value, including values that do not read that field.
            NotifyCalculatedChanged();
        }

        /// <summary>
        ///  on estimate value changed, notify of calculated property change
        /// </summary>
        private void OnProjectPriceEstimateChanged()
        {
            NotifyCalculatedChanged();
        }

        /// <summary>
        /// on actual value changed, notify of calculated property change
        /// </summary>
        private void OnProjectReimbursableCostsActualChanged()
        {
            NotifyCalculatedChanged();
        }

        /// <summary>
        /// on estimate value changed, notify of calculated property change
        /// </summary>
        private void OnProjectReimbursableCostsEstimateChanged()
        {
            NotifyCalculatedChanged();
        }

        /// <summary>
        /// on actual value changed, notify of calculated property change
        /// </summary>
        private void OnLaborCostActualChanged()
        {
            NotifyCalculatedChanged();
        }

        /// <summary>
        ///  on estimate value changed, notify of calculated property change
        /// </summary>
        private void OnLaborCostEstimateChanged()
        {
            NotifyCalculatedChanged();
        }

        /// <summary>
        /// on actual value changed, notify of calculated property change
        /// </summary>
        private void OnOtherNonLaborCostActualChanged()
        {
            NotifyCalculatedChanged();
        }

        /// <summary>
        ///  on estimate value changed, notify of calculated property change
        /// </summary>
        private void OnOtherNonLaborCostEstimateChanged()
        {
            NotifyCalculatedChanged();
        }

        /// <summary>
        /// on actual value changed, notify of calculated property change
        /// </summary>
        private void OnOtherReimbursableCostActualChanged()
        {
            NotifyCalculatedChanged();
        }

        /// <summary>
        ///  on estimate value changed, notify of calculated property change
        /// </summary>
        private void OnOtherReimbursableCostEstimateChanged()
        {
            NotifyCalculatedChanged();
        }

        /// <summary>
        /// notify all calculated properties changed
        /// </summary>
        private void NotifyCalculatedChanged()
        {
            // Only PropertyChanged is raised for these names, because the values are computed
            // rather than stored and the tracker has nothing to snapshot. A new calculated
            // property needs its name added here, or bindings to it will show stale values.
            this.SendPropertyChanged("ProjectPriceUsedPercent");
            this.SendPropertyChanged("ProjectReimbursableCostUsedPercent");
            this.SendPropertyChanged("LaborCostUsedPercent");
            this.SendPropertyChanged("OtherNonLaborUsedPercent");
            this.SendPropertyChanged("OtherReimbursableCostUsedPercent");
            this.SendPropertyChanged("ProjectTotalProceedsActual");
            this.SendPropertyChanged("ProjectTotalProceedsEstimated");
            this.SendPropertyChanged("TotalOtherCostsEstimated");
            this.SendPropertyChanged("ProjectTotalProceedsUsedPercent");
            this.SendPropertyChanged("TotalOtherCostsActual");
            this.SendPropertyChanged("TotalOtherCostsEstimated");
            this.SendPropertyChanged("TotalOtherCostUsedPercent");
            this.SendPropertyChanged("TotalProjectCostsActual");
            this.SendPropertyChanged("TotalProjectCostsEstimated");
            this.SendPropertyChanged("TotalProjectCostUsedPercent");
            this.SendPropertyChanged("NetProjectCostsActual");
            this.SendPropertyChanged("NetProjectCostsEstimated");
            this.SendPropertyChanged("NetProjectCostUsedPercent");
            this.SendPropertyChanged("NetProceedsActual");
            this.SendPropertyChanged("NetProceedsEstimated");
            this.SendPropertyChanged("NetProceedsUsedPercent");
        }

        /// <summary>
        /// Ratio of actual to estimated price, not multiplied by 100: an actual of 50 against an
        /// estimate of 200 gives 0.25. It is not mapped to a column, so it is computed in memory on
        /// each read and cannot be used in a query against the table.
        /// </summary>
        public decimal? ProjectPriceUsedPercent
        {
            get
            {
                // An estimate of 0 yields 0 rather than a division error, even when the actual is
                // non-zero. A null estimate fails the comparison, so the division runs and lifted
                // nullable arithmetic returns null. A null actual with a non-zero estimate also
                // yields null.
                return ProjectPriceEstimate == 0 ?
                    0 :
                    ProjectPriceActual / ProjectPriceEstimate;
            }
            // The empty setter discards any assigned value; the getter always recomputes from the
            // stored fields.
            set { }
        }

        /// <summary>
        /// Same ratio rule for reimbursable costs: 0 when the estimate is 0, null when either side
        /// is null, and otherwise actual divided by estimate.
        /// </summary>
        public decimal? ProjectReimbursableCostUsedPercent
        {
            get
            {
                return ProjectReimbursableCostsEstimate == 0 ?
                    0 :
                    ProjectReimbursableCostsActual / ProjectReimbursableCostsEstimate;
            }
            set { }
        }

        /// <summary>
        /// Values above 1 mean the actual exceeds the estimate: labor of 1200 against an estimate
        /// of 1000 gives 1.2.
        /// </summary>
        public decimal? LaborCostUsedPercent
        {
            get
            {
                return LaborCostEstimate == 0 ?
                    0 :
                    LaborCostActual / LaborCostEstimate;
            }
            set { }
        }

        /// <summary>
        /// Ratio for the other non-labor pair; its notification name is OtherNonLaborUsedPercent,
        /// exactly as spelled here.
        /// </summary>
        public decimal? OtherNonLaborUsedPercent
        {
            get
            {
                return OtherNonLaborCostEstimate == 0 ?
                    0 :
                    OtherNonLaborCostActual / OtherNonLaborCostEstimate;
            }
            set { }
        }

        /// <summary>
        /// Ratio for the other reimbursable pair, with the same 0 and null rules.
        /// </summary>
        public decimal? OtherReimbursableCostUsedPercent
        {
            get
            {
                return OtherReimbursableCostEstimate == 0 ?
                    0 :
                    OtherReimbursableCostActual / OtherReimbursableCostEstimate;
            }
            set { }
        }

        /// <summary>
        /// Price plus reimbursable costs. Nullable addition returns null if either part is null, so
        /// 1000 plus null is null, not 1000.
        /// </summary>
        public decimal? ProjectTotalProceedsActual
        {
            get
            {
                return ProjectPriceActual + ProjectReimbursableCostsActual;
            }
            set { }
        }

        /// <summary>
        /// The estimated counterpart, with the same null rule.
        /// </summary>
        public decimal? ProjectTotalProceedsEstimated
        {
            get
            {
                return ProjectPriceEstimate + ProjectReimbursableCostsEstimate;
            }
            set { }
        }

        /// <summary>
        /// Built on the two totals, so the ratio is null if any of the four underlying fields is
        /// null. For example, actual 600 + 100 = 700 against estimate 800 + 200 = 1000 gives 0.7.
        /// </summary>
        public decimal? ProjectTotalProceedsUsedPercent
        {
            get
            {
                return ProjectTotalProceedsEstimated == 0 ?
                    0 :
                    ProjectTotalProceedsActual / ProjectTotalProceedsEstimated;
            }
            set { }
        }

        /// <summary>
        /// Non-labor other cost plus reimbursable other cost; null if either is null.
        /// </summary>
        public decimal? TotalOtherCostsActual
        {
            get
            {
                return OtherNonLaborCostActual + OtherReimbursableCostActual;
            }
            set { }
        }

        public decimal? TotalOtherCostsEstimated
        {
            get
            {
                return OtherNonLaborCostEstimate + OtherReimbursableCostEstimate;
            }
            set { }
        }

        /// <summary>
        /// Returns 0 whenever the estimated other costs sum to 0, including when two non-zero
        /// estimates cancel, such as 50 and -50.
        /// </summary>
        public decimal? TotalOtherCostUsedPercent
        {
            get
            {
                return TotalOtherCostsEstimated == 0 ?
                    0 :
                    TotalOtherCostsActual / TotalOtherCostsEstimated;
            }
            set { }
        }

        /// <summary>
        /// Labor plus both other costs, reached through TotalOtherCostsActual. With labor 500,
        /// non-labor 200 and reimbursable 100, this gives 800.
        /// </summary>
        public decimal? TotalProjectCostsActual
        {
            get
            {
                return LaborCostActual + TotalOtherCostsActual;
            }
            set { }
        }

        public decimal? TotalProjectCostsEstimated
        {
            get
            {
                // Estimated labor plus estimated other costs; a null in any of the three estimates
                // makes the result null.
                return LaborCostEstimate + TotalOtherCostsEstimated;
            }
            set { }
        }

        public decimal? TotalProjectCostUsedPercent
        {
            get
            {
                return TotalProjectCostsEstimated == 0 ?
                    0 :
                    TotalProjectCostsActual / TotalProjectCostsEstimated;
            }
            set { }
        }

        /// <summary>
        /// Unlike TotalProjectCostsActual, this leaves out other reimbursable cost: with the
        /// figures above it gives 500 + 200 = 700.
        /// </summary>
        public decimal? NetProjectCostsActual
        {
            get
            {
                return LaborCostActual + OtherNonLaborCostActual;
            }
            set { }
        }

        public decimal? NetProjectCostsEstimated
        {
            get
            {
                // Estimated labor plus estimated non-labor; other reimbursable estimates are not
                // included.
                return LaborCostEstimate + OtherNonLaborCostEstimate;
            }
            set { }
        }

        public decimal? NetProjectCostUsedPercent
        {
            get
            {
                return NetProjectCostsEstimated == 0 ?
                    0 :
                    NetProjectCostsActual / NetProjectCostsEstimated;
            }
            set { }
        }

        /// <summary>
        /// Total proceeds minus total costs. Proceeds of 700 and costs of 800 give -100, and the
        /// result is null if any of the five actual money fields is null.
        /// </summary>
        public decimal? NetProceedsActual
        {
            get
            {
                return ProjectTotalProceedsActual - TotalProjectCostsActual;
            }
            set { }
        }

        /// <summary>
        /// The same subtraction over the five estimate fields.
        /// </summary>
        public decimal? NetProceedsEstimated
        {
            get
            {
                return ProjectTotalProceedsEstimated - TotalProjectCostsEstimated;
            }
            set { }
        }

        /// <summary>
        /// Either side can be negative: actual -100 against estimated 200 gives -0.5, and -100
        /// against -50 gives 2. As with the other ratios, the result is 0 when the estimate is
        /// exactly 0.
        /// </summary>
        public decimal? NetProceedsUsedPercent
        {
            get
            {
                return NetProceedsEstimated == 0 ?
                    0 :
                    NetProceedsActual / NetProceedsEstimated;
            }
            set { }
        }
    }
}
