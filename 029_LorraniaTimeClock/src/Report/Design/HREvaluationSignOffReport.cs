/*
 * Lays out the evaluation sign-off sheet: the evaluation's single fields, a list of its
 * HREvaluationScores by category, and signature lines for the employee and the evaluator, with a
 * report footer requested from the base layout.
 */
namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Evaluation sign-off sheet (report type 034001) of EvaluationWindow: the evaluation, its scores and the signatures.</summary>
    public class HREvaluationSignOffReport : Lorrania.Controls.LorraniaReportLayout
    {
        public HREvaluationSignOffReport()
            : base("Employee Evaluation", withReportFooter: true)
        {
            AddFields(Detail, "Employee", "EmployeeUser.FullName", "Evaluation", "HREvaluationType.Name", "Evaluated By", "EvaluatedBy",
                "Date", "SubmitDate:{0:d}", "Score", "ScoreColumn", "Evaluator Comment", "EvaluatorComment", "Employee Comment", "EmployeeComment");
            AddList(this, "HREvaluationScores", "Category", "HREvaluationCategory.CategoryName", "Score", "Score");
            AddSignatureLines("Employee", "Evaluator");
        }
    }
}
