namespace Lorrania.Persistence.Maintenance.Dao
{
    using BusinessObjects;

    /// <summary>
    /// The ICatalogTypeDao interface Data Access Object for CatalogType class
    /// Interface in Maintenance Module
    /// </summary>
    public interface ICatalogTypeDao : IBaseDao<CatalogType>
    {
    }
}
