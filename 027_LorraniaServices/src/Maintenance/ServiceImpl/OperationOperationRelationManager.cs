/*
 * Serves operation-to-operation relations, storing the one DAO instance from the DaoFactory
 * singleton both in its own field and in the inherited _baseDao.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class OperationOperationRelationManager : BaseManager<OperationOperationRelation>, IOperationOperationRelationManager
    {
        private OperationOperationRelationDao _dao;

        public OperationOperationRelationManager()
        {
            // The explicit cast to the concrete OperationOperationRelationDao throws
            // InvalidCastException if the factory returns another implementation.
            _dao = (OperationOperationRelationDao)DaoFactory.GetInstance().GetDao<IOperationOperationRelationDao>();
            _baseDao = _dao;
        }
    }
}
