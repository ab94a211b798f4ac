/*
 * Options of the connection setup, fixed asset, maintenance schedule, manifest and scheduling
 * screens. The first names are those of the Lorrania.Client text dictionaries; other layers'
 * names for the same option follow as synonyms.
 */
namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// The static class only groups enums; it has no members of its own.
    /// </summary>
    public static class MiscellaneousDictionary
    {
        public enum ConnectionSetupEnum { UseConnection, CreateNew, TreeList }

        public enum FixedAssestDictionaryEnum
        {
            None, Department, Machine, MachineCategory, MachineType, Site, WorkCenter,
            /// <summary>
            /// MachineDescription shares Machine's value, 2.
            /// </summary>
            MachineDescription = Machine
        }

        public enum MaintenanceScheduleProgressEnum
        {
            /// <summary>
            /// A value times ten is its percentage: Percent30 is 3, or 30%. Each P-name shares the
            /// value of its Percent-name.
            /// </summary>
            Percent0, Percent10, Percent20, Percent30, Percent40, Percent50, Percent60, Percent70,
            Percent80, Percent90, Percent100,
            P0 = Percent0, P10 = Percent10, P20 = Percent20, P30 = Percent30, P40 = Percent40,
            P50 = Percent50, P60 = Percent60, P70 = Percent70, P80 = Percent80, P90 = Percent90,
            P100 = Percent100
        }

        public enum ManifestSearchByEnum
        {
            ManifestNumber, Customer, DateRange, InvoiceNumber, PartNumber, PurchaseOrderNumber,
            AllData, DropLocation, ShippedDate, OtherData, EntireWord,
            /// <summary>
            /// CustomerName equals Customer (1) and ScheduleShipDate equals DateRange (2).
            /// </summary>
            CustomerName = Customer, ScheduleShipDate = DateRange
        }

        public enum ProSchedulingSortOptionsEnum
        {
            None, DueDate, Priority, EstimatedHours, BillOfMaterialName, BillOfMaterialNameDescending,
            HoursLeftDescending, DebtDays, Production_Start_Date,
            /// <summary>
            /// HoursLeft equals EstimatedHours (3); it is a different option from
            /// HoursLeftDescending (6).
            /// </summary>
            HoursLeft = EstimatedHours
        }

        public enum SchedulingOptionsEnum
        {
            /// <summary>
            /// The values follow the declared order, from ForwardSchedule 0 to ScheduleAllJobs 6.
            /// </summary>
            ForwardSchedule, BackwardsForwardScheduleFinite, BackwardsInfinite, BackwardsForwardInfinite,
            BackwardsBackwardsInfinite, BackwardsBackwardsInfiniteNoForward, ScheduleAllJobs
        }
    }
}
