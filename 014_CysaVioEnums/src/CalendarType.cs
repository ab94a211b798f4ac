/*
 * Two calendar kinds: Period is 0 and Fiscal is 1.
 */
namespace CysaVio.Enums
{
    public enum CalendarType
    {
        Period = 0,
        Fiscal = 1
    }
}
