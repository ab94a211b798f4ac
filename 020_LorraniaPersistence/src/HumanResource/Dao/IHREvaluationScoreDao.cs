/*
 * Declares data access for HREvaluationScore records, adding one lookup that takes an HREvaluation
 * object and returns a list.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHREvaluationScoreDao : IBaseDao<HREvaluationScore>
    {
        List<HREvaluationScore> FindByHREvaluation(HREvaluation eval);
    }//end IHREvaluationScoreDao
}
