/*
 * Code-behind for a button control; its constructor loads the XAML content and its drop-down click
 * is routed to a handler.
 */
using Lorrania.Controls;
using System.Windows;

namespace Lorrania.Maintenance.Controls.Buttons
{
    public partial class SystemCommentButton : LorraniaUserControl
    {
        public SystemCommentButton()
        {
            InitializeComponent();
        }

        private void SystemCommentButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
