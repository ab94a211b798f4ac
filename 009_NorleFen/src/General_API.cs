/*
 * Maps fixed workflow names to the numeric IDs that DMSLib keeps for them, so other code can write
 * T.Checkout or E.PartTooBig instead of looking an ID up by string. T reads its IDs from
 * DMS.Transitions and E reads its IDs from DMS.ErrorCodes. Each name is a public string constant
 * paired with a private static short field and a read-only static property. On its first read a
 * property indexes the DMS collection with its constant, keeps the ID in its field and returns
 * that field on later reads, with zero meaning not yet resolved. The two classes share no state,
 * and no property reads another, so each ID is resolved on its own when first asked for.
 */
using DMSLib;

namespace NorleFen {
    /// <summary>
    /// Constants and properties come in pairs: a property's name is its constant's name without the
    /// Transition suffix, and the constant's value is that same name, so CheckoutTransition holds
    /// "Checkout" and the Checkout property resolves it. Adding an entry takes three edits that
    /// follow this pattern: a constant, a private short field left at zero, and a getter that
    /// indexes DMS.Transitions with the constant.
    /// </summary>
    public class T { // transition names
        /// <summary>
        /// These are const, so C# copies each value into every calling assembly when that assembly
        /// is compiled; a changed string here reaches other assemblies only after they are rebuilt.
        /// Each value is used below as the key into DMS.Transitions, so it must match the name
        /// under which that collection stores the entry.
        /// </summary>
        public const string DeleteTransition = "Delete";
        public const string CheckoutTransition = "Checkout";
        public const string CheckinTransition = "Checkin";
        public const string CancelCheckoutTransition = "CancelCheckout";
        public const string ViewTransition = "View";
        public const string ViewCodeTransition = "ViewCode";
        public const string ViewReportTransition = "ViewReport";
        public const string ViewMCAMReportTransition = "ViewMCAMReport";
        public const string DiffRevisionsTransition = "DiffRevisions";
        public const string RollbackRevisionTransition = "RollbackRevision";
        public const string ExportTransition = "Export";
        public const string MakeOrderTransition = "MakeOrder";
        public const string EditSettingsTransition = "EditSettings";

        /// <summary>
        /// Blank lines between blocks only group the names for the reader; no code ties one block
        /// to another, and the properties may be read in any order.
        /// </summary>
        public const string CloseRequestTransition = "CloseRequest";
        public const string RequestAChangeTransition = "RequestAChange";
        public const string SignupRequestChangeTransition = "SignupRequestChange";
        public const string AbandonSignupTransition = "AbandonSignup";
        public const string ViewRequestTransition = "ViewRequest";
        public const string CancelChangeRequestTransition = "CancelChangeRequest";
        public const string CompleteChangeRequestTransition = "CompleteChangeRequest";
        public const string SignupForReviewTransition = "SignupForReview";
        public const string ReviewPassedTransition = "ReviewPassed";
        public const string ReviewFailedTransition = "ReviewFailed";

        /// <summary>
        /// ManualAssignMatl and ManualAssignMatlModel are distinct strings, so each resolves its
        /// own entry and is cached in its own field below; one never stands in for the other.
        /// </summary>
        public const string MatlAssigningTransition = "MatlAssigning";
        public const string MatlErrorTransition = "MatlError";
        public const string MatlAssignedTransition = "MatlAssigned";
        public const string RetryMatlAssignTransition = "RetryMatlAssign";
        public const string ManualAssignMatlTransition = "ManualAssignMatl";
        public const string CADImportingTransition = "CADImporting";
        public const string CADDamagedTransition = "CADDamaged";
        public const string CADImportedTransition = "CADImported";
        public const string RetryCADImportTransition = "RetryCADImport";
        public const string ModelImportingTransition = "ModelImporting";
        public const string CADModelDamagedTransition = "CADModelDamaged";
        public const string CADModelImportedTransition = "CADModelImported";
        public const string RetryModelImportTransition = "RetryModelImport";
        public const string ManualAssignMatlModelTransition = "ManualAssignMatlModel";

        /// <summary>
        /// In this block and the others, no key is built from parts or derived from another; every
        /// lookup uses one of these literal values unchanged.
        /// </summary>
        public const string ModelCleaningTransition = "ModelCleaning";
        public const string CleanupFailedTransition = "CleanupFailed";
        public const string InvalidModelMaterialTransition = "InvalidModelMaterial";
        public const string CleanupDoneTransition = "CleanupDone";
        public const string RetryCleanupTransition = "RetryCleanup";
        public const string ManualCleanupTransition = "ManualCleanup";

        /// <summary>
        /// Unfolded and Unfolded2, like BendTooled and BendTooled2 below, are separate keys: the
        /// digit is part of the string passed to DMS.Transitions, not an index or a count.
        /// </summary>
        public const string UnfoldTransition = "Unfold";
        public const string UnfoldedTransition = "Unfolded";
        public const string Unfolded2Transition = "Unfolded2";
        public const string UnfoldingFailedTransition = "UnfoldingFailed";
        public const string BendToolingTransition = "BendTooling";
        public const string BendTooledTransition = "BendTooled";
        public const string IgnoreBendToolingProblemTransition = "IgnoreBendToolingProblem";
        public const string RetoolBendModelTransition = "RetoolBendModel";
        public const string BendTooled2Transition = "BendTooled2";
        public const string BendToolingFailedTransition = "BendToolingFailed";

