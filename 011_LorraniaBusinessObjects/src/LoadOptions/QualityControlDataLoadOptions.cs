/*
 * Extends BaseDataLoadOptions<QualityControl> with thirty bool auto-properties, the largest set in
 * these options classes. Each starts false on a new instance, and nothing here links one to
 * another. Several come as numbered One, Two and Three sets, or as a plain flag beside a
 * Customer-prefixed one. Setting any single flag never turns on its siblings.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class QualityControlDataLoadOptions : BaseDataLoadOptions<QualityControl>
    {
        public bool DispositionThreeTypeLoadWithQualityControl { get; set; }
        public bool DivisionLoadWithQualityControl { get; set; }
        /// <summary>
        /// First of three numbered failure-type flags. Setting it leaves FailureTypeTwoType and
        /// FailureTypeThreeType false.
        /// </summary>
        public bool FailureTypeOneTypeLoadWithQualityControl { get; set; }
        public bool FailureTypeTwoTypeLoadWithQualityControl { get; set; }
        public bool FailureTypeThreeTypeLoadWithQualityControl { get; set; }
        /// <summary>
        /// Separate from CustomerInspectedByLoadWithQualityControl; each must be set on its own.
        /// </summary>
        public bool InspectedByLoadWithQualityControl { get; set; }
        public bool ItemLoadWithQualityControl { get; set; }
        public bool PurchaseOrderReceivingLoadWithQualityControl { get; set; }
        public bool PurchaseOrderReceivingLineLoadWithQualityControl { get; set; }
        public bool QualityControlStatusLoadWithQualityControl { get; set; }
        public bool RejectionTypeLoadWithQualityControl { get; set; }
        public bool ResponsiblePartyLoadWithQualityControl { get; set; }
        public bool VendorPartyLoadWithQualityControl { get; set; }
        public bool RouterLoadWithQualityControl { get; set; }
        public bool SalesOrderLineLoadWithQualityControl { get; set; }
        public bool WorkCenterLoadWithQualityControl { get; set; }
        public bool WorkOrderLoadWithQualityControl { get; set; }
        public bool ApprovedByLoadWithQualityControl { get; set; }
        /// <summary>
        /// Callers must use this property name exactly as it is declared.
        /// </summary>
        public bool AssignedEmplyeeLoadWithQualityControl { get; set; }
        public bool CorrectiveActionApprovedByLoadWithQualityControl { get; set; }
        /// <summary>
        /// First of three numbered corrective-action-type flags, each independent of the others and
        /// of CorrectiveActionApprovedBy.
        /// </summary>
        public bool CorrectiveActionTypeOneLoadWithQualityControl { get; set; }
        public bool CorrectiveActionTypeTwoLoadWithQualityControl { get; set; }
        public bool CorrectiveActionTypeThreeLoadWithQualityControl { get; set; }
        /// <summary>
        /// Begins the Customer-prefixed flags. Each one sits beside a plain flag, such as
        /// RejectionType or WorkCenter, and the two are never set together automatically.
        /// </summary>
        public bool CustomerLoadWithQualityControl { get; set; }
        public bool CustomerInspectedByLoadWithQualityControl { get; set; }
        public bool CustomerRejectionTypeLoadWithQualityControl { get; set; }
        public bool CustomerResponsiblePartyLoadWithQualityControl { get; set; }
        public bool CustomerWorkCenterLoadWithQualityControl { get; set; }
        /// <summary>
        /// DispositionOneType and DispositionTwoType are declared here, apart from
        /// DispositionThreeType at the top. All three are still independent flags.
        /// </summary>
        public bool DispositionOneTypeLoadWithQualityControl { get; set; }
        public bool DispositionTwoTypeLoadWithQualityControl { get; set; }
    }
}
