/*
 * Shows a benefit record in a tooltip: SetData runs the base setup, makes the business object the
 * details grid's data context, then binds the date pickers and text boxes to its properties by
 * name.
 */
using Lorrania.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for BenefitToolTip.xaml
    /// </summary>
    public partial class BenefitToolTip : LorraniaToolTip
    {
        public BenefitToolTip()
        {
            this.InitializeComponent();
        }

        public override void SetData()
        {
            base.SetData();
            // Set before binding so the named paths can resolve against the business object.
            this.detailsInformationGrid.DataContext = this.BusinessObject;
            this.SetBinding();
        }


        private void SetBinding()
        {
            // Paths resolve against each control's inherited DataContext.
            this.datePickerEligible.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "EligibleDate");
            this.datePickerStop.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "StopDate");
            this.dataPickerEnroll.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "EnrolledDate");
            // Nested path; a null CompanyBenefit leaves the box empty rather than throwing.
            this.txtBenefitType.SetBinding(TextBox.TextProperty, "CompanyBenefit.Description");
            this.txtReasonStopped.SetBinding(TextBox.TextProperty, "ReasonStop");
        }
    }
}
