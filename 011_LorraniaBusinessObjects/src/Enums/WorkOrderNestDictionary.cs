namespace Lorrania.BusinessObjects.Enums
{
    public class WorkOrderNestDictionary
    {
        /// <summary>
        /// What the work order nest search matches; Header is the criteria's starting value.
        /// </summary>
        public enum WorkOrderNestSearchTypeEnum { ClosedDate, CreateDate, DueDate, WorkOrderNestNumber, Header }
    }
}
