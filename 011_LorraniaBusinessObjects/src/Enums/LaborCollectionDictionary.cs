/*
 * Two nested enums hold the labor collection report's options: one names the fields from Employee
 * (0) to MachineNumber (11), the other a rework choice with No as 0.
 */
namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Options of the labor collection report.
    /// </summary>
    public class LaborCollectionDictionary
    {
        public enum LaborCollectionOptionsEnum
        {
            Employee, WorkCenter, Department, Date, TimeOff, TimeOn, Hours, Overtime,
            WorkOrderNumber, RouterNumber, Shift, MachineNumber
        }

        public enum ReworkOptionsEnum { No, Yes }
    }
}
