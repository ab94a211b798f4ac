/*
 * Maps one row of dbo.QualityControl to an object whose scalar properties mirror its columns and
 * whose reference properties hold the linked rows. Every setter compares the new value with the
 * field, raises PropertyChanging, writes the field, then raises PropertyChanged, so a change
 * tracker sees each real edit and an unchanged write stays silent. Each foreign-key column is
 * paired with an EntityRef. Setting the reference copies the other row's key into the column, and
 * setting the raw key is refused once the reference is loaded or assigned. Reference setters also
 * move this record between the old and new row's collections, and the Documents set updates each
 * document's back-reference through its attach and detach callbacks.
 */
namespace Lorrania.BusinessObjects {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.QualityControl")]
	public class QualityControl : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged {
	
		/// <summary>
		/// One shared instance with an empty property name serves every SendPropertyChanging call.
		/// Listeners therefore learn that this object is about to change but not which member, and
		/// reusing it avoids an allocation on every write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity key. On a new object it stays 0 until an insert returns the database value. Id
		/// reads and writes it through QualityControlPK, so writes through Id raise the change
		/// events too.
		/// </summary>
		private int _QualityControlPK;
		
		/// <summary>
		/// Key of the approving user. Whenever User or ApprovedBy is set, this is overwritten with
		/// that user's UserPK; null means no approver is linked.
		/// </summary>
		private System.Nullable<int> _ApprovedByFK;
		
		/// <summary>
		/// Paired with _User2, so CorrectiveActionApprovedBy and User2 are the members that rewrite
		/// it.
		/// </summary>
		private System.Nullable<int> _CorrectiveActionApprovedByFK;
		
		/// <summary>
		/// Paired with _User1. AssignedEmplyee and User1 set it from the assigned user's UserPK.
		/// </summary>
		private System.Nullable<int> _AssignedEmployeeFK;
		
		/// <summary>
		/// Paired with _CorrectiveActionType, the reference without a number suffix.
		/// </summary>
		private System.Nullable<int> _CorrectiveActionTypeOneFK;
		
		/// <summary>
		/// Paired with _CorrectiveActionType2. The suffixes on the reference fields don't follow
		/// the One, Two, Three order of the key columns, so match them by key, not by number.
		/// </summary>
		private System.Nullable<int> _CorrectiveActionTypeTwoFK;
		
		/// <summary>
		/// Paired with _CorrectiveActionType1, so the third key belongs to the reference suffixed
		/// 1.
		/// </summary>
		private System.Nullable<int> _CorrectiveActionTypeThreeFK;
		
		/// <summary>
		/// Paired with _Party1. Customer and Party1 write it from the party's PartyPK.
		/// </summary>
		private System.Nullable<int> _CustomerFK;
		
		/// <summary>
		/// Paired with _DispositionType. The Two and Three keys below use the same swapped suffixes
		/// as the corrective action types.
		/// </summary>
		private System.Nullable<int> _DispositionTypeOneFK;
		
		/// <summary>
		/// Paired with _DispositionType2.
		/// </summary>
		private System.Nullable<int> _DispositionTypeTwoFK;
		
		/// <summary>
		/// Paired with _DispositionType1.
		/// </summary>
		private System.Nullable<int> _DispositionTypeThreeFK;
		
		/// <summary>
		/// Paired with _Division and overwritten from its DivisionPK whenever Division is set.
		/// </summary>
		private System.Nullable<int> _DivisionFK;
		
		/// <summary>
		/// Paired with _FailureType. The second failure key goes with _FailureType2 and the third
		/// with _FailureType1.
		/// </summary>
		private System.Nullable<int> _FailureTypeOneFK;
		
		private System.Nullable<int> _FailureTypeTwoFK;
		
		private System.Nullable<int> _FailureTypeThreeFK;
		
		/// <summary>
		/// Paired with _Item, and rewritten from ItemPK when Item is assigned.
		/// </summary>
		private System.Nullable<int> _ItemFK;
		
		/// <summary>
		/// Paired with _User4, which InspectedBy wraps.
		/// </summary>
		private System.Nullable<int> _InspectedByFK;
		
		/// <summary>
		/// Paired with _User3, which CustomerInspectedBy wraps.
		/// </summary>
		private System.Nullable<int> _CustomerInspectedByFK;
		
		/// <summary>
		/// Paired with _PurchaseOrderReceiving.
		/// </summary>
		private System.Nullable<int> _PurchaseOrderReceivingFK;
		
		/// <summary>
		/// A bare number with no EntityRef beside it, so its setter never checks a reference and
		/// never throws.
		/// </summary>
		private System.Nullable<int> _OriginalJobNumberPurchaseOrderReceiving;
		
		/// <summary>
		/// Paired with _PurchaseOrderReceivingLine.
		/// </summary>
		private System.Nullable<int> _PurchaseOrderReceivingLineFK;
		
		/// <summary>
		/// Paired with _QualityControlStatus.
		/// </summary>
		private System.Nullable<int> _QualityControlStatusFK;
		
		/// <summary>
		/// Paired with _RejectionType1, not _RejectionType. The reference without a suffix belongs
		/// to the customer rejection key below.
		/// </summary>
		private System.Nullable<int> _RejectionTypeFK;
		
		/// <summary>
		/// Paired with _RejectionType, which CustomerRejectionType wraps.
		/// </summary>
		private System.Nullable<int> _CustomerRejectionTypeFK;
		
		/// <summary>
		/// Paired with _Party2, which ResponsibleParty wraps.
		/// </summary>
		private System.Nullable<int> _ResponsiblePartyFK;
		
		/// <summary>
		/// Paired with _Party, which CustomerResponsibleParty wraps.
		/// </summary>
		private System.Nullable<int> _CustomerResponsiblePartyFK;
		
		/// <summary>
		/// Paired with _Router.
		/// </summary>
		private System.Nullable<int> _RouterFK;
		
		/// <summary>
		/// Paired with _SalesOrderLine. The computed SalesOrder property reads through that
		/// reference, not through this number.
		/// </summary>
		private System.Nullable<int> _SalesOrderLineFK;
		
		/// <summary>
		/// A plain number with no linked reference, like the other Original and order number fields
		/// in this group.
		/// </summary>
		private System.Nullable<int> _OriginalJobNumber;
		
		/// <summary>
		/// Paired with _Party3, which Vendor wraps.
		/// </summary>
		private System.Nullable<int> _VendorFK;
		
		/// <summary>
		/// Paired with _WorkCenter1. The unsuffixed _WorkCenter belongs to CustomerWorkCenterFK
		/// instead.
		/// </summary>
		private System.Nullable<int> _WorkCenterFK;
		
		/// <summary>
		/// Paired with _WorkCenter, which CustomerWorkCenter wraps.
		/// </summary>
		private System.Nullable<int> _CustomerWorkCenterFK;
		
		/// <summary>
		/// Paired with _WorkOrder.
		/// </summary>
		private System.Nullable<int> _WorkOrderFK;
		
		private System.Nullable<int> _OriginalWorkOrderNumber;
		
		/// <summary>
		/// JobNumber, like the order numbers around it, holds a number only, so setting it neither
		/// changes nor checks any reference.
		/// </summary>
		private System.Nullable<int> _JobNumber;
		
		private System.Nullable<int> _SalesOrderNumber;
		
		private System.Nullable<int> _OriginalSalesOrderNumber;
		
		/// <summary>
		/// Nullable flags map to Bit columns, so each has three states. Null means the column holds
		/// no value, and the setters' comparisons treat it as different from both true and false.
		/// </summary>
		private System.Nullable<bool> _Accounting;
		
		private System.Nullable<bool> _Administration;
		
		private System.Nullable<bool> _CorrectiveActionRequired;
		
		private System.Nullable<bool> _CorrectiveActionTaken;
		
		private System.Nullable<bool> _DMRCompleted;
		
		private System.Nullable<bool> _MaterialReceivedInMRBArea;
		
		private System.Nullable<bool> _MRBMeetingHeld;
		
		private System.Nullable<bool> _OnHandInventoryChecked;
		
		private System.Nullable<bool> _Prodution;
		
		private System.Nullable<bool> _Purchasing;
		
		private System.Nullable<bool> _Rejected;
		
		private System.Nullable<bool> _Sales;
		
		private System.Nullable<bool> _Shipping;
		
		private System.Nullable<bool> _WIPCheckedForDefect;
		
		/// <summary>
		/// Quantities, price and rework costs map to Decimal(18,5). A value fits the column only
		/// with at most five digits after the point and thirteen before it.
		/// </summary>
		private System.Nullable<decimal> _QuantityAuthorized;
		
		private System.Nullable<decimal> _Price;
		
		private System.Nullable<decimal> _QuantityReceived;
		
		private System.Nullable<decimal> _QuantityReturned;
		
		private System.Nullable<decimal> _QuantityRework;
		
		private System.Nullable<decimal> _QuantityScrap;
		
		private System.Nullable<decimal> _ReworkCostLabor;
		
		private System.Nullable<decimal> _ReworkCostMaterial;
		
		private System.Nullable<decimal> _ReworkCostMiscellaneous;
		
		private System.Nullable<decimal> _ReworkCostScrap;
		
		/// <summary>
		/// Dates map to the SQL DateTime type, whose range starts in the year 1753. Leaving an
		/// unset date null, rather than default(DateTime), keeps it storable.
		/// </summary>
		private System.Nullable<System.DateTime> _ApprovedDate;
		
		private System.Nullable<System.DateTime> _CorrectiveActionApprovedDate;
		
		private System.Nullable<System.DateTime> _CompletedDate;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<System.DateTime> _DueDate;
		
