/*
 * Typed DAO contract for ZalteVexData, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IZalteVexDataDao : IBaseDao<ZalteVexData>
    {
    }
}
