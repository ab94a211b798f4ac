/*
 * Dialog for choosing copy modes: both boxes start checked, and saving packs the checked boxes
 * into the CopyModules bit mask and sets the result to OK.
 */
#region

using System.Windows.Forms;
using Lorrania.Client.Controls;

#endregion

namespace Lorrania.Maintenance
{
    /// <summary>
    ///     Interaction logic for WorkCenterCopyOption.xaml
    /// </summary>
    public partial class WorkCenterCopyOption
    {
        #region Constructors

        public WorkCenterCopyOption()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Bit mask of CopyModes flags. It stays 0 until SaveData runs, and is also 0 after saving
        /// if neither box is checked.
        /// </summary>
        public int CopyModules
        {
            get;
            set;
        }

        #endregion

        #region Overrides

        protected override void SetupControls()
        {
            employeeCheckBox.IsChecked = true;
            machineCheckBox.IsChecked = true;
            base.SetupControls();
        }

        /// <summary>
        /// With both boxes checked, the result is Employee | Machine. It still returns true with OK
        /// when nothing is checked.
        /// </summary>
        protected override bool SaveData()
        {
            var copyModules = 0;
            if (employeeCheckBox.IsChecked == true)
                copyModules |= (int) CopyModes.Employee;
            if (machineCheckBox.IsChecked == true)
                copyModules |= (int) CopyModes.Machine;
            CopyModules = copyModules;
            DialogResult = DialogResult.OK;
            return true;
        }

        #endregion
    }
}