		private System.Nullable<System.DateTime> _InspectionDate;
		
		private System.Nullable<System.DateTime> _CustomerInspectionDate;
		
		private System.Nullable<System.DateTime> _MaterialReceivedVerifiedDate;
		
		private System.Nullable<System.DateTime> _MRBMeetingDate;
		
		private System.Nullable<System.DateTime> _OnHandInventoryVerifiedDate;
		
		private System.Nullable<System.DateTime> _ReceivedDate;
		
		private System.Nullable<System.DateTime> _WIPCheckedVerifiedDate;
		
		/// <summary>
		/// Strings map to NVarChar columns with the limit given on each column attribute. The
		/// setters accept any length, and the column limits apply only at the database.
		/// </summary>
		private string _Revision;
		
		private string _ReferencePurchaseOrderNumber;
		
		private string _ReferenceOrderNumber;
		
		private string _CustomerNCRNumber;
		
		private string _RMANumber;
		
		private string _ItemDescription;
		
		private string _PartNumber;
		
		/// <summary>
		/// Cause through PreventiveAction map to NVarChar(MAX), so they carry free text with no
		/// length limit in the mapping.
		/// </summary>
		private string _Cause;
		
		private string _CustomerCause;
		
		private string _CorrectiveAction;
		
		private string _Discrepancy;
		
		private string _CustomerDiscrepancy;
		
		private string _Explanation;
		
		private string _PreventiveAction;
		
		/// <summary>
		/// Row version written by the database. It is the only column the mapping uses to detect a
		/// concurrent edit.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Holds the Documents that point back at this record. It is created once in the
		/// constructor with attach and detach callbacks, and the Documents setter copies into it
		/// rather than replacing it.
		/// </summary>
		private EntitySet<Document> _Documents;

		/// <summary>
		/// Each EntityRef holds one linked row and starts empty. Until something is loaded or
		/// assigned, HasLoadedOrAssignedValue stays false, and the matching key can still be set
		/// directly.
		/// </summary>
		private EntityRef<CorrectiveActionType> _CorrectiveActionType;

		/// <summary>
		/// Holds the third corrective action type, keyed by CorrectiveActionTypeThreeFK.
		/// </summary>
		private EntityRef<CorrectiveActionType> _CorrectiveActionType1;

		/// <summary>
		/// Holds the second corrective action type, keyed by CorrectiveActionTypeTwoFK.
		/// </summary>
		private EntityRef<CorrectiveActionType> _CorrectiveActionType2;

		/// <summary>
		/// Customer responsible party, keyed by CustomerResponsiblePartyFK.
		/// </summary>
		private EntityRef<Party> _Party;

		private EntityRef<DispositionType> _DispositionType;

		/// <summary>
		/// Third disposition type, keyed by DispositionTypeThreeFK.
		/// </summary>
		private EntityRef<DispositionType> _DispositionType1;

		/// <summary>
		/// Second disposition type, keyed by DispositionTypeTwoFK.
		/// </summary>
		private EntityRef<DispositionType> _DispositionType2;

		private EntityRef<Division> _Division;

		private EntityRef<FailureType> _FailureType;

		/// <summary>
		/// Third failure type, keyed by FailureTypeThreeFK.
		/// </summary>
		private EntityRef<FailureType> _FailureType1;

		/// <summary>
		/// Second failure type, keyed by FailureTypeTwoFK.
		/// </summary>
		private EntityRef<FailureType> _FailureType2;

		private EntityRef<Item> _Item;

		/// <summary>
		/// Customer party, keyed by CustomerFK.
		/// </summary>
		private EntityRef<Party> _Party1;

		private EntityRef<PurchaseOrderReceiving> _PurchaseOrderReceiving;

		private EntityRef<PurchaseOrderReceivingLine> _PurchaseOrderReceivingLine;

		/// <summary>
		/// Responsible party, keyed by ResponsiblePartyFK.
		/// </summary>
		private EntityRef<Party> _Party2;

		/// <summary>
		/// Vendor party, keyed by VendorFK.
		/// </summary>
		private EntityRef<Party> _Party3;

		private EntityRef<QualityControlStatus> _QualityControlStatus;

		/// <summary>
		/// Customer rejection type, keyed by CustomerRejectionTypeFK.
		/// </summary>
		private EntityRef<RejectionType> _RejectionType;

		/// <summary>
		/// Rejection type keyed by RejectionTypeFK.
		/// </summary>
		private EntityRef<RejectionType> _RejectionType1;

		private EntityRef<Router> _Router;

		private EntityRef<SalesOrderLine> _SalesOrderLine;

		/// <summary>
		/// Approving user, keyed by ApprovedByFK.
		/// </summary>
		private EntityRef<User> _User;

		/// <summary>
		/// Assigned employee, keyed by AssignedEmployeeFK.
		/// </summary>
		private EntityRef<User> _User1;

		/// <summary>
		/// Corrective action approver, keyed by CorrectiveActionApprovedByFK.
		/// </summary>
		private EntityRef<User> _User2;

		/// <summary>
		/// Customer inspector, keyed by CustomerInspectedByFK.
		/// </summary>
		private EntityRef<User> _User3;

		/// <summary>
		/// Inspector, keyed by InspectedByFK.
		/// </summary>
		private EntityRef<User> _User4;

		/// <summary>
		/// Customer work center, keyed by CustomerWorkCenterFK.
		/// </summary>
		private EntityRef<WorkCenter> _WorkCenter;

		/// <summary>
		/// Work center keyed by WorkCenterFK.
		/// </summary>
		private EntityRef<WorkCenter> _WorkCenter1;

		private EntityRef<WorkOrder> _WorkOrder;

		/// <summary>
		/// Maps the base class's Id onto the identity key. Code working through BusinessEntityBase
		/// therefore reads the database-assigned value, and its writes pass through the same
		/// comparison and change events as QualityControlPK.
		/// </summary>
		public override int Id { get { return QualityControlPK;} set{ QualityControlPK = value;}}
		/// <summary>
        /// I added this method because the name of the referenced object is User so
        /// we have this property as User, but anywhere else we see this object,
        /// we want to just called it ApprovedBy
        /// </summary>
        public User ApprovedBy { get { return User; } set { User = value; } }
		// Added a method so when I call that I want the correct approved by
		public User CorrectiveActionApprovedBy { get { return this.User2; } set { this.User2 = value; } }
		// Added a method so when I call that I want the employee assigned
		public User AssignedEmplyee { get { return this.User1; } set { this.User1 = value; } }
		/// <summary>
		/// I added this method because there are 3 types of CorrectiveActionTypes but 
		/// anywhere we called it previously we just want to call it CorrectiveActionTypeOn
		/// so we needed a way to get the first one.
		/// </summary>
		public CorrectiveActionType CorrectiveActionTypeOne { get { return this.CorrectiveActionType; } set { this.CorrectiveActionType = value; } }
		// This is the second CorrectiveActionType
		public CorrectiveActionType CorrectiveActionTypeTwo { get { return this.CorrectiveActionType2; } set { this.CorrectiveActionType2 = value; } }
		// This is the third CorrectiveActionType
		public CorrectiveActionType CorrectiveActionTypeThree { get { return this.CorrectiveActionType1; } set { this.CorrectiveActionType1 = value; } }
		// same as above for example CorrectiveActionTypeOne
		public DispositionType DispositionTypeOne { get { return this.DispositionType; } set { this.DispositionType = value; } }
		// this is the second DispositionType
		public DispositionType DispositionTypeTwo { get { return this.DispositionType2; } set { this.DispositionType2 = value; } }
		// this is the third DispositionType
		public DispositionType DispositionTypeThree { get { return this.DispositionType1; } set { this.DispositionType1 = value; } }
		// same as above for example CorrectiveActionTypeOne
		public FailureType FailureTypeOne { get { return this.FailureType; } set { this.FailureType = value; } }
		// this is the second FailureType
		public FailureType FailureTypeTwo { get { return this.FailureType2; } set { this.FailureType2 = value; } }
		// this is the third FailureType
		public FailureType FailureTypeThree { get { return this.FailureType1; } set { this.FailureType1 = value; } }
		// this returns the User object for the customer that inspected it
		public User CustomerInspectedBy { get { return this.User3; } set { this.User3 = value; } }
		// this returns the User object for the person that inspected it
		public User InspectedBy { get { return this.User4; } set { this.User4 = value; } }
		// this returns the customer Party
		public Party Customer { get { return this.Party1; } set { this.Party1 = value; } }
		// this returns the CustomerResponsibleParty, Note that Party is used here but not in a good way
		public Party CustomerResponsibleParty { get { return this.Party; } set { this.Party = value; } }
		// this returns the ResponsibleParty, Note that Party is used here but not in a good way
		public Party ResponsibleParty { get { return this.Party2; } set { this.Party2 = value; } }
		// this returns the vendor Party
		public Party Vendor { get { return this.Party3; } set { this.Party3 = value; } }
		// another referenced property I added, CustomerRejectionType and the actual name is RejectionType
		// and the reason how I got past this was I changed the nonstandard name back and then changed it
		// back here.
		public RejectionType CustomerRejectionType { get { return this.RejectionType; } set { this.RejectionType = value; } }
		// another referenced property I added, CustomerWorkCenter and the actual name is WorkCenter
		// and the reason how I got past this was I changed the nonstandard name back and then changed it
		// back here.
		public WorkCenter CustomerWorkCenter { get { return this.WorkCenter; } set { this.WorkCenter = value; } }
		//added this for shits and giggles, so that I wouldn't have to go through each salesorderline
		//to get the salesorder
		public SalesOrder SalesOrder
		{
			// Read only, with no setter. To point at another order, link a different
			// SalesOrderLine.
			get
			{
				// Both links are checked, so a record without a line, or a line without an order,
				// gives null instead of throwing. Reading SalesOrderLine can fetch the line from
				// the database if it has not been loaded yet.
				if (SalesOrderLine != null && SalesOrderLine.SalesOrder != null)
					return SalesOrderLine.SalesOrder;
				// Reached when either link is missing. Callers must handle null even when
				// SalesOrderNumber holds a value, since that column is not consulted.
				return null;
			}
		}


