namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Which field PartyDao.FindByCondition matches (conditionBy: 1 phone or fax, otherwise name).</summary>
    public enum PartySearchByEnum { Name = 0, Phone = 1 }
}
