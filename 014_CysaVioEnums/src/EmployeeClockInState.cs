/*
 * Three clock states numbered 0 to 2, so default(EmployeeClockInState) is ClockedIn.
 */
namespace CysaVio.Enums
{
    public enum EmployeeClockInState
    {
        ClockedIn = 0,
        OutOnLunch = 1,
        ClockedOut = 2
    }
}
