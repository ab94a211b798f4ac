/*
 * Exposes integrity check records plus two extra operations, a lookup by project and a run of one
 * check, both forwarded to the data access object. The constructor stores a concrete
 * IntegrityCheckDao in _dao and in the inherited _baseDao, while the two methods cast the
 * inherited Dao property instead.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using System.Collections.Generic;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class IntegrityCheckManager : BaseManager<IntegrityCheck>, IIntegrityCheckManager
    {
        IntegrityCheckDao _dao;

        public IntegrityCheckManager()
        {
            _dao = (IntegrityCheckDao)DaoFactory.GetInstance().GetDao<IIntegrityCheckDao>();
            _baseDao = _dao;
        }

        public List<IntegrityCheck> FindByProject(int project)
        {
            var dao = (IIntegrityCheckDao)Dao;
            return dao.FindByProject(project);
        }

        public void Run(IntegrityCheck integrityCheck)
        {
            // The call has no return value, so callers learn nothing from this method beyond
            // whether the data access object throws.
            var dao = (IIntegrityCheckDao)Dao;
            dao.Run(integrityCheck);
        }
    }
}
