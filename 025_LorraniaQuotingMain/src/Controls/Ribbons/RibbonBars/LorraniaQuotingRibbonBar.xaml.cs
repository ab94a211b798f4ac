namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    using System.Windows;

    using Lorrania.Controls;

    using Foundation.Parameter;
    using Services;
    using Services.DataAccessValidation;

    using Lorrania.Resources.String;
    using Lorrania.Quoting.Controls.Tabs.Quoting;

    public partial class LorraniaQuotingRibbonBar : LorraniaUserControl
    {
        #region CUSTOM CONSTRUCTOR(S)

        /// <summary>
        /// Initializes a new instance of the <see cref="LorraniaQuotingRibbonBar"/> class.
        /// </summary>
        public LorraniaQuotingRibbonBar()
        {
            // Ribbon bar initialization
            this.InitializeComponent();
        }

        #endregion
    }
}
