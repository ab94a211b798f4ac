/*
 * Declares short-backed queue kind codes, explicitly numbered 1001 to 1003.
 */
using System.Windows;
using System.Media;

using DMSLib;

using Microsoft.Win32;

namespace NorleFen
{	
    ///////////////////////////////////////////////////////////////////////
    // data
    public enum MiscQKinds : short
    {
        /// <summary>
        /// Explicit values keep each code fixed if members are reordered.
        /// </summary>
        RemapTools = 1001,
        MiscTasks = 1002,
        MiscMCAMTasks = 1003
    }
}
