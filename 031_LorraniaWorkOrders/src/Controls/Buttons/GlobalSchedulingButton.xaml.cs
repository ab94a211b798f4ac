/*
 * Code-behind for a WPF user control whose drop-down click passes straight to the static
 * UIManager.ShowGlobalScheduling, keeping no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.Client;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.WorkOrders;

using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    public partial class GlobalSchedulingButton : LorraniaUserControl
    {
        public GlobalSchedulingButton()
        {
            // Loads the control's XAML-defined content; none of its elements exist before this
            // call.
            InitializeComponent();
        }

        private void GlobalSchedulingButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowGlobalScheduling();
        }
    }
}
