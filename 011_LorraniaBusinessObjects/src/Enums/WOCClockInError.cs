namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Why a user may not clock into a job.</summary>
    public enum WOCClockInError { UserNotActive, UserNotAllowedOnMultipleJobs, UserNotTimeClockedIn }
}
