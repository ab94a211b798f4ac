/*
 * Options of the work order screens, reports and DAOs. The first names are those of the
 * Lorrania.Client text dictionary, in its order; the work order screens' and the DAOs' names for
 * the same option follow as synonyms.
 */
using Lorrania.BusinessObjects.Code;

namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Holds only nested enums and no state, so callers name them through the class, as in
    /// WorkOrderDictionary.WorkOrderSortOptionsEnum. In every enum here a synonym has the same
    /// number as its target. The compiler therefore rejects a switch that labels both names,
    /// Enum.Parse accepts either name, and ToString of a shared value may return any of its names.
    /// </summary>
    public class WorkOrderDictionary
    {
        public enum MRPDateOptionsEnum
        {
            /// <summary>
            /// DueDate is 0 and StartDate 1, so default(MRPDateOptionsEnum) is DueDate; the
            /// upper-case names are the same two values.
            /// </summary>
            DueDate, StartDate,
            PART_DUE_DATE = DueDate, PART_START_DATE = StartDate
        }

        /// <summary>Keys of the WorkOrderAssemblyLaborStatus rows.</summary>
        public enum WorkOrderAssemblyLaborStatusEnum
        {
            /// <summary>
            /// These initializers compile only if each key is a constant convertible to int; if two
            /// keys are equal, their names here become synonyms of one value.
            /// </summary>
            Started = WorkOrderAssemblyLaborStatusCode.CurrentKey,
            Pending = WorkOrderAssemblyLaborStatusCode.NotStartedKey,
            Late = WorkOrderAssemblyLaborStatusCode.AtOutsideProcessingKey,
            Completed = WorkOrderAssemblyLaborStatusCode.CompleteKey
        }

        public enum WorkOrderBOMDateOptionsEnum
        {
            /// <summary>
            /// Values run from CustomerOnDockDate = 0 to CreationDate = 6, so ExpDate is 3, the
            /// same as EstimatedStartDate.
            /// </summary>
            CustomerOnDockDate, DueDate, ReleaseDate, EstimatedStartDate, PlannedStartDate, ActualStartDate,
            CreationDate,
            CustomerOnDock = CustomerOnDockDate, ExpDate = EstimatedStartDate
        }

        public enum WorkOrderBOMSortOptionsEnum
        {
            None, PartNumber, DueDate, ExpectedReleaseDate, OnDockDate, Vendor, Customer, CreationDate,
            AssemblyItemCode,
            /// <summary>
            /// A member added after these synonyms without a value takes the last synonym's value
            /// plus one. After CstDockDate (4) it would get 5 and collide with Vendor, so give new
            /// members explicit values or place them before the synonyms.
            /// </summary>
            PartNumberAlphabetical = PartNumber, ReleaseDate = ExpectedReleaseDate, CstDockDate = OnDockDate
        }

        public enum WorkOrderCompletionError
        {
            NoError, DBError, InvalidQuantity, NegativeInventory, NoLocation, WONotOpen, NoItem,
            NoItemInventoryLocation, NoUser, NoWorkOrder, NoDatestamp, InvalidDivision, Error,
            InvalidItem, WorkOrderIsNull, DifferentDivisionWorkOrderID, WOClosedOrOnHold,
            QuantityCompletedLessThanZero, LocationIsNull, ItemCompleterIsNull,
            /// <summary>
            /// NoError is 0, so a WorkOrderCompletionError that was never assigned reads as
            /// NoError; NO_ERROR is the same value.
            /// </summary>
            NO_ERROR = NoError
        }

        public enum WorkOrderDateRangeOptionsEnum
        {
            None, DueDate, ExpectedReleaseDate, ClosedDate,
            NoneValue = None, ReleasedDate = ExpectedReleaseDate
        }

        public enum WorkOrderReleasedOptionsEnum
        {
            ReleasedAndUnreleasedWorkOrders, ReleasedWorkOrders, UnreleasedWorkOrders,
            /// <summary>
            /// All and NoneSelected are both 0, so an empty selection and the default value both
            /// mean released and unreleased work orders together.
            /// </summary>
            All = ReleasedAndUnreleasedWorkOrders, NoneSelected = ReleasedAndUnreleasedWorkOrders,
            Released = ReleasedWorkOrders, NotYetReleased = UnreleasedWorkOrders
        }

        /// <summary>
        /// The search combo's choices (012's text dictionary, in its order); WorkOrderMain branches on the
        /// other spellings, synonyms of the choice whose controls they set: dates only, a number with
        /// dates (expediter, customer), a text searched at a position with dates (part number, description).
        /// </summary>
        public enum WorkOrderSearchTypeEnum
        {
            ClosedDate, ConfirmedDate, CreateDate, DueDate, Expeditor, InitialReleaseDate, LastWorkedDate,
            PartDescription, PartNumber, PlannedStartDate, ReleaseDate, ReleaseToMaufacturingDate,
            RouterNumber, WorkOrderNumber, SalesOrderNumber, PurchaseOrderNumber, Customer,
            /// <summary>
            /// ClosedDate is 0 and Customer 16 in the list above, and each synonym takes its
            /// target's number: COMPLETION_DATE is 0 and DEPARTMENT_CODE is 16. RouterNumber,
            /// WorkOrderNumber, SalesOrderNumber and PurchaseOrderNumber (12 to 15) have no
            /// synonym.
            /// </summary>
            COMPLETION_DATE = ClosedDate, JOB_NUMBER_START_WITH = ConfirmedDate, PART_NUMBER_START_WITH = CreateDate,
            SALES_ORDER_NUMBER_START_WITH = DueDate, PURCHASE_ORDER_NUMBER_START_WITH = InitialReleaseDate,
            ORIGINAL_SALES_ORDER_NUMBER_START_WITH = LastWorkedDate,
            ORIGINAL_PURCHASE_ORDER_NUMBER_START_WITH = PlannedStartDate, RELEASED_DATE = ReleaseDate,
            BACKUP_QUANTITY_SHORTAGE_SEARCH = ReleaseToMaufacturingDate, EQUIPMENT_NUMBER = Expeditor,
            DEPARTMENT_CODE = Customer, OPERATIONREF = PartNumber, PROBLEMDESCRIPTION = PartDescription,
            ShopByMachine = ClosedDate, ShopByWorkCenter = ConfirmedDate, ShopByOperation = CreateDate,
            ShopByComponentPart = DueDate, HoldByUser = InitialReleaseDate, ReleasedDate = ReleaseDate,
            StartDate = PlannedStartDate, FindDateTimeSimularioOperator = LastWorkedDate,
            FindDailySimularioOperator = ReleaseToMaufacturingDate, ShopWithMinimumOpenOperations = Expeditor,
            FindDailyOperator = Customer, Router = PartNumber, PoNumber = PartDescription,
            /// <summary>
            /// A new member without a value added after ItemPartNumber (8) would get 9 and so
            /// silently become a synonym of PlannedStartDate.
            /// </summary>
            CreatedDate = CreateDate, ExpeditorNumber = Expeditor, ItemPartNumber = PartNumber
        }

        public enum WorkOrderSortOptionsEnum
        {
            None, Customer, PartNumber, DueDate, WorkOrderNumber, ClosedDate, ExpectedReleaseDate,
            ExpectedCompletionDate, CellNumber, ActualHours, EstimatedHours, HoursLeft, Priority,
            ItemClass, PlannedStartDate,
            /// <summary>
            /// None and NoneValue are both 0; EstHours is 10, the same as EstimatedHours.
            /// </summary>
            NoneValue = None, CDate = ClosedDate, ReleaseDate = ExpectedReleaseDate,
            ExpDate = ExpectedCompletionDate, ActHrs = ActualHours, EstHours = EstimatedHours
        }

        public enum WorkOrderWorkCenterLoadingDateOptionsEnum
        {
            All, DueDate, StartDate, ComponentStartDate, ExpDate, ReadyDate, AddToMachineLoadingList,
            WorkOrderDueDate = DueDate, ScheduleStartperationDate = StartDate,
            WorkOrderSchedulingExpectedStartDate = ExpDate
        }

        public enum WorkOrderWorkCenterSortOptionsEnum
        {
            None, Customer, WorkOrderNumber, DueDate, WorkCenterSequenceLeftHour, OperationSequenceLeftHour,
            ExpectedReleaseDate, CellNumber, ActualHour, EstimatedHour, Priority, User, StartDate,
            StartDateAndTime, DefaultMachine, EstSchedStart, EstSchedEnd, ActFinish, OrderDate,
            /// <summary>
            /// PartNumber is WorkOrderNumber (2), so it does not select a sort of its own; ActStart
            /// is StartDate (12).
            /// </summary>
            PartNumber = WorkOrderNumber, HoursLeft = WorkCenterSequenceLeftHour, ExpDate = ExpectedReleaseDate,
            CellName = CellNumber, ActHrs = ActualHour, EstHours = EstimatedHour, ActStart = StartDate
        }

        /// <summary>
        /// Labor state of the operations shown; the DAOs' names map onto the labor status codes of
        /// the screen's choices (Current 001/003, NotStarted 002, Completed 004).
        /// </summary>
        public enum WorkOrderWorkCenterStatusEnum
        {
            All, Current, NotStarted, Completed, CurrentAndNotStarted, PendingIn, Running, Active,
            /// <summary>
            /// AllInProgress and InProgress are 1, OnlyStarted is 2, OnlyPaused is 3, and
            /// OnlyScheduled and New are 4. PendingIn, Running and Active (5 to 7) have no synonym.
            /// </summary>
            AllInProgress = Current, InProgress = Current, OnlyStarted = NotStarted, OnlyPaused = Completed,
            OnlyScheduled = CurrentAndNotStarted, New = CurrentAndNotStarted
        }
    }
}
