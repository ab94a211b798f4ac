using System.Windows;
using System.Windows.Controls;

namespace Lorrania.WorkOrders.Scheduling.CellControls
{
    /// <summary>
    /// Interaction logic for CellScheduledTabItem.xaml
    /// </summary>
    public partial class CellScheduledTabItem : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Constructs the instance of the CellScheduledTabItem.
        /// </summary>
        public CellScheduledTabItem()
        {
            InitializeComponent();
        }
    }
}