        /// <summary>
        /// Retool, Retool2, Retool3 and Retool4 are four separate keys with four cache fields;
        /// reading one never fills the others.
        /// </summary>
        public const string ToolingTransition = "Tooling";
        public const string TooledTransition = "Tooled";
        public const string PassGeometryTransition = "PassGeometry";
        public const string RetoolTransition = "Retool";
        public const string ValidateToolingTransition = "ValidateTooling";
        public const string PassToolingTransition = "PassTooling";
        public const string FailToolingTransition = "FailTooling";
        public const string SuppressFlavorTransition = "SuppressFlavor";
        public const string SuppressFlavor2Transition = "SuppressFlavor2";
        public const string IgnoreToolingProblemTransition = "IgnoreToolingProblem";
        public const string Retool2Transition = "Retool2";
        public const string Retool3Transition = "Retool3";
        public const string Retool4Transition = "Retool4";
        public const string RetooledTransition = "Retooled";
        public const string FailRetoolingTransition = "FailRetooling";
        public const string FailRetoolingFlavorInvalidTransition = "FailRetoolingFlavorInvalid";
        public const string SheetExhaustedTransition = "SheetExhausted";
        public const string SheetAddedTransition = "SheetAdded";

        public const string ProduceOrderTransition = "ProduceOrder";
        public const string CompleteOrderTransition = "CompleteOrder";
        public const string MergeOrdersTransition = "MergeOrders";

        public const string ValidateTransition = "Validate";
        public const string ValidationErrorTransition = "ValidationError";
        public const string ValidationOKTransition = "ValidationOK";
        public const string FixedTransition = "Fixed";
        public const string RevalidateTransition = "Revalidate";
        public const string RejectTransition = "Reject";
        public const string ApproveTransition = "Approve";
        public const string Approve2Transition = "Approve2";
        public const string FixLayout2Transition = "FixLayout2";

        public const string ProduceTransition = "Produce";
        public const string ScheduleTransition = "Schedule";
        public const string ReScheduleTransition = "ReSchedule";
        public const string SheetDoneTransition = "SheetDone";
        public const string AbandonProductionTransition = "AbandonProduction";

        /// <summary>
        /// The properties below follow the same order as these constants, one private field and one
        /// getter per name.
        /// </summary>
        public const string SendForReviewTransition = "SendForReview";
        public const string CompleteTransition = "Complete";
        public const string OrderTransition = "Order";

        /// <summary>
        /// C# sets static short fields to zero before first use, so zero here means the Delete ID
        /// has not been fetched yet; once the getter stores a non-zero ID, nothing writes this
        /// field again.
        /// </summary>
        private static short _Delete;
        public static short Delete {
            get {
                // Example: if DMS.Transitions["Delete"].ID is 5, the first read finds 0, stores 5
                // and returns it, and a second read sees 5 and returns it without touching
                // DMS.Transitions. If the ID read were itself 0, this test would stay true and
                // every read would repeat the lookup.
                if (_Delete == 0)
                    _Delete = DMS.Transitions[DeleteTransition].ID;
                return _Delete;
            }
        }

        private static short _Checkout;
        /// <summary>
        /// If indexing DMS.Transitions or reading ID throws, the exception reaches the caller
        /// before the assignment runs, so _Checkout stays zero and the next read of Checkout tries
        /// the lookup again.
        /// </summary>
        public static short Checkout {
            get {
                if (_Checkout == 0)
                    _Checkout = DMS.Transitions[CheckoutTransition].ID;
                return _Checkout;
            }
        }

        private static short _Checkin;
        /// <summary>
        /// The ID is stored in a short field without a cast, which compiles only when ID is short
        /// or a type C# converts to short implicitly; so every ID cached here fits the short range.
        /// </summary>
        public static short Checkin {
            get {
                if (_Checkin == 0)
                    _Checkin = DMS.Transitions[CheckinTransition].ID;
                return _Checkin;
            }
        }

        private static short _CancelCheckout;
        /// <summary>
        /// Once the field is non-zero, a later change to the entry in DMS.Transitions is not seen
        /// by this getter for the rest of the process, because nothing in T resets the field.
        /// </summary>
        public static short CancelCheckout {
            get {
                if (_CancelCheckout == 0)
                    _CancelCheckout = DMS.Transitions[CancelCheckoutTransition].ID;
                return _CancelCheckout;
            }
        }

        private static short _View;
        /// <summary>
        /// View, ViewCode, ViewReport, ViewMCAMReport and ViewRequest use different keys and
        /// fields; reading View resolves only the "View" entry.
        /// </summary>
        public static short View {
            get {
                if (_View == 0)
                    _View = DMS.Transitions[ViewTransition].ID;
                return _View;
            }
        }

        private static short _ViewCode;
        public static short ViewCode {
            get {
                if (_ViewCode == 0)
                    _ViewCode = DMS.Transitions[ViewCodeTransition].ID;
                return _ViewCode;
            }
        }

        private static short _ViewReport;
        public static short ViewReport {
            get {
                if (_ViewReport == 0)
                    _ViewReport = DMS.Transitions[ViewReportTransition].ID;
                return _ViewReport;
            }
        }

        private static short _ViewMCAMReport;
        public static short ViewMCAMReport {
            get {
                if (_ViewMCAMReport == 0)
                    _ViewMCAMReport = DMS.Transitions[ViewMCAMReportTransition].ID;
                return _ViewMCAMReport;
            }
        }

        private static short _DiffRevisions;
        public static short DiffRevisions {
            get {
                if (_DiffRevisions == 0)
                    _DiffRevisions = DMS.Transitions[DiffRevisionsTransition].ID;
                return _DiffRevisions;
            }
        }

        private static short _RollbackRevision;
        public static short RollbackRevision {
            get {
                if (_RollbackRevision == 0)
                    _RollbackRevision = DMS.Transitions[RollbackRevisionTransition].ID;
                return _RollbackRevision;
            }
        }

        private static short _Export;
        /// <summary>
        /// The field is static, so the cached value is shared by every caller in the process: the
        /// first reader of Export does the lookup and later readers reuse its result.
        /// </summary>
        public static short Export {
            get {
                if (_Export == 0)
                    _Export = DMS.Transitions[ExportTransition].ID;
                return _Export;
            }
        }

