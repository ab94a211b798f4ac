/*
 * Collects one name in a maintenance dialog: save and reset are enabled only in edit mode, save
 * only while the text box holds non-space text, and saving stores the trimmed text in ReturnData.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.Controls;

namespace Lorrania.Client.Report
{
    /// <summary>
    /// Interaction logic for NameMaintenance.xaml
    /// </summary>
    public partial class NameMaintenance : LorraniaMaintenanceDialogUserControl
    {
        //just a name
        public string ReturnData { get; set; }

        public NameMaintenance()
        {
            InitializeComponent();
        }

        protected override void SetupControls()
        {
            // Clears the name box before the base setup runs.
            ResetData();

            base.SetupControls();
        }

        protected override void ResetData()
        {
            this.nameTextBox.Text = string.Empty;

            this.nameTextBox.Focus();
        }

        protected override void SetMainButtonsStatus()
        {
            if (this.IsEdit)
            {
                // Text of only spaces trims to length 0, so "   " keeps save disabled.
                this.saveButton.IsEnabled = this.nameTextBox.Text.Trim().Length > 0;

                this.resetButton.IsEnabled = true;
            }
            else
            {
                this.saveButton.IsEnabled = false;

                this.resetButton.IsEnabled = false;
            }
        }

        protected override void ChangeEditStatus()
        {
            base.ChangeEditStatus();

            // Recomputes the button states after the base handling, so they follow the current
            // edit mode.
            SetMainButtonsStatus();
        }

        protected override bool SaveData()
        {
            this.ReturnData = this.nameTextBox.Text.Trim();

            // Always reports success.
            return true;
        }
    }
}
