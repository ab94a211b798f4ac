/*
 * Fills a tooltip with one education record. SetData runs the base setup, binds the details grid
 * to the business object, then copies the school name, school type and degree codes, and three
 * dates into named controls.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for EducationToolTip.xaml
    /// </summary>
    public partial class EducationToolTip : LorraniaToolTip
    {
        public EducationToolTip()
        {
            InitializeComponent();
        }

        public override void SetData()
        {
            try
            {
                base.SetData();
                this.detailsInformationGrid.DataContext = this.BusinessObject;
                // The cast throws if the object is not an HREducation; the empty catch swallows
                // that, leaving only the controls set before it filled.
                HREducation education = (HREducation)this.BusinessObject;
                this.txtSchoolName.Text = education.SchoolName;
                // A null lookup is skipped, so the text box keeps whatever it already held rather
                // than being cleared.
                if (education.SchoolType != null)
                {
                    this.txtSchoolType.Text = education.SchoolType.Code;
                }
                if (education.Degree != null)
                {
                    this.txtDegree.Text = education.Degree.Code;
                }
                this.datePickerFromDate.DatePicker.Value = education.FromDate;
                this.datePickerToDate.DatePicker.Value = education.ToDate;
                this.datePickerGraduationDate.DatePicker.Value = education.GraduationDate;
            }
            catch
            {
            }
        }
    }
}
