/*
 * Maps workflow state names to their numeric short IDs and keeps each ID in a static field after
 * its first lookup. Each public property passes a name and a reference to its own backing field
 * into Get, which reads DMS.States only while that field still holds zero and afterwards returns
 * the stored value. The string constants give callers the names, and the properties give the IDs;
 * the pairing between them exists only inside each property getter, not in any table. Because the
 * cache lives in static fields, every caller in the process shares the same IDs. No member here
 * resets a field, so once an ID is cached, a later change to that entry in DMS.States is not seen.
 */
using DMSLib;

namespace NorleFen
{
    /// <summary>
    /// S is a static object for accessing the state ID's (primarily for performance reasons).
    /// 
    /// S.Dead and S.Hold are examples of State ID's. 
    /// These ID's will provide performance benefits in some parts of your application as they eliminate a trip to
    /// the database.
    /// </summary>
    /// 
    public class S
    {
        /// <summary>
        /// Names used as lookup keys by the matching properties below. Being const, their text is
        /// compiled into any calling assembly, so changing a value here means rebuilding those
        /// callers too.
        /// </summary>
        public const string DeadState = "Dead";
        public const string FileOKState = "FileOK";
        /// <summary>
        /// Name constant for the wildcard entry. The Any property below does not use this value: it
        /// looks up the key "*", so the two strings are not interchangeable as lookup keys.
        /// </summary>
        public const string AnyState = "Any";
        /// <summary>
        /// Like AnyState, this constant is not what the AnyPrev property passes to Get; that
        /// property uses the key "*Prev".
        /// </summary>
        public const string AnyPrevState = "AnyPrev";
        public const string HoldState = "Hold";
        public const string ChangeRequestOpenState = "ChangeRequestOpen";
        public const string ChangeRequestClosedState = "ChangeRequestClosed";
        public const string ChangeRequestedState = "ChangeRequested";
        public const string ChangeRequestAssignedState = "ChangeRequestAssigned";
        public const string ReviewChangesState = "ReviewChanges";
        public const string ReviewingChangesState = "ReviewingChanges";
        /// <summary>
        /// Note the mixed casing among these names (CADSubmitted, CadOK, CadModelOK). Each property
        /// passes its constant's text exactly as written, so the casing here is the key that
        /// reaches DMS.States.
        /// </summary>
        public const string CADSubmittedState = "CADSubmitted";
        public const string MatlAssigningState = "MatlAssigning";
        public const string MatlErrorState = "MatlError";
        public const string MatlAssignedState = "MatlAssigned";
        public const string CADImportingState = "CADImporting";
        public const string CADDamagedState = "CADDamaged";
        public const string CadOKState = "CadOK";
        public const string CADModelSubmittedState = "CADModelSubmitted";
        public const string ModelImportingState = "ModelImporting";
        public const string CADModelDamagedState = "CADModelDamaged";
        public const string CadModelOKState = "CadModelOK";
        public const string MatlErrorModelState = "MatlErrorModel";
        public const string MatlAssignedModelState = "MatlAssignedModel";
        public const string CleaningState = "Cleaning";
        public const string ModelNeedsReviewState = "ModelNeedsReview";
        public const string ReadyToUnfoldState = "ReadyToUnfold";
        public const string UnfoldingState = "Unfolding";
        public const string UnfoldFailedState = "UnfoldFailed";
        public const string ReadyForBendToolingState = "ReadyForBendTooling";
        public const string BendToolingState = "BendTooling";
        public const string ModelOKState = "ModelOK";
        public const string BendToolingProblemState = "BendToolingProblem";
        public const string BendTooledOKState = "BendTooledOK";
        public const string ReadyToToolState = "ReadyToTool";
        public const string ToolingState = "Tooling";
        public const string GeometryNeedsReviewState = "GeometryNeedsReview";
        public const string MasterOKState = "MasterOK";
        public const string ToolingValidationQueueState = "ToolingValidationQueue";
        public const string ValidatingToolingState = "ValidatingTooling";
        public const string FlavorInvalidState = "FlavorInvalid";
        public const string FlavorInactiveState = "FlavorInactive";
        public const string ToolingProblemState = "ToolingProblem";
        public const string TooledOKState = "TooledOK";
        public const string SheetMissingState = "SheetMissing";
        public const string OpenOrderState = "OpenOrder";
        public const string CompletedOrderState = "CompletedOrder";
        public const string InValidationQueueState = "InValidationQueue";
        public const string ValidatingState = "Validating";
        public const string BadLayoutState = "BadLayout";
        public const string InApprovalQueueState = "InApprovalQueue";
        public const string InProductionErrorState = "InProductionError";
        public const string InProductionQueueState = "InProductionQueue";
        public const string ProducingState = "Producing";
        public const string CompletedState = "Completed";
        public const string AssemblyOKState = "AssemblyOK";
        /// <summary>
        /// Cached IDs, one per property, each starting at the default 0, which Get treats as not
        /// yet looked up. Keeping a separate field for every state means filling one state's ID
        /// never touches another's slot.
        /// </summary>
        static short _Dead;
        static short _FileOK;
        static short _Any;
        static short _AnyPrev;
        static short _Hold;
        static short _ChangeRequestOpen;
        static short _ChangeRequestClosed;
        static short _ChangeRequested;
        static short _ChangeRequestAssigned;
        static short _ReviewChanges;
        static short _ReviewingChanges;
        static short _CADSubmitted;
        static short _MatlAssigning;
        static short _MatlError;
        static short _MatlAssigned;
        static short _CADImporting;
        static short _CADDamaged;
        static short _CadOK;
        static short _CADModelSubmitted;
        static short _ModelImporting;
        static short _CADModelDamaged;
        static short _CadModelOK;
        static short _MatlErrorModel;
        static short _MatlAssignedModel;
        static short _Cleaning;
        static short _ModelNeedsReview;
        static short _ReadyToUnfold;
        static short _Unfolding;
        static short _UnfoldFailed;
        static short _ReadyForBendTooling;
        static short _BendTooling;
        static short _ModelOK;
        static short _BendToolingProblem;
        static short _BendTooledOK;
        static short _ReadyToTool;
        static short _Tooling;
        static short _GeometryNeedsReview;
        static short _MasterOK;
        static short _ToolingValidationQueue;
        static short _ValidatingTooling;
        static short _FlavorInvalid;
        static short _FlavorInactive;
        static short _ToolingProblem;
        static short _TooledOK;
        static short _SheetMissing;
        static short _OpenOrder;
        static short _CompletedOrder;
        static short _InValidationQueue;
        static short _Validating;
        static short _BadLayout;
        static short _InApprovalQueue;
        static short _InProductionError;
        static short _InProductionQueue;
        static short _Producing;
        static short _Completed;
        static short _AssemblyOK;
        /// <summary>
        /// Returns the cached ID when id is nonzero. Otherwise it reads DMS.States[name].ID, writes
        /// it through the ref into the caller's static field, and returns it. Example: the first
        /// read of Hold finds _Hold at 0, fetches the ID for "Hold" (say 7), and stores 7 in _Hold;
        /// every later read returns 7 without touching DMS.States.
        /// </summary>
        static private short Get(string name, ref short id)
        {
            // Zero doubles as the empty marker, so the lookup runs on first use and again on every
            // call whose stored ID is 0. There is no lock, so two threads reading an uncached
            // property at the same moment may each perform the lookup and write the field.
            if (id == 0) id = DMS.States[name].ID;
            // Returns the field's value after the optional write, so the caller's result and the
            // cached value are the same number.
            return id;
        }

