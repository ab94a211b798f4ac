namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    using System.Windows;

    using Lorrania.Controls;

    using Services;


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
