/*
 * Data-access contract for UserDivision, listing a user's division entries or fetching the one for
 * a given user and division.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IUserDivisionDao : IBaseDao<UserDivision>
    {
        List<UserDivision> FindByUserId(int id);
        UserDivision FindByUserIdAndDivisionId(int userId, int divisionId);
    }
}