        /// <summary>
        /// The pattern repeated by every property below: pass the name and the matching backing
        /// field by ref, so Get can fill that exact field on the first read and skip the lookup
        /// afterwards.
        /// </summary>
        public static short Dead
        {
            get
            {
                return Get(DeadState, ref _Dead);
            }
        }
        public static short FileOK
        {
            get
            {
                return Get(FileOKState, ref _FileOK);
            }
        }
        /// <summary>
        /// Resolves the entry keyed "*" and caches it in _Any. The AnyState constant plays no part
        /// in this lookup.
        /// </summary>
        public static short Any
        {
            get
            {
                return Get("*", ref _Any);
            }
        }
        /// <summary>
        /// Resolves the entry keyed "*Prev" and caches it in _AnyPrev, independently of the "*"
        /// entry used by Any.
        /// </summary>
        public static short AnyPrev
        {
            get
            {
                return Get("*Prev", ref _AnyPrev);
            }
        }
        public static short Hold
        {
            get
            {
                return Get(HoldState, ref _Hold);
            }
        }
        /// <summary>
        /// The four change-request properties each have their own field, so opening, closing,
        /// requesting and assigning are cached separately even though their names share a prefix.
        /// </summary>
        public static short ChangeRequestOpen
        {
            get
            {
                return Get(ChangeRequestOpenState, ref _ChangeRequestOpen);
            }
        }
        public static short ChangeRequestClosed
        {
            get
            {
                return Get(ChangeRequestClosedState, ref _ChangeRequestClosed);
            }
        }
        public static short ChangeRequested
        {
            get
            {
                return Get(ChangeRequestedState, ref _ChangeRequested);
            }
        }
        public static short ChangeRequestAssigned
        {
            get
            {
                return Get(ChangeRequestAssignedState, ref _ChangeRequestAssigned);
            }
        }
        public static short ReviewChanges
        {
            get
            {
                return Get(ReviewChangesState, ref _ReviewChanges);
            }
        }
        public static short ReviewingChanges
        {
            get
            {
                return Get(ReviewingChangesState, ref _ReviewingChanges);
            }
        }
        /// <summary>
        /// Starts the CAD group. Each property looks up only its own name, so the order of
        /// declaration here has no effect on which ID is returned.
        /// </summary>
        public static short CADSubmitted
        {
            get
            {
                return Get(CADSubmittedState, ref _CADSubmitted);
            }
        }
        public static short MatlAssigning
        {
            get
            {
                return Get(MatlAssigningState, ref _MatlAssigning);
            }
        }
        public static short MatlError
        {
            get
            {
                return Get(MatlErrorState, ref _MatlError);
            }
        }
        public static short MatlAssigned
        {
            get
            {
                return Get(MatlAssignedState, ref _MatlAssigned);
            }
        }
        public static short CADImporting
        {
            get
            {
                return Get(CADImportingState, ref _CADImporting);
            }
        }
        public static short CADDamaged
        {
            get
            {
                return Get(CADDamagedState, ref _CADDamaged);
            }
        }
        /// <summary>
        /// Passes CadOKState, whose text is "CadOK", not an all-capitals form. A key differing only
        /// in case is a different string when it reaches DMS.States.
        /// </summary>
        public static short CadOK
        {
            get
            {
                return Get(CadOKState, ref _CadOK);
            }
        }
        public static short CADModelSubmitted
        {
            get
            {
                return Get(CADModelSubmittedState, ref _CADModelSubmitted);
            }
        }
        public static short ModelImporting
        {
            get
            {
                return Get(ModelImportingState, ref _ModelImporting);
            }
        }
        public static short CADModelDamaged
        {
            get
            {
                return Get(CADModelDamagedState, ref _CADModelDamaged);
            }
        }
        public static short CadModelOK
        {
            get
            {
                return Get(CadModelOKState, ref _CadModelOK);
            }
        }
        /// <summary>
        /// Cached apart from MatlError. Reading one of these two never fills the other's field, so
        /// the first read of each performs its own lookup.
        /// </summary>
        public static short MatlErrorModel
        {
            get
            {
                return Get(MatlErrorModelState, ref _MatlErrorModel);
            }
        }
        /// <summary>
        /// Paired with MatlAssigned the same way: separate names, separate fields and separate
        /// lookups.
        /// </summary>
        public static short MatlAssignedModel
        {
            get
            {
                return Get(MatlAssignedModelState, ref _MatlAssignedModel);
            }
        }
        /// <summary>
        /// Each model-stage property below is read lazily. Merely loading this class performs no
        /// lookup; only reading a property does.
        /// </summary>
        public static short Cleaning
        {
            get
            {
                return Get(CleaningState, ref _Cleaning);
            }
        }
        public static short ModelNeedsReview
        {
            get
            {
                return Get(ModelNeedsReviewState, ref _ModelNeedsReview);
            }
        }
        public static short ReadyToUnfold
        {
            get
            {
                return Get(ReadyToUnfoldState, ref _ReadyToUnfold);
            }
        }
        public static short Unfolding
        {
            get
            {
                return Get(UnfoldingState, ref _Unfolding);
            }
        }
        public static short UnfoldFailed
        {
            get
            {
                return Get(UnfoldFailedState, ref _UnfoldFailed);
            }
        }
        public static short ReadyForBendTooling
        {
            get
            {
                return Get(ReadyForBendToolingState, ref _ReadyForBendTooling);
            }
        }
        public static short BendTooling
        {
            get
            {
                return Get(BendToolingState, ref _BendTooling);
            }
        }
        /// <summary>
        /// Independent of CadModelOK and CadOK. All three hit DMS.States once each, under their own
        /// names.
        /// </summary>
        public static short ModelOK
        {
            get
            {
                return Get(ModelOKState, ref _ModelOK);
            }
        }
        public static short BendToolingProblem
        {
            get
            {
                return Get(BendToolingProblemState, ref _BendToolingProblem);
            }
        }
        public static short BendTooledOK
        {
            get
            {
                return Get(BendTooledOKState, ref _BendTooledOK);
            }
        }
        public static short ReadyToTool
        {
            get
            {
                return Get(ReadyToToolState, ref _ReadyToTool);
            }
        }
        public static short Tooling
        {
            get
            {
                return Get(ToolingState, ref _Tooling);
            }
        }
        public static short GeometryNeedsReview
        {
            get
            {
                return Get(GeometryNeedsReviewState, ref _GeometryNeedsReview);
            }
        }
        /// <summary>
        /// Like every getter here, this reads DMS.States only while _MasterOK is 0. After that, the
        /// property reads the cached field alone.
        /// </summary>
        public static short MasterOK
        {
            get
            {
                return Get(MasterOKState, ref _MasterOK);
            }
        }
        public static short ToolingValidationQueue
        {
            get
            {
                return Get(ToolingValidationQueueState, ref _ToolingValidationQueue);
            }
        }
        public static short ValidatingTooling
        {
            get
            {
                return Get(ValidatingToolingState, ref _ValidatingTooling);
            }
        }
        /// <summary>
        /// The two flavor properties share no state. An ID of 0 for either one makes every read of
        /// that property repeat its lookup.
        /// </summary>
        public static short FlavorInvalid
        {
            get
            {
                return Get(FlavorInvalidState, ref _FlavorInvalid);
            }
        }
        public static short FlavorInactive
        {
            get
            {
                return Get(FlavorInactiveState, ref _FlavorInactive);
            }
        }
        public static short ToolingProblem
        {
            get
            {
                return Get(ToolingProblemState, ref _ToolingProblem);
            }
        }
        public static short TooledOK
        {
            get
            {
                return Get(TooledOKState, ref _TooledOK);
            }
        }
        public static short SheetMissing
        {
            get
            {
                return Get(SheetMissingState, ref _SheetMissing);
            }
        }
        /// <summary>
        /// The order properties use the same Get path as the part-workflow states. DMS.States is
        /// the single source for every ID in this class.
        /// </summary>
        public static short OpenOrder
        {
            get
            {
                return Get(OpenOrderState, ref _OpenOrder);
            }
        }
        public static short CompletedOrder
        {
            get
            {
                return Get(CompletedOrderState, ref _CompletedOrder);
            }
        }
        /// <summary>
        /// Distinct from ToolingValidationQueue, which has its own name and field, so the two
        /// queues may resolve to different IDs.
        /// </summary>
        public static short InValidationQueue
        {
            get
            {
                return Get(InValidationQueueState, ref _InValidationQueue);
            }
        }
        public static short Validating
        {
            get
            {
                return Get(ValidatingState, ref _Validating);
            }
        }
        public static short BadLayout
        {
            get
            {
                return Get(BadLayoutState, ref _BadLayout);
            }
        }
        public static short InApprovalQueue
        {
            get
            {
                return Get(InApprovalQueueState, ref _InApprovalQueue);
            }
        }
        /// <summary>
        /// Error, queue and producing states are looked up under their own names, with nothing
        /// shared between their fields.
        /// </summary>
        public static short InProductionError
        {
            get
            {
                return Get(InProductionErrorState, ref _InProductionError);
            }
        }
        public static short InProductionQueue
        {
            get
            {
                return Get(InProductionQueueState, ref _InProductionQueue);
            }
        }
        public static short Producing
        {
            get
            {
                return Get(ProducingState, ref _Producing);
            }
        }
        public static short Completed
        {
            get
            {
                return Get(CompletedState, ref _Completed);
            }
        }
        /// <summary>
        /// The last state. Adding a new one takes three matching parts: a name constant, a
        /// zero-initialised static field, and a property passing both to Get. Leaving out the field
        /// or reusing another property's field would make two states share one cached ID.
        /// </summary>
        public static short AssemblyOK
        {
            get
            {
                return Get(AssemblyOKState, ref _AssemblyOK);
            }
        }
    }
}
