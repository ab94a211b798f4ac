namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Kind of party PartyDao.FindByCondition looks for (conditionType 1 is customers).</summary>
    public enum PartySearchTypeEnum { Customer = 1 }
}
