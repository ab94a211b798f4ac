/*
 * Two accrual interval choices: hours is 0 and days is 1.
 */
namespace CysaVio.Enums
{
    public enum AccrualIntervalChoices
    {
        AccrualIntervalChoice_Hours = 0,
        AccrualIntervalChoice_Days = 1
    }
}