        private static short _MakeOrder;
        public static short MakeOrder {
            get {
                if (_MakeOrder == 0)
                    _MakeOrder = DMS.Transitions[MakeOrderTransition].ID;
                return _MakeOrder;
            }
        }

        private static short _EditSettings;
        /// <summary>
        /// There is no setter, so code outside T cannot change the cached ID; the only write to
        /// _EditSettings is the assignment inside this getter.
        /// </summary>
        public static short EditSettings {
            get {
                if (_EditSettings == 0)
                    _EditSettings = DMS.Transitions[EditSettingsTransition].ID;
                return _EditSettings;
            }
        }

        private static short _CloseRequest;
        public static short CloseRequest {
            get {
                if (_CloseRequest == 0)
                    _CloseRequest = DMS.Transitions[CloseRequestTransition].ID;
                return _CloseRequest;
            }
        }

        private static short _RequestAChange;
        /// <summary>
        /// The key comes from RequestAChangeTransition rather than from a literal, so renaming the
        /// entry means changing only that constant's value, not this getter.
        /// </summary>
        public static short RequestAChange {
            get {
                if (_RequestAChange == 0)
                    _RequestAChange = DMS.Transitions[RequestAChangeTransition].ID;
                return _RequestAChange;
            }
        }

        private static short _SignupRequestChange;
        public static short SignupRequestChange {
            get {
                if (_SignupRequestChange == 0)
                    _SignupRequestChange = DMS.Transitions[SignupRequestChangeTransition].ID;
                return _SignupRequestChange;
            }
        }

        private static short _AbandonSignup;
        public static short AbandonSignup {
            get {
                if (_AbandonSignup == 0)
                    _AbandonSignup = DMS.Transitions[AbandonSignupTransition].ID;
                return _AbandonSignup;
            }
        }

        private static short _ViewRequest;
        public static short ViewRequest {
            get {
                if (_ViewRequest == 0)
                    _ViewRequest = DMS.Transitions[ViewRequestTransition].ID;
                return _ViewRequest;
            }
        }

        private static short _CancelChangeRequest;
        public static short CancelChangeRequest {
            get {
                if (_CancelChangeRequest == 0)
                    _CancelChangeRequest = DMS.Transitions[CancelChangeRequestTransition].ID;
                return _CancelChangeRequest;
            }
        }

        private static short _CompleteChangeRequest;
        public static short CompleteChangeRequest {
            get {
                if (_CompleteChangeRequest == 0)
                    _CompleteChangeRequest = DMS.Transitions[CompleteChangeRequestTransition].ID;
                return _CompleteChangeRequest;
            }
        }

        private static short _SignupForReview;
        public static short SignupForReview {
            get {
                if (_SignupForReview == 0)
                    _SignupForReview = DMS.Transitions[SignupForReviewTransition].ID;
                return _SignupForReview;
            }
        }

        private static short _ReviewPassed;
        /// <summary>
        /// ReviewPassed and ReviewFailed each read their own entry; nothing here ties their IDs
        /// together, such as one being the other plus one, so callers compare against each property
        /// rather than assume an order.
        /// </summary>
        public static short ReviewPassed {
            get {
                if (_ReviewPassed == 0)
                    _ReviewPassed = DMS.Transitions[ReviewPassedTransition].ID;
                return _ReviewPassed;
            }
        }

        private static short _ReviewFailed;
        public static short ReviewFailed {
            get {
                if (_ReviewFailed == 0)
                    _ReviewFailed = DMS.Transitions[ReviewFailedTransition].ID;
                return _ReviewFailed;
            }
        }

        private static short _MatlAssigning;
        /// <summary>
        /// MatlAssigning, MatlError and MatlAssigned are resolved one by one; first reading
        /// MatlAssigning costs one lookup, and the other two still start at zero.
        /// </summary>
        public static short MatlAssigning {
            get {
                if (_MatlAssigning == 0)
                    _MatlAssigning = DMS.Transitions[MatlAssigningTransition].ID;
                return _MatlAssigning;
            }
        }

        private static short _MatlError;
        public static short MatlError {
            get {
                if (_MatlError == 0)
                    _MatlError = DMS.Transitions[MatlErrorTransition].ID;
                return _MatlError;
            }
        }

        private static short _MatlAssigned;
        public static short MatlAssigned {
            get {
                if (_MatlAssigned == 0)
                    _MatlAssigned = DMS.Transitions[MatlAssignedTransition].ID;
                return _MatlAssigned;
            }
        }

        private static short _RetryMatlAssign;
        public static short RetryMatlAssign {
            get {
                if (_RetryMatlAssign == 0)
                    _RetryMatlAssign = DMS.Transitions[RetryMatlAssignTransition].ID;
                return _RetryMatlAssign;
            }
        }

        private static short _ManualAssignMatl;
        public static short ManualAssignMatl {
            get {
                if (_ManualAssignMatl == 0)
                    _ManualAssignMatl = DMS.Transitions[ManualAssignMatlTransition].ID;
                return _ManualAssignMatl;
            }
        }

        private static short _CADImporting;
        /// <summary>
        /// CADImporting, CADImported and CADDamaged differ only by suffix; a typo in one constant
        /// would change only that property's lookup and leave its neighbours resolving as before.
        /// </summary>
        public static short CADImporting {
            get {
                if (_CADImporting == 0)
                    _CADImporting = DMS.Transitions[CADImportingTransition].ID;
                return _CADImporting;
            }
        }

        private static short _CADDamaged;
        public static short CADDamaged {
            get {
                if (_CADDamaged == 0)
                    _CADDamaged = DMS.Transitions[CADDamagedTransition].ID;
                return _CADDamaged;
            }
        }

        private static short _CADImported;
        public static short CADImported {
            get {
                if (_CADImported == 0)
                    _CADImported = DMS.Transitions[CADImportedTransition].ID;
                return _CADImported;
            }
        }

