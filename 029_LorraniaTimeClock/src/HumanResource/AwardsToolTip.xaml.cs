/*
 * Fills an award tooltip: after the base setup, it binds the details grid to the business object
 * and copies the award's type code, start date, authorizer and note into the controls.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for AwardsToolTip.xaml
    /// </summary>
    public partial class AwardsToolTip : LorraniaToolTip
    {
        public AwardsToolTip()
        {
            InitializeComponent();
        }

        public override void SetData()
        {
            base.SetData();

            detailsInformationGrid.DataContext = BusinessObject;

            // The cast throws if BusinessObject is not an HRAward, and a null one fails at the
            // next line.
            HRAward award = (HRAward)BusinessObject;
            typeTextBox.Text = award.UserCodeItem.Code;
            fromDatePicker.DatePicker.Value = award.FromDate;
            authorizedByTextBox.TextBox.Text = award.AuthorizedBy;
            noteTextBox.Text = award.Note;
        }
    }
}
