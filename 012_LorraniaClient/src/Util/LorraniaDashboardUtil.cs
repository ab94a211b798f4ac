/*
 * Asks the dashboard integration to open a file by its ID and returns the result. On failure it
 * also shows a message saying the dashboard is not running.
 */
using LorraniaDashboardIntegration;
using Lorrania.Client.UIManager;
using Lorrania.Resources;

namespace Lorrania.Client.Util
{
    public class LorraniaDashboardUtil
    {
        public static bool OpenLorraniaFile(int lorraniaFileID)
        {
            bool isLorraniaFileOpen = LorraniaFileIntegration.OpenLorraniaFile(lorraniaFileID);
            if (isLorraniaFileOpen)
            {
                return true;
            }
            else
            {
                // The failure text is shown through the success-message call.
                UIManager.UIManager.ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("LorraniaDashboardIntegration", "LorraniaDashboardIsNotRunning"));
                return false;
            }
        }
    }
}
