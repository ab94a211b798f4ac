/*
 * Manages the startup widgets stored for users and adds a lookup returning all widgets of one user
 * id, delegated to the data access object chosen in the constructor.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Collections.Generic;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class UserStartupWidgetManager : BaseManager<UserStartupWidget>, IUserStartupWidgetManager
    {
        public UserStartupWidgetManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IUserStartupWidgetDao>();
        }

        public List<UserStartupWidget> FindByUserId(int userId)
        {
            // The cast needs Dao to hold an IUserStartupWidgetDao; the returned list is passed
            // back without filtering or copying.
            var specificDao = (IUserStartupWidgetDao)Dao;
            return specificDao.FindByUserId(userId);
        }
    }
}