        private static short _RetryCADImport;
        public static short RetryCADImport {
            get {
                if (_RetryCADImport == 0)
                    _RetryCADImport = DMS.Transitions[RetryCADImportTransition].ID;
                return _RetryCADImport;
            }
        }

        private static short _ModelImporting;
        /// <summary>
        /// ModelImporting has no CAD prefix even though CADModelDamaged and CADModelImported do;
        /// each property indexes by exactly its own constant's text, so the names need not share a
        /// prefix.
        /// </summary>
        public static short ModelImporting {
            get {
                if (_ModelImporting == 0)
                    _ModelImporting = DMS.Transitions[ModelImportingTransition].ID;
                return _ModelImporting;
            }
        }

        private static short _CADModelDamaged;
        public static short CADModelDamaged {
            get {
                if (_CADModelDamaged == 0)
                    _CADModelDamaged = DMS.Transitions[CADModelDamagedTransition].ID;
                return _CADModelDamaged;
            }
        }

        private static short _CADModelImported;
        public static short CADModelImported {
            get {
                if (_CADModelImported == 0)
                    _CADModelImported = DMS.Transitions[CADModelImportedTransition].ID;
                return _CADModelImported;
            }
        }

        private static short _RetryModelImport;
        public static short RetryModelImport {
            get {
                if (_RetryModelImport == 0)
                    _RetryModelImport = DMS.Transitions[RetryModelImportTransition].ID;
                return _RetryModelImport;
            }
        }

        private static short _ManualAssignMatlModel;
        public static short ManualAssignMatlModel {
            get {
                if (_ManualAssignMatlModel == 0)
                    _ManualAssignMatlModel = DMS.Transitions[ManualAssignMatlModelTransition].ID;
                return _ManualAssignMatlModel;
            }
        }

        private static short _ModelCleaning;
        public static short ModelCleaning {
            get {
                if (_ModelCleaning == 0)
                    _ModelCleaning = DMS.Transitions[ModelCleaningTransition].ID;
                return _ModelCleaning;
            }
        }

        private static short _CleanupFailed;
        public static short CleanupFailed {
            get {
                if (_CleanupFailed == 0)
                    _CleanupFailed = DMS.Transitions[CleanupFailedTransition].ID;
                return _CleanupFailed;
            }
        }

        private static short _InvalidModelMaterial;
        /// <summary>
        /// The getter returns short; comparing it with an int value widens it to int, so callers
        /// may test it against int IDs without a cast.
        /// </summary>
        public static short InvalidModelMaterial {
            get {
                if (_InvalidModelMaterial == 0)
                    _InvalidModelMaterial = DMS.Transitions[InvalidModelMaterialTransition].ID;
                return _InvalidModelMaterial;
            }
        }

        private static short _CleanupDone;
        public static short CleanupDone {
            get {
                if (_CleanupDone == 0)
                    _CleanupDone = DMS.Transitions[CleanupDoneTransition].ID;
                return _CleanupDone;
            }
        }

        private static short _RetryCleanup;
        public static short RetryCleanup {
            get {
                if (_RetryCleanup == 0)
                    _RetryCleanup = DMS.Transitions[RetryCleanupTransition].ID;
                return _RetryCleanup;
            }
        }

        private static short _ManualCleanup;
        public static short ManualCleanup {
            get {
                if (_ManualCleanup == 0)
                    _ManualCleanup = DMS.Transitions[ManualCleanupTransition].ID;
                return _ManualCleanup;
            }
        }

        private static short _Unfold;
        /// <summary>
        /// Unfold and Unfolded, and UnfoldingFailed below, are three keys; the getter uses the
        /// constant named after the property, and a mismatch between the two would not be caught by
        /// the compiler.
        /// </summary>
        public static short Unfold {
            get {
                if (_Unfold == 0)
                    _Unfold = DMS.Transitions[UnfoldTransition].ID;
                return _Unfold;
            }
        }

        private static short _Unfolded;
        public static short Unfolded {
            get {
                if (_Unfolded == 0)
                    _Unfolded = DMS.Transitions[UnfoldedTransition].ID;
                return _Unfolded;
            }
        }

        private static short _Unfolded2;
        /// <summary>
        /// Indexes by "Unfolded2" from Unfolded2Transition; it shares nothing with _Unfolded, so
        /// the two properties may return different IDs.
        /// </summary>
        public static short Unfolded2 {
            get {
                if (_Unfolded2 == 0)
                    _Unfolded2 = DMS.Transitions[Unfolded2Transition].ID;
                return _Unfolded2;
            }
        }

        private static short _UnfoldingFailed;
        public static short UnfoldingFailed {
            get {
                if (_UnfoldingFailed == 0)
                    _UnfoldingFailed = DMS.Transitions[UnfoldingFailedTransition].ID;
                return _UnfoldingFailed;
            }
        }

        private static short _BendTooling;
        public static short BendTooling {
            get {
                if (_BendTooling == 0)
                    _BendTooling = DMS.Transitions[BendToolingTransition].ID;
                return _BendTooling;
            }
        }

        private static short _BendTooled;
        public static short BendTooled {
            get {
                if (_BendTooled == 0)
                    _BendTooled = DMS.Transitions[BendTooledTransition].ID;
                return _BendTooled;
            }
        }

        private static short _IgnoreBendToolingProblem;
        public static short IgnoreBendToolingProblem {
            get {
                if (_IgnoreBendToolingProblem == 0)
                    _IgnoreBendToolingProblem = DMS.Transitions[IgnoreBendToolingProblemTransition].ID;
                return _IgnoreBendToolingProblem;
            }
        }

        private static short _RetoolBendModel;
        public static short RetoolBendModel {
            get {
                if (_RetoolBendModel == 0)
                    _RetoolBendModel = DMS.Transitions[RetoolBendModelTransition].ID;
                return _RetoolBendModel;
            }
        }

