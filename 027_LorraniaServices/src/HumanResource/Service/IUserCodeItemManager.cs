using System.Collections.Generic;

using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    /// <summary>
    /// Description: Declares all methods for the UserCodeItem domain.
    /// </summary>
    public interface IUserCodeItemManager : IBaseManager<UserCodeItem>
    {
        List<UserCodeItem> FindByUserCodeCategory(int userCodeCategoryID);

        List<UserCodeItem> FindByUserCodeCategory(UserCodeCategories category);
    }
}
