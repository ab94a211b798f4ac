namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    using System.Windows;

    using Foundation.Parameter;
    using Services;
    using Lorrania.Controls;

    using Lorrania.Resources.String;

    public partial class LorraniaHelpRibbonBar : LorraniaUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LorraniaHelpRibbonBar"/> class.
        /// </summary>
        public LorraniaHelpRibbonBar()
        {
            // Ribbon bar initialization
            this.InitializeComponent();
        }
    }
}
