/*
 * Fills a tooltip with one HR evaluation taken from BusinessObject. The left grid binds to the
 * evaluation as its data context. The remaining fields are copied into named controls each time
 * SetData runs.
 */
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Controls;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for EvaluationToolTip.xaml
    /// </summary>
    public partial class  EvaluationToolTip
    {
        #region Constructors and Destructors

        public EvaluationToolTip()
        {
            InitializeComponent();
           
        }

        #endregion

        #region Public Methods and Operators

        public override void SetData()
        {
            base.SetData();

            this.gridLeft.DataContext = BusinessObject;

            // The cast expects BusinessObject to be an HREvaluation that has an evaluation type.
            // The evaluator field shows empty text when no evaluator user is attached, while
            // EvaluatedBy fills a separate name box.
            HREvaluation evaluate = BusinessObject as HREvaluation;
            txtEmployeeComment.Text = evaluate.EmployeeComment;
            this.txtEvaluationType.Text = evaluate.HREvaluationType.Name;
            this.txtEvaluator.Text = evaluate.EvaluatorUser != null ? evaluate.EvaluatorUser.FullName : string.Empty;
            this.txtEvaluatorComment.Text = evaluate.EvaluatorComment;
            this.txtEvaluatorName.Text = evaluate.EvaluatedBy;
            this.datepickerDate.DatePicker.Value = evaluate.SubmitDate;
            this.integerScore.Value = evaluate.Score;
            this.lblMaxScore.Content = evaluate.MaxScore.ToString();

        }

        #endregion
    }
}
