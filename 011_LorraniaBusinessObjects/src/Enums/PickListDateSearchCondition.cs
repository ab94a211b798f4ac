namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Which pick list group date a search uses; the DAO's ByPL names are synonyms.</summary>
    public enum PickListDateSearchCondition
    {
        CREATE_DATE, DUE_DATE, CLOSE_DATE,
        ByPLCreated = CREATE_DATE, ByPLDue = DUE_DATE, ByPLClosed = CLOSE_DATE
    }
}
