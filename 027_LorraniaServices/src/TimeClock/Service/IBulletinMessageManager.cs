/*
 * Extends IBaseManager for BulletinMessage with message lists at organization, department, and
 * user level. The three by-flag members take a filterActiveOnly bool and carry WCF operation
 * names; the Active members take no flag. Other members filter by a user id or a department id.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lorrania.BusinessObjects;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.Services.TimeClock.Service
{
	public interface IBulletinMessageManager : IBaseManager<BulletinMessage>
	{
        /// <summary>
        /// When exposed through WCF, this operation is published under the Name given here; the
        /// next two members follow the same pattern.
        /// </summary>
        [OperationContract(Name = "FindAllOrganizationMessagesIsShowAll")]
        List<BulletinMessage> FindAllOrganizationMessages(Boolean filterActiveOnly);

        [OperationContract(Name = "FindAllDepartmentMessagesIsShowAll")]
        List<BulletinMessage> FindAllDepartmentMessages(Boolean filterActiveOnly);

        [OperationContract(Name = "FindAllUserMessagesIsShowAll")]
        List<BulletinMessage> FindAllUserMessages(Boolean filterActiveOnly);

        /// <summary>
        /// Takes the user id and the same filterActiveOnly flag as the members above.
        /// </summary>
        List<BulletinMessage> FindMessagesByUser(int userId, Boolean filterActiveOnly);

        /// <summary>
        /// Has no parameters and no operation name attribute, unlike the flag-based variant.
        /// </summary>
        List<BulletinMessage> FindAllOrganizationMessagesActive();

        List<BulletinMessage> FindAllDepartmentMessagesActive();

        List<BulletinMessage> FindAllUserMessagesActive();

        List<BulletinMessage> FindMessagesByUserActive(int userId);

        /// <summary>
        /// Keys on a department id, despite the User in its name.
        /// </summary>
        List<BulletinMessage> FindMessagesByUserDepartment(int departmentId);
        
	}
}
