/*
 * Manager for DivisionParameter entities that adds nothing to BaseManager except binding the
 * inherited Dao to IDivisionParameterDao at construction.
 */
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class DivisionParameterManager : BaseManager<DivisionParameter>,  IDivisionParameterManager
    {

        #region IDivisionParameterManager Members

        public DivisionParameterManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IDivisionParameterDao>();
        }

        #endregion

    }
}
