/*
 * Typed DAO contract for ManifestStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Invoices.Dao
{
    public interface IManifestStatusDao : IBaseDao<ManifestStatus>
    {
    }
}
