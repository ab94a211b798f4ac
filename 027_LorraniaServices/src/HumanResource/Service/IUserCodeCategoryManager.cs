using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    /// <summary>
    /// Description: Declares all methods for the UserCodeCategory domain.
    /// </summary>
    public interface IUserCodeCategoryManager : IBaseManager<UserCodeCategory>
    {
        string Save(UserCodeCategory category, List<UserCodeItem> newItems, List<UserCodeItem> deleteItems);
    }
}
