/*
 * Three flags for loading an HR evaluation's employee, evaluator and evaluation type;
 * HREvalaution_EvaluatorUser keeps its spelling, so use it exactly.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HREvaluationDataLoadOptions : BaseDataLoadOptions<HREvaluation>
    {
        #region Boolean Properties
        public bool HREvaluation_EmployeeUser { get; set; }
        public bool HREvalaution_EvaluatorUser { get; set; }
        public bool HREvaluation_EvaluationType { get; set; }
        #endregion
    }
}
