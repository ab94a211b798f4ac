namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    using System.Windows;

    using Services;
    using Lorrania.Controls;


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
