/*
 * Task statuses numbered in order from Assigned at 0, so Draft is 6.
 */
namespace MelnoDex
{
    public enum TaskStatus
    {
        Assigned = 0,
        InProgress,
        Completed,
        Rejected,
        Reassigned,
        NoStatus,
        Draft
    }
}
