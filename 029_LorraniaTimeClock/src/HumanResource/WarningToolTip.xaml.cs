/*
 * Shows the details of an HR warning in a tooltip. SetData fills the issuer and warning-type text
 * directly from the HRWarning object. The remaining fields are bound by property name against that
 * same object.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Resources;
using Lorrania.BusinessObjects;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for WarningToolTip.xaml
    /// </summary>
    public partial class WarningToolTip : LorraniaToolTip
    {
        public WarningToolTip()
        {
            InitializeComponent();
        }

        public override void SetData()
        {
            base.SetData();
            // The path-only bindings below resolve against this DataContext, so the grid must hold
            // the warning object for them to show anything.
            this.gridLeft.DataContext = this.BusinessObject;

            // Expects BusinessObject to be an HRWarning with a WarningType set. A missing issuing
            // user only blanks txtIssuedBy.
            HRWarning hr = this.BusinessObject as HRWarning;
            this.txtIssuedBy.Text = hr.User1 != null ? hr.User1.FullName : string.Empty;
            this.txtWarningType.Text = hr.WarningType.Code;
            // These fields are bound rather than copied, so they follow later changes to the
            // warning's properties.
            this.txtActionTaken.SetBinding(LorraniaTextBox.TextProperty, "ActionTaken");
            this.txtEmployeeComment.SetBinding(LorraniaTextBox.TextProperty, "EmployeeComments");
            this.txtIssuer.SetBinding(LorraniaTextBox.TextProperty, "IssuedByDescription");
            this.txtSummary.SetBinding(LorraniaTextBox.TextProperty, "Summary");
            this.datepickerIsseued.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "IssuedDate");
        }

    }
}
