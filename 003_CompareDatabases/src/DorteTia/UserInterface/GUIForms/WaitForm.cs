using System.Windows.Forms;

namespace DorteTia.UserInterface.GUIForms
{
    /// <summary>
    /// Shows the step DatabaseUpdater is at (ActionLabel) and its progress (progressBar1, 0 to 100).
    /// </summary>
    public partial class WaitForm : Form
    {
        public WaitForm()
        {
            InitializeComponent();
        }
    } // class WaitForm
} // namespace DorteTia.UserInterface.GUIForms
