using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls.ButtonLabel
{
    /// <summary>
    /// Interaction logic for DeleteButtonLabel.xaml
    /// </summary>
    public partial class DeleteButtonLabel : LorraniaUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteButtonLabel" /> class.
        /// </summary>
        public DeleteButtonLabel()
        {
            InitializeComponent();
        }
    }
}