        private static short _BendTooled2;
        /// <summary>
        /// BendTooled2 has its own field, separate from _BendTooled, and resolves only the
        /// "BendTooled2" entry.
        /// </summary>
        public static short BendTooled2 {
            get {
                if (_BendTooled2 == 0)
                    _BendTooled2 = DMS.Transitions[BendTooled2Transition].ID;
                return _BendTooled2;
            }
        }

        private static short _BendToolingFailed;
        public static short BendToolingFailed {
            get {
                if (_BendToolingFailed == 0)
                    _BendToolingFailed = DMS.Transitions[BendToolingFailedTransition].ID;
                return _BendToolingFailed;
            }
        }

        private static short _Tooling;
        /// <summary>
        /// Tooling and BendTooling are separate keys with separate fields; reading one leaves the
        /// other unresolved.
        /// </summary>
        public static short Tooling {
            get {
                if (_Tooling == 0)
                    _Tooling = DMS.Transitions[ToolingTransition].ID;
                return _Tooling;
            }
        }

        private static short _Tooled;
        public static short Tooled {
            get {
                if (_Tooled == 0)
                    _Tooled = DMS.Transitions[TooledTransition].ID;
                return _Tooled;
            }
        }

        private static short _PassGeometry;
        public static short PassGeometry {
            get {
                if (_PassGeometry == 0)
                    _PassGeometry = DMS.Transitions[PassGeometryTransition].ID;
                return _PassGeometry;
            }
        }

        private static short _Retool;
        public static short Retool {
            get {
                if (_Retool == 0)
                    _Retool = DMS.Transitions[RetoolTransition].ID;
                return _Retool;
            }
        }

        private static short _ValidateTooling;
        public static short ValidateTooling {
            get {
                if (_ValidateTooling == 0)
                    _ValidateTooling = DMS.Transitions[ValidateToolingTransition].ID;
                return _ValidateTooling;
            }
        }

        private static short _PassTooling;
        public static short PassTooling {
            get {
                if (_PassTooling == 0)
                    _PassTooling = DMS.Transitions[PassToolingTransition].ID;
                return _PassTooling;
            }
        }

        private static short _FailTooling;
        public static short FailTooling {
            get {
                if (_FailTooling == 0)
                    _FailTooling = DMS.Transitions[FailToolingTransition].ID;
                return _FailTooling;
            }
        }

        private static short _SuppressFlavor;
        public static short SuppressFlavor {
            get {
                if (_SuppressFlavor == 0)
                    _SuppressFlavor = DMS.Transitions[SuppressFlavorTransition].ID;
                return _SuppressFlavor;
            }
        }

        private static short _SuppressFlavor2;
        /// <summary>
        /// SuppressFlavor2 keeps its own cache; the zero check here tests only _SuppressFlavor2,
        /// not _SuppressFlavor.
        /// </summary>
        public static short SuppressFlavor2 {
            get {
                if (_SuppressFlavor2 == 0)
                    _SuppressFlavor2 = DMS.Transitions[SuppressFlavor2Transition].ID;
                return _SuppressFlavor2;
            }
        }

        private static short _IgnoreToolingProblem;
        public static short IgnoreToolingProblem {
            get {
                if (_IgnoreToolingProblem == 0)
                    _IgnoreToolingProblem = DMS.Transitions[IgnoreToolingProblemTransition].ID;
                return _IgnoreToolingProblem;
            }
        }

        private static short _Retool2;
        /// <summary>
        /// Retool2 indexes by "Retool2"; its value is fixed the first time it is read, whatever
        /// Retool has or has not resolved to.
        /// </summary>
        public static short Retool2 {
            get {
                if (_Retool2 == 0)
                    _Retool2 = DMS.Transitions[Retool2Transition].ID;
                return _Retool2;
            }
        }

        private static short _Retool3;
        /// <summary>
        /// Same pattern for the key "Retool3", with _Retool3 as its only cache.
        /// </summary>
        public static short Retool3 {
            get {
                if (_Retool3 == 0)
                    _Retool3 = DMS.Transitions[Retool3Transition].ID;
                return _Retool3;
            }
        }

        private static short _Retool4;
        /// <summary>
        /// Same pattern for the key "Retool4"; the four Retool properties can be read in any order.
        /// </summary>
        public static short Retool4 {
            get {
                if (_Retool4 == 0)
                    _Retool4 = DMS.Transitions[Retool4Transition].ID;
                return _Retool4;
            }
        }

        private static short _Retooled;
        public static short Retooled {
            get {
                if (_Retooled == 0)
                    _Retooled = DMS.Transitions[RetooledTransition].ID;
                return _Retooled;
            }
        }

        private static short _FailRetooling;
        public static short FailRetooling {
            get {
                if (_FailRetooling == 0)
                    _FailRetooling = DMS.Transitions[FailRetoolingTransition].ID;
                return _FailRetooling;
            }
        }

        private static short _FailRetoolingFlavorInvalid;
        /// <summary>
        /// FailRetoolingFlavorInvalid is a transition key in DMS.Transitions and is unrelated to
        /// E.FlavorInvalid, which is read from DMS.ErrorCodes; the shared wording does not share an
        /// ID.
        /// </summary>
        public static short FailRetoolingFlavorInvalid {
            get {
                if (_FailRetoolingFlavorInvalid == 0)
                    _FailRetoolingFlavorInvalid = DMS.Transitions[FailRetoolingFlavorInvalidTransition].ID;
                return _FailRetoolingFlavorInvalid;
            }
        }

        private static short _SheetExhausted;
        public static short SheetExhausted {
            get {
                if (_SheetExhausted == 0)
                    _SheetExhausted = DMS.Transitions[SheetExhaustedTransition].ID;
                return _SheetExhausted;
            }
        }

        private static short _SheetAdded;
        public static short SheetAdded {
            get {
                if (_SheetAdded == 0)
                    _SheetAdded = DMS.Transitions[SheetAddedTransition].ID;
                return _SheetAdded;
            }
        }

