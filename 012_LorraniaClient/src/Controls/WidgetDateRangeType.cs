/*
 * Lists the preset date ranges a widget can pick. UserDefined has value 0, so it is the default.
 */
namespace Lorrania.Client.Controls
{

    #region WidgetDateRangeType
    public enum WidgetDateRangeType
    {
        UserDefined,
        Today,
        Yesterday,
        Tomorrow,
        ThisWeek,
        LastWeek,
        NextWeek,
        ThisMonth,
        LastMonth,
        NextMonth,
        ThisQuarter,
        LastQuarter,
        NextQuarter,
        /// <summary>
        /// These four name fixed quarters of the year, unlike the relative This, Last and Next
        /// members.
        /// </summary>
        FirstQuarter,
        SecondQuarter,
        ThirdQuarter,
        FourthQuarter,
        ThisYear,
        LastYear,
        NextYear
    }
    #endregion
}
