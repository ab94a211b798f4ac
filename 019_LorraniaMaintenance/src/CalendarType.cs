namespace Lorrania.Maintenance
{
    /// <summary>
    /// The calendar CalendarMaintenance edits: fiscal calendars (first tab) or calendar periods.
    /// </summary>
    public enum CalendarType
    {
        FCAL,
        CAL
    }
}
