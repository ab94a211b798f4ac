/*
 * Serves certification types through the DAO the constructor takes from the DaoFactory singleton,
 * and declares no methods of its own.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CertificationTypeManager : BaseManager<CertificationType>, ICertificationTypeManager
    {
        public CertificationTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ICertificationTypeDao>();
        }

        #region Common Methods
        #endregion
    }
}
