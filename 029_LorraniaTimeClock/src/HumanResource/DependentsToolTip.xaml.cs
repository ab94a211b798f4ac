/*
 * Shows a dependent's details in a tooltip: SetData runs the base setup, sets the detail grid's
 * DataContext to BusinessObject, then binds each field by property path.
 */
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for DependentsToolTip.xaml
    /// </summary>
    public partial class DependentsToolTip : Lorrania.Controls.LorraniaToolTip
    {
        public DependentsToolTip()
        {
            InitializeComponent();           
        }

        public override void SetData()
        {
            base.SetData();

            this.detailsInformationGrid.DataContext = BusinessObject; // must be the root of these controls

            this.txtDependentName.SetBinding(TextBox.TextProperty, "DependentName");
            // The binding goes on the inner DatePicker's Value, not on the outer control.
            this.datePickerDOB.DatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "DateOfBirth");
            // Dotted paths read the Code of two related items, UserCodeItem for the type and
            // UserCodeItem1 for the relationship.
            this.txtDependentType.SetBinding(TextBox.TextProperty, "UserCodeItem.Code");
            this.txtRelationship.SetBinding(TextBox.TextProperty, "UserCodeItem1.Code");            
            this.txtNote.SetBinding(TextBox.TextProperty, "Note");            
        }

      
    }
}
