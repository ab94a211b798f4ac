/*
 * Fills a WPF tooltip with the details of one work-history record: after the base setup it binds
 * the left grid to the business object and copies each field of the record into its own control.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;



using Lorrania.BusinessObjects;
namespace Lorrania.TimeClock.HumanResource
{
	/// <summary>
	/// Interaction logic for WorkHistoryToolTip.xaml
	/// </summary>
    public partial class WorkHistoryToolTip : LorraniaToolTip
	{
        /// <summary>
        /// InitializeComponent creates the named controls from the XAML, so it must run before
        /// SetData can write to them.
        /// </summary>
        public WorkHistoryToolTip()
		{			
			this.InitializeComponent();
		}
        public override void SetData()
        {
            base.SetData();

            this.gridLeft.DataContext = this.BusinessObject;
            // Precondition: BusinessObject must be an HRWorkHistory, because every following line
            // reads from the cast result.
            HRWorkHistory heBackground = this.BusinessObject as HRWorkHistory;
            this.departmentTextBox.Text = heBackground.Department;
            this.currentCheckBox.IsChecked = heBackground.IsCurrent;
            this.titleTextBox.Text = heBackground.Title;
            this.jobPositionTextBox.Text = heBackground.Position;
            this.jobStatusTextBox.Text = heBackground.JobStatus;
            this.reasonForChangeTextBox.Text = heBackground.Reason;
            this.fromDatePicker.Value = heBackground.FromDate;
            this.toDatePicker.Value = heBackground.ToDate;
            this.supervisorTextBox.Text = heBackground.Supervisor;
            // PayAmount is nullable. No value gives an empty box, and a value such as 12.5 is
            // shown through ToString in the current culture.
            this.payAmountTextBox.Text = heBackground.PayAmount.HasValue ? heBackground.PayAmount.Value.ToString() : "";
            this.payRateTextBox.Text = heBackground.PayRate;
            this.jobDescriptionTextBox.Text = heBackground.JobDescription;
            this.commentTextBox.Text = heBackground.Comment;
        }
    }
}
