/*
 * Loads the spinner whose XAML turns its dashed ring once a second, forever.
 */
using System.Windows.Controls;

namespace VisualQueryBuilder
{
    /// <summary>
    /// Progress.xaml 的交互逻辑
    /// </summary>
    public partial class Progress : UserControl
    {
        public Progress()
        {
            InitializeComponent();
        }
    }
}
