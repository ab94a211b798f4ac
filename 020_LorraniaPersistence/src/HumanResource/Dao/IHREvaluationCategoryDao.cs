/*
 * Declares data access for HREvaluationCategory records, adding a lookup that takes an
 * HREvaluationType object and returns the matching categories.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHREvaluationCategoryDao : IBaseDao<HREvaluationCategory>
    {
        List<HREvaluationCategory> FindByEvaluationType(HREvaluationType type);
    }//end IHREvaluationCategoryDao
}
