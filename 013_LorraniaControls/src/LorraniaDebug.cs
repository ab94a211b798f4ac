/*
 * Static hooks that forward timing calls to one shared LorraniaDebugWindow. When no window has
 * been assigned, both calls do nothing, so callers need no null checks.
 */
namespace Lorrania.Controls
{
    public class LorraniaDebug
    {
        /// <summary>
        /// Watch numbers of the steps of opening a record in a maintenance dialog.
        /// </summary>
        public enum Watch { MD_OpenObject, MD_OpenObj_GetData, MD_OpenObj_LoadDataTables, MD_OpenObj_BindControls, MD_OpenObj_SetupControls }

        private static LorraniaDebugWindow _debugWindow;
        public static LorraniaDebugWindow DebugWindow
        {
            get { return _debugWindow; }
            set { _debugWindow = value; }
        }
        /// <summary>
        /// Passes idx and msg unchanged to the window. Matching a start with a stop by idx is left
        /// to the window.
        /// </summary>
        public static void StartWatch(int idx, string msg)
        {
            if (DebugWindow != null)
            {
                DebugWindow.StartWatch(idx, msg);
            }
        }

        public static void StopWatch(int idx, string msg)
        {
            if (DebugWindow != null)
            {
                DebugWindow.StopWatch(idx, msg);
            }
        }

       
    }
}
