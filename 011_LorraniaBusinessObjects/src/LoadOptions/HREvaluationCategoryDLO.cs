/*
 * Adds one bool flag, false by default, to BaseDataLoadOptions<HREvaluationCategory>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HREvaluationCategoryDLO : BaseDataLoadOptions<HREvaluationCategory>
    {
        public bool HREvaluationCategory_EvaluationType { get; set; }
    }
}