        private static short _ProduceOrder;
        public static short ProduceOrder {
            get {
                if (_ProduceOrder == 0)
                    _ProduceOrder = DMS.Transitions[ProduceOrderTransition].ID;
                return _ProduceOrder;
            }
        }

        private static short _CompleteOrder;
        public static short CompleteOrder {
            get {
                if (_CompleteOrder == 0)
                    _CompleteOrder = DMS.Transitions[CompleteOrderTransition].ID;
                return _CompleteOrder;
            }
        }

        private static short _MergeOrders;
        /// <summary>
        /// MergeOrders is read the same way; its ID is resolved only when some caller first asks
        /// for it, not when T is first used.
        /// </summary>
        public static short MergeOrders {
            get {
                if (_MergeOrders == 0)
                    _MergeOrders = DMS.Transitions[MergeOrdersTransition].ID;
                return _MergeOrders;
            }
        }

        private static short _Validate;
        /// <summary>
        /// Validate and ValidateTooling are separate keys; the code does not treat one name as a
        /// prefix of the other.
        /// </summary>
        public static short Validate {
            get {
                if (_Validate == 0)
                    _Validate = DMS.Transitions[ValidateTransition].ID;
                return _Validate;
            }
        }

        private static short _ValidationError;
        public static short ValidationError {
            get {
                if (_ValidationError == 0)
                    _ValidationError = DMS.Transitions[ValidationErrorTransition].ID;
                return _ValidationError;
            }
        }

        private static short _ValidationOK;
        public static short ValidationOK {
            get {
                if (_ValidationOK == 0)
                    _ValidationOK = DMS.Transitions[ValidationOKTransition].ID;
                return _ValidationOK;
            }
        }

        private static short _Fixed;
        public static short Fixed {
            get {
                if (_Fixed == 0)
                    _Fixed = DMS.Transitions[FixedTransition].ID;
                return _Fixed;
            }
        }

        private static short _Revalidate;
        public static short Revalidate {
            get {
                if (_Revalidate == 0)
                    _Revalidate = DMS.Transitions[RevalidateTransition].ID;
                return _Revalidate;
            }
        }

        private static short _Reject;
        public static short Reject {
            get {
                if (_Reject == 0)
                    _Reject = DMS.Transitions[RejectTransition].ID;
                return _Reject;
            }
        }

        private static short _Approve;
        public static short Approve {
            get {
                if (_Approve == 0)
                    _Approve = DMS.Transitions[ApproveTransition].ID;
                return _Approve;
            }
        }

        private static short _Approve2;
        /// <summary>
        /// Approve2 resolves only "Approve2" and caches it in _Approve2, apart from Approve.
        /// </summary>
        public static short Approve2 {
            get {
                if (_Approve2 == 0)
                    _Approve2 = DMS.Transitions[Approve2Transition].ID;
                return _Approve2;
            }
        }

        private static short _FixLayout2;
        /// <summary>
        /// T declares no unnumbered FixLayout constant; this property indexes only the "FixLayout2"
        /// entry.
        /// </summary>
        public static short FixLayout2 {
            get {
                if (_FixLayout2 == 0)
                    _FixLayout2 = DMS.Transitions[FixLayout2Transition].ID;
                return _FixLayout2;
            }
        }

        private static short _Produce;
        public static short Produce {
            get {
                if (_Produce == 0)
                    _Produce = DMS.Transitions[ProduceTransition].ID;
                return _Produce;
            }
        }

        private static short _Schedule;
        public static short Schedule {
            get {
                if (_Schedule == 0)
                    _Schedule = DMS.Transitions[ScheduleTransition].ID;
                return _Schedule;
            }
        }

        private static short _ReSchedule;
        /// <summary>
        /// The capital S is part of the key copied from ReScheduleTransition; the getter passes the
        /// constant unchanged.
        /// </summary>
        public static short ReSchedule {
            get {
                if (_ReSchedule == 0)
                    _ReSchedule = DMS.Transitions[ReScheduleTransition].ID;
                return _ReSchedule;
            }
        }

        private static short _SheetDone;
        public static short SheetDone {
            get {
                if (_SheetDone == 0)
                    _SheetDone = DMS.Transitions[SheetDoneTransition].ID;
                return _SheetDone;
            }
        }

        private static short _AbandonProduction;
        public static short AbandonProduction {
            get {
                if (_AbandonProduction == 0)
                    _AbandonProduction = DMS.Transitions[AbandonProductionTransition].ID;
                return _AbandonProduction;
            }
        }

        private static short _SendForReview;
        /// <summary>
        /// SendForReview and SignupForReview are separate entries with separate fields; neither
        /// getter reads the other's key.
        /// </summary>
        public static short SendForReview {
            get {
                if (_SendForReview == 0)
                    _SendForReview = DMS.Transitions[SendForReviewTransition].ID;
                return _SendForReview;
            }
        }

        private static short _Complete;
        public static short Complete {
            get {
                if (_Complete == 0)
                    _Complete = DMS.Transitions[CompleteTransition].ID;
                return _Complete;
            }
        }

        private static short _Order;
        /// <summary>
        /// Order indexes by "Order" alone; MakeOrder, ProduceOrder, CompleteOrder and MergeOrders
        /// each use their own longer keys and fields.
        /// </summary>
        public static short Order {
            get {
                if (_Order == 0)
                    _Order = DMS.Transitions[OrderTransition].ID;
                return _Order;
            }
        }
    }

