/*
 * Typed DAO contract for HRCertificate, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHRCertificateDao : IBaseDao<HRCertificate>
    {
    }
}
