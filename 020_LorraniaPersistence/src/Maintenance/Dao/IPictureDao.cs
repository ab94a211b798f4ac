/*
 * Typed DAO contract for Picture, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IPictureDao : IBaseDao<Picture>
    {
    }
}
