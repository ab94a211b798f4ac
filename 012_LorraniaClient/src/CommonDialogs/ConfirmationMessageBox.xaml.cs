/*
 * Modal window that asks the user to type a confirmation word and returns DialogResult true only
 * when it matches. With a current user context, the title, the expected word and the mismatch
 * message come from the localized GUI text; without one, fixed English text and the literal word
 * "Confirm" are used. Cancel returns false, and pressing Return in the text box runs the same
 * check as OK.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.Resources;

namespace Lorrania.Client.CommonDialogs
{
    public partial class ConfirmationMessageBox : Window
    {

        public ConfirmationMessageBox(string msgDescription)
        {
            InitializeComponent();

            messageTextBlock.Text = msgDescription;
            ConfirmTextBox.Focus();
            // The localized title is used only when a user context exists, which matches the
            // branches in OKButton_Click.
            if (Lorrania.Client.UIManager.UIManager.CurrentUserContext != null)
            {

                this.Title = LorraniaGUILanguage.GetGUIText("ConfirmationMessageBox", "Title");
            }
            else
            {
                this.Title = "Confirmation";
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (Lorrania.Client.UIManager.UIManager.CurrentUserContext != null)
            {
                string ConfirmWord = LorraniaGUILanguage.GetGUIText("ConfirmationMessageBox", "ConfirmWord");
                // The match is an exact, case-sensitive string comparison. On a mismatch an error
                // box is shown and the dialog stays open, so the user can try again.
                if (ConfirmWord == ConfirmTextBox.Text)
                {
                    this.DialogResult = true;
                    Close();
                }
                else
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ConfirmationMessageBox", "MisMatchConfirmWord"));
                }
            }
            else if (ConfirmTextBox.Text == "Confirm")
            {
                this.DialogResult = true;
                Close();
            }
            else
                UIManager.UIManager.ShowErrorMessageBox("The inputted word did not match the confirmation word");
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }

        private void ConfirmTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                // Return goes through the OK handler, so keyboard and button confirmation follow
                // the same matching rules.
                OKButton_Click(sender, e);
            }
        }

    }
}
