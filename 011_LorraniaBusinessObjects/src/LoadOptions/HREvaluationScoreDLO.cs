/*
 * Two boolean flags pick related data loaded with an HREvaluationScore; both default to false.
 */
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HREvaluationScoreDLO : BaseDataLoadOptions<HREvaluationScore>
    {
        public bool HREvaluationScore_HREvaluation { get; set; }
        public bool HREvaluationScore_HREvaluationCategory { get; set; }
    }
}
