/*
 * Binds calculation type records to the inherited base manager operations and keeps a typed
 * reference to the concrete data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CalculationTypeManager : BaseManager<CalculationType>, ICalculationTypeManager
    {
        CalculationTypeDao _dao;

        public CalculationTypeManager()
        {
            // Casting to the concrete CalculationTypeDao class throws InvalidCastException for any
            // other implementation; the same instance is also stored in the inherited _baseDao
            // field.
            _dao = (CalculationTypeDao)DaoFactory.GetInstance().GetDao<ICalculationTypeDao>();
            _baseDao = _dao;
        }
    }
}
