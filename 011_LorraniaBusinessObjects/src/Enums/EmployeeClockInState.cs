namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Clock-in state of an employee as the time clock DAO reports it; the time clock screen's
    /// ClockedIn and ClockedOut are In and Out.
    /// </summary>
    public enum EmployeeClockInState { In, Locked, Out, ClockedIn = In, ClockedOut = Out }
}
