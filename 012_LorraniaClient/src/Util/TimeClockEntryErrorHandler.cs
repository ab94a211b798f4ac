/*
 * Shows a warning box with the text stored for a time clock entry error, and shows nothing for
 * NoError.
 */
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Dictionary;
using TimeClockDictionary = Lorrania.Client.Dictionary.TimeClockDictionary;
using Lorrania.Client.UIManager;

namespace Lorrania.Client.Util
{
    public class TimeClockEntryErrorHandler
    {
        public static void ShowErrorMessage(TimeClockDictionary.TimeClockEntryError errorType)
        {
            if (errorType == TimeClockDictionary.TimeClockEntryError.NoError)
            {
                return;
            }

            // The message is looked up by the error value in TimeClockEntryErrorList.
            string msg = TimeClockEntryErrorDictionary.TimeClockEntryErrorList[errorType];
            UIManager.UIManager.ShowWarningMessageBox(msg);
        }
    }
}
