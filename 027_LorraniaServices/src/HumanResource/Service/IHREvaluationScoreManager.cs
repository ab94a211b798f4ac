using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    /// <summary>
    /// Description: Declares all methods for the HREvaluationScore Domain service layer.
    /// </summary>
    public interface IHREvaluationScoreManager : IBaseManager<HREvaluationScore>
    {
        List<HREvaluationScore> FindByHREvaluation(HREvaluation eval);
    }
}
