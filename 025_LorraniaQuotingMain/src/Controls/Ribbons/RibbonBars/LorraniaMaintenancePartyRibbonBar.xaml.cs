namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    using System.Windows;

    using Lorrania.Controls;

    using Services;

    using Lorrania.Maintenance.Controls.Buttons;

    public partial class LorraniaMaintenancePartyRibbonBar : LorraniaUserControl
    {
        #region CUSTOM CONSTRUCTOR(S)

        /// <summary>
        /// Initializes a new instance of the <see cref="LorraniaMaintenancePartyRibbonBar"/> class.
        /// </summary>
        public LorraniaMaintenancePartyRibbonBar()
        {
            // Ribbon bar initialization
            this.InitializeComponent();
        }

        #endregion
    }
}