		/// <summary>
		/// Builds an empty record with no reference loaded or assigned and an empty Documents set.
		/// Every key setter therefore accepts values until the matching reference is assigned.
		/// </summary>
		public QualityControl() {
			// The callbacks run when a Document is added to or removed from the set. They keep
			// that Document's QualityControl in step with its membership here.
			_Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			// default leaves the reference empty, with no loaded or assigned value. That is the
			// state the key setters test before allowing a direct key change.
			this._CorrectiveActionType = default(EntityRef<CorrectiveActionType>);
			this._CorrectiveActionType1 = default(EntityRef<CorrectiveActionType>);
			this._CorrectiveActionType2 = default(EntityRef<CorrectiveActionType>);
			this._Party = default(EntityRef<Party>);
			this._DispositionType = default(EntityRef<DispositionType>);
			this._DispositionType1 = default(EntityRef<DispositionType>);
			this._DispositionType2 = default(EntityRef<DispositionType>);
			this._Division = default(EntityRef<Division>);
			this._FailureType = default(EntityRef<FailureType>);
			this._FailureType1 = default(EntityRef<FailureType>);
			this._FailureType2 = default(EntityRef<FailureType>);
			this._Item = default(EntityRef<Item>);
			this._Party1 = default(EntityRef<Party>);
			this._PurchaseOrderReceiving = default(EntityRef<PurchaseOrderReceiving>);
			this._PurchaseOrderReceivingLine = default(EntityRef<PurchaseOrderReceivingLine>);
			this._Party2 = default(EntityRef<Party>);
			this._Party3 = default(EntityRef<Party>);
			this._QualityControlStatus = default(EntityRef<QualityControlStatus>);
			this._RejectionType = default(EntityRef<RejectionType>);
			this._RejectionType1 = default(EntityRef<RejectionType>);
			this._Router = default(EntityRef<Router>);
			this._SalesOrderLine = default(EntityRef<SalesOrderLine>);
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
			this._User2 = default(EntityRef<User>);
			this._User3 = default(EntityRef<User>);
			this._User4 = default(EntityRef<User>);
			this._WorkCenter = default(EntityRef<WorkCenter>);
			this._WorkCenter1 = default(EntityRef<WorkCenter>);
			this._WorkOrder = default(EntityRef<WorkOrder>);
		}
		
		/// <summary>
		/// Identity primary key. The database generates it, AutoSync.OnInsert reads it back after
		/// the insert, and UpdateCheck.Never keeps it out of the concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QualityControlPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int QualityControlPK {
			get {
				return this._QualityControlPK;
			}
			set {
				// Writing the value already held does nothing, so no events fire and the tracker
				// records no edit.
				if ((this._QualityControlPK != value)) {
					// Raised before the write, so a change tracker listening to PropertyChanging
					// can keep the original value.
					this.SendPropertyChanging();
					this._QualityControlPK = value;
					// Raised after the write with the property name, so listeners read the new
					// value.
					this.SendPropertyChanged("QualityControlPK");
				}
			}
		}
		
