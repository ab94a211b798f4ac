/*
 * Message boxes of the screens: an error, warning or success message with the caption of its kind
 * from the "Common" GUI texts (the captions the UI manager's message boxes use), and a message with
 * buttons and an icon of the caller's choice.
 */
using System.Windows;
using Lorrania.Resources;

namespace Lorrania.Controls.LorraniaMessageBox
{
    public enum LorraniaMessageBoxIcons { Error, Warning }

    public static class LorraniaMessageWindow
    {
        public static void ShowErrorMessage(string message)
        {
            MessageBox.Show(message, LorraniaGUILanguage.GetGUIText("Common", "ErrorDialogTitle"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static void ShowWarningMessage(string message)
        {
            MessageBox.Show(message, LorraniaGUILanguage.GetGUIText("Common", "WarningDialogTitle"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void ShowSuccessMessage(string message)
        {
            MessageBox.Show(message, LorraniaGUILanguage.GetGUIText("Common", "Successful"), MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }

    public static class LorraniaMessageDialog
    {
        public static MessageBoxResult Show(string message, MessageBoxButton buttons, LorraniaMessageBoxIcons icon)
        {
            return icon == LorraniaMessageBoxIcons.Error
                ? MessageBox.Show(message, LorraniaGUILanguage.GetGUIText("Common", "ErrorDialogTitle"), buttons, MessageBoxImage.Error)
                : MessageBox.Show(message, LorraniaGUILanguage.GetGUIText("Common", "WarningDialogTitle"), buttons, MessageBoxImage.Warning);
        }
    }
}
