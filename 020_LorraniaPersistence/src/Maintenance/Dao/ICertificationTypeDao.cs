/*
 * Typed DAO contract for CertificationType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICertificationTypeDao : IBaseDao<CertificationType>
    {
    }
}
