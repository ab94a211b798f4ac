namespace Lorrania.Persistence.Maintenance.Dao
{
    using BusinessObjects;

    /// <summary>
    /// The IDivisionParameterDao interface Data Access Object for DivisionParameter class
    /// Interface in Maintenance Module
    /// </summary>
    public interface IDivisionParameterDao : IBaseDao<DivisionParameter>
    {
    }
}
