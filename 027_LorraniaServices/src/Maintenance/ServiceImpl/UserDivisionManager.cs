/*
 * Manages links between users and divisions through the IUserDivisionDao the constructor puts in
 * Dao. FindByUserId returns a list for one user, while FindByUserIdAndDivisionId returns a single
 * UserDivision for a user and division pair; both cast Dao and forward their ids unchanged.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region UserDivision Manager
    public class UserDivisionManager : BaseManager<UserDivision>, IUserDivisionManager
    {
        public UserDivisionManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IUserDivisionDao>();
        }
        #region DAO Methods

        public List<UserDivision> FindByUserId(int id)
        {
            IUserDivisionDao dao = (IUserDivisionDao)this.Dao;
            return dao.FindByUserId(id);
        }

        public UserDivision FindByUserIdAndDivisionId(int userId, int divisionId)
        {
            // Arguments go to the DAO in the order they arrive, user id first.
            IUserDivisionDao dao = (IUserDivisionDao)this.Dao;
            return dao.FindByUserIdAndDivisionId(userId, divisionId);
        }

        #endregion
    }
    #endregion
}
