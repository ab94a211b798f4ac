/*
 * Typed DAO contract for ZalteVexStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IZalteVexStatusDao : IBaseDao<ZalteVexStatus>
    {
    }
}
