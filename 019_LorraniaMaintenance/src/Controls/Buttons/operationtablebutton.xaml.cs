/*
 * Code-behind for a button control that only initializes its XAML content; its drop-down click
 * handler takes no action.
 */
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class OperationTableButton
    {

        #region Constructors

        public OperationTableButton()
        {
            InitializeComponent();
        }

        #endregion

        #region Main Page Event

        #region User Control Event

        private void OperationTableButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #endregion

    }
}
