namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// Marker for the data context that callers may hand to a DAO so it runs in their context
    /// (LorraniaDataContext implements it).
    /// </summary>
    public interface IDataContext
    {
    }
}
