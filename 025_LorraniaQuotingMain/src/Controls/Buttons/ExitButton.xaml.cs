namespace Lorrania.QuotingMain.Controls.Buttons
{
    using System.Windows;

    using Lorrania.Controls;

    using Services;

    public partial class ExitButton : LorraniaUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExitButton"/> class.
        /// </summary>
        public ExitButton()
        {
            // Button initialization
            this.InitializeComponent();
        }

        #region ON METHOD(S)

        #region EVENT METHOD(S)

        /// <summary>
        /// Handling the click (event) of the exit drop-down button element
        /// </summary>
        /// <param name="sender">
        /// element object that invokes this method
        /// </param>
        /// <param name="e">
        /// event-specific information
        /// </param>
        private void ExitButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Shutting down the application
            QuotingMain.ShutdownApp();
        }
        #endregion

        #endregion

    }
}
