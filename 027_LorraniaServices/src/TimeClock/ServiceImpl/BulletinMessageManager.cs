using System.Collections.Generic;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Services.TimeClock.Service;


namespace Lorrania.Services.TimeClock.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for BulletinMessage .
    /// </summary>
    public class BulletinMessageManager : BaseManager<BulletinMessage>, IBulletinMessageManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public BulletinMessageManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IBulletinMessageDao>();
        }

        #region IBulletinMessageManager Methods
        /// <summary>
        /// Sets up a data load option to support data load options in the future.
        /// </summary>
        /// <param name="loadOptions">Load options that will be setup.</param>
        /// <returns>A configured data load option.</returns>
        public DataLoadOptions SetupLoadOptions(BulletinMessageDataLoadOptions loadOptions)
        {
            IBulletinMessageDao dao = (IBulletinMessageDao)this.Dao;

            return dao.SetupLoadOptions(loadOptions);
        }

        /// <summary>
        /// Finds all Organization messages with the filter option to only get active.
        /// </summary>
        /// <param name="filterActiveOnly">Get only active messages.</param>
        /// <returns>All organization level messages.</returns>
        public List<BulletinMessage> FindAllOrganizationMessages(bool filterActiveOnly)
        {
            IBulletinMessageDao dao = (IBulletinMessageDao)this.Dao;
            return dao.FindAllOrganizationMessages(filterActiveOnly);
        }

        /// <summary>
        /// Finds all Department messages with the filter option to only get active.
        /// </summary>
        /// <param name="filterActiveOnly">Get only active messages</param>
        /// <returns>All messages on the department level.</returns>
        public List<BulletinMessage> FindAllDepartmentMessages(bool filterActiveOnly)
        {
            IBulletinMessageDao dao = (IBulletinMessageDao)this.Dao;
            return dao.FindAllDepartmentMessages(filterActiveOnly);
        }

        /// <summary>
        /// Finds all user level messages, with the option to only get active messages.
        /// </summary>
        /// <param name="filterActiveOnly">Get only active messages.</param>
        /// <returns>All messages on the user level.</returns>
        public List<BulletinMessage> FindAllUserMessages(bool filterActiveOnly)
        {
            IBulletinMessageDao dao = (IBulletinMessageDao)this.Dao;
            return dao.FindAllUserMessages(filterActiveOnly);
        }


        /// <summary>
        /// Finds all messages by a specified user, with the option to only get active messages.
        /// </summary>
        /// <param name="userId">Get message for this user.</param>
        /// <param name="filterActiveOnly">Get only active messages.</param>
        /// <returns>All messages for the specified user.</returns>
        public List<BulletinMessage> FindMessagesByUser(int userId, bool filterActiveOnly)
        {
            IBulletinMessageDao dao = (IBulletinMessageDao)this.Dao;
            return dao.FindMessagesByUser(userId, filterActiveOnly);
        }

		/// <summary>
        /// Finds all Organization messages that are active.
        /// </summary>
        /// <returns>Active FindAllOrganizationMessagesActive messages.</returns>
        public List<BulletinMessage> FindAllOrganizationMessagesActive()
        {
            IBulletinMessageDao dao = (IBulletinMessageDao)this.Dao;
            return dao.FindAllOrganizationMessages(true);
        }

        /// <summary>
        /// Finds all Department messages that are active.
        /// </summary>
        /// <returns>All FindAllDepartmentMessagesActive that are active.</returns>
        public List<BulletinMessage> FindAllDepartmentMessagesActive()
        {
            IBulletinMessageDao dao = (IBulletinMessageDao)this.Dao;
            return dao.FindAllDepartmentMessages(true);
        }

        /// <summary>
        /// Finds all User messages that are active.
        /// </summary>
        /// <returns>All FindAllUserMessagesActive messages that are active.</returns>
        public List<BulletinMessage> FindAllUserMessagesActive()
        {
            IBulletinMessageDao dao = (IBulletinMessageDao)this.Dao;
            return dao.FindAllUserMessages(true);
        }


        /// <summary>
        /// Finds all FindMessagesByUserActive messages by a specified user.
        /// </summary>
        /// <param name="userId">Get message for this user.</param>
        /// <returns>All FindMessagesByUserActive messages.</returns>
        public List<BulletinMessage> FindMessagesByUserActive(int userId)
        {
            IBulletinMessageDao dao = (IBulletinMessageDao)this.Dao;
            return dao.FindMessagesByUser(userId, true);
        }

        /// <summary>
        /// Finds all users messages by a specified department Id.
        /// </summary>
        /// <param name="departmentId">Get all users with this department id.</param>
        /// <returns>List of Bulletin Messages.</returns>
        public List<BulletinMessage> FindMessagesByUserDepartment(int departmentId)
        {
            IBulletinMessageDao dao = (IBulletinMessageDao)this.Dao;
            return dao.FindMessagesByUserDepartment(departmentId);
        }
        #endregion IBulletinMessageManager Methods

    }
}
