/*
 * A tooltip that fills its fields from the base class's BusinessObject, which SetData treats as an
 * HRTraining. It binds the left grid to that object, then copies the grade and class codes,
 * comments, location, instructor and the from and to dates into its controls.
 */
using System.Windows;
using Lorrania.BusinessObjects;
using System.Windows.Controls;
namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for TrainingToolTip
    /// </summary>
    public partial class TrainingToolTip : Lorrania.Controls.LorraniaToolTip
    {
        public TrainingToolTip()
        {
            InitializeComponent();
        }
        public override void SetData()
        {
            base.SetData();
            gridLeft.DataContext = BusinessObject;
            HRTraining hrTraining = BusinessObject as HRTraining;
            // Grade and TrainingClass may be null, and then the combo box text is left unchanged.
            if (hrTraining.Grade != null)
            {
                cboGrade.Text = hrTraining.Grade.Code;
            }
            if (hrTraining.TrainingClass != null)
            {
                cboTainingClassType.Text = hrTraining.TrainingClass.Code;
            }
            txtComments.Text = hrTraining.Comments;
            txtLocation.Text = hrTraining.Location;
            txtInstructor.Text = hrTraining.Instructor;
            datepickerFrom.DatePicker.Value = hrTraining.FromDate;
            datepickerTo.DatePicker.Value = hrTraining.ToDate;
        }
    }
}
