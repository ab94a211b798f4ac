using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.TimeClock.Dao
{
    public interface IBulletinMessageDao : IBaseDao<BulletinMessage>
    {
        /// <summary>
        /// Find All Org messages
        /// </summary>
        /// <param name="filterActiveOnly">filter by is active flag</param>
        /// <returns>List of Organization Bulletin messages</returns>
        List<BulletinMessage> FindAllOrganizationMessages(bool filterActiveOnly);
        
        /// <summary>
        /// Find All Department Messages
        /// </summary>
        /// <param name="filterActiveOnly">filter by is active flag</param>
        /// <returns>List of Department Bulletin messages</returns>
        List<BulletinMessage> FindAllDepartmentMessages(bool filterActiveOnly);

        /// <summary>
        /// Find All User Messages
        /// </summary>
        /// <param name="filterActiveOnly">filter by is active flag</param>
        /// <returns>List of User Bulletin messages</returns>
        List<BulletinMessage> FindAllUserMessages(bool filterActiveOnly);

        /// <summary>
        /// Find All Messages for a specific user
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <param name="filterActiveOnly">filter by is active flag</param>
        /// <returns>List of All Users Message for a specified User</returns>
        List<BulletinMessage> FindMessagesByUser(int userId, bool filterActiveOnly);

        /// <summary>
        /// Find Bulletin Messages By A User's Department
        /// </summary>
        /// <param name="departmentId">Department Id</param>
        /// <returns>List all of Departmental Messages for a specific user's Department</returns>
        List<BulletinMessage> FindMessagesByUserDepartment(int departmentId);
    }
}
