/*
 * Two buttons as user controls. IntegrityButton only loads its markup. ReCalculateQuotesButton,
 * when its drop-down is clicked, recalculates all quotes for the current user context and reports
 * the outcome in a message box.
 */
using System.Windows;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for IntegrityButton.xaml
    /// </summary>
    public partial class IntegrityButton : LorraniaUserControl
    {
        public IntegrityButton()
        {
            InitializeComponent();
        }
    }
    
    /// <summary>
    /// Interaction logic for ReCalculateQuotesButton.xaml
    /// </summary>
    public partial class ReCalculateQuotesButton : LorraniaUserControl
    {
        #region Constructor

        public ReCalculateQuotesButton()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handler

        private void ReCalculateQuotesDropDown_Click(object sender, RoutedEventArgs e)
        {
            var exp = QuoteUtil.RecalculateAll(UIManager.UIManager.CurrentUserContext);

            // The result is read as an error: a non-null value is shown in the error box through
            // its ToString text, while null brings up the all-data-saved confirmation.
            if (exp != null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exp.ToString()));
            }
            else
            {
                UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "AllDataSavedConfirmationMessage"));
            }
        }

        #endregion
    }
}