		/// <summary>
		/// Every column here carries UpdateCheck.Never, so an update is guarded only by LastAccess.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovedByFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ApprovedByFK {
			get {
				return this._ApprovedByFK;
			}
			set {
				if ((this._ApprovedByFK != value)) {
					// Once _User holds a loaded or assigned user, setting the raw key would leave
					// User pointing at a different row than the key names, so the change is
					// refused. Set User or ApprovedBy instead; they rewrite this key.
					if (this._User.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ApprovedByFK = value;
					this.SendPropertyChanged("ApprovedByFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CorrectiveActionApprovedByFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CorrectiveActionApprovedByFK {
			get {
				return this._CorrectiveActionApprovedByFK;
			}
			set {
				if ((this._CorrectiveActionApprovedByFK != value)) {
					// Refused once _User2 is loaded or assigned. Change the corrective action
					// approver through CorrectiveActionApprovedBy or User2.
					if (this._User2.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CorrectiveActionApprovedByFK = value;
					this.SendPropertyChanged("CorrectiveActionApprovedByFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AssignedEmployeeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AssignedEmployeeFK {
			get {
				return this._AssignedEmployeeFK;
			}
			set {
				if ((this._AssignedEmployeeFK != value)) {
					// Refused once _User1 is loaded or assigned. Use AssignedEmplyee or User1,
					// which copy the user's UserPK here.
					if (this._User1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._AssignedEmployeeFK = value;
					this.SendPropertyChanged("AssignedEmployeeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CorrectiveActionTypeOneFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CorrectiveActionTypeOneFK {
			get {
				return this._CorrectiveActionTypeOneFK;
			}
			set {
				if ((this._CorrectiveActionTypeOneFK != value)) {
					// Checks _CorrectiveActionType, the reference that writes this key. Once it is
					// set, assign CorrectiveActionTypeOne instead.
					if (this._CorrectiveActionType.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CorrectiveActionTypeOneFK = value;
					this.SendPropertyChanged("CorrectiveActionTypeOneFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CorrectiveActionTypeTwoFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CorrectiveActionTypeTwoFK {
			get {
				return this._CorrectiveActionTypeTwoFK;
			}
			set {
				if ((this._CorrectiveActionTypeTwoFK != value)) {
					// Checks _CorrectiveActionType2, so the second key is locked by the reference
					// suffixed 2.
					if (this._CorrectiveActionType2.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CorrectiveActionTypeTwoFK = value;
					this.SendPropertyChanged("CorrectiveActionTypeTwoFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CorrectiveActionTypeThreeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CorrectiveActionTypeThreeFK {
			get {
				return this._CorrectiveActionTypeThreeFK;
			}
			set {
				if ((this._CorrectiveActionTypeThreeFK != value)) {
					// Checks _CorrectiveActionType1, so the third key is locked by the reference
					// suffixed 1.
					if (this._CorrectiveActionType1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CorrectiveActionTypeThreeFK = value;
					this.SendPropertyChanged("CorrectiveActionTypeThreeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerFK {
			get {
				return this._CustomerFK;
			}
			set {
				if ((this._CustomerFK != value)) {
					// Refused once _Party1 is loaded or assigned. Set Customer or Party1 instead.
					if (this._Party1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerFK = value;
					this.SendPropertyChanged("CustomerFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DispositionTypeOneFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DispositionTypeOneFK {
			get {
				return this._DispositionTypeOneFK;
			}
			set {
				if ((this._DispositionTypeOneFK != value)) {
					// Checks _DispositionType. Once it is set, the first disposition is changed
					// through DispositionTypeOne.
					if (this._DispositionType.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DispositionTypeOneFK = value;
					this.SendPropertyChanged("DispositionTypeOneFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DispositionTypeTwoFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DispositionTypeTwoFK {
			get {
				return this._DispositionTypeTwoFK;
			}
			set {
				if ((this._DispositionTypeTwoFK != value)) {
					// Checks _DispositionType2, which holds the second disposition.
					if (this._DispositionType2.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DispositionTypeTwoFK = value;
					this.SendPropertyChanged("DispositionTypeTwoFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DispositionTypeThreeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DispositionTypeThreeFK {
			get {
				return this._DispositionTypeThreeFK;
			}
			set {
				if ((this._DispositionTypeThreeFK != value)) {
					// Checks _DispositionType1, which holds the third disposition.
					if (this._DispositionType1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DispositionTypeThreeFK = value;
					this.SendPropertyChanged("DispositionTypeThreeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DivisionFK {
			get {
				return this._DivisionFK;
			}
			set {
				if ((this._DivisionFK != value)) {
					// Refused once _Division is loaded or assigned. Set Division instead, which
					// copies its DivisionPK here.
					if (this._Division.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DivisionFK = value;
					this.SendPropertyChanged("DivisionFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FailureTypeOneFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> FailureTypeOneFK {
			get {
				return this._FailureTypeOneFK;
			}
			set {
				if ((this._FailureTypeOneFK != value)) {
					// Checks _FailureType. Once it is set, use FailureTypeOne.
					if (this._FailureType.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FailureTypeOneFK = value;
					this.SendPropertyChanged("FailureTypeOneFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FailureTypeTwoFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> FailureTypeTwoFK {
			get {
				return this._FailureTypeTwoFK;
			}
			set {
				if ((this._FailureTypeTwoFK != value)) {
					// Checks _FailureType2 for the second failure type.
					if (this._FailureType2.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FailureTypeTwoFK = value;
					this.SendPropertyChanged("FailureTypeTwoFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FailureTypeThreeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> FailureTypeThreeFK {
			get {
				return this._FailureTypeThreeFK;
			}
			set {
				if ((this._FailureTypeThreeFK != value)) {
					// Checks _FailureType1, which holds the third failure type.
					if (this._FailureType1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FailureTypeThreeFK = value;
					this.SendPropertyChanged("FailureTypeThreeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemFK {
			get {
				return this._ItemFK;
			}
			set {
				if ((this._ItemFK != value)) {
					// Refused once _Item is loaded or assigned. Set Item instead, so the key and
					// the object agree.
					if (this._Item.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ItemFK = value;
					this.SendPropertyChanged("ItemFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InspectedByFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> InspectedByFK {
			get {
				return this._InspectedByFK;
			}
			set {
				if ((this._InspectedByFK != value)) {
					// Checks _User4. Once the inspector is loaded or assigned, use InspectedBy.
					if (this._User4.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InspectedByFK = value;
					this.SendPropertyChanged("InspectedByFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerInspectedByFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerInspectedByFK {
			get {
				return this._CustomerInspectedByFK;
			}
			set {
				if ((this._CustomerInspectedByFK != value)) {
					// Checks _User3. Once it is loaded or assigned, use CustomerInspectedBy.
					if (this._User3.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerInspectedByFK = value;
					this.SendPropertyChanged("CustomerInspectedByFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderReceivingFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderReceivingFK {
			get {
				return this._PurchaseOrderReceivingFK;
			}
			set {
				if ((this._PurchaseOrderReceivingFK != value)) {
					// Refused once _PurchaseOrderReceiving is loaded or assigned. Set
					// PurchaseOrderReceiving to change the receipt.
					if (this._PurchaseOrderReceiving.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PurchaseOrderReceivingFK = value;
					this.SendPropertyChanged("PurchaseOrderReceivingFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalJobNumberPurchaseOrderReceiving", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OriginalJobNumberPurchaseOrderReceiving {
			get {
				return this._OriginalJobNumberPurchaseOrderReceiving;
			}
			set {
				// No reference guards this number, so it can change at any time. Only the value
				// comparison and the events apply.
				if ((this._OriginalJobNumberPurchaseOrderReceiving != value)) {
					this.SendPropertyChanging();
					this._OriginalJobNumberPurchaseOrderReceiving = value;
					this.SendPropertyChanged("OriginalJobNumberPurchaseOrderReceiving");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderReceivingLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderReceivingLineFK {
			get {
				return this._PurchaseOrderReceivingLineFK;
			}
			set {
				if ((this._PurchaseOrderReceivingLineFK != value)) {
					// Refused once _PurchaseOrderReceivingLine is loaded or assigned.
					if (this._PurchaseOrderReceivingLine.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PurchaseOrderReceivingLineFK = value;
					this.SendPropertyChanged("PurchaseOrderReceivingLineFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QualityControlStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> QualityControlStatusFK {
			get {
				return this._QualityControlStatusFK;
			}
			set {
				if ((this._QualityControlStatusFK != value)) {
					// Refused once _QualityControlStatus is loaded or assigned. Set
					// QualityControlStatus to change the status.
					if (this._QualityControlStatus.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._QualityControlStatusFK = value;
					this.SendPropertyChanged("QualityControlStatusFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RejectionTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RejectionTypeFK {
			get {
				return this._RejectionTypeFK;
			}
			set {
				if ((this._RejectionTypeFK != value)) {
					// Checks _RejectionType1, not _RejectionType, matching how the fields are
					// paired.
					if (this._RejectionType1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RejectionTypeFK = value;
					this.SendPropertyChanged("RejectionTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerRejectionTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerRejectionTypeFK {
			get {
				return this._CustomerRejectionTypeFK;
			}
			set {
				if ((this._CustomerRejectionTypeFK != value)) {
					// Checks _RejectionType, so the customer rejection key is locked by the
					// unsuffixed reference. Use CustomerRejectionType instead.
					if (this._RejectionType.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerRejectionTypeFK = value;
					this.SendPropertyChanged("CustomerRejectionTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResponsiblePartyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ResponsiblePartyFK {
			get {
				return this._ResponsiblePartyFK;
			}
			set {
				if ((this._ResponsiblePartyFK != value)) {
					// Checks _Party2. Once it is loaded or assigned, use ResponsibleParty.
					if (this._Party2.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ResponsiblePartyFK = value;
					this.SendPropertyChanged("ResponsiblePartyFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerResponsiblePartyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerResponsiblePartyFK {
			get {
				return this._CustomerResponsiblePartyFK;
			}
			set {
				if ((this._CustomerResponsiblePartyFK != value)) {
					// Checks _Party. Once it is loaded or assigned, use CustomerResponsibleParty.
					if (this._Party.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerResponsiblePartyFK = value;
					this.SendPropertyChanged("CustomerResponsiblePartyFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RouterFK {
			get {
				return this._RouterFK;
			}
			set {
				if ((this._RouterFK != value)) {
					// Refused once _Router is loaded or assigned.
					if (this._Router.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RouterFK = value;
					this.SendPropertyChanged("RouterFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderLineFK {
			get {
				return this._SalesOrderLineFK;
			}
			set {
				if ((this._SalesOrderLineFK != value)) {
					// Refused once _SalesOrderLine is loaded or assigned. Changing the line
					// through SalesOrderLine also changes what SalesOrder returns.
					if (this._SalesOrderLine.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesOrderLineFK = value;
					this.SendPropertyChanged("SalesOrderLineFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalJobNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OriginalJobNumber {
			get {
				return this._OriginalJobNumber;
			}
			set {
				// No reference stands behind this number, so its setter cannot throw.
				if ((this._OriginalJobNumber != value)) {
					this.SendPropertyChanging();
					this._OriginalJobNumber = value;
					this.SendPropertyChanged("OriginalJobNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VendorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> VendorFK {
			get {
				return this._VendorFK;
			}
			set {
				if ((this._VendorFK != value)) {
					// Checks _Party3. Once it is loaded or assigned, use Vendor.
					if (this._Party3.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._VendorFK = value;
					this.SendPropertyChanged("VendorFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkCenterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkCenterFK {
			get {
				return this._WorkCenterFK;
			}
			set {
				if ((this._WorkCenterFK != value)) {
					// Checks _WorkCenter1, not _WorkCenter, because the unsuffixed reference
					// belongs to the customer work center.
					if (this._WorkCenter1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WorkCenterFK = value;
					this.SendPropertyChanged("WorkCenterFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerWorkCenterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerWorkCenterFK {
			get {
				return this._CustomerWorkCenterFK;
			}
			set {
				if ((this._CustomerWorkCenterFK != value)) {
					// Checks _WorkCenter, the reference that CustomerWorkCenter wraps.
					if (this._WorkCenter.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerWorkCenterFK = value;
					this.SendPropertyChanged("CustomerWorkCenterFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderFK {
			get {
				return this._WorkOrderFK;
			}
			set {
				if ((this._WorkOrderFK != value)) {
					// Refused once _WorkOrder is loaded or assigned. Set WorkOrder to change the
					// order.
					if (this._WorkOrder.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WorkOrderFK = value;
					this.SendPropertyChanged("WorkOrderFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalWorkOrderNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OriginalWorkOrderNumber {
			get {
				return this._OriginalWorkOrderNumber;
			}
			set {
				if ((this._OriginalWorkOrderNumber != value)) {
					this.SendPropertyChanging();
					this._OriginalWorkOrderNumber = value;
					this.SendPropertyChanged("OriginalWorkOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> JobNumber {
			get {
				return this._JobNumber;
			}
			set {
				if ((this._JobNumber != value)) {
					this.SendPropertyChanging();
					this._JobNumber = value;
					this.SendPropertyChanged("JobNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderNumber {
			get {
				return this._SalesOrderNumber;
			}
			set {
				// SalesOrderNumber is stored on its own. It is neither read from nor kept in step
				// with SalesOrderLine or the computed SalesOrder.
				if ((this._SalesOrderNumber != value)) {
					this.SendPropertyChanging();
					this._SalesOrderNumber = value;
					this.SendPropertyChanged("SalesOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalSalesOrderNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OriginalSalesOrderNumber {
			get {
				return this._OriginalSalesOrderNumber;
			}
			set {
				if ((this._OriginalSalesOrderNumber != value)) {
					this.SendPropertyChanging();
					this._OriginalSalesOrderNumber = value;
					this.SendPropertyChanged("OriginalSalesOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Accounting", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Accounting {
			get {
				return this._Accounting;
			}
			set {
				// The != on nullable bools treats null as different from both true and false.
				// Moving from null to false raises both events; null to null raises none.
				if ((this._Accounting != value)) {
					this.SendPropertyChanging();
					this._Accounting = value;
					this.SendPropertyChanged("Accounting");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Administration", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Administration {
			get {
				return this._Administration;
			}
			set {
				if ((this._Administration != value)) {
					this.SendPropertyChanging();
					this._Administration = value;
					this.SendPropertyChanged("Administration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CorrectiveActionRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> CorrectiveActionRequired {
			get {
				return this._CorrectiveActionRequired;
			}
			set {
				if ((this._CorrectiveActionRequired != value)) {
					this.SendPropertyChanging();
					this._CorrectiveActionRequired = value;
					this.SendPropertyChanged("CorrectiveActionRequired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CorrectiveActionTaken", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> CorrectiveActionTaken {
			get {
				return this._CorrectiveActionTaken;
			}
			set {
				if ((this._CorrectiveActionTaken != value)) {
					this.SendPropertyChanging();
					this._CorrectiveActionTaken = value;
					this.SendPropertyChanged("CorrectiveActionTaken");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DMRCompleted", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> DMRCompleted {
			get {
				return this._DMRCompleted;
			}
			set {
				if ((this._DMRCompleted != value)) {
					this.SendPropertyChanging();
					this._DMRCompleted = value;
					this.SendPropertyChanged("DMRCompleted");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialReceivedInMRBArea", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> MaterialReceivedInMRBArea {
			get {
				return this._MaterialReceivedInMRBArea;
			}
			set {
				if ((this._MaterialReceivedInMRBArea != value)) {
					this.SendPropertyChanging();
					this._MaterialReceivedInMRBArea = value;
					this.SendPropertyChanged("MaterialReceivedInMRBArea");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MRBMeetingHeld", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> MRBMeetingHeld {
			get {
				return this._MRBMeetingHeld;
			}
			set {
				if ((this._MRBMeetingHeld != value)) {
					this.SendPropertyChanging();
					this._MRBMeetingHeld = value;
					this.SendPropertyChanged("MRBMeetingHeld");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnHandInventoryChecked", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> OnHandInventoryChecked {
			get {
				return this._OnHandInventoryChecked;
			}
			set {
				if ((this._OnHandInventoryChecked != value)) {
					this.SendPropertyChanging();
					this._OnHandInventoryChecked = value;
					this.SendPropertyChanged("OnHandInventoryChecked");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Prodution", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Prodution {
			get {
				return this._Prodution;
			}
			set {
				if ((this._Prodution != value)) {
					this.SendPropertyChanging();
					this._Prodution = value;
					this.SendPropertyChanged("Prodution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Purchasing", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Purchasing {
			get {
				return this._Purchasing;
			}
			set {
				if ((this._Purchasing != value)) {
					this.SendPropertyChanging();
					this._Purchasing = value;
					this.SendPropertyChanged("Purchasing");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rejected", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Rejected {
			get {
				return this._Rejected;
			}
			set {
				// Each flag is independent. Setting Rejected changes no rejection type key, date
				// or other flag in this record.
				if ((this._Rejected != value)) {
					this.SendPropertyChanging();
					this._Rejected = value;
					this.SendPropertyChanged("Rejected");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sales", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Sales {
			get {
				return this._Sales;
			}
			set {
				if ((this._Sales != value)) {
					this.SendPropertyChanging();
					this._Sales = value;
					this.SendPropertyChanged("Sales");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Shipping", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Shipping {
			get {
				return this._Shipping;
			}
			set {
				if ((this._Shipping != value)) {
					this.SendPropertyChanging();
					this._Shipping = value;
					this.SendPropertyChanged("Shipping");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WIPCheckedForDefect", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> WIPCheckedForDefect {
			get {
				return this._WIPCheckedForDefect;
			}
			set {
				if ((this._WIPCheckedForDefect != value)) {
					this.SendPropertyChanging();
					this._WIPCheckedForDefect = value;
					this.SendPropertyChanged("WIPCheckedForDefect");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityAuthorized", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityAuthorized {
			get {
				return this._QuantityAuthorized;
			}
			set {
				// Nullable decimals compare by value, so 1.0 and 1.00 are equal, and writing one
				// over the other raises no events.
				if ((this._QuantityAuthorized != value)) {
					this.SendPropertyChanging();
					this._QuantityAuthorized = value;
					this.SendPropertyChanged("QuantityAuthorized");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Price {
			get {
				return this._Price;
			}
			set {
				if ((this._Price != value)) {
					this.SendPropertyChanging();
					this._Price = value;
					this.SendPropertyChanged("Price");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityReceived", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityReceived {
			get {
				return this._QuantityReceived;
			}
			set {
				// This record does not check QuantityReceived against the returned, rework or
				// scrap quantities; each is stored exactly as given.
				if ((this._QuantityReceived != value)) {
					this.SendPropertyChanging();
					this._QuantityReceived = value;
					this.SendPropertyChanged("QuantityReceived");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityReturned", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityReturned {
			get {
				return this._QuantityReturned;
			}
			set {
				if ((this._QuantityReturned != value)) {
					this.SendPropertyChanging();
					this._QuantityReturned = value;
					this.SendPropertyChanged("QuantityReturned");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityRework", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityRework {
			get {
				return this._QuantityRework;
			}
			set {
				if ((this._QuantityRework != value)) {
					this.SendPropertyChanging();
					this._QuantityRework = value;
					this.SendPropertyChanged("QuantityRework");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityScrap", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityScrap {
			get {
				return this._QuantityScrap;
			}
			set {
				if ((this._QuantityScrap != value)) {
					this.SendPropertyChanging();
					this._QuantityScrap = value;
					this.SendPropertyChanged("QuantityScrap");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReworkCostLabor", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ReworkCostLabor {
			get {
				return this._ReworkCostLabor;
			}
			set {
				// The rework costs are four separate columns and no total is computed here. A
				// reader adding labor 10, material 2.5, miscellaneous 0 and scrap 1 forms 13.5
				// itself.
				if ((this._ReworkCostLabor != value)) {
					this.SendPropertyChanging();
					this._ReworkCostLabor = value;
					this.SendPropertyChanged("ReworkCostLabor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReworkCostMaterial", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ReworkCostMaterial {
			get {
				return this._ReworkCostMaterial;
			}
			set {
				if ((this._ReworkCostMaterial != value)) {
					this.SendPropertyChanging();
					this._ReworkCostMaterial = value;
					this.SendPropertyChanged("ReworkCostMaterial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReworkCostMiscellaneous", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ReworkCostMiscellaneous {
			get {
				return this._ReworkCostMiscellaneous;
			}
			set {
				if ((this._ReworkCostMiscellaneous != value)) {
					this.SendPropertyChanging();
					this._ReworkCostMiscellaneous = value;
					this.SendPropertyChanged("ReworkCostMiscellaneous");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReworkCostScrap", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ReworkCostScrap {
			get {
				return this._ReworkCostScrap;
			}
			set {
				if ((this._ReworkCostScrap != value)) {
					this.SendPropertyChanging();
					this._ReworkCostScrap = value;
					this.SendPropertyChanged("ReworkCostScrap");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ApprovedDate {
			get {
				return this._ApprovedDate;
			}
			set {
				// Nullable dates compare by ticks, so two times one millisecond apart count as a
				// change and raise the events.
				if ((this._ApprovedDate != value)) {
					this.SendPropertyChanging();
					this._ApprovedDate = value;
					this.SendPropertyChanged("ApprovedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CorrectiveActionApprovedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CorrectiveActionApprovedDate {
			get {
				return this._CorrectiveActionApprovedDate;
			}
			set {
				if ((this._CorrectiveActionApprovedDate != value)) {
					this.SendPropertyChanging();
					this._CorrectiveActionApprovedDate = value;
					this.SendPropertyChanged("CorrectiveActionApprovedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompletedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CompletedDate {
			get {
				return this._CompletedDate;
			}
			set {
				if ((this._CompletedDate != value)) {
					this.SendPropertyChanging();
					this._CompletedDate = value;
					this.SendPropertyChanged("CompletedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CreateDate {
			get {
				return this._CreateDate;
			}
			set {
				// CreateDate is an ordinary column. The constructor does not fill it, so it stays
				// null until someone sets it.
				if ((this._CreateDate != value)) {
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DueDate {
			get {
				return this._DueDate;
			}
			set {
				if ((this._DueDate != value)) {
					this.SendPropertyChanging();
					this._DueDate = value;
					this.SendPropertyChanged("DueDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InspectionDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> InspectionDate {
			get {
				return this._InspectionDate;
			}
			set {
				if ((this._InspectionDate != value)) {
					this.SendPropertyChanging();
					this._InspectionDate = value;
					this.SendPropertyChanged("InspectionDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerInspectionDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CustomerInspectionDate {
			get {
				return this._CustomerInspectionDate;
			}
			set {
				if ((this._CustomerInspectionDate != value)) {
					this.SendPropertyChanging();
					this._CustomerInspectionDate = value;
					this.SendPropertyChanged("CustomerInspectionDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialReceivedVerifiedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> MaterialReceivedVerifiedDate {
			get {
				return this._MaterialReceivedVerifiedDate;
			}
			set {
				if ((this._MaterialReceivedVerifiedDate != value)) {
					this.SendPropertyChanging();
					this._MaterialReceivedVerifiedDate = value;
					this.SendPropertyChanged("MaterialReceivedVerifiedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MRBMeetingDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> MRBMeetingDate {
			get {
				return this._MRBMeetingDate;
			}
			set {
				if ((this._MRBMeetingDate != value)) {
					this.SendPropertyChanging();
					this._MRBMeetingDate = value;
					this.SendPropertyChanged("MRBMeetingDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnHandInventoryVerifiedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> OnHandInventoryVerifiedDate {
			get {
				return this._OnHandInventoryVerifiedDate;
			}
			set {
				if ((this._OnHandInventoryVerifiedDate != value)) {
					this.SendPropertyChanging();
					this._OnHandInventoryVerifiedDate = value;
					this.SendPropertyChanged("OnHandInventoryVerifiedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceivedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ReceivedDate {
			get {
				return this._ReceivedDate;
			}
			set {
				if ((this._ReceivedDate != value)) {
					this.SendPropertyChanging();
					this._ReceivedDate = value;
					this.SendPropertyChanged("ReceivedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WIPCheckedVerifiedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> WIPCheckedVerifiedDate {
			get {
				return this._WIPCheckedVerifiedDate;
			}
			set {
				if ((this._WIPCheckedVerifiedDate != value)) {
					this.SendPropertyChanging();
					this._WIPCheckedVerifiedDate = value;
					this.SendPropertyChanged("WIPCheckedVerifiedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Revision", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Revision {
			get {
				return this._Revision;
			}
			set {
				// String != compares contents, so assigning an equal string raises no events. Null
				// and the empty string differ, so moving between them does raise them.
				if ((this._Revision != value)) {
					this.SendPropertyChanging();
					this._Revision = value;
					this.SendPropertyChanged("Revision");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferencePurchaseOrderNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ReferencePurchaseOrderNumber {
			get {
				return this._ReferencePurchaseOrderNumber;
			}
			set {
				if ((this._ReferencePurchaseOrderNumber != value)) {
					this.SendPropertyChanging();
					this._ReferencePurchaseOrderNumber = value;
					this.SendPropertyChanged("ReferencePurchaseOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferenceOrderNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ReferenceOrderNumber {
			get {
				return this._ReferenceOrderNumber;
			}
			set {
				if ((this._ReferenceOrderNumber != value)) {
					this.SendPropertyChanging();
					this._ReferenceOrderNumber = value;
					this.SendPropertyChanged("ReferenceOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerNCRNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string CustomerNCRNumber {
			get {
				return this._CustomerNCRNumber;
			}
			set {
				if ((this._CustomerNCRNumber != value)) {
					this.SendPropertyChanging();
					this._CustomerNCRNumber = value;
					this.SendPropertyChanged("CustomerNCRNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RMANumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string RMANumber {
			get {
				return this._RMANumber;
			}
			set {
				if ((this._RMANumber != value)) {
					this.SendPropertyChanging();
					this._RMANumber = value;
					this.SendPropertyChanged("RMANumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemDescription", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string ItemDescription {
			get {
				return this._ItemDescription;
			}
			set {
				if ((this._ItemDescription != value)) {
					this.SendPropertyChanging();
					this._ItemDescription = value;
					this.SendPropertyChanged("ItemDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PartNumber {
			get {
				return this._PartNumber;
			}
			set {
				if ((this._PartNumber != value)) {
					this.SendPropertyChanging();
					this._PartNumber = value;
					this.SendPropertyChanged("PartNumber");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) holds long free text. The equality check still compares the whole string
		/// on every write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cause", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Cause {
			get {
				return this._Cause;
			}
			set {
				if ((this._Cause != value)) {
					this.SendPropertyChanging();
					this._Cause = value;
					this.SendPropertyChanged("Cause");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerCause", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string CustomerCause {
			get {
				return this._CustomerCause;
			}
			set {
				if ((this._CustomerCause != value)) {
					this.SendPropertyChanging();
					this._CustomerCause = value;
					this.SendPropertyChanged("CustomerCause");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CorrectiveAction", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string CorrectiveAction {
			get {
				return this._CorrectiveAction;
			}
			set {
				if ((this._CorrectiveAction != value)) {
					this.SendPropertyChanging();
					this._CorrectiveAction = value;
					this.SendPropertyChanged("CorrectiveAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Discrepancy", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Discrepancy {
			get {
				return this._Discrepancy;
			}
			set {
				if ((this._Discrepancy != value)) {
					this.SendPropertyChanging();
					this._Discrepancy = value;
					this.SendPropertyChanged("Discrepancy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerDiscrepancy", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string CustomerDiscrepancy {
			get {
				return this._CustomerDiscrepancy;
			}
			set {
				if ((this._CustomerDiscrepancy != value)) {
					this.SendPropertyChanging();
					this._CustomerDiscrepancy = value;
					this.SendPropertyChanged("CustomerDiscrepancy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Explanation", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Explanation {
			get {
				return this._Explanation;
			}
			set {
				if ((this._Explanation != value)) {
					this.SendPropertyChanging();
					this._Explanation = value;
					this.SendPropertyChanged("Explanation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreventiveAction", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string PreventiveAction {
			get {
				return this._PreventiveAction;
			}
			set {
				if ((this._PreventiveAction != value)) {
					this.SendPropertyChanging();
					this._PreventiveAction = value;
					this.SendPropertyChanged("PreventiveAction");
				}
			}
		}
		
		/// <summary>
		/// Rowversion is written by the database. IsDbGenerated with AutoSync.Always reads it back
		/// after each insert and update, and IsVersion makes updates and deletes match on it, so
		/// submitting changes to a row edited since it was read raises a change conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess {
			get {
				return this._LastAccess;
			}
			set {
				if ((this._LastAccess != value)) {
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		/// <summary>
		/// One-to-many: the Documents whose QualityControlFK equals this QualityControlPK. This
		/// record is the parent side, so no key is copied here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QualityControl_Document", Storage="_Documents", ThisKey="QualityControlPK", OtherKey="QualityControlFK")]
		public EntitySet<Document> Documents {
			get {
				return this._Documents;
			}
			set {
				// Assign replaces the set's contents with the given documents. Each document taken
				// out or put in passes through detach_Documents or attach_Documents.
				this._Documents.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this record as the child side. Its CorrectiveActionTypeOneFK holds
		/// the CorrectiveActionTypePK of the linked type, and CorrectiveActionTypeOne reads and
		/// writes through here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CorrectiveActionType_QualityControl", Storage="_CorrectiveActionType", ThisKey="CorrectiveActionTypeOneFK", OtherKey="CorrectiveActionTypePK", IsForeignKey=true)]
		public CorrectiveActionType CorrectiveActionType {
			get {
				return this._CorrectiveActionType.Entity;
			}
			set {
				CorrectiveActionType previousValue = this._CorrectiveActionType.Entity;
				// Runs when the value differs, or when the reference has never been loaded or
				// assigned. For example, on a new record whose CorrectiveActionTypeOneFK was set
				// to 5 by key, assigning null still passes: it marks the reference assigned and
				// clears the key from 5 to null.
				if (((previousValue != value) 
							|| (this._CorrectiveActionType.HasLoadedOrAssignedValue == false))) {
					// Raised before either the old link or the key is touched, so the tracker
					// captures the record as it was.
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						// The reference is cleared before Remove. If the removal calls back into
						// this setter with null, the guard then finds nothing changed and returns.
						this._CorrectiveActionType.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					// Set before Add for the same reason. A callback that assigns this value again
					// sees it already in place and stops.
					this._CorrectiveActionType.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						// The key is copied into the field, not through CorrectiveActionTypeOneFK,
						// which would throw now that the reference is assigned. A type with
						// CorrectiveActionTypePK 7 leaves the key at 7.
						this._CorrectiveActionTypeOneFK = value.CorrectiveActionTypePK;
					}
					else {
						// Assigning null clears the key, so the record saves with no first
						// corrective action type.
						this._CorrectiveActionTypeOneFK = default(Nullable<int>);
					}
					// Only the reference name is reported. Listeners on CorrectiveActionTypeOneFK
					// hear nothing, though its value may have changed.
					this.SendPropertyChanged("CorrectiveActionType");
				}
			}
		}
		
		/// <summary>
		/// Holds the third corrective action type despite the suffix 1: ThisKey is
		/// CorrectiveActionTypeThreeFK, and CorrectiveActionTypeThree routes here. On the type's
		/// side, the record is kept in QualityControls1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CorrectiveActionType_QualityControl1", Storage="_CorrectiveActionType1", ThisKey="CorrectiveActionTypeThreeFK", OtherKey="CorrectiveActionTypePK", IsForeignKey=true)]
		public CorrectiveActionType CorrectiveActionType1 {
			get {
				return this._CorrectiveActionType1.Entity;
			}
			set {
				CorrectiveActionType previousValue = this._CorrectiveActionType1.Entity;
				if (((previousValue != value) 
							|| (this._CorrectiveActionType1.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._CorrectiveActionType1.Entity = null;
						previousValue.QualityControls1.Remove(this);
					}
					this._CorrectiveActionType1.Entity = value;
					if ((value != null)) {
						value.QualityControls1.Add(this);
						// A type with CorrectiveActionTypePK 4 sets CorrectiveActionTypeThreeFK to
						// 4 directly, skipping the key property's guard and its event.
						this._CorrectiveActionTypeThreeFK = value.CorrectiveActionTypePK;
					}
					else {
						this._CorrectiveActionTypeThreeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CorrectiveActionType1");
				}
			}
		}
		
		/// <summary>
		/// Holds the second corrective action type: ThisKey is CorrectiveActionTypeTwoFK, and the
		/// type lists this record in QualityControls2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CorrectiveActionType_QualityControl2", Storage="_CorrectiveActionType2", ThisKey="CorrectiveActionTypeTwoFK", OtherKey="CorrectiveActionTypePK", IsForeignKey=true)]
		public CorrectiveActionType CorrectiveActionType2 {
			get {
				return this._CorrectiveActionType2.Entity;
			}
			set {
				CorrectiveActionType previousValue = this._CorrectiveActionType2.Entity;
				if (((previousValue != value) 
							|| (this._CorrectiveActionType2.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._CorrectiveActionType2.Entity = null;
						previousValue.QualityControls2.Remove(this);
					}
					this._CorrectiveActionType2.Entity = value;
					if ((value != null)) {
						value.QualityControls2.Add(this);
						this._CorrectiveActionTypeTwoFK = value.CorrectiveActionTypePK;
					}
					else {
						this._CorrectiveActionTypeTwoFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CorrectiveActionType2");
				}
			}
		}
		
		/// <summary>
		/// The unsuffixed Party is the customer responsible party, keyed by
		/// CustomerResponsiblePartyFK. The party lists these records in QualityControls.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QualityControl", Storage="_Party", ThisKey="CustomerResponsiblePartyFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party {
			get {
				return this._Party.Entity;
			}
			set {
				Party previousValue = this._Party.Entity;
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					// Unlinks from the previous party's QualityControls only; the same party may
					// still list this record under another role.
					if ((previousValue != null)) {
						this._Party.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._CustomerResponsiblePartyFK = value.PartyPK;
					}
					else {
						this._CustomerResponsiblePartyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		/// <summary>
		/// First disposition type, keyed by DispositionTypeOneFK and reached through
		/// DispositionTypeOne as well.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DispositionType_QualityControl", Storage="_DispositionType", ThisKey="DispositionTypeOneFK", OtherKey="DispositionTypePK", IsForeignKey=true)]
		public DispositionType DispositionType {
			get {
				return this._DispositionType.Entity;
			}
			set {
				DispositionType previousValue = this._DispositionType.Entity;
				if (((previousValue != value) 
							|| (this._DispositionType.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._DispositionType.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._DispositionType.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._DispositionTypeOneFK = value.DispositionTypePK;
					}
					else {
						this._DispositionTypeOneFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("DispositionType");
				}
			}
		}
		
		/// <summary>
		/// Third disposition type despite the suffix 1: ThisKey is DispositionTypeThreeFK, and
		/// DispositionTypeThree routes here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DispositionType_QualityControl1", Storage="_DispositionType1", ThisKey="DispositionTypeThreeFK", OtherKey="DispositionTypePK", IsForeignKey=true)]
		public DispositionType DispositionType1 {
			get {
				return this._DispositionType1.Entity;
			}
			set {
				DispositionType previousValue = this._DispositionType1.Entity;
				if (((previousValue != value) 
							|| (this._DispositionType1.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._DispositionType1.Entity = null;
						previousValue.QualityControls1.Remove(this);
					}
					this._DispositionType1.Entity = value;
					if ((value != null)) {
						value.QualityControls1.Add(this);
						this._DispositionTypeThreeFK = value.DispositionTypePK;
					}
					else {
						this._DispositionTypeThreeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("DispositionType1");
				}
			}
		}
		
		/// <summary>
		/// Second disposition type: ThisKey is DispositionTypeTwoFK, and DispositionTypeTwo routes
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DispositionType_QualityControl2", Storage="_DispositionType2", ThisKey="DispositionTypeTwoFK", OtherKey="DispositionTypePK", IsForeignKey=true)]
		public DispositionType DispositionType2 {
			get {
				return this._DispositionType2.Entity;
			}
			set {
				DispositionType previousValue = this._DispositionType2.Entity;
				if (((previousValue != value) 
							|| (this._DispositionType2.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._DispositionType2.Entity = null;
						previousValue.QualityControls2.Remove(this);
					}
					this._DispositionType2.Entity = value;
					if ((value != null)) {
						value.QualityControls2.Add(this);
						this._DispositionTypeTwoFK = value.DispositionTypePK;
					}
					else {
						this._DispositionTypeTwoFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("DispositionType2");
				}
			}
		}
		
		/// <summary>
		/// Division link. Assigning a division copies its DivisionPK into DivisionFK; null clears
		/// it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_QualityControl", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division {
			get {
				return this._Division.Entity;
			}
			set {
				Division previousValue = this._Division.Entity;
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Division.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._DivisionFK = value.DivisionPK;
					}
					else {
						this._DivisionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Division");
				}
			}
		}
		
		/// <summary>
		/// First failure type, keyed by FailureTypeOneFK and used by FailureTypeOne.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FailureType_QualityControl", Storage="_FailureType", ThisKey="FailureTypeOneFK", OtherKey="FailureTypePK", IsForeignKey=true)]
		public FailureType FailureType {
			get {
				return this._FailureType.Entity;
			}
			set {
				FailureType previousValue = this._FailureType.Entity;
				if (((previousValue != value) 
							|| (this._FailureType.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._FailureType.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._FailureType.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._FailureTypeOneFK = value.FailureTypePK;
					}
					else {
						this._FailureTypeOneFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("FailureType");
				}
			}
		}
		
		/// <summary>
		/// Third failure type despite the suffix 1: ThisKey is FailureTypeThreeFK, and
		/// FailureTypeThree routes here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FailureType_QualityControl1", Storage="_FailureType1", ThisKey="FailureTypeThreeFK", OtherKey="FailureTypePK", IsForeignKey=true)]
		public FailureType FailureType1 {
			get {
				return this._FailureType1.Entity;
			}
			set {
				FailureType previousValue = this._FailureType1.Entity;
				if (((previousValue != value) 
							|| (this._FailureType1.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._FailureType1.Entity = null;
						previousValue.QualityControls1.Remove(this);
					}
					this._FailureType1.Entity = value;
					if ((value != null)) {
						value.QualityControls1.Add(this);
						this._FailureTypeThreeFK = value.FailureTypePK;
					}
					else {
						this._FailureTypeThreeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("FailureType1");
				}
			}
		}
		
		/// <summary>
		/// Second failure type: ThisKey is FailureTypeTwoFK, and FailureTypeTwo routes here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FailureType_QualityControl2", Storage="_FailureType2", ThisKey="FailureTypeTwoFK", OtherKey="FailureTypePK", IsForeignKey=true)]
		public FailureType FailureType2 {
			get {
				return this._FailureType2.Entity;
			}
			set {
				FailureType previousValue = this._FailureType2.Entity;
				if (((previousValue != value) 
							|| (this._FailureType2.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._FailureType2.Entity = null;
						previousValue.QualityControls2.Remove(this);
					}
					this._FailureType2.Entity = value;
					if ((value != null)) {
						value.QualityControls2.Add(this);
						this._FailureTypeTwoFK = value.FailureTypePK;
					}
					else {
						this._FailureTypeTwoFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("FailureType2");
				}
			}
		}
		
		/// <summary>
		/// Item link. ItemDescription and PartNumber are separate columns, so assigning an Item
		/// does not fill them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_QualityControl", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item {
			get {
				return this._Item.Entity;
			}
			set {
				Item previousValue = this._Item.Entity;
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Item.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._ItemFK = value.ItemPK;
					}
					else {
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}
		
		/// <summary>
		/// Customer party, keyed by CustomerFK. Each party role has its own collection: if one
		/// party is both customer and vendor, this record appears in that party's QualityControls1
		/// and its QualityControls3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QualityControl1", Storage="_Party1", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party1 {
			get {
				return this._Party1.Entity;
			}
			set {
				Party previousValue = this._Party1.Entity;
				if (((previousValue != value) 
							|| (this._Party1.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Party1.Entity = null;
						previousValue.QualityControls1.Remove(this);
					}
					this._Party1.Entity = value;
					if ((value != null)) {
						value.QualityControls1.Add(this);
						this._CustomerFK = value.PartyPK;
					}
					else {
						this._CustomerFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party1");
				}
			}
		}
		
		/// <summary>
		/// Receipt link, keyed by PurchaseOrderReceivingFK. OriginalJobNumberPurchaseOrderReceiving
		/// is not touched when this changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderReceiving_QualityControl", Storage="_PurchaseOrderReceiving", ThisKey="PurchaseOrderReceivingFK", OtherKey="PurchaseOrderReceivingPK", IsForeignKey=true)]
		public PurchaseOrderReceiving PurchaseOrderReceiving {
			get {
				return this._PurchaseOrderReceiving.Entity;
			}
			set {
				PurchaseOrderReceiving previousValue = this._PurchaseOrderReceiving.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrderReceiving.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._PurchaseOrderReceiving.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._PurchaseOrderReceiving.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._PurchaseOrderReceivingFK = value.PurchaseOrderReceivingPK;
					}
					else {
						this._PurchaseOrderReceivingFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrderReceiving");
				}
			}
		}
		
		/// <summary>
		/// Receipt line link. It is kept separate from PurchaseOrderReceiving, so the two can name
		/// rows that don't belong together.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderReceivingLine_QualityControl", Storage="_PurchaseOrderReceivingLine", ThisKey="PurchaseOrderReceivingLineFK", OtherKey="PurchaseOrderReceivingLinePK", IsForeignKey=true)]
		public PurchaseOrderReceivingLine PurchaseOrderReceivingLine {
			get {
				return this._PurchaseOrderReceivingLine.Entity;
			}
			set {
				PurchaseOrderReceivingLine previousValue = this._PurchaseOrderReceivingLine.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrderReceivingLine.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._PurchaseOrderReceivingLine.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._PurchaseOrderReceivingLine.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._PurchaseOrderReceivingLineFK = value.PurchaseOrderReceivingLinePK;
					}
					else {
						this._PurchaseOrderReceivingLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrderReceivingLine");
				}
			}
		}
		
		/// <summary>
		/// Responsible party, keyed by ResponsiblePartyFK, wrapped by ResponsibleParty and listed
		/// in the party's QualityControls2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QualityControl2", Storage="_Party2", ThisKey="ResponsiblePartyFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party2 {
			get {
				return this._Party2.Entity;
			}
			set {
				Party previousValue = this._Party2.Entity;
				if (((previousValue != value) 
							|| (this._Party2.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Party2.Entity = null;
						previousValue.QualityControls2.Remove(this);
					}
					this._Party2.Entity = value;
					if ((value != null)) {
						value.QualityControls2.Add(this);
						this._ResponsiblePartyFK = value.PartyPK;
					}
					else {
						this._ResponsiblePartyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party2");
				}
			}
		}
		
		/// <summary>
		/// Vendor party, keyed by VendorFK, wrapped by Vendor and listed in the party's
		/// QualityControls3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QualityControl3", Storage="_Party3", ThisKey="VendorFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party3 {
			get {
				return this._Party3.Entity;
			}
			set {
				Party previousValue = this._Party3.Entity;
				if (((previousValue != value) 
							|| (this._Party3.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Party3.Entity = null;
						previousValue.QualityControls3.Remove(this);
					}
					this._Party3.Entity = value;
					if ((value != null)) {
						value.QualityControls3.Add(this);
						this._VendorFK = value.PartyPK;
					}
					else {
						this._VendorFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party3");
				}
			}
		}
		
		/// <summary>
		/// Status link. Setting it writes QualityControlStatusFK and moves this record between the
		/// statuses' QualityControls collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QualityControlStatus_QualityControl", Storage="_QualityControlStatus", ThisKey="QualityControlStatusFK", OtherKey="QualityControlStatusPK", IsForeignKey=true)]
		public QualityControlStatus QualityControlStatus {
			get {
				return this._QualityControlStatus.Entity;
			}
			set {
				QualityControlStatus previousValue = this._QualityControlStatus.Entity;
				if (((previousValue != value) 
							|| (this._QualityControlStatus.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._QualityControlStatus.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._QualityControlStatus.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._QualityControlStatusFK = value.QualityControlStatusPK;
					}
					else {
						this._QualityControlStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("QualityControlStatus");
				}
			}
		}
		
		/// <summary>
		/// The unsuffixed RejectionType is the customer rejection type: ThisKey is
		/// CustomerRejectionTypeFK, and CustomerRejectionType routes here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RejectionType_QualityControl", Storage="_RejectionType", ThisKey="CustomerRejectionTypeFK", OtherKey="RejectionTypePK", IsForeignKey=true)]
		public RejectionType RejectionType {
			get {
				return this._RejectionType.Entity;
			}
			set {
				RejectionType previousValue = this._RejectionType.Entity;
				if (((previousValue != value) 
							|| (this._RejectionType.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._RejectionType.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._RejectionType.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._CustomerRejectionTypeFK = value.RejectionTypePK;
					}
					else {
						this._CustomerRejectionTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("RejectionType");
				}
			}
		}
		
		/// <summary>
		/// Rejection type keyed by RejectionTypeFK. The rejection type lists this record in its
		/// QualityControls1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RejectionType_QualityControl1", Storage="_RejectionType1", ThisKey="RejectionTypeFK", OtherKey="RejectionTypePK", IsForeignKey=true)]
		public RejectionType RejectionType1 {
			get {
				return this._RejectionType1.Entity;
			}
			set {
				RejectionType previousValue = this._RejectionType1.Entity;
				if (((previousValue != value) 
							|| (this._RejectionType1.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._RejectionType1.Entity = null;
						previousValue.QualityControls1.Remove(this);
					}
					this._RejectionType1.Entity = value;
					if ((value != null)) {
						value.QualityControls1.Add(this);
						this._RejectionTypeFK = value.RejectionTypePK;
					}
					else {
						this._RejectionTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("RejectionType1");
				}
			}
		}
		
		/// <summary>
		/// Router link, keyed by RouterFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_QualityControl", Storage="_Router", ThisKey="RouterFK", OtherKey="RouterPK", IsForeignKey=true)]
		public Router Router {
			get {
				return this._Router.Entity;
			}
			set {
				Router previousValue = this._Router.Entity;
				if (((previousValue != value) 
							|| (this._Router.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Router.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._Router.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._RouterFK = value.RouterPK;
					}
					else {
						this._RouterFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Router");
				}
			}
		}
		
		/// <summary>
		/// The mapping records a cascading delete rule for this link, tying these records to the
		/// life of their sales order line. SalesOrder reads through this reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderLine_QualityControl", Storage="_SalesOrderLine", ThisKey="SalesOrderLineFK", OtherKey="SalesOrderLinePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public SalesOrderLine SalesOrderLine {
			get {
				return this._SalesOrderLine.Entity;
			}
			set {
				SalesOrderLine previousValue = this._SalesOrderLine.Entity;
				if (((previousValue != value) 
							|| (this._SalesOrderLine.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._SalesOrderLine.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._SalesOrderLine.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._SalesOrderLineFK = value.SalesOrderLinePK;
					}
					else {
						this._SalesOrderLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrderLine");
				}
			}
		}
		
		/// <summary>
		/// Approving user, keyed by ApprovedByFK and wrapped by ApprovedBy.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_QualityControl", Storage="_User", ThisKey="ApprovedByFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User {
			get {
				return this._User.Entity;
			}
			set {
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._User.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						// A user with UserPK 12 sets ApprovedByFK to 12. ApprovedDate is a
						// separate column, so assigning an approver does not fill it.
						this._ApprovedByFK = value.UserPK;
					}
					else {
						this._ApprovedByFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Assigned employee, keyed by AssignedEmployeeFK and wrapped by AssignedEmplyee.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_QualityControl1", Storage="_User1", ThisKey="AssignedEmployeeFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User1 {
			get {
				return this._User1.Entity;
			}
			set {
				User previousValue = this._User1.Entity;
				if (((previousValue != value) 
							|| (this._User1.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._User1.Entity = null;
						previousValue.QualityControls1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null)) {
						value.QualityControls1.Add(this);
						this._AssignedEmployeeFK = value.UserPK;
					}
					else {
						this._AssignedEmployeeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}
		
		/// <summary>
		/// Corrective action approver, keyed by CorrectiveActionApprovedByFK and wrapped by
		/// CorrectiveActionApprovedBy.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_QualityControl2", Storage="_User2", ThisKey="CorrectiveActionApprovedByFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User2 {
			get {
				return this._User2.Entity;
			}
			set {
				User previousValue = this._User2.Entity;
				if (((previousValue != value) 
							|| (this._User2.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._User2.Entity = null;
						previousValue.QualityControls2.Remove(this);
					}
					this._User2.Entity = value;
					if ((value != null)) {
						value.QualityControls2.Add(this);
						this._CorrectiveActionApprovedByFK = value.UserPK;
					}
					else {
						this._CorrectiveActionApprovedByFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User2");
				}
			}
		}
		
		/// <summary>
		/// Customer inspector, keyed by CustomerInspectedByFK. It is listed in the user's
		/// QualityControls3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_QualityControl3", Storage="_User3", ThisKey="CustomerInspectedByFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User3 {
			get {
				return this._User3.Entity;
			}
			set {
				User previousValue = this._User3.Entity;
				if (((previousValue != value) 
							|| (this._User3.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._User3.Entity = null;
						previousValue.QualityControls3.Remove(this);
					}
					this._User3.Entity = value;
					if ((value != null)) {
						value.QualityControls3.Add(this);
						this._CustomerInspectedByFK = value.UserPK;
					}
					else {
						this._CustomerInspectedByFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User3");
				}
			}
		}
		
		/// <summary>
		/// Inspector, keyed by InspectedByFK. It is listed in the user's QualityControls4.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_QualityControl4", Storage="_User4", ThisKey="InspectedByFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User4 {
			get {
				return this._User4.Entity;
			}
			set {
				User previousValue = this._User4.Entity;
				if (((previousValue != value) 
							|| (this._User4.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._User4.Entity = null;
						previousValue.QualityControls4.Remove(this);
					}
					this._User4.Entity = value;
					if ((value != null)) {
						value.QualityControls4.Add(this);
						this._InspectedByFK = value.UserPK;
					}
					else {
						this._InspectedByFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User4");
				}
			}
		}
		
		/// <summary>
		/// The unsuffixed WorkCenter is the customer work center: ThisKey is CustomerWorkCenterFK,
		/// and CustomerWorkCenter routes here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkCenter_QualityControl", Storage="_WorkCenter", ThisKey="CustomerWorkCenterFK", OtherKey="WorkCenterPK", IsForeignKey=true)]
		public WorkCenter WorkCenter {
			get {
				return this._WorkCenter.Entity;
			}
			set {
				WorkCenter previousValue = this._WorkCenter.Entity;
				if (((previousValue != value) 
							|| (this._WorkCenter.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._WorkCenter.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._WorkCenter.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._CustomerWorkCenterFK = value.WorkCenterPK;
					}
					else {
						this._CustomerWorkCenterFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkCenter");
				}
			}
		}
		
		/// <summary>
		/// Work center keyed by WorkCenterFK, listed in the work center's QualityControls1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkCenter_QualityControl1", Storage="_WorkCenter1", ThisKey="WorkCenterFK", OtherKey="WorkCenterPK", IsForeignKey=true)]
		public WorkCenter WorkCenter1 {
			get {
				return this._WorkCenter1.Entity;
			}
			set {
				WorkCenter previousValue = this._WorkCenter1.Entity;
				if (((previousValue != value) 
							|| (this._WorkCenter1.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._WorkCenter1.Entity = null;
						previousValue.QualityControls1.Remove(this);
					}
					this._WorkCenter1.Entity = value;
					if ((value != null)) {
						value.QualityControls1.Add(this);
						this._WorkCenterFK = value.WorkCenterPK;
					}
					else {
						this._WorkCenterFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkCenter1");
				}
			}
		}
		
		/// <summary>
		/// Work order link, keyed by WorkOrderFK. OriginalWorkOrderNumber stays as it was.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_QualityControl", Storage="_WorkOrder", ThisKey="WorkOrderFK", OtherKey="WorkOrderPK", IsForeignKey=true)]
		public WorkOrder WorkOrder {
			get {
				return this._WorkOrder.Entity;
			}
			set {
				WorkOrder previousValue = this._WorkOrder.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrder.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._WorkOrder.Entity = null;
						previousValue.QualityControls.Remove(this);
					}
					this._WorkOrder.Entity = value;
					if ((value != null)) {
						value.QualityControls.Add(this);
						this._WorkOrderFK = value.WorkOrderPK;
					}
					else {
						this._WorkOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrder");
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty-name args before any field changes. A LINQ to SQL
		/// DataContext tracking this object listens here to copy its original values.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can add work before each write. With no subscriber, as for an
		/// untracked object, nothing happens.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is made on each call because, unlike the changing event, this one
		/// names the property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by _Documents when a document joins the set. It raises PropertyChanging on this
		/// record, then points the document's QualityControl here, so both sides agree.
		/// </summary>
		private void attach_Documents(Document entity) {
			this.SendPropertyChanging();
			entity.QualityControl = this;
		}
		
		/// <summary>
		/// Called when a document leaves the set. Clearing its QualityControl unlinks it from this
		/// record.
		/// </summary>
		private void detach_Documents(Document entity) {
			this.SendPropertyChanging();
			entity.QualityControl = null;
		}
	}
}
