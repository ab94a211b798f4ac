using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    /// <summary>
    /// Description: Declares all the methods for HREvaluationCategory
    /// in the service layer.
    /// </summary>
    public interface IHREvaluationCategoryManager : IBaseManager<HREvaluationCategory>
    {
        List<HREvaluationCategory> FindByEvaluationType(HREvaluationType type);
    }
}