    /// <summary>
    /// Follows the same pattern as T but reads DMS.ErrorCodes. The constant suffix here is
    /// ErrorCode, so names that already end in Error get it doubled: ToolMountErrorErrorCode holds
    /// "ToolMountError" and feeds the ToolMountError property.
    /// </summary>
    public class E { // error codes
        /// <summary>
        /// Each value is the key into DMS.ErrorCodes used by the matching property below; as in T,
        /// they are const and copied into callers when those are compiled.
        /// </summary>
        public const string NoMatlSpecifiedErrorCode = "NoMatlSpecified";
        public const string BadMatlSpecifiedErrorCode = "BadMatlSpecified";
        public const string NoGeometryFoundErrorCode = "NoGeometryFound";
        public const string OpenPlinesFoundErrorCode = "OpenPlinesFound";
        public const string ManyOuterPlinesFoundErrorCode = "ManyOuterPlinesFound";
        public const string FlavorInvalidErrorCode = "FlavorInvalid";
        public const string PartTooBigErrorCode = "PartTooBig";
        public const string UntooledPlinesErrorCode = "UntooledPlines";
        public const string SlugsFoundErrorCode = "SlugsFound";
        public const string PDGFilterBadProfileErrorCode = "PDGFilterBadProfile";
        public const string CantGetDocPropsErrorCode = "CantGetDocProps";
        public const string TurretMissingErrorCode = "TurretMissing";
        public const string ToolMountErrorErrorCode = "ToolMountError";
        public const string OutOfMachineStrokeErrorCode = "OutOfMachineStroke";
        public const string PartOverlapErrorErrorCode = "PartOverlapError";
        public const string InvalidShearSequenceErrorCode = "InvalidShearSequence";
        public const string InsufficientClampsErrorCode = "InsufficientClamps";
        public const string CodeGenerationErrorErrorCode = "CodeGenerationError";
        public const string RemnantPiecesAfterCleanupErrorCode = "RemnantPiecesAfterCleanup";
        public const string BendToolingErrorErrorCode = "BendToolingError";
        public const string CheckoutFailedErrorCode = "CheckoutFailed";
        public const string InsufficientWirejointsErrorCode = "InsufficientWirejoints";
        public const string IncorrectChutePositionErrorCode = "IncorrectChutePosition";
        public const string FormedShapeCollisionErrorCode = "FormedShapeCollision";

        /// <summary>
        /// Custom, UserDefined and Unknown sit apart from the codes above but are resolved in the
        /// same way, each from its own key.
        /// </summary>
        public const string CustomErrorCode = "Custom";
        public const string UserDefinedErrorCode = "UserDefined";
        public const string UnknownErrorCode = "Unknown";

        /// <summary>
        /// E's fields are separate from T's; reading an E property never touches DMS.Transitions or
        /// any field of T.
        /// </summary>
        private static short _NoMatlSpecified;
        public static short NoMatlSpecified {
            get {
                // Example: if the entry for "NoMatlSpecified" has ID 3, the first read stores 3
                // and later reads return 3 directly; a zero ID would make every read repeat the
                // lookup.
                if (_NoMatlSpecified == 0)
                    _NoMatlSpecified = DMS.ErrorCodes[NoMatlSpecifiedErrorCode].ID;
                return _NoMatlSpecified;
            }
        }

        private static short _BadMatlSpecified;
        public static short BadMatlSpecified {
            get {
                if (_BadMatlSpecified == 0)
                    _BadMatlSpecified = DMS.ErrorCodes[BadMatlSpecifiedErrorCode].ID;
                return _BadMatlSpecified;
            }
        }

        private static short _NoGeometryFound;
        public static short NoGeometryFound {
            get {
                if (_NoGeometryFound == 0)
                    _NoGeometryFound = DMS.ErrorCodes[NoGeometryFoundErrorCode].ID;
                return _NoGeometryFound;
            }
        }

        private static short _OpenPlinesFound;
        public static short OpenPlinesFound {
            get {
                if (_OpenPlinesFound == 0)
                    _OpenPlinesFound = DMS.ErrorCodes[OpenPlinesFoundErrorCode].ID;
                return _OpenPlinesFound;
            }
        }

        private static short _ManyOuterPlinesFound;
        public static short ManyOuterPlinesFound {
            get {
                if (_ManyOuterPlinesFound == 0)
                    _ManyOuterPlinesFound = DMS.ErrorCodes[ManyOuterPlinesFoundErrorCode].ID;
                return _ManyOuterPlinesFound;
            }
        }

        private static short _FlavorInvalid;
        /// <summary>
        /// FlavorInvalid is read from DMS.ErrorCodes under "FlavorInvalid", the same word that ends
        /// T's FailRetoolingFlavorInvalid key, but the two collections are looked up separately.
        /// </summary>
        public static short FlavorInvalid {
            get {
                if (_FlavorInvalid == 0)
                    _FlavorInvalid = DMS.ErrorCodes[FlavorInvalidErrorCode].ID;
                return _FlavorInvalid;
            }
        }

        private static short _PartTooBig;
        public static short PartTooBig {
            get {
                if (_PartTooBig == 0)
                    _PartTooBig = DMS.ErrorCodes[PartTooBigErrorCode].ID;
                return _PartTooBig;
            }
        }

        private static short _UntooledPlines;
        public static short UntooledPlines {
            get {
                if (_UntooledPlines == 0)
                    _UntooledPlines = DMS.ErrorCodes[UntooledPlinesErrorCode].ID;
                return _UntooledPlines;
            }
        }

        private static short _SlugsFound;
        public static short SlugsFound {
            get {
                if (_SlugsFound == 0)
                    _SlugsFound = DMS.ErrorCodes[SlugsFoundErrorCode].ID;
                return _SlugsFound;
            }
        }

        private static short _PDGFilterBadProfile;
        public static short PDGFilterBadProfile {
            get {
                if (_PDGFilterBadProfile == 0)
                    _PDGFilterBadProfile = DMS.ErrorCodes[PDGFilterBadProfileErrorCode].ID;
                return _PDGFilterBadProfile;
            }
        }

        private static short _CantGetDocProps;
        public static short CantGetDocProps {
            get {
                if (_CantGetDocProps == 0)
                    _CantGetDocProps = DMS.ErrorCodes[CantGetDocPropsErrorCode].ID;
                return _CantGetDocProps;
            }
        }

