namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Where PartyDao.FindByCondition matches the text (conditionAt: 1 ends with, 2 contains,
    /// otherwise starts with).
    /// </summary>
    public enum PartySearchAtEnum { Beginning = 0, Ending = 1, Anywhere = 2, StartWith = Beginning }
}
