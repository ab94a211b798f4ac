/*
 * Data access object for ApplicationType; all behaviour is inherited from
 * BaseDao<ApplicationType>.
 */
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// Empty body, so BaseDao's public members must satisfy IApplicationTypeDao.
    /// </summary>
    public class ApplicationTypeDao : BaseDao<ApplicationType>, IApplicationTypeDao
    {
    }
}