        private static short _TurretMissing;
        public static short TurretMissing {
            get {
                if (_TurretMissing == 0)
                    _TurretMissing = DMS.ErrorCodes[TurretMissingErrorCode].ID;
                return _TurretMissing;
            }
        }

        private static short _ToolMountError;
        /// <summary>
        /// The property keeps one Error, taken from the key "ToolMountError"; only the constant
        /// name carries the doubled suffix.
        /// </summary>
        public static short ToolMountError {
            get {
                if (_ToolMountError == 0)
                    _ToolMountError = DMS.ErrorCodes[ToolMountErrorErrorCode].ID;
                return _ToolMountError;
            }
        }

        private static short _OutOfMachineStroke;
        public static short OutOfMachineStroke {
            get {
                if (_OutOfMachineStroke == 0)
                    _OutOfMachineStroke = DMS.ErrorCodes[OutOfMachineStrokeErrorCode].ID;
                return _OutOfMachineStroke;
            }
        }

        private static short _PartOverlapError;
        /// <summary>
        /// Same doubled suffix: PartOverlapErrorErrorCode holds "PartOverlapError", and this
        /// property resolves that key.
        /// </summary>
        public static short PartOverlapError {
            get {
                if (_PartOverlapError == 0)
                    _PartOverlapError = DMS.ErrorCodes[PartOverlapErrorErrorCode].ID;
                return _PartOverlapError;
            }
        }

        private static short _InvalidShearSequence;
        public static short InvalidShearSequence {
            get {
                if (_InvalidShearSequence == 0)
                    _InvalidShearSequence = DMS.ErrorCodes[InvalidShearSequenceErrorCode].ID;
                return _InvalidShearSequence;
            }
        }

        private static short _InsufficientClamps;
        public static short InsufficientClamps {
            get {
                if (_InsufficientClamps == 0)
                    _InsufficientClamps = DMS.ErrorCodes[InsufficientClampsErrorCode].ID;
                return _InsufficientClamps;
            }
        }

        private static short _CodeGenerationError;
        /// <summary>
        /// CodeGenerationError follows the same doubled-suffix naming; the string passed to
        /// DMS.ErrorCodes ends in a single Error.
        /// </summary>
        public static short CodeGenerationError {
            get {
                if (_CodeGenerationError == 0)
                    _CodeGenerationError = DMS.ErrorCodes[CodeGenerationErrorErrorCode].ID;
                return _CodeGenerationError;
            }
        }

        private static short _RemnantPiecesAfterCleanup;
        public static short RemnantPiecesAfterCleanup {
            get {
                if (_RemnantPiecesAfterCleanup == 0)
                    _RemnantPiecesAfterCleanup = DMS.ErrorCodes[RemnantPiecesAfterCleanupErrorCode].ID;
                return _RemnantPiecesAfterCleanup;
            }
        }

        private static short _BendToolingError;
        /// <summary>
        /// BendToolingError is an error code read from DMS.ErrorCodes, apart from
        /// T.BendToolingFailed, which is a transition read from DMS.Transitions.
        /// </summary>
        public static short BendToolingError {
            get {
                if (_BendToolingError == 0)
                    _BendToolingError = DMS.ErrorCodes[BendToolingErrorErrorCode].ID;
                return _BendToolingError;
            }
        }

        private static short _CheckoutFailed;
        /// <summary>
        /// CheckoutFailed and T.Checkout use different keys in different collections, so their IDs
        /// are unrelated even though the names overlap.
        /// </summary>
        public static short CheckoutFailed {
            get {
                if (_CheckoutFailed == 0)
                    _CheckoutFailed = DMS.ErrorCodes[CheckoutFailedErrorCode].ID;
                return _CheckoutFailed;
            }
        }

        private static short _InsufficientWirejoints;
        public static short InsufficientWirejoints {
            get {
                if (_InsufficientWirejoints == 0)
                    _InsufficientWirejoints = DMS.ErrorCodes[InsufficientWirejointsErrorCode].ID;
                return _InsufficientWirejoints;
            }
        }

        private static short _IncorrectChutePosition;
        public static short IncorrectChutePosition {
            get {
                if (_IncorrectChutePosition == 0)
                    _IncorrectChutePosition = DMS.ErrorCodes[IncorrectChutePositionErrorCode].ID;
                return _IncorrectChutePosition;
            }
        }

        private static short _FormedShapeCollision;
        public static short FormedShapeCollision {
            get {
                if (_FormedShapeCollision == 0)
                    _FormedShapeCollision = DMS.ErrorCodes[FormedShapeCollisionErrorCode].ID;
                return _FormedShapeCollision;
            }
        }

        private static short _Custom;
        /// <summary>
        /// Custom is cached like the other codes; if the lookup throws, _Custom stays zero and the
        /// next read retries.
        /// </summary>
        public static short Custom {
            get {
                if (_Custom == 0)
                    _Custom = DMS.ErrorCodes[CustomErrorCode].ID;
                return _Custom;
            }
        }

        private static short _UserDefined;
        /// <summary>
        /// UserDefined is read from its own key and kept in _UserDefined; no code here links it to
        /// Custom.
        /// </summary>
        public static short UserDefined {
            get {
                if (_UserDefined == 0)
                    _UserDefined = DMS.ErrorCodes[UserDefinedErrorCode].ID;
                return _UserDefined;
            }
        }

        private static short _Unknown;
        /// <summary>
        /// Unknown is resolved like every other code, by its own key; a failed lookup of another
        /// code does not fall back to this value, and if "Unknown" itself is missing, reading this
        /// property meets the same lookup result as any other name.
        /// </summary>
        public static short Unknown {
            get {
                if (_Unknown == 0)
                    _Unknown = DMS.ErrorCodes[UnknownErrorCode].ID;
                return _Unknown;
            }
        }
    }
}
